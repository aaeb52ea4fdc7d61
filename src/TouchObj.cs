using UnityEngine;

/// <summary>
/// Base of the drag pieces. A press on the collider starts a drag with the touch that began; the
/// object then follows that finger, keeping the grab point under it, until the finger lifts.
/// </summary>
public class TouchObj : MonoBehaviour {

	public bool activate = true;
	public bool isDown;
	public bool dragging;
	public Vector3 curScreenSpace;
	public Vector3 offset;

	Touch touch;
	float dist;
	/// <summary>
	/// 999 means no finger is being tracked.
	/// </summary>
	int fingerID = 999;

	public virtual void Awake() {
	}

	public virtual void Start() {
	}

	void OnMouseDown() {
		foreach(Touch _t in Input.touches){
			if(_t.phase == TouchPhase.Began){
				startDrag(_t.fingerId);
				break;
			}
		}
	}

	public virtual void Update() {
		if(dragging && fingerID != 999) {
			bool found = false;
			foreach(Touch _t in Input.touches){
				if(_t.fingerId == fingerID){
					touch = _t;
					found = true;
					break;
				}
			}
			if(!found || touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
				dragging = false;
				fingerID = 999;

				isDown = false;
				onUps();
			} else if(touch.phase == TouchPhase.Moved) {
				curScreenSpace = new Vector3(touch.position.x, touch.position.y, dist);
				curScreenSpace = Camera.main.ScreenToWorldPoint(curScreenSpace)+offset;
				transform.position = curScreenSpace;
				onMoves();
			}
		}
	}

	public virtual void startDrag(int _touchID) {
		if(activate) {
			fingerID = _touchID;
			foreach(Touch _t in Input.touches){
				if(_t.fingerId == fingerID){
					touch = _t;
					break;
				}
			}

			dragging = true;
			isDown = true;
			// Depth from the camera, so the world point under the finger stays at the object's z.
			dist = transform.position.z - Camera.main.transform.position.z;
			curScreenSpace = new Vector3(touch.position.x, touch.position.y, dist);
			curScreenSpace = Camera.main.ScreenToWorldPoint(curScreenSpace);
			offset = transform.position - curScreenSpace;
			onDowns();
		}
	}

	public virtual void onDowns() {
	}

	public virtual void onMoves() {
	}

	public virtual void onUps() {
	}
}
