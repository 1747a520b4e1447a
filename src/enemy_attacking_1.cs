/*
 * Drives an enemy through components it looks up on each call. play_hit_2 sets the Animator's hit
 * flag, and release_position halts the NavMeshAgent before retargeting it in place.
 */
using UnityEngine;
using UnityEngine.AI;

public class enemy_attacking_1 : MonoBehaviour
{
    public void play_hit_2()
    {
        GetComponent<Animator>().SetBool("hit", true);
    }

    public void stop_movement()
    {
        GetComponent<NavMeshAgent>().isStopped = true;
    }

    // Stops and gives up its destination.
    public void release_position()
    {
        stop_movement();
        GetComponent<NavMeshAgent>().destination = transform.position;
    }
}
