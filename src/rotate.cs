using UnityEngine;

/// <summary>
/// Spins the marker on the next level to play.
/// </summary>
public class rotate : MonoBehaviour
{
    public float speed = 90;

    void Update()
    {
        transform.Rotate(0, 0, speed * Time.deltaTime);
    }
}
