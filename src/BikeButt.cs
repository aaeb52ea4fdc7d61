/*
 * Passes a mouse press on this collider to OnDown of the BycTobi_18 on this object or a parent.
 */
using UnityEngine;

public class BikeButt : MonoBehaviour
{
    private void OnMouseDown()
    {
        GetComponentInParent<BycTobi_18>().OnDown();
    }
}
