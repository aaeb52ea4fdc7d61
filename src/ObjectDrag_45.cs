/*
 * A chain of rope links sits under one parent, and dragging this end stretches it. Awake caches
 * the links and hooks this object's hinge to the last link. While dragging, chkDistance compares
 * the first link with the last one. Past activeGap the rope breaks: confetti and a pop sound play,
 * the links fall, success is counted, the corn object bounces, and this object is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using DG.Tweening;

public class ObjectDrag_45 : TouchObj {

	string defaultLayer;
	int defaultLayerInt;

	Transform targetObject;
	Transform targetEnd;
	Rigidbody2D[] ropes;
	Color defaultColor;

	float distance = 80;
	public float activeGap = 1.2f;

	void Awake () {
		targetObject = transform.parent.GetChild(1);
		targetEnd = transform.parent.GetChild(transform.parent.childCount-1);
		// ropes covers siblings 1 through the last one, so it includes targetEnd.
		ropes = new Rigidbody2D[transform.parent.childCount-1];
		corn = transform.parent.parent.GetChild(2);
		strings =  transform.parent;
		GetComponent<HingeJoint2D>().connectedBody = strings.GetChild(strings.childCount-1).GetComponent<Rigidbody2D>();

		for(int a=0; a<ropes.Length; a++){
			ropes[a] = transform.parent.GetChild(a+1).GetComponent<Rigidbody2D>();
		}
	}
	void Start () {
		StageInteractivePosition.positionChg_TR2(transform.parent.parent);
	}

	void onStart () {

	}

	public override void onDowns () {
		EffectCtrl.mouseDown(curScreenSpace);
	}
	public override void onMoves () {
		chkDistance();
	}

	Transform corn;
	Transform strings;
	Transform confetti;

	void chkDistance(){
		distance = Distance.Between2DLocalPosition(targetObject,targetEnd);

		if(distance>activeGap){
			// Integer Random.Range excludes the upper bound, so one of the three confetti prefabs
			// is picked.
			switch(UnityEngine.Random.Range(0,3)){
			case 0:
				confetti = (Transform)Instantiate(Info.confetti0, Vector3.zero,Quaternion.identity);
				break;
			case 1:
				confetti = (Transform)Instantiate(Info.confetti1, Vector3.zero,Quaternion.identity);
				break;
			case 2:
				confetti = (Transform)Instantiate(Info.confetti2, Vector3.zero,Quaternion.identity);
				break;
			}
			if (RandomUtil.percent (50)) {
				Info.snd.addEff ("popping_a");
			} else {
				Info.snd.addEff ("popping_b");
			}
			confetti.parent = transform.parent.parent.GetChild(1);
			PositionUtil.setPosition(confetti,0,0,9999,true);
			confetti.localEulerAngles = Vector3.zero;
			ScaleUtil.setScale(confetti,1,1,9999);


			// Clearing activate ends dragging. Making the first link non-kinematic and disabling
			// its hinge detaches it, and the raised gravity makes the loose links drop.
			activate = false;
			targetObject.GetComponent<Rigidbody2D>().isKinematic = false;
			targetEnd.GetComponent<Rigidbody2D>().mass = 0.0001f;
			transform.parent.GetChild(1).GetComponent<HingeJoint2D>().enabled = false;
			foreach(Rigidbody2D rope in ropes){
				rope.gravityScale = 2;
			}

			transform.parent.GetChild(1).GetComponent<Rigidbody2D>().gravityScale = 10;

			// x falls in -5..4 and y in -6..-4, so after scaling child 1 is nudged by -1.0..0.8
			// horizontally and -1.8..-1.2 vertically.
			int x = UnityEngine.Random.Range(-5,5);
			int y = UnityEngine.Random.Range(-6,-3);
			PositionUtil.addPosition(strings.GetChild(1),x*0.2f,y*0.3f,9999,false);




			corn.GetComponentInParent<GameInterface>().succIntAdd();
			ScaleUtil.addScale(corn,0.8f,0.8f,9999);
			corn.DOScale(1f,0.3f).SetEase(Ease.OutElastic);

			// The first child of corn is lifted only when corn has more than one child.
			if(corn.childCount>1){
				corn.GetChild(0).DOLocalMoveY(5,1);
			}

			Destroy(gameObject);

		}
	}

		
}
