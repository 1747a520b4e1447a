using UnityEngine;

public class tutorial_shoot : MonoBehaviour
{
    public tutorial tut_script;
    bool is_hitted;
    MouseLook mouse_look_script;
    // Use this for initialization
    void Start()
    {
        mouse_look_script = GameObject.FindGameObjectWithTag("Player").GetComponent<MouseLook>();
    }

    // Update is called once per frame
    void Update()
    {
        // Runs only until the first hit. After that the center-screen check stops for good.
        if (!is_hitted)
        {

            int layer_mask = ~256;  //every layer but layer 8, whose mask is 256


            // The ray goes through the screen center, where the crosshair sits.
            Ray ray = Camera.main.ScreenPointToRay(new Vector3(Screen.width / 2, Screen.height / 2, 0f));
            RaycastHit hits;


            // Hits are checked up to 2000 units, on every layer except 8.
            if (Physics.Raycast(ray.origin, ray.direction * 2000, out hits, 2000f, layer_mask))     //out hit stores all info abt that point from ray
            {

                GameObject found_object = hits.transform.gameObject;
                if (found_object != null)
                {
                    if (found_object.tag == "head" || found_object.tag == "enemy_soldier")
                    {
                        is_hitted = true;

                        // Freezes looking so the view stays on the enemy while the shoot panel
                        // shows.
                        mouse_look_script.enabled = false;
                        tut_script.shoot_enemy();
                    }
                }


            }
        }
    }

    public void make_mouse_look_script_false()
    {
        mouse_look_script.enabled = false;
    }
}
