using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// A soldier that runs at the player once alarmed.
/// </summary>
public class enemy_movement2 : MonoBehaviour
{
    public void start_action()
    {
        GetComponent<NavMeshAgent>().SetDestination(GameObject.FindGameObjectWithTag("Player").transform.position);
        GetComponent<Animator>().SetBool("attack_start", true);
    }

    public void hit_play_2()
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
