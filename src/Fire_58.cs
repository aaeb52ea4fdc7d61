/*
 * Handles a tap-to-spray interaction. Awake randomly mirrors the object, hides the duck and the
 * water, and finds firetip and mark as parent children at GameInterface.ObjectNum and ObjectNum+1.
 * A click places mark and firetip at the tapped world point, raises firetip and later lowers it,
 * plays its particles and flashes mark. The first click also reports success and fades in water,
 * which then reveals the duck. isShooting is set after the first click, so later clicks are
 * ignored.
 */
using UnityEngine;
using DG.Tweening;


public class Fire_58 : ObjSuper
{
    int gameStep;
    Transform firetip;
    Transform mark;
    Transform water;
    Transform duck;
    bool isShooting;
    float dScale;

    void Awake()
    {
        dScale = transform.localScale.x;
        // Random.Range(0,2) returns 0 or 1, so about half the instances are flipped on x.
        if (Random.Range(0,2)<1)
        {
            ScaleUtil.setScale(transform, -dScale,9999,9999);
        }
        firetip = transform.parent.GetChild(GetComponentInParent<GameInterface>().ObjectNum);
        mark = transform.parent.GetChild(GetComponentInParent<GameInterface>().ObjectNum+1);
        water = transform.GetChild(0);
        duck = transform.GetChild(1);
        duck.gameObject.SetActive(false);
        // A zero-duration fade makes the water transparent at once.
        water.GetComponent<SpriteRenderer>().material.DOFade(0, 0);
    }

	void Start () 
    {
        
    }

    void OnMouseDown()
    {
        if (!isShooting)
        {
            // The z of 61.7 is the distance from the camera used for the screen-to-world
            // conversion.
            Vector3 v = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y,61.7f));
            PositionUtil.setPosition(mark, v.x, v.y, 9999,true);
            PositionUtil.setPosition(firetip, v.x, v.y-4,9999, true);
            
            // Killing any running tweens first keeps an earlier rise or fall from overlapping the
            // new ones.
            firetip.DOKill(false);
            firetip.DOMoveY(v.y - 2, 0.2f).SetEase(Ease.OutBack);
            // The fall starts 2 s later and lasts 1.5 s, ending 6 units below the tap, while the
            // rise ends 2 below it.
            firetip.DOMoveY(v.y - 6, 1.5f).SetEase(Ease.InOutBack).SetDelay(2f);
            firetip.GetComponentInChildren<ParticleSystem>().Play();
            mark.GetComponent<SpriteRenderer>().material.DOKill(false);
            mark.GetComponent<SpriteRenderer>().material.DOFade(1, 0);
            mark.GetComponent<SpriteRenderer>().material.DOFade(0, 0.3f).SetDelay(0.5f);

            // gameStep counts accepted clicks; only the first reports success and starts the water
            // fade.
            gameStep++;
            CancelInvoke();
            
            if (gameStep == 1)
            {
                GetComponentInParent<GameInterface>().succIntAdd();
                water.GetComponent<SpriteRenderer>().material.DOFade(1, 1f).SetDelay(1.5f).OnComplete(viewDuck);
            }
        }
        // This is set outside the check, so after any click further shots are blocked.
        isShooting = true;
    }

    void viewDuck()
    {
        duck.gameObject.SetActive(true);
    }

    public override void Succ(GameObject target)
    {
        GetComponentInParent<GameInterface>().succIntAdd();
    }
}
