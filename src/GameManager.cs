using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static int level_no;
    public static int soldier_killed;
    public GameObject level_complete_panel;
    public GameObject level_failed_panel;
    private bool game_ended;

    void Awake()
    {
        // Statics outlive scene loads, so each level starts its counts anew.
        soldier_killed = 0;
        Gun.flag_alarmed = false;
    }

    public void game_won_called()
    {
        if (end_game(level_complete_panel) && level_no >= PlayerPrefs.GetInt("levels_unlocked"))
        {
            // The menu's numbering, level + mission * 30: the next level opens.
            PlayerPrefs.SetInt("levels_unlocked", level_no + 1);
        }
    }

    public void game_lost_called()
    {
        end_game(level_failed_panel);
    }

    // Only the first end of a level counts; aiming and the game's buttons stop once Mode leaves 0.
    bool end_game(GameObject panel)
    {
        if (game_ended)
            return false;
        game_ended = true;
        panel.SetActive(true);
        GetComponent<InGameGUI>().Mode = 1;
        return true;
    }

    public bool is_game_ended()
    {
        return game_ended;
    }
}
