/*
 * Spine version of the tap-to-blow candle. Each tap plays a wind effect and a flicker, and the
 * collider stays off for 0.15 seconds between taps. The tap that reaches a random limit plays the
 * final animation, counts a success and shows a star.
 */
using UnityEngine;
using DG.Tweening;
using Spine.Unity;

public class Candle_5099 : MonoBehaviour {

	SkeletonAnimation ani;
	int touchLimit;
	int touchCnt;

	Transform _wind;

	// Use this for initialization
	void Awake () {
		ani = GetComponentInChildren<SkeletonAnimation> ();
		// Half of the candles get child 0 mirrored on x.
		if (Random.Range (0, 2) < 1) {
			ScaleUtil.setScale(transform.GetChild(0),-transform.GetChild(0).localScale.x,9999f,9999f);
		}
	}

	void Start() {
		touchLimit = (int)Random.Range (2f, 5f);
		_wind = transform.parent.GetChild (10);
		ani.state.ClearTracks ();
		// Loops animation "a" on a random track from 1 to 29; the ClearTracks call on each tap
		// removes it.
		ani.state.SetAnimation (Random.Range(1,30),"a",true);
	}

	void OnMouseDown() {
		Debug.Log("down~~~~");
		//wind
		_wind.localPosition = transform.position;
		SpineUtil.setAnimationIndex (_wind.GetComponentInChildren<SkeletonAnimation> (), 0, false);

		GetComponent<CircleCollider2D> ().enabled = false;
		touchCnt ++;

		ani.state.ClearTracks ();
		SpineUtil.setAnimationIndex (ani, 1, false);
		SpineUtil.DelayAnimationIndex (ani, 0, 0.8f, false);

		CancelInvoke ();
		Invoke ("reEnable",0.15f);
		GetComponentInParent<SoundInter> ().playdown ();

		if (touchCnt == touchLimit) {
			// Cancels the pending reEnable, so the collider stays disabled once the candle is out.
			CancelInvoke ();
			Destroy (this);
			SpineUtil.setAnimationIndex (ani, 2, false);
			GetComponentInParent<GameInterface> ().succIntAdd ();
			EffectCtrl.star2(new Vector3(transform.position.x, transform.position.y));
		}
	}

	void reEnable(){
		GetComponent<CircleCollider2D> ().enabled = true;		
	}

}
