/*
 * Lets the player drag a sprite onto a target slot and snap it into place. Awake picks the target
 * from the sprite's sibling position. During a drag, onMoves runs chkDistance, which sets `over`
 * and shows a hint on the target while the sprite is close. On release, up reads `over`: the
 * sprite either tweens back home or snaps into the target, destroys it and reports success through
 * succ.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ObjectDrag_33 : TouchObj {

	[HideInInspector]
	public Vector3 defaultPosition;
	public Vector3 defaultRotation;
	public Renderer rend;
	string defaultLayer;
	int defaultLayerInt;

	public Transform targetObject;

	public float tScale = 1.7f;
	public float dScale = 1.5f;
	float distance = 20;
	float activeGap = 2.5f;

	public bool horizontal;

	int tempIndex;

	Vector3 dVector;

	void Awake () {
		defaultPosition = StageInteractivePosition.positionChg_TR2(transform);
		defaultRotation = transform.localEulerAngles;
		rend = transform.GetComponent<Renderer>();
		defaultLayer = rend.sortingLayerName;
		defaultLayerInt = rend.sortingOrder;

		// Awake overwrites the inspector values of tScale and dScale. A mirrored sprite (negative
		// x scale) gets negative scales so it stays flipped. The y component is always passed
		// through Mathf.Abs.
		tScale = 1.5f;
		dScale = 1.3f;
		if(transform.localScale.x < 0){
			dScale = -1.5f;
			tScale = -1.5f;
		}

		int index = transform.GetSiblingIndex();

		// Siblings are grouped in threes, and each group maps to one of the grandparent's children
		// 1 to 4. tempIndex is the position within the group: for example, index 7 gives tempIndex
		// 1 and target child 3.
		if(index<3){
			tempIndex = index;
			targetObject = transform.parent.parent.GetChild(1);
		}else if(index<6){
			tempIndex = index-3;
			targetObject = transform.parent.parent.GetChild(2);
		}else if(index<9){
			tempIndex = index-6;
			targetObject = transform.parent.parent.GetChild(3);
		}else{
			tempIndex = index-9;
			targetObject = transform.parent.parent.GetChild(4);
		}
	}

	void resetPosition () {
		transform.localPosition = defaultPosition;
	}

	public override void onDowns () {

		transform.DOKill();
		transform.DOScale(new Vector3(tScale,Mathf.Abs(tScale)),0.7f).SetEase(Ease.OutElastic);
		if(rend!=null){
			// GUI layer with order 999 draws the held piece above the rest of the scene.
			rend.sortingLayerName = Info.Sort_GUI;
			rend.sortingOrder = 999;
		}

		EffectCtrl.mouseDown(curScreenSpace);
	}
	public override void onMoves(){
		
		chkDistance();
	}



	public override void onUps(){
		// Release is ignored while the Collider2D is disabled.
		if(GetComponent<Collider2D>().enabled){
			up();
		}
	}
	public bool over;
	void up () {
		transform.DOKill();
		if(activate && targetObject!=null){

			// With no target nearby the piece returns home. Order 998 keeps it on top during the
			// tween, and resetPosi restores its original layer and order on completion.
			if(!over){
				transform.DOLocalMove(defaultPosition,0.35f).OnComplete(resetPosi);
				if(rend!=null){
					rend.sortingOrder = 998;
				}
				transform.DOScale(new Vector3(dScale,Mathf.Abs(dScale)),0.3f);
				transform.DORotate(defaultRotation,0.3f,RotateMode.Fast);

			}else{
				EffectCtrl.star2(targetObject.position);
				GetComponentInParent<SoundInter>().playoversucc();
				// Clearing activate stops further drags. The piece then moves out of its group,
				// and the target it now covers is destroyed.
				activate = false;
				transform.DOMove(targetObject.position,0.15f);
				transform.DOScale(new Vector3(tScale,Mathf.Abs(tScale)),0.1f).SetDelay(0.1f).SetEase(Ease.InBack);
				transform.parent = transform.parent.parent;
				rend.sortingOrder = defaultLayerInt;
				Destroy(targetObject.gameObject);

				// The zero-length tween sets an overbright colour after 0.2 s, and the 0.3 s tween
				// fades it back to white, giving a flash.
				transform.GetComponent<SpriteRenderer>().material.DOColor(new Color(5F, 5F, 5F, 1F),0).SetDelay(0.2f);
				transform.GetComponent<SpriteRenderer>().material.DOColor(new Color(1F, 1F, 1F, 1F),0.3f).SetDelay(0.2f);


				succ();
			}

		}
	}

	void succ () {
		transform.parent.GetComponentInParent<Snowman_Main>().next();
		transform.parent.GetComponentInParent<GameInterface>().succIntAdd();
	}

	void resetPosi () {
		if(rend!=null){
			rend.sortingLayerName = defaultLayer;
			rend.sortingOrder = defaultLayerInt;
		}
	}

	/// <summary>
	/// Uses hysteresis: `over` turns on below activeGap (2.5) and turns off only beyond 3.25 (2.5 ×
	/// 1.3). Between those distances the state is kept, so the hint does not flicker. On entering,
	/// all three hint children are hidden, then the one matching tempIndex is shown.
	/// </summary>
	void chkDistance(){
		distance = Distance.Between2DPosition(targetObject.transform,transform);

		if(distance<activeGap){

			if(!over){
				over = true;
				for(int a=0; a<3; a++){
					targetObject.GetChild(a).gameObject.SetActive(false);
				}
				targetObject.GetChild(tempIndex).gameObject.SetActive(true);
			}

		}else if(distance>activeGap*1.3f){
			if(over){

				over = false;
				for(int a=0; a<3; a++){
					targetObject.GetChild(a).gameObject.SetActive(false);
				}
			}
		}
	}
}
