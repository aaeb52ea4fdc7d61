/*
 * Runs a jumping character over a scrolling background. OnDown starts a jump, a 2D collision
 * counts as a failure and restarts after 1.5 seconds, and jumpSucc counts cleared jumps until the
 * run ends. isJumping blocks input during a jump, after a failure and after the finish, and isFin
 * stops standby from re-opening input.
 */
using UnityEngine;
using Spine.Unity;
using DG.Tweening;

public class BycTobi_18 : ObjSuper {
	private bool isJumping;
	private RunnuingBG_18 runningBG;
	private float defaultY;
	private SkeletonAnimation ani;
	private SkeletonAnimation faileff;
	public SkeletonAnimation bone;

	public float JumpLimit = 0.3f;

	private bool isFin;

	// Use this for initialization
	void Start () {
		ani = transform.GetChild(1).GetComponentInChildren<SkeletonAnimation>();
		faileff = transform.GetChild (0).GetComponent<SkeletonAnimation> ();
		runningBG = transform.parent.GetComponentInChildren<RunnuingBG_18> ();
		defaultY = transform.position.y;
	}
	
	public void OnDown(){
		if(!isJumping){
			Info.snd.addEff ("bounce");
			SpineUtil.setAnimationIndex (ani, 2, false);
			isJumping = true;
			transform.DOKill();
			transform.DORotate( new Vector3(0,0,10),0.3f).SetEase(Ease.InBack);
			transform.DORotate (new Vector3(0,0,-6),0.45f).SetDelay(0.5f);
			transform.DORotate (new Vector3(0,0,0),0.45f).SetEase(Ease.OutBack).SetDelay(0.95f);
			// JumpLimit is an absolute world Y, not an offset from defaultY. The fall back to
			// defaultY starts at 0.5 seconds, just after the 0.45-second rise ends.
			transform.DOMoveY (JumpLimit, 0.45f).SetEase (Ease.OutCirc);
			transform.DOMoveY (defaultY, 0.45f).SetDelay (0.5f).SetEase (Ease.InCirc);
			// standby lets the next jump start at 0.85 seconds, slightly before the fall finishes
			// at 0.95.
			if(!isFin)Invoke ("standby", 0.85f);
		}
	}
	
	void OnCollisionEnter2D() {
		SoundCtrlPre.jumpFail ();
		Info.snd.addEff ("tobi_a");
		ani.state.TimeScale = 0;
		// Dropping pending invokes removes any queued standby, so isJumping stays true until
		// reStart clears it.
		CancelInvoke ();
		isJumping = true;
		transform.DOKill();
		runningBG.PauseRun ();
		faileff.gameObject.SetActive (true);
		SpineUtil.setAnimationIndex (faileff, 1, false);
		Invoke ("reStart", 1.5f); 
	}

	void reStart() {
		ani.state.TimeScale = 1;
		SpineUtil.setAnimationIndex (ani, 0, true);
		isJumping = false;
		runningBG.PlayRun ();
		SpineUtil.setAnimationIndex (faileff, 0, false);
		PositionUtil.setPosition (transform,9999f,defaultY,9999,true);
		transform.DOKill();
		transform.DORotate( new Vector3(0,0,0),0f);

	}

	void fin() {
		GetComponent<Collider2D> ().enabled = false;
		SpineUtil.setAnimationIndex (ani, 1, false);
		if(bone != null){
			SpineUtil.setAnimationIndex (bone, 1, true);
		}
		Invoke ("delaySND", 0.7f);
	}

	void delaySND() {
		Info.snd.addEff ("tobi_d");
		if(bone != null)EffectCtrl.star2 (new Vector3 (bone.transform.position.x - 0.2f, bone.transform.position.y));
	}

	void standby() {
		isJumping = false;
		SpineUtil.setAnimationIndex (ani, 0, true);
	}

	public void jumpSucc(){
		// gamestep is inherited from ObjSuper; when it reads 2, this success ends the run.
		if (gamestep == 2) {
			isFin = true;
			isJumping = true;
			transform.parent.GetChild (1).GetChild (7).GetChild (0).GetComponent<Obstacle> ().remove ();
			transform.parent.GetChild (1).GetChild (7).GetChild (1).GetComponent<Obstacle> ().finish ();
			transform.parent.GetChild (2).DOScale (0, 0.4f).SetDelay (0.6f).SetEase (Ease.InBack);
			transform.parent.DOScale (1.3f, 2f);
			// A JumpLimit above 2 tilts the animation by 4 degrees and waits 1.3 seconds instead
			// of 1.2 before fin.
			if(JumpLimit>2f){
				ani.transform.Rotate(0,0,-4);
				Invoke ("fin",1.3f);
			}else{
				Invoke ("fin", 1.2f);
			}

			GetComponentInChildren<BoxCollider>().enabled = false;
		}
		// Runs on every call, including the final one, so the indicator at index gamestep under
		// child 2 is shown before the counter advances.
		transform.parent.GetChild (2).GetChild (gamestep).gameObject.SetActive (true);
		gamestep++;
	}
}
