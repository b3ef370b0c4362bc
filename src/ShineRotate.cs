/*
 * Spins the object about z at 100 degrees per second of scaled game time.
 */
using UnityEngine;

public class ShineRotate : MonoBehaviour
{
    void Start()
    {
    }

    void LateUpdate()
    {
        transform.Rotate(0f, 0f, Time.deltaTime * -100f);
    }
}
