/*
 * Sets up a level by holding its settings as inspector fields and moving the object tagged Player
 * to player_start_pos in Awake. In escape missions, spawn_gentle_man turns on a per-frame counter.
 * Update then raises spawned_count by one each frame until it matches
 * spwan_gentle_man_escape_mission and clears the flag.
 */
using UnityEngine;

public class array_start_pos : MonoBehaviour
{
    public Vector3 rot_x_limits = new Vector3(-360, 360, 0);
    public Vector3 rot_y_limits = new Vector3(-360, 360, 0);
    public bool is_prisonor_level;
    public bool is_simple_level;
    public bool multiple_agent;
    public Transform[] array_enemy_pos;
    public int[] level_elements;
    public Vector2 speed_of_bird = new Vector2(3.5f, 5);
    public float speed_of_chasing = 4.0f;
    public string mission_text = "Type Your Text here";
    public Transform player_start_pos;
    public bool should_not_fog;
    public float total_time = 0;
    public bool is_escape_mission;
    public Transform[] gentle_man_pos_escape_mission;
    public int spwan_gentle_man_escape_mission = 0;
    public string[] texts_for_level_fail;
    /// <summary>
    /// spawned_count is never reset, so calling spawn_gentle_man again after the target is reached
    /// stops on the next frame.
    /// </summary>
    private int spawned_count = 0;
    private bool yes_spawn;
    
	void Awake()
	{
        // This needs a Player-tagged object in the scene, or the next line fails.
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        player.transform.position = player_start_pos.position;
	}
	
	void Start ()
    {
	
	}
	
	void Update ()
    {
        if (yes_spawn && is_escape_mission)
        {
            // While spawning, spawned_count climbs by one per frame and stops once it equals
            // spwan_gentle_man_escape_mission.
            if (spwan_gentle_man_escape_mission == spawned_count)
            {
                yes_spawn = false;
                return;
            }
            spawned_count = spawned_count + 1;
        }
	}

    public void spawn_gentle_man()
    {
        // Besides starting the count, this sets the static InGameGUI.agent_arrive_or_not flag,
        // which is shared by all code that reads it.
        yes_spawn = true;
        InGameGUI.agent_arrive_or_not = true;
    }
}
