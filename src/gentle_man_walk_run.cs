/*
 * Walks a character through the points in a class_of_trans component's trasn array. It stops to
 * talk at intermediate points, and at the final point it calls game_lost_called if the game has
 * not ended and identity_shower.target_is_high is set. Outside escape missions the first target is
 * gentle_man_dest_pos at index my_spawn_id_is. Escape missions instead start at gentle_man_pos
 * with a random speed. Movement pauses while the golden bullet effect is on or the character is
 * dead, and the first alarm sends it straight to the last point.
 */
using UnityEngine;

public class gentle_man_walk_run : MonoBehaviour {

    public int points_to_go = 2;
    public float speed = 2f; 
    public bool is_escape_mission; 
    /// <summary>
    /// counter limits the arrival distance check to every fifth moving frame.
    /// </summary>
    int counter; 
    Transform dest_pos;
    bool walk_or_run;
    GameManager game_manager_script;
    bool local_flag_for_alarm;
    enemy_damage enemy_damage_script; 
    public Animator anim_controller;
    int points_reached;
    /// <summary>
    /// Once set, once is never cleared, so the talk-end branch below runs a single time per object.
    /// </summary>
    bool once;
    public int my_spawn_id_is = 0;
    
    void Start () 
    {
        // This needs an object tagged ingamegui that carries a GameManager.
        game_manager_script = GameObject.FindGameObjectWithTag("ingamegui").GetComponent<GameManager>();
        enemy_damage_script = gameObject.GetComponentInParent<enemy_damage>();
        walk_or_run = true;
       
        if (is_escape_mission == true)
        {
            anim_controller.SetBool("attack_start", true);
            // The escape speed is drawn from 1 to 2 units per second at spawn, before any alarm.
            speed = Random.Range(1.0f,2.0f);
        }

        if (!is_escape_mission)
        {
            dest_pos = GameObject.FindGameObjectWithTag("gentle_man_dest_pos").GetComponent<class_of_trans>().trasn[my_spawn_id_is];
        }
        else
        {
            // points_reached is still 0 here, so escape targets start at the first gentle_man_pos
            // point.
            dest_pos = GameObject.FindGameObjectWithTag("gentle_man_pos").GetComponent<class_of_trans>().trasn[points_reached];
        }	
    }
	
	void Update ()
    {
        // Returning here also postpones the alarm check below until the pause ends.
        if (golden_effect_controller.is_golden_bullet || enemy_damage_script.is_dead)
        {
            return;
        }
        
        if (anim_controller.GetCurrentAnimatorStateInfo(0).IsName("last_talk"))
        {
            // A normalizedTime of 0.9 means the talk clip is 90 percent played, and then walking
            // resumes.
            if (anim_controller.GetCurrentAnimatorStateInfo(0).normalizedTime >= 0.9 && once == false)
            {
                walk_or_run = true;
                once = true;
                anim_controller.SetBool("talk", false);
            }
        }

        if (walk_or_run)
        {
            float step = speed * Time.deltaTime;
            // MoveTowards never overshoots, so the character ends exactly on the point and a later
            // check still catches arrival.
            transform.position = Vector3.MoveTowards(transform.position, dest_pos.position, step);
            transform.LookAt(dest_pos);
            counter = counter + 1;

            if (counter >= 5)
            {
                counter = 0;
                float dist = Vector3.Distance(transform.position, dest_pos.position);

                if (dist <= 0.2f)
                {
                    walk_or_run = false;
                    // With points_to_go 2, the first arrival talks and then heads to trasn[1], and the
                    // second arrival ends the route.
                    points_reached = points_reached + 1;
                    if (points_reached >= points_to_go)
                    {
                        if (!game_manager_script.is_game_ended() && gameObject.GetComponent<identity_shower>().target_is_high)
                        {
                            game_manager_script.game_lost_called();
                        }

                    }
                    else
                    {
                        anim_controller.SetBool("talk", true);
                        goto_next_pos();
                    }
                }
            }
        }

        // Gun.flag_alarmed is static, and the local flag makes each character react to it only
        // once.
        if (Gun.flag_alarmed == true && local_flag_for_alarm == false)
        {
            start_action();
            local_flag_for_alarm = true;
        }
    }//update end
    
    public void start_action()
    {
        anim_controller.SetBool("attack_start", true);
        speed = 2;
        // The last point is the exit. Setting points_reached to points_to_go makes the next arrival
        // end the route.
        dest_pos = GameObject.FindGameObjectWithTag("gentle_man_pos").GetComponent<class_of_trans>().trasn[points_to_go - 1];
        // Example: with points_to_go 2, the target is trasn[1], and the next arrival makes
        // points_reached 3, which is at least 2.
        points_reached = points_to_go;
        walk_or_run = true;
    }//start action function end
    
    public void goto_next_pos()
    {
        // points_reached is the index, so trasn must hold more entries than the points reached so
        // far.
        dest_pos = GameObject.FindGameObjectWithTag("gentle_man_pos").GetComponent<class_of_trans>().trasn[points_reached];
    }//goto next pos function end

    public void my_spawn_is_gentleman_is(int spawn_id)
    {
        // The id changes the first destination only if it is set before Start runs.
        my_spawn_id_is = spawn_id;
    }

}//script end
