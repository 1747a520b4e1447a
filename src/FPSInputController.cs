/*
 * Relays UI button presses to the gun and, while the in-game GUI is in mode 0, watches the zoom
 * slider. It sends "fade_in" to the fade object once each time the slider value crosses 0.05 in
 * either direction. Awake caches GunHanddle before Start finds the GUI scripts by the "ingamegui"
 * tag.
 */
using UnityEngine;

[RequireComponent(typeof(FPSController))]
public class FPSInputController : MonoBehaviour
{
    private GunHanddle gunHanddle;
    public UnityEngine.UI.Slider zoom_slider;
    private InGameGUI gui_script;
    private store store_script;
    private bool called;

    private float rx;
    private float ry;
    public float TouchSensMult = 0.05f;
    float native_width = 1280;
    float native_height = 800;

    // Use this for initialization
    void Start()
    {
        Screen.lockCursor = false;

        gui_script = GameObject.FindGameObjectWithTag("ingamegui").GetComponent<InGameGUI>();
        store_script = GameObject.FindGameObjectWithTag("ingamegui").GetComponent<store>();

        rx = Screen.width / native_width;
        ry = Screen.height / native_height;

    }

    void Awake()
    {
        gunHanddle = GetComponent<GunHanddle>();
    }

    // Update is called once per frame
    void Update()
    {
        // Slider watching stops whenever the GUI is in any mode other than 0.
        if (gui_script.Mode != 0)
            return;

        // called records which side of 0.05 the slider was last seen on, so fade_in fires once per
        // crossing instead of every frame.
        if (zoom_slider.value >= 0.05f && called == false)
        {
            GameObject.FindGameObjectWithTag("fade").SendMessage("fade_in");
            called = true;
        }
        else if (zoom_slider.value <= 0.05f && called == true)
        {
            GameObject.FindGameObjectWithTag("fade").SendMessage("fade_in");
            called = false;
        }


    }

    public void shoot_pressed()
    {
        gunHanddle.Shoot();

        // The tutorial object is told about the shot only while the stored "tut" step is 2.
        if (PlayerPrefs.GetInt("tut") == 2)
        {
            GameObject.FindGameObjectWithTag("tutorial").SendMessage("shoot_tut");
        }
    }

    public void zoom_pressed()
    {
        gunHanddle.Zoom();
    }
}
