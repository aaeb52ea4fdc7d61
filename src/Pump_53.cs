/*
 * Each click plays the pump animation from the start, plays a sound, and calls pump on the
 * BalloonColl under the parent. It then disables its own collider for 0.3 s, so clicks can't come
 * faster than that.
 */
using UnityEngine;
using DG.Tweening;

public class Pump_53 : MonoBehaviour
{
    Animator pumpani;
    BalloonColl balloon;
    // Use this for initialization
    void Awake()
    {
        pumpani = GetComponentInChildren<Animator>();
        balloon = transform.parent.GetComponentInChildren<BalloonColl>();
    }

    void Start()
    {

    }

    private void OnMouseDown()
    {
        pumpani.Play("pump", -1, 0f);
        Info.snd.addoneEff("pump");
        Invoke("reAble", 0.3f);
        balloon.pump();
        GetComponent<BoxCollider2D>().enabled = false;

    }
    private void reAble()
    {
        GetComponent<BoxCollider2D>().enabled = true;
    }
}
