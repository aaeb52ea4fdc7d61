/*
 * Drags a colored piece over a hand of ManicThumb targets, measuring from child 2 rather than the
 * piece's own position. The nearest thumb previews the piece's colorIndex while in range, and on
 * success the hand applies that color. Children 0 and 1 swap to show the pressed and released
 * looks.
 */
using UnityEngine;
using DG.Tweening;

public class ObjectDrag_24 : ObjectDragInter
{
	public int colorIndex = 0; 
	ManicHand manicHand;

	Transform collTarget;
	ManicThumb minTarget, prevminTarget;

	public override void Awake ()
	{
		defaultPosition = transform.position;
		defaultRotation = transform.localEulerAngles;
		// Child 2 is the point measured against thumbs; the hand is the parent's child 6.
		collTarget = transform.GetChild (2);
		manicHand = transform.parent.GetChild (6).GetComponent<ManicHand> ();
		activeGap = 0.7f;
	}


	public override void Start ()
	{
	}

	public override void chkDistance ()
	{
		// Starting at 10 means thumbs farther than 10 are ignored, and minTarget then keeps its
		// last value.
		distance = 10f;
		float tempDis = 0f;
		foreach(ManicThumb manicThumb in manicHand.thumbList) {
			tempDis = Distance.Between2DPosition (manicThumb.transform, collTarget);

			if(distance > tempDis) {
				distance = tempDis;
				minTarget = manicThumb;
			}
		}

		// When the nearest thumb changes, the old one is deselected and over is cleared, so the
		// new one can preview on entry.
		if(prevminTarget != minTarget && prevminTarget != null) {
			over = false;
			prevminTarget.deSelect ();
		}

		// Enter below 0.7, leave above 0.77; the sound and tempColor fire once per entry.
		if(distance < activeGap) {
			if(!over) {
				Info.snd.addEff ("slot_j_slot_j_d");
				over = true;
				minTarget.tempColor (colorIndex);
			}
		} else if(distance > activeGap*1.1f) {
			if(over) {			
				over = false;
				minTarget.deSelect ();
			}
		}
		prevminTarget = minTarget;
	}

	public override void succ ()
	{
		GetComponentInParent<SoundInter> ().playoversucc ();
		// Cleared so the next chkDistance does not deselect the thumb that just received the
		// color.
		prevminTarget = null;
		manicHand.selectColor (minTarget, colorIndex);
		GetComponent<ObjSuper> ().Succ (minTarget.gameObject);
		activate = true;

	}

	public override void onDowns ()
	{
		transform.GetChild (0).gameObject.SetActive (false);
		transform.GetChild (1).gameObject.SetActive (true);
	}

	public override void resetPosi ()
	{
		GetComponentInParent<SoundInter> ().playoverfail ();
	}


	public override void onUps ()
	{
		base.onUps();
		transform.DOScale (dScale, 0.3f);

		// The released look returns after 0.3 s, matching the scale tween.
		Invoke ("onUp", 0.3f);
	}

	public override void onMoves ()
	{
		chkDistance ();
	}

	void onUp() {
		transform.GetChild (1).gameObject.SetActive (false);
		transform.GetChild (0).gameObject.SetActive (true);
		
	}

	public override void matchEnd ()
	{
	}


}
