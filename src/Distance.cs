/*
 * Computes the planar distance sqrt(dx² + dy²) between two transforms, ignoring z, from either
 * local or world positions; for example, (0,0) and (3,4) give 5.
 */
using UnityEngine;

public class Distance
{
    public static float Between2DLocalPosition(Transform trans1, Transform trans2)
    {
        float distance = 0;
        distance = Mathf.Sqrt(Mathf.Pow(trans1.localPosition.x - trans2.localPosition.x, 2) + Mathf.Pow(trans1.localPosition.y - trans2.localPosition.y, 2));
        return distance;
    }
    public static float Between2DPosition(Transform trans1, Transform trans2)
    {
        float distance = 0;
        distance = Mathf.Sqrt(Mathf.Pow(trans1.position.x - trans2.position.x, 2) + Mathf.Pow(trans1.position.y - trans2.position.y, 2));
        return distance;
    }
}
