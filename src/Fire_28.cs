/*
 * Tap target that takes two hits. Each accepted tap places mark at the pointer, raises firetip
 * from below it with its particles, and advances the Spine animation by one. The second hit counts
 * a success and shrinks the object away, while the first reopens taps after 0.5 s.
 */
using UnityEngine;
using DG.Tweening;

public class Fire_28 : ObjSuper
{
    int gameStep = 0;
    SkeletonAnimation ani;
    Transform firetip;
    Transform mark;
    bool isShooting;
    float dScale;
    void Awake()
    {
        dScale = transform.localScale.x;
        ani = GetComponent<SkeletonAnimation>();
        // Integer Random.Range returns 0 or 1, giving an even chance of flipping horizontally.
        if (Random.Range(0, 2) < 1)
        {
            ScaleUtil.setScale(transform, -dScale);
        }

        // firetip and mark sit at sibling indices ObjectNum and ObjectNum + 1 under the parent.
        firetip = transform.parent.GetChild(GetComponentInParent<GameInterface>().ObjectNum);
        mark = transform.parent.GetChild(GetComponentInParent<GameInterface>().ObjectNum + 1);
    }
    void Start()
    {
        SpineUtil.setAnimationIndex(ani, 0, true);
        ani.state.TimeScale = 1 + Random.Range(-0.1f, 0.1f);
        Invoke("forceDelay", Random.Range(0f, 1f));
    }
    void forceDelay()
    {
        SpineUtil.setAnimationIndex(ani, 0, true);
    }
    private void OnMouseDown()
    {
        if (!isShooting)
        {
            Vector3 v = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 61.7f));
            PositionUtil.setPosition(mark, v.x, v.y);
            PositionUtil.setPosition(firetip, v.x, v.y - 7);
            firetip.DOKill();
            firetip.DOMoveY(v.y - 4.3f, 0.2f).SetEase(Ease.OutBack);
            firetip.DOMoveY(v.y - 6f, 1.5f).SetEase(Ease.InOutBack).SetDelay(2f);
            firetip.GetComponentInChildren<ParticleSystem>().Play();
            mark.GetComponent<SpriteRenderer>().material.DOKill(false);
            mark.GetComponent<SpriteRenderer>().material.DOFade(1, 0);
            mark.GetComponent<SpriteRenderer>().material.DOFade(0, 0.3f).SetDelay(0.5f);
            gameStep++;
            SpineUtil.setAnimationIndex(ani, gameStep, true);
            // Also cancels a pending forceDelay, which would otherwise reset the animation to
            // index 0.
            CancelInvoke();
            if (gameStep == 2)
            {
                GetComponentInParent<GameInterface>().succIntAdd();

                transform.DOScale(0, 2f).SetDelay(1f);
            }
            else
            {
                Invoke("reAble", 0.5f);
            }
        }
        // Set even on blocked taps; after the second hit no reAble is scheduled, so taps stay
        // blocked.
        isShooting = true;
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
