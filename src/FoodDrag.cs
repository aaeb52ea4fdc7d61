/*
 * Drag behaviour for one food item, built on ObjectDragInter. Start and Awake are overridden, so
 * setup waits for FoodStart, which runs the base Awake and animates the item in. While the item is
 * dragged, chkDistance reports entering and leaving the target area to the parent FoodEat. succ
 * hands the item to FoodEat.eatSucc, then shrinks it and removes this component.
 */
using UnityEngine;
using DG.Tweening;

public class FoodDrag : ObjectDragInter {
    public int index;
    bool isPause;

    public override void Start()
    {
        rend = null;
    }
	
    public override void Awake()
    {
        
    }

    public void FoodStart()
    {
        
        base.Awake();
        rend = null;
        // The first sibling is the main dish: it gets larger scales and drops in to y -3.8 with a
        // shine. The other items fade in from white after a random delay.
        if (transform.GetSiblingIndex() != 0)
        {
            dScale = 1.3f;
            tScale = 1.6f;
            transform.GetComponent<SpriteRenderer>().material.DOColor(new Color(5,5,5), 0);
            transform.GetComponent<SpriteRenderer>().material.DOColor(new Color(1, 1, 1), 0.3f).SetDelay(Random.Range(0f, 0.3f)).OnStart(reAble);
        }
        else
        {
            dScale = 2f;
            tScale = 2.4f;
            transform.setPosition(-0.15f, -2f, 9999, true);
            transform.DOMoveY(-3.8f, 0.3f).SetEase(Ease.OutBack).SetDelay(0.2f).OnStart(reAble);
            EffectCtrl.shineParticle(new Vector3(-0.15f, -3.8f));
            // The return position is set 0.8 above the landing point and keeps its current z.
            defaultPosition = new Vector3(-0.15f, -3f, defaultPosition.z);
            Info.snd.addEff("fanfare_tada");
        }
    }

    void reAble()
    {
        // Both entry paths call reAble from OnStart, so scale and activation apply when the fade
        // or drop begins.
        ScaleUtil.setScale(transform, dScale, dScale);
        SoundCtrlPre.slot_play(3, 5);
        gameObject.SetActive(true);
        activate = true;
    }
    public override void onMoves()
    {
        chkDistance();
    }

    public override void chkDistance()
    {
        if (!isPause)
        {
            distance = Distance.Between2DLocalPosition(targetObject, transform);
            // The over flag turns on below activeGap but turns off only beyond 1.3 times it. With
            // activeGap 1, distances between 1 and 1.3 change nothing, so jitter at the edge
            // cannot toggle foodOver and foodOut.
            if (distance < activeGap)
            {
                if (!over)
                {
                    over = true;
                    Info.snd.addEff("slot_j_slot_j_d");
                    transform.GetComponentInParent<FoodEat>().foodOver();
                }
            }
            else if (distance > activeGap * 1.3f)
            {
                if (over)
                {
                    over = false;
                    transform.GetComponentInParent<FoodEat>().foodOut();
                }
            }
        }
    }
    public void pause()
    {
        isPause = true;
    }

    public void resume()
    {
        isPause = false;
    }

    public override void succ()
    {
        transform.GetComponentInParent<FoodEat>().eatSucc(this);
        transform.DOScale(0f, 0.3f).SetEase(Ease.InBack).OnComplete(reset);
    }

    void reset()
    {
        transform.addPosition(9999, 25, 9999, true);
        // Only this component is destroyed, and the GameObject stays, shifted 25 in y.
        Destroy(this);
    }
}
