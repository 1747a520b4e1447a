using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// On a text that has translations, one a language.
/// </summary>
public class language_changer : MonoBehaviour
{
    public static int language_number;
    public string[] translations;

    void OnEnable()
    {
        language_number = PlayerPrefs.GetInt("language_selected");
        GetComponent<Text>().text = translations[language_number];
    }
}
