/*
 * Configures an ObjectDrag_06 for this pencil. Its target is the first child of a later sibling: 6
 * places on for setCycleObject, addChildInt places on for pencilsetTarget. The rotation, scale and
 * y values are copied from this component, with fixed scales of 1.2 and 1. pencilsetTarget also
 * shows or hides the target's parent, and Succ plays stars, reports success and passes that parent
 * to GameInterface.PencilNext.
 */
using UnityEngine;

public class Pencil_09 : ObjSuper {
    public int addChildInt = 5;
    public float addLocalRotationZ;
    internal float addY;
    internal float addScale = 1;
    public ObjectDrag_06 objDrag;

    void Awake()
    {
        
    }

    public void setCycleObject()
    {
        // Each call adds another ObjectDrag_06 and replaces the objDrag reference.
        objDrag = gameObject.AddComponent<ObjectDrag_06>();
        objDrag.targetObject = transform.parent.GetChild(transform.GetSiblingIndex()+6).GetChild(0).gameObject;
        objDrag.addLocalRotationZ = addLocalRotationZ;
        objDrag.addScale = addScale;
        objDrag.addY = addY;
        objDrag.tScale = new Vector3(1.2f, 1.2f, 1.2f);
        objDrag.dScale = new Vector3(1f, 1f, 1f);
    }

    public void pencilsetTarget(bool _bool)
    {
        objDrag = gameObject.AddComponent<ObjectDrag_06>();
        objDrag.targetObject = transform.parent.GetChild(transform.GetSiblingIndex() + addChildInt).GetChild(0).gameObject;
        objDrag.addLocalRotationZ = addLocalRotationZ;
        objDrag.addScale = addScale;
        objDrag.addY = addY;
        objDrag.tScale = new Vector3(1.2f, 1.2f, 1.2f);
        objDrag.dScale = new Vector3(1f, 1f, 1f);

        if (_bool)
        {
            // _bool decides whether the target's group starts visible.
            objDrag.targetObject.transform.parent.gameObject.SetActive(true);
        }
        else
        {
            objDrag.targetObject.transform.parent.gameObject.SetActive(false);
        }
        
    }

    public override void Succ(GameObject target)
    {
        EffectCtrl.star2(target.transform.position);
        GetComponentInParent<GameInterface>().succIntAdd();
        GetComponentInParent<GameInterface>().PencilNext(objDrag.targetObject.transform.parent.gameObject);
    }
}
