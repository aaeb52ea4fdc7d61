/*
 * Adds an ObjectDrag_24 that targets the sibling three places later and uses this object's sibling
 * index as its colour. Succ reports success and plays a shine at the target.
 */
using UnityEngine;
using DG.Tweening;

public class Manic_24 : ObjSuper {
    ObjectDrag_24 objDrag;

    void Awake () 
    {
        objDrag = gameObject.AddComponent<ObjectDrag_24>();
        objDrag.targetObject = transform.parent.GetChild(transform.GetSiblingIndex() + 3);
        objDrag.colorIndex = transform.GetSiblingIndex();
	}
	
    public override void Succ(GameObject target)
    {
        GetComponentInParent<GameInterface>().succIntAdd();
        EffectCtrl.shineParticle(target.transform.position);
    }
}
