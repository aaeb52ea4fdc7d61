/*
 * A draggable water tip built on TouchObj. It bobs until pressed; pressing plays a looping water
 * sound and particles and pops its mark in. While it moves, the water is tilted by its height.
 * Releasing sends it back toward y = -1 and shrinks the mark. waterColl relays hits to the
 * FireMark under its second child, and endGame drops it to y = -4.5 and disables its collider for
 * good.
 */
using System;
using UnityEngine;
using DG.Tweening;

public class FireTip : TouchObj
{
    public Transform mark;
    public Transform water;
    AudioSource LoopEff;
    float addY = 0.4f;
    void Awake()
    {
        ScaleUtil.setScale(mark, 0f, 0f, 9999f);
    }
    void Start()
    {
        GetComponentInChildren<ParticleSystem>().Stop();
        doong();
        LoopEff = gameObject.AddComponent<AudioSource>();
        LoopEff.loop = true;
        LoopEff.volume = UnityEngine.Random.Range(0.1f, 0.3f);
        LoopEff.clip = (AudioClip)Resources.Load("eff/water_running_loop", typeof(AudioClip));
    }
    void doong()
    {
        // addY flips sign on each call, so starting from 0.4 the tip alternates between local y
        // -1.4 and -0.6 every 0.8 s. OnComplete keeps the chain going until onDowns kills it.
        addY = -addY;
        transform.DOLocalMoveY(-1f + addY,0.8f).OnComplete(doong);
    }
    public void waterColl()
    {
        transform.GetChild(1).GetComponentInChildren<FireMark>().OnWaterEnter();
    }

    bool isEnd;
    public void endGame()
    {
        GetComponentInChildren<ParticleSystem>().Stop();
        mark.DOKill();
        mark.DOScale(0f, 0.5f).SetDelay(0.3f).SetEase(Ease.InBack);
        transform.DOMove(new Vector3(transform.position.x, -4.5f, -17f), 1.5f).SetDelay(0.5f).SetEase(Ease.OutBack);
        isEnd = true;
        activate = false;
        GetComponent<Collider2D>().enabled = false;
        LoopEff.Stop();
    }
    public override void onMoves()
    {
        // Example: at y = 2 the water is tilted to 333 degrees on x.
        water.eulerAngles = new Vector3(335f - transform.position.y, 0f);
    }
    public override void onDowns()
    {
        LoopEff.Play();
        activate = true;

        GetComponentInChildren<ParticleSystem>().Play();
        transform.DOKill();
        mark.DOKill();
        ScaleUtil.setScale(mark, 1.6f, 1.6f, 9999f);
        mark.DOScale(1.25f, 1f).SetEase(Ease.OutElastic);
        ScaleUtil.setScale(transform, 0.9f, 0.85f, 9999f);
        transform.DOScale(0.8f, 1f).SetEase(Ease.OutBack);
    }
    public override void onUps()
    {
        if (!isEnd)
        {
            LoopEff.Stop();

            GetComponentInChildren<ParticleSystem>().Stop();
            mark.DOKill();
            mark.DOScale(0f, 0.5f).SetDelay(0.3f).SetEase(Ease.InBack);
            transform.DOMove(new Vector3(transform.position.x, -1f, -17f), 2f).SetDelay(0.8f);
        }
    }
}
