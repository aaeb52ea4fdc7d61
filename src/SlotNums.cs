/*
 * Shows up to five success slots, each with a number and a heart. succOnce claims the next slot
 * and, after 1.3 seconds, starts a chain of tweens. The heart grows with a bounce while two
 * particle effects play, then it shrinks while flying to the slot's heart. That heart then appears
 * with a bright flash, and the slot's number slides up into place while the previous number is
 * hidden. open resets the count and hides every slot.
 */
using UnityEngine;
using DG.Tweening;
public class SlotNums : MonoBehaviour {

	GameObject num;
	GameObject[] nums = new GameObject[5];
	GameObject[] hrts = new GameObject[5];
	/// <summary>
	/// succNum is both the success count and the index of the next slot, so a sixth succOnce before
	/// open would go past the five-element arrays.
	/// </summary>
	public int succNum = 0;
	void Awake () {
		num = transform.GetChild (0).gameObject;
		for(int i=0; i<5; i++) {
			nums [i] = transform.GetChild (0).GetChild (i).gameObject;
			hrts [i] = transform.GetChild (1).GetChild (i).gameObject;
		}
		HRTani = transform.GetChild (2);
		// Saved here so that hrtEnd2 can snap the flying heart back to its start.
		hrtdefaultPosition = HRTani.position;
	}
	void Start () {

	}

	public void open(){
		succNum = 0;
		num.GetComponent<SpriteRenderer> ().enabled = true;
		for(int i=0; i<5; i++) {
			nums[i].SetActive(false);
			hrts[i].SetActive(false);
		}
	}
	public void close(){

	}
	Transform HRTani;
	GameObject currHrt;
	GameObject currNum;
	public void succOnce(){
		currHrt = hrts [succNum];
		currNum = nums [succNum];
		succNum++;
		Invoke("hrtStart", 1.3f);
	}

	Vector3 hrtdefaultPosition;
	void hrtStart() {
		Info.snd.addEff("success_c");
		// Only the x tween triggers hrtEnd; the y tween ends about 0.1 seconds earlier and has no
		// callback.
		HRTani.DOScaleX (0.75f, 0.6f).SetEase (Ease.OutBounce).SetDelay (0.2f).OnComplete(hrtEnd);
		HRTani.DOScaleY (0.75f, 0.5f).SetEase (Ease.OutBounce).SetDelay (0.21f);

		Invoke("showEff1", 0f);
		Invoke("showEff2", 0.1f);
	}
	void hrtEnd() {
		Vector3 destination = new Vector3 (currHrt.transform.position.x,currHrt.transform.position.y);
		HRTani.DOScale (0.08f, 1.2f).SetEase (Ease.InOutBack).SetDelay(0.7f).OnComplete(hrtEnd2);
		HRTani.DOMove (destination, 1.1f).SetEase (Ease.InOutBack).SetDelay(0.5f);
	}

	void hrtEnd2() {

		currHrt.SetActive (true);

		// A colour with components above 1 is set instantly and then faded to plain white over 0.3
		// seconds, which makes the new heart flash.
		currHrt.GetComponent<SpriteRenderer> ().material.DOColor(new Color(5,5,5), 0f);
		currHrt.GetComponent<SpriteRenderer> ().material.DOColor(new Color(1,1,1), 0.3f).OnComplete(hrtEnd3);
		PositionUtil.setPosition (HRTani, hrtdefaultPosition.x, hrtdefaultPosition.y, 9999, false);
		// The burst on child 5 is moved under the new heart on x only, before it plays.
		PositionUtil.setPosition (transform.GetChild (5), currHrt.transform.position.x, 9999, 9999, false);
		transform.GetChild (5).GetComponent<ParticleSystem> ().Play();
		// Scaling to zero hides the flying heart until the next hrtStart grows it to 0.75.
		ScaleUtil.setScale (HRTani, 0f, 0f, 9999);

	}

	void hrtEnd3() {
		num.GetComponent<SpriteRenderer> ().enabled=false;
		// For example, after the second success succNum is 2, so nums[0] is hidden and nums[1] is
		// shown.
		if (succNum > 1) {
			nums [succNum - 2].SetActive (false);
		}
		this.currNum.SetActive (true);
		PositionUtil.setPosition (currNum.transform, 9999, -0.15f, 9999, true);
		currNum.transform.DOLocalMoveY (0, 0.5f).SetEase(Ease.OutBack);	

		Info.snd.addEff ("slot_b");

	}
	void OnMouseDown(){
		// Tapping replays the heart flight toward the current slot; before the first success there is none.
		if (succNum == 0)
			return;
		// Collapses the heart first so that the replay grows from zero, the same as the first run.
		ScaleUtil.setScale (HRTani, 0f, 0f, 9999);		
		Invoke("hrtStart", 1.3f);
	}

	void showEff1(){
		transform.GetChild (3).GetComponent<ParticleSystem> ().Play();
	}
	void showEff2(){
		transform.GetChild (4).GetComponent<ParticleSystem> ().Play();
	}
}
