/*
 * Shows a new phrase from a list in a text field every three seconds and provides button handlers
 * that hide the banner, message a tagged object, or open a store page.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class custom_banner_timer : MonoBehaviour {
    public string[] pharses;
    int counter = 0;
    public Text text_field;
    GameObject ads_Object;

    // Use this for initialization
    void Start () {
        StartCoroutine(display_strings());
        ads_Object = GameObject.FindGameObjectWithTag("ads_obj");
    }

    /// <summary>
    /// Each run waits three seconds, shows one phrase, then starts a new copy of itself.
    /// </summary>
    IEnumerator display_strings()
    {
        yield return new WaitForSeconds(3.0f);
        // Wraps to the start: with three phrases the order is 0, 1, 2, 0.
        if (counter >= pharses.Length)
        {
            counter = 0;
        }
        text_field.text = pharses[counter];
        counter++;
        StartCoroutine(display_strings());
    }

    void OnDisable()
    {
        StopAllCoroutines();
    }

    void OnApplicationQuit()
    {
        StopAllCoroutines();
    }

    public void close_btn_banner()
    {
        this.gameObject.SetActive(false);
    }

    public void more_game_pressed_1()
    {
        // Uses the object found by tag in Start.
        ads_Object.SendMessage("call_from_banner");
    }

    public void open_link(string pkg_id)
    {
        // Appends the given package id to the store details address.
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + pkg_id);
    }   
}
