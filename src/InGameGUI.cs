using UnityEngine;
using UnityEngine.UI;

public class InGameGUI : MonoBehaviour
{
    // 0 while playing.
    public int Mode;
    public static bool agent_arrive_or_not;
    public Text kills_text;
    public Text hits_text;
    public GameObject mission_objective_panel;
    public Text mission_text;
    private int hits;

    void Start()
    {
        mission_text.text = GameObject.FindGameObjectWithTag("env").GetComponent<array_start_pos>().mission_text;
    }

    public void update_soldier_killed()
    {
        kills_text.text = GameManager.soldier_killed.ToString();
    }

    // Sent by enemy_damage for each hit on a living enemy.
    public void bullet_fired()
    {
        hits = hits + 1;
        hits_text.text = hits.ToString();
    }

    /// <summary>
    /// The mission objective panel's button. MouseLook pauses time when it shows the panel, and
    /// this resumes it.
    /// </summary>
    public void mission_objective_ok_pressed()
    {
        mission_objective_panel.SetActive(false);
        Time.timeScale = 1;
    }
}
