/*
 * A decoration piece that flies into place at startup and can be dragged onto the DecoTemp
 * parent's targets. Near the closest target it shows that target's child tempIndex. Releasing in
 * range snaps it onto the target, tells DecoTemp the choice and counts a success. Either way,
 * resetPosi later returns it to its slot, so it can be used again.
 */
using UnityEngine;
using DG.Tweening;

public class ObjectDrag_32 : TouchObj
{
	public Vector3 defaultPosition;
	float distance = 20f;
	public Vector3 tScale = new Vector3(1.85f, 1.85f, 1.85f);
	public Vector3 dScale = new Vector3(1.5f, 1.5f, 1.5f);
	public float activeGap = 1.5f;

	Renderer rend;
	string defaultLayer;
	int defaultLayerInt;
	Vector3 defaultRotation;

	bool over;
	public int tempIndex;

	Transform minTarget;
	Color defaultColor;
	public float rotationGap;
	public float addLocalRotationZ = 0f;
	public int addMinus = 1;

	internal float addScale;
	internal float addY;

	void Awake () {
		defaultPosition = StageInteractivePosition.positionChg_TR2 (transform);
		defaultRotation = transform.eulerAngles;
		rend = GetComponent<Renderer>();
		defaultLayer = rend.sortingLayerName;
		defaultLayerInt = rend.sortingOrder;
	}
	
	void resetPosition() {
		transform.localPosition = defaultPosition;
	}

	void Start() {
		// Starts 1.2 to 1.5 times farther out along its default offset and tweens in after a
		// random delay up to 0.5 s.
		transform.localPosition = defaultPosition * Random.Range(1.2f, 1.5f);
		float startGap = Random.Range(0f, 0.5f);
		transform.DOLocalMove(defaultPosition,0.4f,false).SetEase(Ease.OutBack).SetDelay(startGap).OnStart(onStart);
		// Hidden until the delayed tween starts; onStart then reactivates it.
		gameObject.SetActive (false);
		transform.parent.GetComponent<DecoTemp> ().pointOut ();
	}

	void onStart() {
		gameObject.SetActive (true);
		defaultColor = GetComponent<SpriteRenderer>().material.color;
	}

	public override void onDowns() {
		DOTween.Kill(transform);
		transform.DOScale (tScale, 0.7f).SetEase(Ease.OutElastic);
		rend.sortingLayerName = Info.Sort_GUI;
		rend.sortingOrder = 999; 
		EffectCtrl.mouseDown (curScreenSpace);
	}
	
	public override void onMoves () {
		chkDistance ();
	}

	void chkDistance() {
		distance = 10f;
		float tempDis = 0f;
		// The previous nearest target is passed to pointOutMinTarget before the search, on every
		// move.
		if(minTarget != null) {
			transform.parent.GetComponent<DecoTemp>().pointOutMinTarget(minTarget);
		}
		foreach(Transform target in transform.parent.GetComponent<DecoTemp>().targetObjects) {
			tempDis = Distance.Between2DPosition (target, transform);
			
			if(distance > tempDis) {
				distance = tempDis;
				minTarget = target;
			}
		}

		// Enter below activeGap (1.5), leave above 1.95; between those, over keeps its last value.
		if(distance < activeGap) {				
			over = true;	
			minTarget.GetChild (tempIndex).gameObject.SetActive (true);
		} else if(distance > activeGap*1.3f) {
			over = false;
			
		}

	}

	public override void onUps ()
	{
		if(!over) {
			over = false;
			transform.DOKill();
			transform.DOLocalMove(defaultPosition, 0.5f, false).SetEase(Ease.OutBack).OnComplete(resetPosi);
			// Order 998 keeps the piece above the scene while it returns; resetPosi restores the
			// saved layer.
			rend.sortingOrder = 998;
			transform.DOScale (dScale, 0.3f);
			transform.DORotate (defaultRotation, 0.3f);
		} else {
			GetComponentInParent<SoundInter>().playoversucc();
			transform.DOKill();
			Vector3 targetPosition = new Vector3(minTarget.position.x, minTarget.position.y + addY, minTarget.position.z);
			transform.DOMove(targetPosition, 0.1f, false);
			// After shrinking to dScale times addScale on the target, resetPosi puts the piece
			// back in its slot.
			transform.DOScale (dScale * addScale, 0.1f).SetDelay(0.05f).SetEase(Ease.InBack).OnComplete(resetPosi);
			transform.parent.GetComponent<DecoTemp>().decoSeleted(tempIndex, minTarget);
			Invoke("matchEnd", 0.1f);

		}
	}

	void matchEnd() {
		GetComponentInParent<GameInterface>().succIntAdd();
		EffectCtrl.star2(minTarget.position);
	}
	
	void resetPosi() {
		transform.localPosition = defaultPosition;
		// 1.5 matches the default dScale, not any changed inspector value.
		transform.localScale = new Vector3 (1.5f, 1.5f, 1.5f);
		rend.sortingLayerName = defaultLayer;
		rend.sortingOrder = defaultLayerInt;
	}
}
