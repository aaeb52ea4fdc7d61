/*
 * Sets up a drag interaction for one band piece and reacts when that piece is placed. Start adds
 * an ObjectDrag_06 and copies this object's settings into it once, so saurSetup and
 * bandTargetSetup only reach the drag if they run before Start. Succ counts the success on the
 * parent GameInterface. When that count reaches SuccIndex, it runs the ending animations or
 * flashes chosen by the isTobi and isSour flags, then plays a particle or star effect.
 */
using UnityEngine;
using DG.Tweening;
using Spine.Unity;

public class Band_06 : ObjSuper {
	
	public ObjectDrag_06 objDrag;
	public int	addChildInt;
	public float addLocalRotationZ;
	internal float addY;
	GameObject bandTarget;
	public ParticleSystem eff;

	public bool isSour;
	bool isTobi;
	public bool isRobot;


	internal float addScale = 1;

	float activeGap = 2.5f;
	// Use this for initialization
	void Start () {
		objDrag = gameObject.AddComponent<ObjectDrag_06>();
		// The drag target is child 0 of the sibling addChildInt places after this one. For
		// example, sibling 2 with addChildInt 3 targets child 0 of sibling 5.
		objDrag.targetObject = transform.parent.GetChild(transform.GetSiblingIndex()+addChildInt).GetChild(0).gameObject;
		objDrag.addLocalRotationZ = addLocalRotationZ;
		objDrag.addScale = addScale;
		objDrag.addY = addY;
		objDrag.activeGap = activeGap;
		if (bandTarget!=null) {
			objDrag.bandTarget = bandTarget;
		}
	}

	public void saurSetup() {
		isSour = true;
		// Matches on the 1-based sibling position: position 1 gets a gap of 2, positions 3, 5 and
		// 6 get 1.5, and the rest keep the default 2.5.
		switch(transform.GetSiblingIndex()+1){
		case 1:
			activeGap = 2;
			break;
		case 3:
			activeGap = 1.5f;
			break;
		case 5:
			activeGap = 1.5f;
			break;
		case 6:
			activeGap = 1.5f;
			break;
		}
	}

	public void bandTargetSetup() {
		Transform temp = transform.parent.GetChild(8).GetChild(0).GetChild(0).GetChild(0);
		// Sibling indexes outside 0 to 3 leave bandTarget null, so Start skips assigning it, but
		// isTobi is still set below.
		switch (transform.GetSiblingIndex()) {
		case 3:
			bandTarget = temp.GetChild(0).GetChild(0).gameObject;
			break;
		case 1:
			bandTarget = temp.GetChild(1).GetChild(4).GetChild(0).gameObject;
			break;
		case 2:
			bandTarget = temp.GetChild(1).GetChild(4).GetChild(1).gameObject;
			break;
		case 0:
			bandTarget = temp.GetChild(1).GetChild(0).GetChild(0).gameObject;
			break;
		}
		isTobi = true;
	}
	
	public override void Succ(GameObject target) {
		transform.GetComponentInParent<GameInterface>().succIntAdd();
		objDrag.targetObject.SetActive(false);
		GameInterface gameint = GetComponentInParent<GameInterface>();
		// Only the success that brings the count to SuccIndex plays the ending; the second
		// skeleton gets animation 4 or 5 at even odds, then animation 6 after one second.
		if (gameint.currentSuccInt == gameint.SuccIndex && isTobi) {
			SkeletonAnimation tempAni = transform.parent.GetChild (9).GetChild(0).GetComponentInChildren<SkeletonAnimation>();
			if (RandomUtil.percent (50)) {
				SpineUtil.setAnimationIndex (tempAni, 5, true);
			} else {
				SpineUtil.setAnimationIndex (tempAni, 4, true);
			}
			SpineUtil.DelayAnimationIndex (tempAni, 6, 1f, false);
			Destroy (transform.parent.GetChild (9).gameObject);
			SpineUtil.setAnimationIndex (transform.parent.GetChild (8).GetComponent<SkeletonAnimation> (), 3, true);
		}

		if (isSour && gameint.currentSuccInt == gameint.SuccIndex){
			// Each of the first six siblings is set to color 5,5,5 instantly and then tweened back
			// to white over 0.2 seconds. Both steps share one random delay of up to 0.5 seconds,
			// and each return tween plays effSnd when it starts.
			for(int i=0; i<6; i++){
				float delay = Random.Range(0f,0.5f);
				transform.parent.GetChild(i).GetComponent<SpriteRenderer>().material.DOColor (new Color(5,5,5), 0).SetDelay(delay);
				transform.parent.GetChild(i).GetComponent<SpriteRenderer>().
					material.DOColor (new Color(1,1,1), 0.2f).SetDelay(delay).OnStart(new TweenCallback(effSnd));
			}
			if(isRobot){
				Invoke ("effSnd2", 0.5f);
			}
		}

		// Uses the assigned particle system, positioned from this object's x, when there is one;
		// otherwise it falls back to a star effect at this position.
		if (eff != null) {
			eff.Play ();
			PositionUtil.setPosition (eff.transform, transform.position.x,9999,9999,true);
		} else {
			EffectCtrl.star (transform.position);
		}
	}

	private void effSnd2() {
		Info.snd.addEff ("Robot");
	}

	private void effSnd() {
		SoundCtrlPre.slot_j_play ();
	}
}
