using UnityEngine;
using UnityEngine.UI;

public class GunHanddle : MonoBehaviour
{
    public GameObject bullet_prefab;
    public Slider zoom_slider;
    public float damage = 50;
    private bool zoomed;

    void Update()
    {
        // The scope's slider sets the view, from 60 degrees at 0 to 10 at 1.
        Camera.main.fieldOfView = Mathf.Lerp(60, 10, zoom_slider.value);
    }

    public void Shoot()
    {
        // The same ray as tutorial_shoot: the screen centre, every layer but 8, up to 2000.
        Ray ray = Camera.main.ScreenPointToRay(new Vector3(Screen.width / 2, Screen.height / 2, 0f));
        RaycastHit hit;
        player_bullet_mover bullet = Instantiate(bullet_prefab, Camera.main.transform.position, Quaternion.identity).GetComponent<player_bullet_mover>();
        bullet.damage_is = damage;
        // On a miss the target stays zero and the bullet removes itself.
        if (Physics.Raycast(ray.origin, ray.direction, out hit, 2000f, ~256))
        {
            bullet.target = hit.point;
            bullet.target_object = hit.transform.gameObject;
        }
    }

    public void Zoom()
    {
        zoomed = !zoomed;
        zoom_slider.gameObject.SetActive(zoomed);
        zoom_slider.value = zoomed ? 1 : 0;
    }
}
