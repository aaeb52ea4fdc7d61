/*
 * A draggable piece that snaps onto targetObject when released close enough and springs back
 * otherwise. While it is dragged, chkDistance toggles the over flag at activeGap, showing the
 * target's sprite and turning the piece to the target's z rotation. onUps then reads over: it
 * either flies the piece into the target and calls matchEnd after 0.5 s, or returns it to its
 * stored position, scale and rotation. Meanwhile twink keeps the target's first child blinking
 * until a match stops it.
 */
using UnityEngine;
using DG.Tweening;

public class ObjectDrag_55 : ObjectDragInter
{
	public float addLocalRotationZ;
	float fadeIndex=1;
	public override void Awake()
	{
		defaultPosition = transform.position;
		defaultRotation = transform.eulerAngles;

		dScale = transform.localScale.x;
		// With a localScale.x of 1, the pressed scale tScale is 1.2.
		tScale = dScale * 1.2f;
		activeGap = 2f;
	}

	void resetPosition() {
	}

	public override void Start()
	{
		targetObject.GetComponent<SpriteRenderer> ().material.DOFade (0.5f, 0f);
		Invoke ("twink", Random.Range (0f, 1f));

	}
	/// <summary>
	/// Alternates the child's alpha between 1 and 0.3. Each fade's OnComplete calls twink again, so
	/// the loop runs until onUps kills that material's tweens.
	/// </summary>
	void twink() {
		if (fadeIndex == 1) {
			fadeIndex = .3f;
		} else {
			fadeIndex = 1;
		}
		targetObject.GetChild(0).GetComponent<SpriteRenderer> ().material.DOFade(fadeIndex, Random.Range(0.5f, .7f)).OnComplete(twink);


	}

	public override void onMoves ()
	{

		chkDistance();

	}

	public override void onUps ()
	{

		if (activate) {
			
			transform.DOKill (false);
			if (over) {
				activate = false;

				// An instant colour above 1 brightens the sprite, then it eases back to white over
				// 0.3 s after the same 0.2 s delay.
				GetComponent<SpriteRenderer>().material.DOColor(new Color(5f,5f,5f,1f),0f)
					.SetDelay(0.2f);
				GetComponent<SpriteRenderer>().material.DOColor(new Color(1f,1f,1f,1f),0.3f)
					.SetDelay(0.2f);
				
				ScaleUtil.setScale(transform,2.1f,2.1f,9999);



				transform.DOScale (targetObject.localScale.x, 0.4f)
					.SetDelay (0.05f).SetEase (Ease.OutBack);

				transform.DOMove (targetObject.position, 0.5f).SetEase (Ease.OutBack);
				Invoke ("matchEnd", 0.5f);

				targetObject.GetChild(0).GetComponent<SpriteRenderer> ().material.DOKill (false);
				GetComponentInParent<SoundInter> ().playoversucc ();
			}else {
				GetComponentInParent<SoundInter> ().playoverfail ();

				transform.DOMove (defaultPosition,0.5f).SetEase (Ease.OutBack);
				transform.DOScale (dScale,0.3f);
				transform.DORotate(defaultRotation, 0.3f);


				targetObject.GetComponent<SpriteRenderer> ().enabled = false;
			}
		}

	}

	public override void matchEnd() {
		EffectCtrl.star2 (new Vector3 (transform.position.x, transform.position.y));

		targetObject.transform.GetChild(0).gameObject.SetActive (false);
		targetObject.GetComponent<SpriteRenderer> ().material.DOFade (1,0f);

		// Destroy takes effect at the end of the frame, so transform.parent is still reachable on
		// the next line.
		Destroy (gameObject);
		transform.parent.GetComponentInChildren<Pipe_55> ().addPipe ();
	}

	public override void chkDistance ()
	{

		distance = Distance.Between2DLocalPosition (targetObject, transform); // 2d sprite
		if (distance < activeGap)// within activeGap of the target.
		{
			if (!over) // 최초 1회 방문시 실행.
			{
				over = true;
				transform.DOKill (false);
				transform.DORotate (new Vector3 (transform.localEulerAngles.x, transform.localEulerAngles.y, targetObject.transform.localEulerAngles.z), 0.15f).SetEase (Ease.OutBack); // 회전
				targetObject.GetComponent<SpriteRenderer>().enabled = true;
				Info.snd.addEff ("slot_j_slot_j_d");

			}
		}
		else //not within activeGap of the target.
		{

			if (over) {
				transform.DOKill (false);
				targetObject.GetComponent<SpriteRenderer> ().enabled = false;
				over = false;
				transform.DORotate (defaultRotation, 0.3f).SetEase (Ease.OutBack); // 회전
			}

		}
	}

	public override void  onDowns()
	{
		DOTween.Kill (transform, false);
		// Mathf.Abs keeps y positive when x is mirrored: with a localScale.x of -1, the piece
		// scales to (-1.2, 1.2).
		transform.DOScale (new Vector3 (tScale, Mathf.Abs(tScale)), 0.7f).SetEase (Ease.OutElastic);
		GetComponentInParent<SoundInter> ().playdown ();
	}



}
