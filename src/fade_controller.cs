using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// On the fade object: a black flash over the scope change.
/// </summary>
public class fade_controller : MonoBehaviour
{
    public float fade_speed = 4;

    public void fade_in()
    {
        GetComponent<Image>().color = Color.black;
    }

    void Update()
    {
        Image image = GetComponent<Image>();
        image.color = new Color(0, 0, 0, Mathf.MoveTowards(image.color.a, 0, fade_speed * Time.deltaTime));
    }
}
