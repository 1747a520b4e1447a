/*
 * Holds a reference to an enemy GameObject that a caller hands in through get_enemy_obj.
 */
using UnityEngine;

public class hint_mover : MonoBehaviour
{
    private GameObject enemy_player;
    float speed = 25;
    void Start()
    {

    }

    void Update()
    {
     
    }
    public void get_enemy_obj(GameObject enemy_to_reach)
    {
        enemy_player = enemy_to_reach;
    }
}
