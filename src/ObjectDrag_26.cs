/*
 * Lets the player drag an object toward "Finish"-tagged targets. While it is near the closest one,
 * a coroutine wobbles its rotation. Releasing in range reports success; releasing outside tweens
 * it home and restores its rotation and sort layer.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using System.Collections.Generic;

public class ObjectDrag_26 : TouchObj
{
	Vector3 defaultPosition;

	float distance = 20f;
	public float activeGap = 0.5f;

	public Transform[] targets;
	public int answerStnadard = 6;
	ArrayList targetList;
	
	
	Renderer rend;
	string defaultLayer;
	int defaultLayerInt;
	Vector3 defaultRotation;

	bool over;

	public float rotationGap = 2f;
	Transform minTarget;
	Color defaultColor;

	public float addLocalRotationZ = 0f;
	
	
	int randomArrow;

	Vector3 prevFingerTipVector;

	int lastDirectionDirection;
	int chk;

	public override void Awake ()
	{
		targetList = new ArrayList ();
		GameObject[] gObject;
		gObject = GameObject.FindGameObjectsWithTag("Finish");
		int i=0;
		foreach(GameObject g in gObject) {
			targetList.Add(g.transform);
			i++;
		}
		targets = (Transform[])targetList.ToArray(typeof(Transform));
		// With several targets, each goes into slot num - 1 of its GimmickInter, so nums are
		// expected to run 1..N. Two equal nums overwrite each other and leave a null slot; one
		// target is kept as found.
		if (targets.Length > 1) {
			Transform[] targets2 = targets;
			targets = new Transform[targets2.Length];
			for (var g = 0; g < targets2.Length; g++) {
				targets[targets2[g].GetComponent<GimmickInter>().num - 1] = targets2[g];
			}
		}
		rend = GetComponent<Renderer>();
		defaultLayer = rend.sortingLayerName;
		defaultLayerInt = rend.sortingOrder;
		defaultRotation = transform.eulerAngles;
		defaultPosition = transform.localPosition;
	}

	void resetPosition() {
		transform.localPosition = defaultPosition;
	}

	public override void Start ()
	{
		randomArrow = Random.Range (0, GetComponent<SpriteRenderer> ().sortingOrder);
	}

	public override void onDowns ()
	{
		// Draws the dragged object above the scene while held; resetPosi restores the saved layer
		// and order.
		rend.sortingLayerName = Info.Sort_GUI;
		rend.sortingOrder = 999;
	}

	public override void onMoves ()
	{
		chkDistance ();
	}

	void chkDistance() {
		// The nearest target within 10 becomes minTarget. Entry is below activeGap (0.5) and exit
		// above 0.65, so the wobble is not restarted on every frame near the edge.
		distance = 10f;
		float tempDis = 0f;
		foreach(Transform target in targets) {
			tempDis = Distance.Between2DPosition (target, transform);
			
			if(distance > tempDis) {
				distance = tempDis;
				minTarget = target;
			}
		}
		if(distance < activeGap) {				
			if(!over) {
				over = true;
				// Started by name so StopCoroutine("floating") elsewhere can end it.
				StartCoroutine("floating", minTarget);
			}
		} else if(distance > activeGap*1.3f) {
			if(over) {			
				StopCoroutine("floating");
				over = false;
			}
		}
	}

	public override void onUps ()
	{
		StopCoroutine("floating");
		// On success the rotation and sort layer are left as they are; only the failure path runs
		// resetPosi.
		if (!over) {
			over = false;
			transform.DOKill();
			transform.DOLocalMove(defaultPosition, 0.5f, false).SetEase(Ease.OutBounce).OnComplete(resetPosi);
		} else {
			transform.DOKill();
			
			
			GetComponentInParent<ObjSuper> ().Succ (minTarget.gameObject);
			GetComponentInParent<GameInterface> ().succIntAdd ();
			GetComponentInParent<SoundInter>().playoversucc();
			activate = false;

		}

	}


	void resetPosi() {
		StopCoroutine("floating");
		transform.localPosition = defaultPosition;
		transform.localEulerAngles = Vector3.zero;
		rend.sortingLayerName = defaultLayer;
		rend.sortingOrder = defaultLayerInt;
	}

	IEnumerator floating(Transform targetObject) {
		defaultColor = targetObject.GetComponent<SpriteRenderer>().color;
		while(true) {

			float z;
			// Example: addLocalRotationZ 0 and continues 2 gives z = 20, rocking between 0 and
			// -20. At 3 or more, z is addLocalRotationZ itself, and the clamp keeps z within 0 to
			// 30.
			if(everyGimmick.Instance.continues >= 3) {
				z = addLocalRotationZ;
			} else {
				z = Mathf.Clamp(addLocalRotationZ + everyGimmick.Instance.continues*10f, 0,30);
			}
			// One swing cycle takes 0.8 s; the second tween starts while the 0.5 s first one may
			// still be running.
			transform.DOLocalRotate (new Vector3(0, 0 ,addLocalRotationZ), 0.5f, RotateMode.Fast).SetEase(Ease.OutBounce);
			yield return new WaitForSeconds(0.3f);
			transform.DOLocalRotate (new Vector3(0, 0 , -(z)), 0.5f, RotateMode.Fast).SetEase(Ease.OutBounce);
			yield return new WaitForSeconds(0.5f);
		}
	}
}
