/*
 * Works like the pen in ObjectDrag_29 but drives its own drag through mouse events instead of the
 * shared drag class. It follows the pointer while the button is held, visits stars in the chosen
 * direction, then returns to the start to finish. Here over starts true, so the pen must first
 * move more than 0.26 from a point before any hit counts.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using System.Collections.Generic;

public class ObjectDrag_29_n : MonoBehaviour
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

	Transform targetObject;
	public float activeGap;
	public float addLocalRotationZ = 0f;
	Transform startTarget, prevTarget;

	bool activate= true, activate_ = true, over = true;

	public float distance = 20f;
	public float tScale = 1.7f;


	

	void Awake() {
		dX = transform.localPosition.x;
		activeGap = 0.2f;
		// Parent layout: child 1 holds the stars, 2 is the start, 4 the cursor ring, 5 the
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

	void Start () {
		circleTarget.position = startTarget.position;
	}

	IEnumerator OnMouseDown()
	{
		if(activate) {
			DOTween.Kill (transform);
			// The Vector3 gets only x and y, so its z scale is 0.
			transform.DOScale (new Vector3 (tScale, Mathf.Abs (tScale)), 0.7f).SetEase (Ease.OutElastic);
			// The object's screen depth is kept so the pointer maps back to the same world plane.
			Vector3 scrSpace = Camera.main.WorldToScreenPoint(transform.position);
			onDown();
			
			// Follows the pointer each frame until button 0 is released or the collider is
			// disabled at the finish.
			while(Input.GetMouseButton(0) && GetComponent<Collider2D>().enabled) {
				Vector3 curScreenSpace= new Vector3(Input.mousePosition.x, Input.mousePosition.y, scrSpace.z);
				transform.position = Camera.main.ScreenToWorldPoint(curScreenSpace);
				chkDistance();
				yield return null;
			}
		}
	}

	void onDown ()
	{
		circleTarget.DOKill ();
		circleTarget.DOMove (targetObject.position, 0.35f, false);
	}

	void OnMouseUp() {
		up();
	}

	void up() {
		if(activate) {
			line.prevDot();
			// Snaps the pen back to the last reached point and removes the dot that was following
			// it.
			PositionUtil.setPosition (transform, prevTarget.position.x, prevTarget.position.y, 9999);
			circleTarget.DOKill ();
			circleTarget.position = prevTarget.position;
			circleTarget.GetComponent<Animator>().Play("starCursor_01",-1, 0f);
		}
	}

	void findTarget() {
		if(!isSelectedDirection) {
			// Until a star is reached, moving left of the starting x aims at the first star,
			// otherwise at the last.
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



	void chkDistance ()
	{
		findTarget ();
		distance = Distance.Between2DLocalPosition (targetObject,transform);
		transform.parent.GetComponentInChildren<StarLineCreator> ().updateDotPosition (transform);
		// Enter below activeGap (0.2), leave above 0.26.
		if(distance < activeGap) {
			if(!over) {
				over = true;
				if(!isSelectedDirection) {
					isSelectedDirection = true;
					if(!isLeft) {

						// Moving right, the list is reversed so the last star, the current target,
						// sits at index 0 and is the one removed.
						System.Array.Reverse(starpositionList);
					}
				} 
				prevTarget = targetObject;
				if(starpositionList.Length > 0) {
					starpositionList = ArrUtil.removeElementTransform(starpositionList, targetObject);
				}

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
					line.nextDot (targetObject, true);
					GetComponentInParent<GameInterface> ().succIntAdd ();
					GetComponent<Collider2D> ().enabled = false;
					gameObject.SetActive (false);
					circleTarget.gameObject.SetActive (false);
					completeImg.gameObject.SetActive (true);
					foreach (SpriteRenderer spRend in completeImg.GetComponentsInChildren<SpriteRenderer>()) {
						// Flashes the finished image above white, then settles to white after 0.3
						// s.
						spRend.material.DOColor (new Color (5, 5, 5, 1), 0.1f);
						spRend.material.DOColor (new Color (1, 1, 1, 1), 0.3f).SetDelay (0.3f);
					}
					grid.GetComponent<SpriteRenderer> ().material.DOFade (0, 0.3f);
					foreach (Transform tr in transform.parent.GetChild(1) ) {
						tr.DOScale (0, Random.Range(0.1f, 0.2f)).SetDelay (Random.Range (0.1f, 0.5f)).SetEase (Ease.OutBack);
					}
				}

				circleTarget.DOKill ();
				circleTarget.DOMove (targetObject.position, 0.2f, false);
				Info.snd.addEff("slot_j_slot_j_d");
			}
		} else if(distance > activeGap*1.3f) {
			if(over) {		
				over = false;
			}
		}
	}
}
