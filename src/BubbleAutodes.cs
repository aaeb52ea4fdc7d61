/*
 * Destroys its own game object 3.5 seconds after it starts.
 */
using UnityEngine;

public class BubbleAutodes : MonoBehaviour
{

    void Start()
    {
        Destroy(gameObject, 3.5f);
    }
}
