/*
 * Controls one doll under a Doll_47 parent. Every 0.02 s it checks whether it stands within 1.7
 * units of x = 0, and shoot() acts only while that holds and only once. A successful shot grows
 * and fades the dust pieces, jitters the doll around its starting x and lights child 3 after 0.5
 * s. At 1.7 s it stops all of that, reports dollSucc to the parent and switches the doll's
 * animations.
 */
using System;
using UnityEngine;
using DG.Tweening;

public class Doll : MonoBehaviour
{
    Transform dust;
    public bool isCenter;

    float dX;
    private float centerLimit = 1.7f;
    bool active = true;
    void Start()
    {
        dust = transform.GetChild(0);
        // rand is 0 to 3. For 0, 1 or 2 that dust child is destroyed; for 3 all dust stays, so
        // dolls differ in how much dust they show.
        int rand = UnityEngine.Random.Range(0, 4);
        if(rand != 3)
        {
            Destroy(dust.GetChild(rand).gameObject);
        }
        dust.gameObject.SetActive(true);
        InvokeRepeating("chkDistance", 0f, 0.02f);
        // dX is read once here. boodle jitters around it and dollSucc snaps back to it, so the
        // doll ends exactly where it started.
        dX = transform.position.x;
        foreach (SkeletonAnimation ani in GetComponentsInChildren<SkeletonAnimation>())
        {
            ani.GetComponent<Renderer>().sortingOrder = 11;
        }
    }
    void chkDistance()
    {
        if(Mathf.Abs(transform.position.x) < centerLimit){
            isCenter = true;
        }else{
            isCenter = false;
        }
    }
    public void shoot()
    {
        if (isCenter && active)
        {
            // Clearing active makes the shot one-time. CancelInvoke stops chkDistance, so isCenter
            // stays false from now on.
            active = false;
            isCenter = false;
            CancelInvoke();
            foreach (Transform piece in dust)
            {
                piece.DOScale(1.2f, 0.5f);
                piece.GetComponent<SpriteRenderer>().material.DOFade(0f, 0.9f);
            }
            Invoke("dollSucc", 1.7f);
            InvokeRepeating("boodle", 0.5f, 0.015f);
            foreach (SkeletonAnimation ani in GetComponentsInChildren<SkeletonAnimation>())
            {
                SpineUtil.setAnimationIndex(ani, 2, true);
            }
            Invoke("shine", 0.5f);
        }
    }
    void shine()
    {
        transform.GetChild(3).gameObject.SetActive(true);
    }
    void boodle()
    {
        PositionUtil.setPosition(transform, dX + UnityEngine.Random.Range(-0.04f, 0.04f), 9999f, 9999f);
    }
    void dollSucc()
    {
        // Cancels the boodle jitter before the snap back to dX. After the loop below, the doll's
        // sortingOrder drops from 11 to 8.
        CancelInvoke();
        PositionUtil.setPosition(transform, dX, 9999f, 9999f);
        GetComponentInParent<Doll_47>().dollSucc();
        Info.snd.addEff("bubble_pop_e");
        foreach (SkeletonAnimation ani in GetComponentsInChildren<SkeletonAnimation>())
        {
            SpineUtil.setAnimationIndex(ani, 1, true);
            SpineUtil.DelayAnimationIndex(ani, 0, 4f, true);
            ani.GetComponent<Renderer>().sortingOrder = 8;
        }
    }
}
