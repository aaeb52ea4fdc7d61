/*
 * A gate button that, on release, removes the last entered digit through the object named
 * ParentPage.
 */
using UnityEngine;

public class ParentBack : UI_subIcon {
	
	public override void Start () {
		base.Start();
	}

	public override void OnMouseDown(){
		base.OnMouseDown();
	}

	public override void OnMouseUp(){
		base.OnMouseUp();
		GameObject.Find("ParentPage").GetComponent<ParentPage>().removeNum();
	}
}
