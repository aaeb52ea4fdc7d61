/*
 * Moves a row of six doll children back and forth and turns three random ones into Doll targets
 * that shootWater fires together. Each dollSucc adds to the shared success count. When the local
 * count reaches SuccIndex, the row stops, centers and shrinks while every child switches to
 * animation 1.
 */
using UnityEngine;
using DG.Tweening;

public class Doll_47 : MonoBehaviour
{
    WaterGun gun;
    int cnt;
    float mX = 15;
    Doll[] dolls = new Doll[3];

    void Awake()
    {

        Transform[] tr = new Transform[6];
        for (int i = 0; i < 6; i++)
        {
            tr[i] = transform.GetChild(i);
        }

        for (int i = 0; i < 3; i++)
        {
            // Each pick is passed to ArrUtil.removeElementTransform, and the next draw uses the
            // returned array and its length.
            Transform selected = tr[Random.Range(0, tr.Length)];
            tr = ArrUtil.removeElementTransform(tr, selected);
            dolls[i] = selected.gameObject.AddComponent<Doll>();
        }
    }
    void Start()
    {
        gun = transform.parent.GetChild(1).gameObject.AddComponent<WaterGun>();
        tweenHori();
        for (int i = 0; i < 6; i++)
        {
            Transform tmp = transform.GetChild(i);
            float time = Random.Range(0f, 1f);
            foreach (SkeletonAnimation skeleton in tmp.GetComponentsInChildren<SkeletonAnimation>())
            {
                SpineUtil.DelayAnimationIndex(skeleton, 0, time, true);
            }
        }
    }
    void tweenHori()
    {

        // mX starts at 15, so the row heads to -15, then 15, and so on, each leg lasting 5 to 8
        // seconds.
        mX = -mX;
        float dur = Random.Range(5f, 8f);
        transform.DOMoveX(mX, dur).OnComplete(tweenHori);
    }

    public void shootWater()
    {
       

        foreach (Doll doll in dolls)
        {
            doll.shoot();
        }
    }

    public void dollSucc()
    {
        cnt++;

        if (cnt == GetComponentInParent<GameInterface>().SuccIndex)
        {

            // Stops the patrol chain before centering, since tweenHori would otherwise queue
            // another leg.
            transform.DOKill();
            transform.DOMoveX(0, 2f).SetEase(Ease.OutBack).SetDelay(0.1f);
            transform.DOScale(0.44f, 2.5f).SetEase(Ease.InOutQuad);
            for (int i = 0; i < 6; i++)
            {
                Transform tmp = transform.GetChild(i);
                float time = Random.Range(0f, 2f);
                foreach (SkeletonAnimation skeleton in tmp.GetComponentsInChildren<SkeletonAnimation>())
                {
                    SpineUtil.DelayAnimationIndex(skeleton, 1, time, true);
                }
            }

        }
        GetComponentInParent<GameInterface>().succIntAdd();
    }
}
