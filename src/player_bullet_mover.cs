/*
 * Flies a bullet toward a target point set from outside, at 300 units per second. On arrival, if
 * the target object is tagged as an enemy, it sends that object its damage and alarms enemies
 * through the scene's Gun, at most once while the static flag stays set. It then destroys itself.
 * A zero target counts as unset and destroys the bullet at start.
 */
using UnityEngine;

public class player_bullet_mover : MonoBehaviour
{

    [HideInInspector]
    public Vector3 target;
    public GameObject target_object;
    public float damage_is;
    player_damage_controller player_damage_script;
    Gun gun_script;

    // Use this for initialization
    void Start()
    {
        gun_script = GameObject.FindObjectOfType(typeof(Gun)) as Gun;
        player_damage_script = GameObject.FindObjectOfType(typeof(player_damage_controller)) as player_damage_controller;
        if (target == Vector3.zero)
        {
            GameObject.Destroy(this.gameObject);
        }
        this.transform.LookAt(target);
    }

    // Update is called once per frame
    void Update()
    {
        if (this.transform.position == target)
        {
            if (target_object != null)
            {
                if (target_object.tag == "Enemy" || target_object.tag == "enemy_soldier")
                {
                    target_object.SendMessage("damage_is", damage_is);

                    if(Gun.flag_alarmed == false)
                    {
                        gun_script.alarm_enemies();
                        Gun.flag_alarmed = true;
                    }
                    
                }

            }
            GameObject.Destroy(this.gameObject);
        }

        // MoveTowards stops exactly on the target instead of overshooting, so the arrival check
        // above succeeds on a later frame.
        this.transform.position = Vector3.MoveTowards(this.transform.position, target, 300 * Time.deltaTime);
    }
}
