using UnityEngine;

/// <summary>
/// On the menu's main camera, so Camera.main.SendMessage("Click") reaches it.
/// </summary>
public class GameManager1 : MonoBehaviour
{
    public static bool isMusicMute;
    public static bool isSoundMute;
    public static bool make_weapon_selection;
    public AudioSource music;
    public AudioSource click_sound;

    void Awake()
    {
        // "yes" means muted, as main_menu_1 reads them.
        isMusicMute = PlayerPrefs.GetString("Music") == "yes";
        isSoundMute = PlayerPrefs.GetString("Sound") == "yes";
    }

    void Update()
    {
        music.mute = isMusicMute;
    }

    void Click()
    {
        if (!isSoundMute)
            click_sound.Play();
    }
}
