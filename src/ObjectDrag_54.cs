/*
 * A drag piece that fits into targetObject. While it is near, it turns to the target's z rotation
 * and shows the target sprite as a guide. A release when near flies it into the target, stops the
 * blinking hint and calls matchEnd after 0.5 s. Any other release returns it home and hides the
 * guide. Start begins twink, which fades the target's first child back and forth until the
 * successful release kills that tween.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using DG.Tweening;

public class ObjectDrag_54 : ObjectDragInter {

	public float addLocalRotationZ;

	public override void Awake () {
		defaultPosition = transform.position;
		defaultRotation = transform.eulerAngles;
		// Only the x scale is kept, and tScale is 20% larger. onDowns applies tScale on x and its
		// absolute value on y.
		dScale = transform.localScale.x;
		tScale = dScale * 1.2f;

		activeGap = 1.5f;
	}

	void resetPosition () {
	}
	float fadeIndex = 1;
	public override void Start () {
		Invoke("twink",UnityEngine.Random.Range(1f,2f));
	}
	void twink(){
		// Alpha alternates between 1 and 0.3, and each completion schedules the next fade.
		if(fadeIndex==1){
			fadeIndex = 0.3f;
		}else{
			fadeIndex = 1f;
		}
		targetObject.GetChild(0).GetComponent<SpriteRenderer>().material.DOFade(fadeIndex,UnityEngine.Random.Range(0.5f,0.7f)).OnComplete(twink);
	}
	public override void onStart () {

	}

	public override void onDowns () {
		transform.DOKill();
		transform.DOScale(new Vector3(tScale,Mathf.Abs(tScale)),0.7f).SetEase(Ease.OutElastic);
		GetComponentInParent<SoundInter>().playdown();
	}
	public override void onMoves(){

		chkDistance();

	}

	public override void onUps(){
		if(activate){
		transform.DOKill();
			if(over){
				activate = false;
				transform.GetComponent<SpriteRenderer>().material.DOColor(new Color(5F, 5F, 5F, 1F),0).SetDelay(0.2f);
				transform.GetComponent<SpriteRenderer>().material.DOColor(new Color(1F, 1F, 1F, 1F),0.3f).SetDelay(0.2f);
				// The piece shrinks to the target's x scale while it flies into place.
				transform.DOScale(targetObject.localScale.x,0.1f).SetDelay(0.05f).SetEase(Ease.InBack);
				transform.DOMove(targetObject.position,0.5f).SetEase(Ease.OutSine);
				Invoke("matchEnd",0.5f);
				targetObject.GetChild(0).GetComponent<SpriteRenderer>().material.DOKill();
				GetComponentInParent<SoundInter>().playoversucc();
				
			}else{
				GetComponentInParent<SoundInter>().playoverfail();
				transform.DOMove(defaultPosition,0.5f).SetEase(Ease.OutBack);
				transform.DOScale(dScale,0.3f);
				transform.DORotate(defaultRotation,0.3f,RotateMode.Fast);

				targetObject.GetComponent<SpriteRenderer>().enabled = false;
				
			}
		}
	}

	/// <summary>
	/// The blinking child is hidden and the target is made fully opaque. Unity defers Destroy until
	/// the end of the frame, so the Gear_54 call after it still runs on a valid transform.
	/// </summary>
	public override void matchEnd () {
		EffectCtrl.star2(new Vector3(transform.position.x,transform.position.y));
		targetObject.transform.GetChild(0).gameObject.SetActive(false);
		targetObject.GetComponent<SpriteRenderer>().material.DOFade(1f,0f);
		Destroy(gameObject);
		transform.parent.GetComponentInChildren<Gear_54>().addGear();
	}
	public override void chkDistance(){
		// Has no hysteresis: `over` clears as soon as the local distance reaches activeGap (1.5),
		// and the guide is hidden again.
		distance = Distance.Between2DLocalPosition(targetObject,transform);

		if(distance<activeGap){
			if(!over){
				over = true;
				transform.DOKill();
				transform.DORotate(new Vector3(transform.localEulerAngles.x,transform.localEulerAngles.y,targetObject.transform.localEulerAngles.z),0.15f,RotateMode.Fast).SetEase(Ease.OutBack);
				targetObject.GetComponent<SpriteRenderer>().enabled = true;
			}
		}else if(over){
			transform.DOKill();
			targetObject.GetComponent<SpriteRenderer>().enabled = false;
			over = false;
			transform.DORotate(defaultRotation,0.3f,RotateMode.Fast).SetEase(Ease.OutBack);
		}
	}
}
