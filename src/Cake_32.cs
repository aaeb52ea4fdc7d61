/*
 * Attaches an ObjectDrag_32 that receives this object's sibling index; the Succ override does
 * nothing.
 */
using UnityEngine;
using DG.Tweening;

public class Cake_32 : ObjSuper {
	
	ObjectDrag_32 objDrag;
	

	void Awake () {
		objDrag = gameObject.AddComponent<ObjectDrag_32>();
		objDrag.tempIndex = transform.GetSiblingIndex ();
	}
	
	public override void Succ(GameObject target) {		
	}
}
