/*
 * Finds the main camera object in custom_start, using Camera.main or falling back to a MainCamera
 * tag search. stop_help turns help off by clearing its flag and deactivating this object.
 */
using UnityEngine;

public class tut_manager : MonoBehaviour
{
    bool should_show_help;
    GameObject main_camera_obj;
    public void custom_start()
    {

        if (Camera.main != null)
        {
            main_camera_obj = Camera.main.gameObject;
        }
        else
        {
            main_camera_obj = GameObject.FindGameObjectWithTag("MainCamera");
        }

        if (GameManager.level_no <= 3)
        {
        }
    }

    public void stop_help()
    {
        should_show_help = false;
        this.gameObject.SetActive(false);
    }

    public void send_hint_effect()
    {
    }
}
