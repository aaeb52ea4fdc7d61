/*
 * Draws a star shape by dragging a pen from the start point to each star in turn and back. The
 * first horizontal drag direction picks whether stars are visited from the first or the last
 * child. Each star reached is removed from starpositionList, and the StarLineCreator gets a new
 * dot. Releasing early drops the last dot and snaps back to the previous point. Reaching the start
 * again after all stars plays the finish effects and disables the pen.
 */
using UnityEngine;
using DG.Tweening;

public class ObjectDrag_29 : ObjectDragInter
{
	Transform[] starpositionList;

	bool isLeft;
	bool isSelectedDirection;
	float dX;
	StarLineCreator line;
	GameObject _parent;

	Transform circleTarget;
	Transform completeImg;
	Transform grid;

	public float addLocalRotationZ = 0f;
	Transform startTarget, prevTarget;

	bool activate_ = true;

	public override void Awake ()
	{
		dScale = 1;
		tScale = 1;

		dX = transform.localPosition.x;
		activeGap = 0.7f;
		// Parent layout: child 1 holds the stars, child 2 is the start, 4 the cursor ring, 5 the
		// finished image and 6 the grid.
		starpositionList = new Transform[transform.parent.GetChild (1).childCount];
		for(int i=0; i < starpositionList.Length; i++) {
			starpositionList[i] = transform.parent.GetChild(1).GetChild(i);
		}
		targetObject = prevTarget = startTarget = transform.parent.GetChild (2);
		_parent = transform.parent.gameObject;
		line = transform.parent.GetComponentInChildren<StarLineCreator> ();

		circleTarget = transform.parent.GetChild (4);
		completeImg = transform.parent.GetChild (5);
		grid = transform.parent.GetChild (6);





	}



	public override void Start ()
	{
		circleTarget.position = startTarget.position;
	}

	public override void onStart ()
	{
		_parent.AddComponent<LineRenderer> ();
	}

	public override void onDowns ()
	{
		GetComponentInParent<SoundInter> ().playdown ();
		circleTarget.DOKill ();
		circleTarget.DOMove (targetObject.position, 0.35f, false);
	}
	
	public override void onMoves ()
	{
		chkDistance ();
	}

	public override void onUps ()
	{
		if(activate) {
			line.prevDot();
			PositionUtil.setPosition (transform, prevTarget.position.x, prevTarget.position.y, 9999);
			circleTarget.DOKill ();
			circleTarget.position = prevTarget.position;
			circleTarget.GetComponent<Animator>().Play("starCursor_01",-1, 0f);
		}

	}

	void findTarget() {
		if(!isSelectedDirection) {
			// Until a star is reached, direction follows the pen's x compared with its starting x,
			// and the ring keeps retargeting.
			if(dX > transform.localPosition.x) {
				isLeft = true;
				targetObject = starpositionList[0];
			} else {
				isLeft = false;
				targetObject = starpositionList[starpositionList.Length - 1];
			}
			circleTarget.DOKill ();
			circleTarget.DOMove (targetObject.position, 0.2f, false);
		}

	}



	public override void chkDistance ()
	{
		findTarget ();
		distance = Distance.Between2DLocalPosition (targetObject,transform);
		transform.parent.GetComponentInChildren<StarLineCreator> ().updateDotPosition (transform);
		if(distance < activeGap) {
			if(!over) {
				over = true;
				if(!isSelectedDirection) {
					isSelectedDirection = true;
					// Reversing when moving right puts the last star first. For stars s0..s4, the
					// target s4 becomes index 0, is removed, and s3 comes next.
					if(!isLeft) {

						System.Array.Reverse(starpositionList);
					}
				} 
				prevTarget = targetObject;
				if(starpositionList.Length > 0) {
					starpositionList = ArrUtil.removeElementTransform(starpositionList, targetObject);
				}
				EffectCtrl.star2(new Vector3(prevTarget.position.x, prevTarget.position.y));

				if(starpositionList.Length > 0) {
					TextEff.makePrefeb(Info.starSuccCircle, prevTarget.localPosition, prevTarget, false);
					line.nextDot (targetObject, false);
					targetObject = starpositionList [0];
				} else if(starpositionList.Length == 0 && activate_) {
					TextEff.makePrefeb(Info.starSuccCircle, prevTarget.localPosition, prevTarget, false);
					line.nextDot (targetObject, false);
					targetObject = startTarget;
					activate_ = false;
				} else {
					GetComponentInParent<SoundInter>().playoversucc();
					EffectCtrl.starFin(Vector3.zero);
					if(GetComponentInParent<GameInterface>().currentSuccInt == GetComponentInParent<GameInterface>().SuccIndex) {
						Info.snd.addEff ("slot_c");
					}
					line.nextDot (targetObject, true);
					GetComponentInParent<GameInterface> ().succIntAdd ();
					GetComponent<Collider2D> ().enabled = false;
					gameObject.SetActive (false);
					circleTarget.gameObject.SetActive (false);
					completeImg.gameObject.SetActive (true);
					foreach (SpriteRenderer spRend in completeImg.GetComponentsInChildren<SpriteRenderer>()) {
						// The material color jumps above 1 to flash the finished image, then
						// settles to white after a 0.3 s delay.
						spRend.material.DOColor (new Color (5, 5, 5, 1), 0.1f);
						spRend.material.DOColor (new Color (1, 1, 1, 1), 0.3f).SetDelay (0.3f);
					}
					grid.GetComponent<SpriteRenderer> ().material.DOFade (0, 0.3f);
					foreach (Transform tr in transform.parent.GetChild(1) ) {
						tr.DOScale (0, Random.Range(0.1f, 0.2f)).SetDelay (Random.Range (0.1f, 0.5f)).SetEase (Ease.OutBack);
					}
					activate = false;
				}

				circleTarget.DOKill ();
				circleTarget.DOMove (targetObject.position, 0.2f, false);
				GetComponentInParent<SoundInter>().playoversucc();
			}
		} else if(distance > activeGap*1.3f) {
			if(over) {		
				over = false;
			}
		}
	}
}
