/*
 * A home button that needs two taps. The first tap enlarges it and shows its second child for
 * three seconds, and a second tap inside that window returns the game to the start scene. Escape
 * does the same unless the intro is showing.
 */
using UnityEngine;
using DG.Tweening;

public class GUI_homeButt : MonoBehaviour {
	float defaultScale;
	void Awake() {
		
		StageInteractivePosition.positionChg_TR4 (transform);
		transform.GetChild (1).gameObject.SetActive (false);
		defaultScale = transform.localScale.x;
	}
	
	bool activeButt = false;
	public IntroStartButton intro;
	
	public void open() {
		this.GetComponent<CircleCollider2D> ().enabled = true;


	}
	public void activate(){
		GetComponent<CircleCollider2D> ().enabled = true;
		activeEnd ();
	}
	public void inactivate(){
		GetComponent<CircleCollider2D> ().enabled = false;

	}
	
	void OnMouseDown() {
		// Stops any running scale tween so that the new tween does not fight the previous one.
		transform.DOKill (false);
		if (activeButt) {
			activeEnd ();
			GetComponent<CircleCollider2D> ().enabled = false;
			intro.open ();
			Info.GuiMain.callStartScene ();
		} else {
			activeButt = true;
			transform.DOScale (defaultScale*1.2f, 0.3f).SetEase(Ease.OutBack).OnComplete (activeButtImg);
			// The first tap arms the button, and this disarms it after three seconds unless it is
			// tapped again. activeEnd calls CancelInvoke, which clears every pending invoke on
			// this component.
			Invoke ("activeEnd", 3.0f);
		}

	}
	
	void activeButtImg() {
		transform.GetChild (1).gameObject.SetActive (true);
	}
	
	void activeEnd() {
		CancelInvoke ();
		activeButt = false;
		transform.GetChild (1).gameObject.SetActive (false);
		transform.DOScale (defaultScale, 0.3f).SetEase(Ease.OutBack);
	}

	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape) && !Info.GuiMain.homeButton.intro.isIntroBool) {
			// Escape first forces the ending to quit, then opens the intro, and then resets the
			// game the same way a confirmed tap does.
			GetComponentInParent<EndingBridge>().forceQuit();
			intro.open();
			Info.GuiMain.callStartScene();
		}
	}
}
