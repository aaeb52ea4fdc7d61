/*
 * Runs a scrolling scene. While isPlay is set, three texture layers scroll at addX, 0.8 × addX and
 * 0.7 × addX for parallax. Four clouds always drift and wrap. PlayRun places and starts two
 * Obstacle children under child 7. PauseRun halts scrolling and both obstacles, while StopRun,
 * which a finished obstacle calls, halts only the scrolling.
 */
using System;
using UnityEngine;

public class RunnuingBG_18 : MonoBehaviour
{
    Transform off1;
    Transform off2;
    Transform off3;
    public float addX;
    Transform obs;
    float offset1;
    float offset2;
    float offset3;
    float offset;
    bool isPlay;

    Transform[] cloudList = new Transform[4];
    float[] cloudSpeed = new float[4];

    private void Awake()
    {
        // Children 0, 1 and 6 are the scroll layers, 2 to 5 are the clouds, and 7 holds the
        // obstacles, so the scene's child order must match.
        off1 = transform.GetChild(0);
        off2 = transform.GetChild(1);
        off3 = transform.GetChild(6);
        obs = transform.GetChild(7);

        for (int i = 0; i < 4; i++)
        {
            cloudList[i] = transform.GetChild(2 + i);
            cloudresetPosition(cloudList[i]);
            PositionUtil.setPosition(cloudList[i], UnityEngine.Random.Range(-8f, 8f));
        }
    }

    void moveX()
    {
        offset1 += Time.deltaTime * addX;
        off1.GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(offset1, 0));
        offset2 += Time.deltaTime * addX * 0.7f;
        off2.GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(offset2, 0));
        offset3 += Time.deltaTime * addX * 0.8f;
        off3.GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(offset3, 0));
    }

    public void PauseRun()
    {
        isPlay = false;
        obs.GetChild(0).GetComponent<Obstacle>().isPlay = false;
        obs.GetChild(1).GetComponent<Obstacle>().isPlay = false;
    }

    public void StopRun()
    {
        isPlay = false;
    }

    // Use this for initialization
    void Start()
    {
        PlayRun();
    }

    public void PlayRun()
    {
        isPlay = true;
        // The first obstacle starts at x -8.9, already past the scoring line, and is flagged
        // ignore so it doesn't score. The second starts at 6.
        PositionUtil.setPosition(obs.GetChild(0), -8.9f);
        PositionUtil.setPosition(obs.GetChild(1), 6);
        obs.GetChild(0).GetComponent<Obstacle>().isPlay = true;
        obs.GetChild(0).GetComponent<Obstacle>().ignore = true;
        obs.GetChild(1).GetComponent<Obstacle>().isPlay = true;
    }
    // Update is called once per frame
    void Update()
    {
        for (int i = 0; i < 4; i++)
        {
            PositionUtil.addPosition(cloudList[i], -cloudSpeed[i]);
            if (cloudList[i].position.x < -9)
            {
                cloudresetPosition(cloudList[i]);
            }
        }
        if (isPlay)
        {
            moveX();
        }

    }

    void cloudresetPosition(Transform target)
    {
        PositionUtil.setPosition(target, 10, UnityEngine.Random.Range(1.3f, 4.8f));
        int i = Array.IndexOf(cloudList, target);
        cloudSpeed[i] = UnityEngine.Random.Range(0.001f, 0.01f);
    }
}
