/*
 * Drifts the first four children, the clouds, leftward at random per-cloud speeds. When a cloud
 * passes x -9, it returns to x 10 at a random height with a new speed.
 */
using System;
using UnityEngine;
using DG.Tweening;

public class RunningBG_41 : MonoBehaviour
{
    Transform[] cloudList = new Transform[4];
    float[] cloudSpeed = new float[4];

    private void Awake()
    {
        for (int i = 0; i < 4; i++)
        {
            cloudList[i] = transform.GetChild(i);
            cloudresetPosition(cloudList[i]);
            // After the reset, each cloud gets a random starting x between -8 and 8, so they don't
            // all enter together from the right.
            PositionUtil.setPosition(cloudList[i], UnityEngine.Random.Range(-8f, 8f));
        }
    }



    // Update is called once per frame
    void Update()
    {
        for (int i = 0; i < 4; i++)
        {
            // Speeds are per frame, 0.001 to 0.01, and not scaled by Time.deltaTime.
            PositionUtil.addPosition(cloudList[i], -cloudSpeed[i]);
            if (cloudList[i].position.x < -9)
            {
                cloudresetPosition(cloudList[i]);
            }
        }
    }

    void cloudresetPosition(Transform target)
    {
        PositionUtil.setPosition(target, 10, UnityEngine.Random.Range(1.3f, 4.8f));
        int i = Array.IndexOf(cloudList, target);
        cloudSpeed[i] = UnityEngine.Random.Range(0.001f, 0.01f);
    }
}
