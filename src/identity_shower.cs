/*
 * Holds a single flag per enemy, which the level sets true on the gentleman only.
 */
using UnityEngine;

public class identity_shower : MonoBehaviour
{
    public bool target_is_high;
}
