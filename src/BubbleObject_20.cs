/*
 * Models a bubble that breaks after repeated taps. Every crackTryIndex taps raise brokenStep, and
 * when brokenStep reaches brokenStepTotal the bubble counts a success, disables its collider and
 * pops; with the defaults of 3 and 3, that happens on the ninth tap. Each tap also bounces the
 * scale and plays a hit animation followed by a random one.
 */
using UnityEngine;
using Spine.Unity;
using DG.Tweening;

public class BubbleObject_20 : MonoBehaviour {
	private SkeletonAnimation ani;
	public int currentTouchIndex;
	public int crackTryIndex = 3;
	public int brokenStep;
	public int brokenStepTotal = 3;
	private int[] defList = new int[]{0,1,7};

	// Use this for initialization
	void Start () {
		StageInteractivePosition.positionChg_TR2 (transform);
		ani = GetComponentInChildren<SkeletonAnimation> ();
		transform.GetChild (0).Rotate (new Vector3 (0, 0, Random.Range (-90f, 90f)));
		// Random.Range(0, 3) picks entry 0, 1 or 2 of defList, so the idle animation index is 0, 1
		// or 7.
		SpineUtil.setAnimationIndex (ani, defList[Random.Range (0, 3)], true);
		ani.state.TimeScale = Random.Range (0.7f, 1.1f);
	}

	void OnMouseDown() {
		touch ();
	}

	public void touch(){
		currentTouchIndex ++;
		// Killing running tweens first lets a rapid tap restart the bounce instead of stacking a
		// second one on top.
		transform.DOKill ();
		GetComponentInParent<SoundInter>().playdown();
		transform.DOScale (1.1f, 0).SetEase(Ease.OutBack).SetDelay(0.02f);
		transform.DOScale (1f, 0.3f).SetEase(Ease.OutBack).SetDelay(0.15f);

		if(currentTouchIndex == crackTryIndex){
			brokenStep++;
			currentTouchIndex = 0;
		}
		ani.state.ClearTracks();
		SpineUtil.setAnimationIndex (ani, 2, false);
		// After 0.6 seconds, a random animation index from 3 to 6 follows the hit animation.
		SpineUtil.DelayAnimationIndex (ani, Random.Range(3,7), 0.6f, false);

		if (brokenStep == brokenStepTotal) {
			succ ();
			GetComponent<Collider2D> ().enabled = false;
			if(GetComponent<BubbleFloat>()!=null){
				GetComponent<BubbleFloat> ().pop ();
			}
            // Only the success that brings the shared count to SuccIndex plays the final sound and
            // the star at the world origin.
            if (transform.GetComponentInParent<GameInterface>().currentSuccInt == transform.GetComponentInParent<GameInterface>().SuccIndex)
            {
                Info.snd.addEff("bubble_c");
                EffectCtrl.starFin(Vector3.zero);
            }
		}
	}

	void succ(){
		enabled = false;
		GetComponentInParent<GameInterface>().succIntAdd();
	}
}
