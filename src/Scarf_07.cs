/*
 * A draggable piece that adds an ObjectDrag_07 to itself. defaulTarget or setTarget points that
 * component at a slot found by a fixed child path and either shows the slot or destroys it. On
 * success it adds to GameInterface's count and plays one of two endings, chosen by is11, that
 * restage the Spine animations under the parent's child 4 and reparent this piece.
 */
using System;
using UnityEngine;

public class Scarf_07 : ObjSuper
{
    ObjectDrag_07 objDrag;
    public bool is11;

    private void Awake()
    {
        objDrag = gameObject.AddComponent<ObjectDrag_07>();

    }

    public void defaulTarget(bool visible)
    {
        is11 = true;
        // The slot shares this piece's sibling index, so pieces and slots must be in the same
        // order.
        int num = transform.GetSiblingIndex();
        objDrag.targetObject = transform.parent.GetChild(4).GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetChild(4).GetChild(num);
        objDrag.targetObject.gameObject.SetActive(visible);
        if (visible)
        {
            // A visible slot has its first child hidden; a slot that isn't visible is destroyed
            // instead.
            objDrag.targetObject.GetChild(0).gameObject.SetActive(false);
        }
        else
        {
            Destroy(objDrag.targetObject.gameObject);
        }
    }
    public void setTarget(bool visible)
    {
        objDrag.targetObject = transform.parent.GetChild(5).GetChild(0).GetChild(2).GetChild(transform.GetSiblingIndex());
        objDrag.targetObject.gameObject.SetActive(visible);
        if (visible)
        {
            objDrag.targetObject.GetChild(0).gameObject.SetActive(false);
        }
        else
        {
            Destroy(objDrag.targetObject.gameObject);
        }
    }

    public override void Succ(GameObject target)
    {
        GetComponentInParent<GameInterface>().succIntAdd();

        if (is11)
        {
            SkeletonAnimation catAni = transform.parent.GetChild(4).GetChild(0).GetChild(0).GetComponent<SkeletonAnimation>();
            // EyeTracking is removed so it stops pulling the animation back toward its start.
            // Child 3 then supplies the new scale and position and is destroyed.
            Destroy(catAni.GetComponentInParent<EyeTracking>());
            Destroy(transform.parent.GetChild(4).GetChild(1).gameObject);
            Destroy(transform.parent.GetChild(4).GetChild(2).gameObject);
            catAni.transform.localScale = transform.parent.GetChild(4).GetChild(3).localScale;
            catAni.transform.position = transform.parent.GetChild(4).GetChild(3).position;
            Destroy(transform.parent.GetChild(4).GetChild(3).gameObject);
            // The piece moves under the slot's parent.
            transform.parent = objDrag.targetObject.parent;
            SpineUtil.setAnimationIndex(catAni,2, true);
            EffectCtrl.starFin(new Vector3(0f, 0.1f));

        }
        else
        {
            SkeletonAnimation boyAni = transform.parent.GetChild(4).GetComponent<SkeletonAnimation>();
            EffectCtrl.starFin(new Vector3(0f, -1f));
            Destroy(transform.parent.GetChild(5).gameObject);
            transform.parent = transform.parent.GetChild(4).GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetChild(5);
            // Random.Range with int bounds excludes the maximum, so this picks animation 11 or 12.
            SpineUtil.setAnimationIndex(boyAni, 11 + UnityEngine.Random.Range(0,2), true);
        }
    }
}
