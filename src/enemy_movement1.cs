/*
 * Sets the Animator's fire flag when told to start firing.
 */
using UnityEngine;

public class enemy_movement1 : MonoBehaviour
{
    public void start_firing()
    {
        GetComponent<Animator>().SetBool("fire", true);
    }
}
