/*
 * A draggable piece that is fed to targetObject, whose eyes, driven by aniEyes, react as it nears.
 * Start flies the piece in from a randomly scaled-out position and keeps it hidden until its tween
 * begins. Dragging runs chkDistance, which sets over with hysteresis and smiles or resets the
 * eyes. onUps then either returns the piece, or, when over is set, plays the eat animation,
 * shrinks the piece into the target and calls Eat_56.Succ.
 */
using UnityEngine;
using DG.Tweening;

public class ObjectDrag_56 : TouchObj
{
	public  Vector3 defaultPosition;
	private Vector3 defaultRotation;
	public Transform targetObject;
	public Vector3 tScale = new Vector3 (1.7f, 1.7f, 1.7f);
	public Vector3 dScale = new Vector3 (1.5f, 1.5f, 1.5f);

	float distance = 20;
	public float activeGap = 1.5f;

	private aniEyes eyes;
	bool over;



	void Awake()
	{
		defaultPosition = StageInteractivePosition.positionChg_TR2(transform);
		defaultRotation = transform.eulerAngles;
		dScale = transform.localScale;
	}

	void resetPosition() {
		transform.localPosition = defaultPosition;
	}

	void Start()
	{
		// Scaling by 1.2 to 1.5 starts the piece farther out along the same direction from the
		// parent's origin, e.g. (2, 1) becomes at most (3, 1.5).
		transform.localPosition = defaultPosition * Random.Range(1.2f,1.5f);

		float delay = Random.Range(0f, 0.5f);
		transform.DOLocalMove(defaultPosition, 0.4f).SetEase(Ease.OutBack).SetDelay(delay).OnStart(onStart);

		// The object is hidden right after its tween is queued. DOTween still runs the tween, and
		// onStart shows the piece once the random delay has passed.
		gameObject.SetActive(false);

		eyes = gameObject.AddComponent<aniEyes> ();
		eyes.setTarget(targetObject);
		Invoke ("normal", Random.Range (0f, 1f));
	}

	void onStart() {
		gameObject.SetActive (true);
	}



	public override void onDowns()
	{
		DOTween.Kill (transform, false);
		transform.DOScale (tScale, 0.7f).SetEase (Ease.OutElastic);
		EffectCtrl.mouseDown (curScreenSpace);
		GetComponentInParent<SoundInter> ().playdown ();
	}


	public override void onMoves ()
	{

		chkDistance();
	}


	public override void onUps ()
	{

		if (activate) {
			if (!over) {
				over = false;
				transform.DOKill (false);
				transform.DOLocalMove (defaultPosition, 0.5f).SetEase (Ease.OutBack);
				transform.DOScale (dScale, 0.3f);
				eyes.normal();

				GetComponentInParent<SoundInter> ().playoverfail ();
			} else {
				if (transform.GetSiblingIndex () == 0 || transform.GetSiblingIndex () == 2) {
					Info.snd.addEff ("tobi_eat_a");
				} else {
					Info.snd.addEff ("tobi_eat_d");
				}
				eyes.Eat();
				Invoke ("eatEnd", 1.5f);
				activate = false;
				transform.DOKill (false);
				
			// Takes x and y from the target but z from the target's parent.
			Vector3 targetV = new Vector3(targetObject.position.x,targetObject.position.y,targetObject.parent.position.z);
				transform.DOMove (targetV,0.1f);
				transform.DOScale (dScale*1.3f, 0.1f).SetDelay(0.05f).SetEase (Ease.InBack);
				// The piece first grows to 1.3 times dScale, then from 0.3 s shrinks to 0 and
				// vanishes into the target. eatEnd restores the eyes 1.5 s later.
				transform.DOScale (0, 0.1f).SetEase (Ease.InBack).SetDelay(0.3f);
				transform.DORotate (new Vector3 (0, 0, 90), 0.3f).SetEase(Ease.InOutBack); // 회전

				GetComponent<SpriteRenderer>().material.DOColor(new Color(5f,5f,5f,1f),0f)
					.SetDelay(0.2f);
				GetComponent<SpriteRenderer>().material.DOColor(new Color(1f,1f,1f,1f),0.3f)
					.SetDelay(0.2f);

				GetComponent<Eat_56>().Succ(null);

			}
		}

	}
	void normal() {
		eyes.normal ();
	}
	void eatEnd() {
		eyes.end ();
	}


	void chkDistance ()
	{

		distance = Distance.Between2DPosition (targetObject, transform);

		if (distance < activeGap)// within activeGap of the target.
		{
			if (!over) {// 최초 1회 방문시 실행.


				over = true;
				Info.snd.addEff ("slot_j_slot_j_d");

				eyes.smile ();
			}
		}
		else if(distance > activeGap* 1.3f) //beyond 1.3 times activeGap from the target.
		{	
			if (over) {
				over = false;
				transform.DORotate (defaultRotation, 0.3f).SetEase (Ease.OutBack); // 회전
				eyes.normal();
			}
		}
	}
}
