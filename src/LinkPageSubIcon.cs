/*
 * Makes each list image both a drag handle for the whole list and a tap target. startDrag locks
 * onto one finger and records the offset between finger and container. Update then follows that
 * finger, moving the container and tracking speed, and on release onUps passes speed to
 * LinkPageSub.MovingLast. A release counts as a tap only within 0.13 s of the press and with
 * almost no movement; a tap opens the ParentPopup with this icon's linkURL and keyImg.
 */
using UnityEngine;
using DG.Tweening;

public class LinkPageSubIcon : TouchObj {

	public string keyImg;
	public string linkURL;
	LinkPageSub _parent;
	Transform listContainer;
	bool touchable;
	float speed;


	void Awake() {
		gameObject.AddComponent<BoxCollider2D>();
		// Keeps the collider width and makes it 7% taller than its initial size.
		GetComponent<BoxCollider2D>().size = new Vector3(GetComponent<BoxCollider2D>().size.x, GetComponent<BoxCollider2D>().size.y*1.07f);
		_parent = GetComponentInParent<LinkPageSub>();
		listContainer = transform.parent;
	}

	void Start () {
		// The image starts fully transparent and fades in over 0.3 s after a random delay of up to
		// 0.3 s. activate is set only here, so startDrag ignores touches that come before Start.
		GetComponent<SpriteRenderer>().material.color = new Color(1,1,1, 0);
		GetComponent<SpriteRenderer>().material.DOFade(1, 0.3f).SetDelay(Random.Range(0, 0.3f));
		activate = true;
	}

	public override void onDowns(){
		isDown = true;

		_parent.MovingStart();
		touchable = true;
		speed = 0;
		// touchable stays true for 0.13 s; a release after that is treated as the end of a drag,
		// not a tap.
		Invoke("touchBool", 0.13f);
	}

	void touchBool() {
		touchable = false;
	}

	public override void onMoves(){
	}

	public override void onUps(){
		_parent.isDragging = false;
		isDown = false;

		_parent.MovingLast(speed);

		// speed holds the last frame's movement, so a release at the end of a fast swipe is not
		// taken as a tap.
		if(touchable && Mathf.Abs(speed) < 0.1f) {
			transform.parent.GetComponentInParent<LinkPageSub>().ParentPopupOpen(linkURL, keyImg);
			touchable = false;
		}
	}
	Touch touch;
	float dist;
	/// <summary>
	/// 999 marks that no finger is being tracked.
	/// </summary>
	int fingerID = 999;
	public override void Update() {
		if(dragging && fingerID != 999) {
			// If the tracked finger is absent this frame, touch keeps its previous value.
			foreach(Touch _t in Input.touches){
				if(_t.fingerId == fingerID){
					touch = _t;
					break;
				}
			}
			if(touch.phase == TouchPhase.Moved) {
				curScreenSpace = new Vector3(touch.position.x, touch.position.y, dist);
				curScreenSpace = Camera.main.ScreenToWorldPoint(curScreenSpace)+offset;

				// speed is the container's current y minus the finger's target y. An upward drag
				// therefore gives a negative speed, which move later continues upward.
				speed = listContainer.position.y - curScreenSpace.y;
				// Moves only when the target is within 2.2 world units of the container, so one
				// large jump is ignored.
				if(Mathf.Sqrt(Mathf.Pow(curScreenSpace.x-listContainer.position.x, 2)+Mathf.Pow(curScreenSpace.y-listContainer.position.y, 2)) < 2.2f) {
					listContainer.position = new Vector3(listContainer.position.x, curScreenSpace.y, listContainer.position.z);
				}
				onMoves();
			}
			if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
				dragging = false;
				fingerID = 999;

				isDown = false;
				onUps();
			}
		}
	}

	public override void startDrag(int _touchID) {

		if(activate) {
			fingerID = _touchID;
			foreach(Touch _t in Input.touches){
				if(_t.fingerId == fingerID){
					touch = _t;
					break;
				}
			}

			dragging = true;
			// dist is the container's depth from the camera, so ScreenToWorldPoint maps the touch
			// onto the container's plane.
			dist = listContainer.position.z - Camera.main.transform.position.z;
			curScreenSpace = new Vector3(touch.position.x, touch.position.y, dist);
			curScreenSpace = Camera.main.ScreenToWorldPoint(curScreenSpace);
			// offset keeps the grabbed point under the finger, so the list does not jump to the
			// touch position.
			offset = listContainer.position - curScreenSpace;
			onDowns();
		}
	}

}
