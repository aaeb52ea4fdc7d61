/*
 * On Start, empties the "balloon_b" slot of this object's Spine skeleton.
 */
using UnityEngine;

public class HueTest : MonoBehaviour
{
   public HueTest()
    {
    }
    void Start()
    {
        GetComponent<SkeletonAnimation>().skeleton.SetAttachment("balloon_b",null);
    }

    void Update()
    {
        
    }
}
