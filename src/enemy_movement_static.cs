/*
 * A standing enemy: start_action sets the Animator's attack_start flag and never moves it.
 */
using UnityEngine;

public class enemy_movement_static : MonoBehaviour
{
    public void start_action()
    {
        GetComponent<Animator>().SetBool("attack_start", true);
    }
}
