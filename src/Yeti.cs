/*
 * play sets animation 0 and freezes it, and Update unfreezes it once the object is left of x 3.
 */
using UnityEngine;

public class Yeti : MonoBehaviour
{
    SkeletonAnimation ani;
    bool isStart;

    void Awake()
    {
        ani = GetComponent<SkeletonAnimation>();
    }

    public void play()
    {
        SpineUtil.setAnimationIndex(ani, 0);
        ani.state.TimeScale = 0f;
    }
    void Update()
    {
        if (transform.position.x < 3 && !isStart)
        {
            ani.state.TimeScale = 1f;
        }
    }
}
