/*
 * Drives one balloon. pump() tweens it 12% larger and, one second later, starts a repeating shrink
 * that deflates it until its x scale drops under 0.57. A 2D collision pops it instead. The pop
 * cancels the shrink and swaps which of the parent's children 2 and 3 is shown. It then credits
 * the parent game with a success, plays a pop sound and removes the Pump_53 component found under
 * the parent.
 */
using UnityEngine;
using DG.Tweening;

public class BalloonColl : MonoBehaviour
{
    SkeletonAnimation ani;
    void Awake()
    {
        ani = transform.parent.GetComponentInChildren<SkeletonAnimation>();
    }

    void Update()
    {

    }
    void OnCollisionEnter2D(Collision2D coll)
    {
        CancelInvoke();
        ani.timeScale = 1.5f;
        SpineUtil.setAnimationIndex(ani, 5, false);
        transform.parent.GetChild(2).gameObject.SetActive(true);
        transform.parent.GetChild(3).gameObject.SetActive(false);
        GetComponentInParent<GameInterface>().succIntAdd();
        Info.snd.addoneEff("popping_a");
        Destroy(transform.parent.GetComponentInChildren<Pump_53>());
    }
    public void pump()
    {
        SpineUtil.setAnimationIndex(ani, 4, true);
        transform.DOScale(transform.localScale.x * 1.12f, 0.5f);
        CancelInvoke();
        InvokeRepeating("smallBalloon", 1f, 0.03f);
    }
    void smallBalloon()
    {
        ScaleUtil.addScale(transform, -0.02f, -0.02f, 9999f);
        if(transform.localScale.x < 0.57f)
        {
            SpineUtil.setAnimationIndex(ani, 6, false);
            CancelInvoke();
        }
    }
}
