/*
 * Drag piece matched to the sibling three places further on, e.g. sibling 1 targets child 4. A
 * success is counted 0.8 s after Succ, and the final one adds a closing star 0.2 s later.
 */
using UnityEngine;


public class Eat_56 : ObjSuper
{
    ObjectDrag_56 objDrag;
    void Awake()
    {
        objDrag = gameObject.AddComponent<ObjectDrag_56>();
        objDrag.targetObject = transform.parent.GetChild(3 + transform.GetSiblingIndex());
    }

    void Start()
    {

    }
    public override void Succ(GameObject target)
    {

        Invoke("matchEnd", 0.8f);
    }
    void stFin()
    {
        EffectCtrl.starFin(new Vector3(0, -2f));
    }
    void matchEnd()
    {
        GetComponentInParent<GameInterface>().succIntAdd();
        EffectCtrl.star2(new Vector3(transform.position.x, transform.position.y + 1.7f));
        if (GetComponentInParent<GameInterface>().SuccIndex == GetComponentInParent<GameInterface>().currentSuccInt)
        {
            Invoke("stFin", 0.2f);
        }
    }
}
