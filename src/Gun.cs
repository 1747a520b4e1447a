/*
 * alarm_enemies makes every living enemy_damage on an active object start shooting;
 * GameManager.Awake resets flag_alarmed.
 */
using UnityEngine;

public class Gun : MonoBehaviour
{
    public static bool flag_alarmed;

    public void alarm_enemies()
    {
        foreach (enemy_damage enemy in FindObjectsOfType<enemy_damage>())
        {
            if (!enemy.is_dead)
                enemy.start_shooting();
        }
    }
}
