/*
 * A horizontal reel of three sprites under _child that the player swipes sideways. Dragging beyond
 * ±limitX around the current stop shifts the reel one 8.79-unit step. It also rotates `list`, so
 * list[1] is always the centred item, and reports that item's sibling index to Mixjam_51. Start
 * spins the reel a few random steps before enabling input. succ flashes the centred item.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using DG.Tweening;

public class ObjectDrag_51 : MonoBehaviour {

	public Vector3 defaultPosition;
	float speed = 0.2f;

	public bool activate = true;
	Vector3 offset;

	public int arrIndex;

	Transform _child;
	/// <summary>
	/// Ordered left, centre, right. Only list[1] is reported or flashed.
	/// </summary>
	Transform[] list = new Transform[3];
	bool isLeft;

	float limitX = 0.8f;
	float minX;
	float maxX;

	float curX;

	Vector3 scrSpace;

	bool isStart;


	public Transform targetObject;

	bool isreturn;

	public virtual void Awake () {

		_child = transform.GetChild(0);
		minX = -limitX;
		maxX = limitX;
	}


	public void setStartIndex (int _arrIndex,int index) {
		arrIndex =_arrIndex;
		for(int a=0; a<3; a++){
			// For index 1, list becomes children 1, 2, 0 placed at x -8.79, 0 and 8.79. This
			// reports immediately, without waiting for isStart.
			list[a] = _child.GetChild((index+a)%3);	
			PositionUtil.setPosition(list[a],8.79f*a-8.79f,9999,9999,true);
		}
		transform.parent.GetComponentInChildren<Mixjam_51>().currIndex(arrIndex,list[1].GetSiblingIndex());
	}
		
	public virtual void Start()
	{
		// speed ends up between 0.2 and 0.4 s. Three steps run in one random direction at 0, speed
		// and 2×speed. initEnd at 3.5×speed then allows reporting, slows later steps to 1 s and
		// enables the collider.
		speed += UnityEngine.Random.Range(0f,0.2f);

		if(UnityEngine.Random.Range(0,2)<1){
			isLeft = true;
		}

		initSet();
		Invoke("initSet",speed);
		Invoke("initSet",speed*2);
		Invoke("initEnd",speed*3.5f);
	}
	void initEnd(){
		isStart = true;
		speed = 1;
		GetComponent<Collider2D>().enabled = true;

		currIndex();
	}
	void initSet(){
		if(isLeft){
			moveLeft();	
		}else{
			moveRight();	
		}
	}


	public virtual void onComplete () {
	}
		
	public virtual void onStart () {
		gameObject.SetActive(true);
	}

	/// <summary>
	/// Runs as a coroutine so it can follow the mouse each frame, keeping the grab offset. The loop
	/// stops when the button is released or when a step disables the collider, so each drag moves
	/// at most one step.
	/// </summary>
	IEnumerator OnMouseDown () {
		if(activate){
			_child.DOKill();
			scrSpace = Camera.main.WorldToScreenPoint(_child.position);
			offset = _child.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, scrSpace.z));

			EffectCtrl.mouseDown(scrSpace);

			while (Input.GetMouseButton (0)&&GetComponent<Collider2D>().enabled){
				Vector3 curScreenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y, scrSpace.z);
				Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenSpace) + offset;
				
				chkDistance();
				PositionUtil.setPosition(_child,curPosition.x,9999,9999,true);
				yield return null;
			}
		}
	}
	void OnMouseUp () {
		GetComponent<Collider2D>().enabled = true;

		up();
	}
	
	/// <summary>
	/// Moving left brings the right item to the centre. The old left item wraps to the far end by
	/// +26.37, three steps of 8.79. The ±0.8 window is recentred on the new stop.
	/// </summary>
	void moveLeft(){
		GetComponent<Collider2D>().enabled = false;

		curX -= 8.79f;
		minX = curX-limitX;
		maxX = curX+limitX;

		_child.DOKill();
		_child.DOMoveX(curX,speed).SetEase(Ease.OutBack).OnComplete(currIndex);

		Transform temp = list[0];
		list[0] = list[1];
		list[1] = list[2];
		list[2] = temp;
		PositionUtil.addPosition(list[2],26.37f,9999,9999,true);

		GetComponentInParent<SoundInter>().playdown();
	}
	void moveRight(){
		GetComponentInParent<SoundInter>().playdown();

		GetComponent<Collider2D>().enabled = false;
		curX += 8.79f;
		minX = curX-limitX;
		maxX = curX+limitX;

		_child.DOKill();
		_child.DOMoveX(curX,speed).SetEase(Ease.OutBack).OnComplete(currIndex);

		Transform temp = list[2];
		list[2] = list[1];
		list[1] = list[0];
		list[0] = temp;
		PositionUtil.addPosition(list[0],-26.37f,9999,9999,true);
	}

	public virtual void chkDistance(){
		// Crossing the window edge triggers a step, and each step re-centres minX and maxX around
		// the new curX.
		if(_child.position.x<minX){
			moveLeft();
		}else if(_child.position.x>maxX){
			moveRight();
		}
		

	}

	void currIndex(){
		if(isStart){
			
		transform.parent.GetComponentInChildren<Mixjam_51>().currIndex(arrIndex,list[1].GetSiblingIndex());
		}
	}

	public virtual void up(){
		// Snaps the reel back to the current stop and reports the centred item when the tween
		// completes.
		isreturn = true;
		_child.DOKill();
		_child.DOMoveX(curX,0.6f).SetEase(Ease.OutBack).OnComplete(currIndex);
	}
	public virtual void succ(){
		activate = false;
		// The random delay of roughly -0.1 to 0.5 s staggers the flash across reels.
		float delay = 0.2f+UnityEngine.Random.Range(-0.3f,0.3f);

		list[1].GetComponent<SpriteRenderer>().material.DOColor(new Color(5F, 5F, 5F, 1F),0).SetDelay(delay);
		list[1].GetComponent<SpriteRenderer>().material.DOColor(new Color(1F, 1F, 1F, 1F),0.3f).SetDelay(delay);
	}
}
