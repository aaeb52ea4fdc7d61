/*
 * A gate button that closes the enclosing ParentPage on release or on the Escape key. Escape acts
 * only while its collider is enabled, that is between open and close.
 */
using UnityEngine;

public class ParentClose : UI_subIcon {

	void Awake () {
		close();
	}
	
	public override void Start () {
		base.Start();
	}
	
	public override void OnMouseDown(){
		base.OnMouseDown();
	}

	public override void OnMouseUp(){
		base.OnMouseUp();
		GetComponentInParent<ParentPage>().close();
	}

	public override void back(){
		if(gameObject.GetComponent<Collider2D>().enabled){
			OnMouseUp();
		}
	}

	public override void Update() {
		base.Update();
		if(Input.GetKeyDown(KeyCode.Escape)) {
			back();
		}
	}
}
