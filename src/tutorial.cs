/*
 * Walks a first-play tutorial through move, aim and shoot panels, recording each step in the saved
 * "tut" key. shoot_tut ends it by clearing the static running flag, re-enabling the player's
 * MouseLook and deactivating this object.
 */
using UnityEngine;

public class tutorial : MonoBehaviour
{
    public GameObject move_tut_panel;
    public GameObject aim_tut_panel;
    public GameObject shoot_tut_panel;
    public static bool is_tut_running = false;

    // Use this for initialization
    void Start()
    {

        // GetInt returns 0 for a missing key, so only a fresh save, or one still at 0, shows the
        // move panel.
        if (PlayerPrefs.GetInt("tut") == 0)
        {
            move_tut_panel.SetActive(true);
            PlayerPrefs.SetInt("tut", 1);
            is_tut_running = true;

        }
    }

    public void move_tut()
    {

    }

    public void Zoom_tut()
    {
        move_tut_panel.SetActive(false);
        aim_tut_panel.SetActive(true);
        PlayerPrefs.SetInt("tut", 2);
    }

    public void shoot_tut()
    {
        PlayerPrefs.SetInt("tut", 3);
        is_tut_running = false;
        shoot_tut_panel.SetActive(false);
        GameObject.FindGameObjectWithTag("Player").GetComponent<MouseLook>().enabled = true;
        this.gameObject.SetActive(false);
    }

    public void shoot_enemy()
    {
        aim_tut_panel.SetActive(false);
        shoot_tut_panel.SetActive(true);

    }

    public void complete_tut()
    {

    }

}
