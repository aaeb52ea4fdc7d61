/*
 * Moves an obstacle left each frame while isPlay is set. Once it passes x -9 it puts a copy
 * further ahead and destroys itself, and when it passes the scoring line it reports one success to
 * GameInterface and BycTobi_18. An obstacle with exactly one child is treated as a Yeti and scores
 * a little later. After finish, it fades, carries the goal object, and stops the parent
 * RunnuingBG_18 at x -1 instead of being recycled.
 */
using System;
using UnityEngine;
using DG.Tweening;

public class Obstacle : MonoBehaviour
{

    float offset;

    public float addX = 0.04f;
    public bool isPlay;
    public bool isSucc;
    bool isYeti;
    public bool ignore;
    bool isRemove;
    bool isFin;

    // Use this for initialization
    void Start()
    {
        isPlay = true;
        // A single child is taken to be a Yeti, whose animation play starts frozen.
        if (transform.childCount == 1)
        {
            GetComponentInChildren<Yeti>().play();
            isYeti = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (isPlay)
        {
            offset += Time.deltaTime * addX;
            // The running total is passed, not a per-frame amount, so the step grows the longer
            // this obstacle plays.
            PositionUtil.addPosition(transform, -offset);
            if (isFin)
            {
                if (transform.position.x < -1)
                {
                    this.enabled = false;
                    transform.parent.GetComponentInParent<RunnuingBG_18>().StopRun();
                }
            }else
            {

                if (transform.position.x < -9)
                {
                    if (!isRemove)
                    {
                        Vector3 setPos = transform.parent.GetChild(1).position;
                        setPos.x = transform.parent.GetChild(1).position.x + 12 + UnityEngine.Random.Range(-5f, 1f);
                        Transform newob = Instantiate(transform, setPos, Quaternion.identity);
                        newob.parent = transform.parent;
                        PositionUtil.setPosition(newob, 9999f, transform.localPosition.y);
                        isPlay = false;
                        // The copy inherits this obstacle's flags, so success and ignore are
                        // cleared to let it score again.
                        newob.GetComponent<Obstacle>().isSucc = false;
                        newob.GetComponent<Obstacle>().ignore = false;
                    }
                    if (!isFin)
                    {
                        Destroy(this.gameObject);
                    }
                }
                // Non-Yeti obstacles score past x -5 and Yeti ones past x -6. isSucc limits
                // scoring to once per obstacle, and ignore blocks it, as RunnuingBG_18.PlayRun
                // does for the first obstacle.
                if (transform.position.x < -5 && !isSucc && !ignore && !isYeti || (isYeti && transform.position.x < -6 && !isSucc && !ignore))
                {
                    isSucc = true;
                    transform.parent.parent.GetComponentInParent<GameInterface>().succIntAdd();
                    transform.parent.parent.parent.GetComponentInChildren<BycTobi_18>().jumpSucc();
                }
            }

        }

    }

    public void remove()
    {
        isRemove = true;
    }

    /// <summary>
    /// Turns this obstacle into the end point. The collider is disabled, the sprite fades, and the
    /// grandparent's child at index 8 is reparented here, placed with setPosition(0, 0) and shown.
    /// isRemove stops the copying, and isFin makes Update stop the background at x -1.
    /// </summary>
    public void finish()
    {
        isFin = true;
        isRemove = true;
        GetComponent<CircleCollider2D>().enabled = false;
        GetComponent<SpriteRenderer>().material.DOFade(0f, 0.3f);
        Transform goal = transform.parent.parent.GetChild(8);
        goal.parent = transform;
        PositionUtil.setPosition(goal, 0f, 0f);
        goal.gameObject.SetActive(true);

        if (isYeti)
        {
            transform.GetChild(0).gameObject.SetActive(false);
        }
    }
}
