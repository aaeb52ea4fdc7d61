/*
 * Runs a catcher that slides only sideways. On a repeating timer it checks how near the falling
 * target is to its DishTemp child, and catches the target once it is close and below endLine. Each
 * catch raises layerIndex and endLine and restarts the timer. When layerIndex reaches
 * layerIndexLimit, the catcher stops responding and tweens to the screen center while enlarging.
 */
using UnityEngine;
using DG.Tweening;

public class ObjectDrag_17 : ObjectDragInter
{
	DishTemp temp;
	public float tempPositionAdd = 0.5f;
	public float endLine = -1.7f;
	public float endLineAdd = 0.3f;

	public float layerIndexLimit = 13f;
	int layerIndex = 6;

	public override void Awake ()
	{
		horizontal = true;
		defaultPosition = StageInteractivePosition.positionChg_TR2 (transform);
		defaultRotation = transform.localEulerAngles;
		tScale = 0.9f;
		dScale = 0.8f;
	}

	void resetPosition()
	{
		transform.localPosition = defaultPosition;
	}

	public override void Start ()
	{
		activeGap = 3f;
		base.Start ();
		temp = GetComponentInChildren<DishTemp> ();
		temp.positionAdd = tempPositionAdd;
		// Polling starts after 0.5 s and repeats every 0.05 s, whether or not the player is
		// dragging; CancelInvoke in chkDistance2 pauses it while a catch is handled.
		InvokeRepeating ("chkDistance2", 0.5f, 0.05f);
	}

	public override void onDowns ()
	{
		DOTween.Kill (transform);
		transform.DOScale (new Vector3 (tScale, Mathf.Abs (tScale)), 0.7f).SetEase (Ease.OutElastic);
	}

	public override void onMoves ()
	{
		PositionUtil.setPosition (transform, 9999, defaultPosition.y, 9999);
	}




	void chkDistance2() {
		distance = Distance.Between2DPosition(targetObject.transform, temp.transform);
		// Hysteresis: over turns on below activeGap and off only above 1.3 times it, so with
		// activeGap 3 any distance from 3 to 3.9 keeps the previous state. selectTemp repeats on
		// every tick while inside.
		if(distance < activeGap) {
			over = true;
			temp.selectTemp(targetObject.GetComponent<DishObj>().ObjIndex, targetObject.GetComponent<DishObj>().isMinusX);
		} else if(distance > activeGap*1.3f) {
			over = false;
			temp.deSelect();
		}

		if(over) {
			if(targetObject.transform.position.y < endLine) {
			
				CancelInvoke();

				Info.snd.addEff("catch");

				// The flag passed to catchObj depends only on whether the DishTemp sits above
				// local y 4.
				if(temp.transform.localPosition.y > 4) {
					targetObject.GetComponent<DishObj>().catchObj(transform, layerIndex, true);
				} else {
					targetObject.GetComponent<DishObj>().catchObj(transform, layerIndex, false);
				}
				layerIndex++;

				GetComponent<ObjSuper>().Succ(targetObject.gameObject);
				temp.deSelect();
				// layerIndex starts at 6 and the limit is 13, so the seventh catch leaves 13 and
				// ends the run. Before that, polling resumes after 1.5 s and endLine climbs by 0.3
				// per catch: -1.7, -1.4, -1.1, and so on.
				if(layerIndex < layerIndexLimit) {
					temp.nextTempPosition();
					InvokeRepeating ("chkDistance2", 1.5f, 0.05f);
					endLine += endLineAdd;
					// Skipped with the default tempPositionAdd of 0.5; above 1, the catcher steps
					// down by gamestep * tempPositionAdd * 0.3.
					if(tempPositionAdd > 1) {
						transform.DOLocalMoveY(defaultPosition.y + GetComponent<ObjSuper>().gamestep * tempPositionAdd * (-0.3f), 0.5f, false).SetEase(Ease.OutBack).SetDelay(0.3f);
					}
				} else {
					GetComponent<Collider2D>().enabled = false;
					transform.DOKill();
					if(tempPositionAdd > 1) {
						transform.DOMove(new Vector3(0,-4.0f,0), 1.0f, false).SetEase(Ease.OutBack).SetDelay(0.2f);
						transform.DOScale(1.3f, 0.6f).SetEase(Ease.OutBack).SetDelay(0.2f);
					} else {
						transform.DOMove(new Vector3(0,-2.3f,0), 1.0f, false).SetEase(Ease.OutBack).SetDelay(0.2f);
						transform.DOScale(1.2f, 0.6f).SetEase(Ease.OutBack).SetDelay(0.2f);
					}
				}
			}
		}
	}

	public override void onUps ()
	{
		// Once the final catch disables the collider, releasing no longer kills the closing move
		// and scale tweens.
		if(GetComponent<Collider2D>().enabled) {
			DOTween.Kill(transform);
			transform.DOScale (dScale, 0.1f);
		}
	}

	public override void matchEnd ()
	{
	}










}
