/*
 * Destroys its game object destDelay seconds after starting, 2 by default.
 */
using UnityEngine;

public class EffDestroyer : MonoBehaviour
{
    public float destDelay = 2f;
    void Start()
    {
        Destroy(gameObject, destDelay);
    }
}
