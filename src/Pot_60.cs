/*
 * A tappable pot. Each tap moves a mark and a fire tip to the tap point, bobs the tip, fades the
 * mark, and advances gameStep. The first tap starts the pot's animation sequence, and the second
 * plays the closing animations and adds a success. isShooting blocks further taps until reAble
 * runs 1.5 s later.
 */
using System;
using UnityEngine;
using DG.Tweening;

public class Pot_60 : ObjSuper
{
    //ゲームステップ判別用
    int gameStep;
    SkeletonAnimation ani;
    Transform firetip;
    Transform mark;

    //連続クリック防止
    bool isShooting;

    float dScale;
    int addAninum;

    private void Awake()
    {
        dScale = transform.localScale.x;
        ani = GetComponentInChildren<SkeletonAnimation>();
        // Half the time the pot is mirrored, and, independently, half the time it uses the second
        // animation set, four indices higher.
        if (UnityEngine.Random.Range(0, 2) < 1)
        {
            ScaleUtil.setScale(transform, -dScale);
        }
        if (UnityEngine.Random.Range(0, 2) < 1)
        {
            addAninum = 4;
        }
        // The fire tip and mark are the parent's children at index ObjectNum and ObjectNum + 1.
        firetip = transform.parent.GetChild(GetComponentInParent<GameInterface>().ObjectNum);
        mark = transform.parent.GetChild(GetComponentInParent<GameInterface>().ObjectNum + 1);
    }

    void Start()
    {
        SpineUtil.setAnimationIndex(ani, 0 + addAninum, true);
        // Animation 0 (or 4) is set but frozen until playTimeAni runs, 2 s after the first tap.
        ani.state.TimeScale = 0f;
    }

    private void OnMouseDown()
    {
        if (!isShooting)
        {
            Vector3 tapPos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 61.7f));
            PositionUtil.setPosition(mark, tapPos.x, tapPos.y);
            PositionUtil.setPosition(firetip, tapPos.x, tapPos.y - 4f);
            firetip.DOKill();
            firetip.DOMoveY(tapPos.y - 2f, 0.2f).SetEase(Ease.OutBack);
            // This second move starts after 2 s and sinks the tip to 6 below the tap point.
            firetip.DOMoveY(tapPos.y - 6f, 1.5f).SetEase(Ease.InOutBack).SetDelay(2);
            firetip.GetComponentInChildren<ParticleSystem>().Play();
            mark.GetComponent<SpriteRenderer>().material.DOKill();
            mark.GetComponent<SpriteRenderer>().material.DOFade(1f, 0);
            mark.GetComponent<SpriteRenderer>().material.DOFade(0f, 0.3f).SetDelay(0.5f);

            gameStep++;
            if (gameStep == 1)
            {
                CancelInvoke();
                SpineUtil.DelayAnimationIndex(ani, 1 +addAninum, 0.55f, true);
                Invoke("reAble", 1.5f);
                Invoke("playTimeAni", 2f);
            }
            else if (gameStep == 2)
            {
                // Closing animations use indices 2 and 3 above the set offset. The looping one
                // starts at 2.4 s for the second set and at 2.7 s for the first.
                SpineUtil.DelayAnimationIndex(ani, 2 + addAninum, 1.5f, false);
                if (addAninum == 4)
                {
                    SpineUtil.DelayAnimationIndex(ani, 3 + addAninum, 2.4f, true);
                }else
                {
                    SpineUtil.DelayAnimationIndex(ani, 3 + addAninum, 2.7f, true);
                }
                GetComponentInParent<GameInterface>().succIntAdd();

            }
            else
            {
                Invoke("reAble", 1.5f);
            }
        }
        // Set after every tap. The second tap schedules no reAble, so taps stay blocked from then
        // on.
        isShooting = true;
    }
    private void playTimeAni()
    {
        ani.state.TimeScale = 1f;
    }

    void reAble()
    {
        isShooting = false;
    }

    public override void Succ(GameObject target)
    {
        GetComponentInParent<GameInterface>().succIntAdd();
    }
}
