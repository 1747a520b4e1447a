/*
 * An empty component with no members; the level adds it to the player.
 */
using UnityEngine;

public class FPSController : MonoBehaviour
{
}
