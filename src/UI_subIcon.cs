/*
 * A bobbing button whose first child is shown only while it is pressed. open enables its box
 * colliders and picks a random amplitude and speed for the sine bob; close disables the colliders
 * again.
 */
using UnityEngine;

public class UI_subIcon : BackInterSuper {

	public float speed;
	public float limit;
	float _y;
	public GameObject child;

	void Awake () {
		gameObject.GetComponent<BoxCollider2D>().enabled = false;
	}

	public virtual void Start () {
		child = transform.GetChild(0).gameObject;
		child.SetActive(false);
		_y = transform.localPosition.y;
	}
	
	public virtual void Update () {
		// y = base + limit × sin(speed × time). With limit 0.0004 the icon stays within 0.0004
		// units of its start height.
		transform.localPosition = new Vector3(transform.localPosition.x, _y + limit*Mathf.Sin(speed*Time.time), transform.localPosition.z);
	}

	public virtual void open() {
		
		foreach(Collider2D _col in GetComponents<BoxCollider2D>()){
			_col.enabled = true;
		}
		limit = Random.Range(0.0003f, 0.0005f);
		speed = Random.Range(0.2f, 1.5f);
	}

	public virtual void close() {
		foreach(Collider2D _col in GetComponents<BoxCollider2D>()){
			_col.enabled = false;
		}
	}

	public virtual void OnMouseDown(){
		child.SetActive(true);
	}

	public virtual void OnMouseUp(){
		child.SetActive(false);
	}
}
