/*
 * Fires a water gun. shoot(), called from a click or directly, plays the shot animation. Every
 * 0.05 s until an animation completes, it calls shootWater on the Doll_47 found under the parent.
 * A click also plays the parent's success sound.
 */
using UnityEngine;

public class WaterGun : MonoBehaviour
{
    bool isShoot;
    SkeletonAnimation gunShoot;
    void Awake()
    {
        gunShoot = transform.GetComponentInChildren<SkeletonAnimation>();
        // Any completed animation on this skeleton sets animation 0, clears isShoot and stops the
        // repeating onUpdate, which is what ends a shot.
        gunShoot.state.Complete += onComplete;
    }

    void Start()
    {
        
    }
    void onComplete(object state, int trackIndex, int loopCount)
    {
        SpineUtil.setAnimationIndex(gunShoot, 0, false);
        isShoot = false;
        CancelInvoke();
    }

    public void shoot()
    {
        if(!isShoot)
        {
            isShoot = true;
            SpineUtil.setAnimationIndex(gunShoot, 1, false);
            InvokeRepeating("onUpdate", 0f, 0.05f);
        }
    }
    void onUpdate()
    {
        if(isShoot)
        {
            transform.parent.GetComponentInChildren<Doll_47>().shootWater();
        }
    }
    void tweenStart()
    {
        isShoot = true;
    }
    void tweenEnd()
    {
        isShoot = false;
    }
    private void OnMouseDown()
    {
        if(!isShoot)
        {
            shoot();
            GetComponentInParent<SoundInter>().playoversucc();
        }
    }
}
