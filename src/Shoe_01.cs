/*
 * A draggable shoe. On success it adds to the count, shows a star effect, and scatters every Spine
 * animation under the parent at random scales around the drag object. After 0.8 s it scrolls the
 * grandparent up.
 */
using System;
using UnityEngine;
using DG.Tweening;

public class Shoe_01 : ObjSuper
{
    public ObjectDrag_01 objDrag;
    public float addLocalRotationZ;
    public float limitY = 9f;
    public float limitY2 = 24f;

    SkeletonAnimation[] aniList;
    int colNum;
    int bubbIndex;
    int[] list = new int[5]{5, 3, 4, 6, 5 };

    private void Awake()
    {
        aniList = transform.parent.GetComponentsInChildren<SkeletonAnimation>();

    }

    void Start()
    {
        objDrag.addLocalRotationZ = addLocalRotationZ;
        // The animation index comes from list by sibling index, so this shoe's sibling index must
        // be 0 to 4.
        colNum = list[transform.GetSiblingIndex()];
    }

    public override void Succ(GameObject target)
    {
        GetComponentInParent<GameInterface>().succIntAdd();
        Invoke("matchEnd", 0.8f);

        EffectCtrl.star(transform.position);
        foreach (SkeletonAnimation ani in aniList)
        {
            float s = UnityEngine.Random.Range(0.4f, 1.5f);
            ScaleUtil.setScale(ani.transform, s,s);
            // One delayed call is queued per animation. Each call uses and then advances
            // bubbIndex, so the animations are handled in turn whatever order the delays fire in.
            Invoke("delayBubb", UnityEngine.Random.Range(0f, 0.2f));
        }
    }

    void delayBubb()
    {
        SpineUtil.setAnimationIndex(aniList[bubbIndex], colNum);
        PositionUtil.setPosition(aniList[bubbIndex].transform, objDrag.transform.position.x + UnityEngine.Random.Range(-1.5f, 1.5f), objDrag.transform.position.y + UnityEngine.Random.Range(-1.5f, 1.5f));
        bubbIndex++;
    }

    private void matchEnd()
    {
        // The target is limitY above the negated parent local y, and the scroll is skipped once
        // that reaches limitY2. With the parent at local y -10, the target is 19, which is under
        // 24, so it moves.
        float targetY = -transform.parent.localPosition.y + limitY;
        if (targetY < limitY2)
        {
            transform.parent.parent.DOKill();
            transform.parent.parent.DOMoveY(targetY, 0.7f).SetEase(Ease.OutBack);
        }
    }


}
