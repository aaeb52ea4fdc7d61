using UnityEngine;

/// <summary>
/// Moves this object toward the pointer but keeps it within maxDistance of where it started.
/// </summary>
public class EyeTest : MonoBehaviour
{
    public Camera mainCamera;
    public float speed = 5.0f;
    public float maxDistance = 1f;

    private Vector3 _origin;

    void Start()
    {
        _origin = transform.position;
    }
    void Update()
    {
        //calculate the offset from the origin based on the mouse position
        Vector3 mousePosition = mainCamera.ScreenPointToRay(Input.mousePosition).origin;
        Vector3 distance = mousePosition - _origin;
        distance = Vector3.ClampMagnitude(distance, maxDistance);
        //change the position over time towards the destination
        transform.position = Vector3.Lerp(transform.position, _origin + distance, speed * Time.deltaTime);
    }
}
