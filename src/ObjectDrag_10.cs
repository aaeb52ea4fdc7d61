/*
 * Drag piece that drops into a fixed slot beside a Spine animation. The target is the parent's
 * seventh child, and its first two children are alternative highlights. A match plays Spine
 * animations, counts the success on GameInterface, drops and destroys the piece, then pops the
 * animation and plays particles.
 */
using UnityEngine;
using DG.Tweening;

public class ObjectDrag_10 : TouchObj
{
	public Vector3 defaultPosition;
	public Vector3 defaultRotation;
	public Renderer rend;
	private string defaultLayer;
	private int defaultLayerInt;
	
	public Transform targetObject;
	public bool horizontal;
	private int tempIndex;
	
	private SkeletonAnimation ani;
	public bool over;
	
	public float tScale = 1.5f;
	public float dScale = 1.2f;
	
	private float distance = 20;
	private float activeGap = 2.5f;
	
	void Awake()
	{
		defaultPosition = StageInteractivePosition.positionChg_TR2(transform);
		defaultRotation = transform.localEulerAngles;
		// Scales are floats taken from the x scale, so a mirrored sprite keeps its sign: x -1
		// gives dScale -1 and tScale -1.3. The Vector3s built from them use Abs only for y, giving
		// (-1.3, 1.3, 0) when pressed.
		dScale = transform.localScale.x;
		tScale = dScale*1.3f;
		rend = GetComponent<Renderer>();
		defaultLayer = rend.sortingLayerName;
		defaultLayerInt = rend.sortingOrder;
		// Even sibling indices show highlight child 0; odd ones show child 1.
		tempIndex = transform.GetSiblingIndex() % 2;
		targetObject = transform.parent.GetChild(6);
		
		ani = transform.parent.GetComponentInChildren<SkeletonAnimation>();
	}
	
	void resetPosition()
	{
		transform.localPosition = defaultPosition;
	}
	
	public override void onDowns()
	{
		DOTween.Kill(transform);
		transform.DOScale(new Vector3(tScale, Mathf.Abs(tScale)),0.7f).SetEase(Ease.OutElastic);
		if(rend != null)
		{
			rend.sortingLayerName = Info.Sort_GUI;
			rend.sortingOrder = 999;
		}
		EffectCtrl.mouseDown(curScreenSpace);
	}
	public override void onMoves()
	{
		chkDistance();
	}
	public override void onUps()
	{
		// Highlights are cleared on every release, whether it matches or not.
		DOTween.Kill(transform);
		for (int i = 0; i<2; i++)
		{
			targetObject.GetChild(i).gameObject.SetActive(false);
		}
		if(activate)
		{
			if(!over)
			{
				transform.DOLocalMove(defaultPosition,0.35f).OnComplete(resetPosi);
				if(rend != null)
				{
					rend.sortingOrder = 998;
				}
				transform.DOScale(new Vector3(dScale,Mathf.Abs(dScale)),0.3f);
				transform.DORotate(defaultRotation, 0.3f);
			}
			else
			{
                GetComponentInParent<SoundInter>().playoversucc();
                SpineUtil.setAnimationIndex(ani, 2, false);
				activate = false;
				transform.DOMove(new Vector3(targetObject.position.x, targetObject.position.y+0.5f),0.15f);
				// After rising to 0.5 above the target, the piece falls to 1 below it and is
				// destroyed when the fall ends.
				transform.DOMoveY(targetObject.position.y-1f,0.3f).SetDelay(0.15f).SetEase(Ease.InBack).OnComplete(endGame);
				transform.DOScale(new Vector3(1f,1f),1.8f).SetEase(Ease.OutBack);
				rend.sortingLayerName = defaultLayer;
				rend.sortingOrder = defaultLayerInt;
				transform.GetComponent<SpriteRenderer>().material.DOColor(new Color(5f,5f,5f,1f),0f).SetDelay(0.1f);
				transform.GetComponent<SpriteRenderer>().material.DOColor(new Color(1f,1f,1f,1f),0.2f).SetDelay(0.1f);
				succ();
				// At 0.44 s the animation jumps to a scale of 1.13 and springs back to 1; startEff
				// fires as that tween starts.
				ani.transform.DOScale(1.13f,0f).SetDelay(0.44f);
				ani.transform.DOScale(1f,0.5f).SetEase(Ease.OutElastic).SetDelay(0.44f).OnStart(startEff);
				
			}
		}
		
	}
	
	void startEff()
	{
		transform.parent.GetComponentInChildren<ParticleSystem>().Play();
		// succ ran 0.44 s earlier, so this compares the already incremented count; the star effect
		// plays only when it equals SuccIndex.
		if(transform.GetComponentInParent<GameInterface>().currentSuccInt == transform.GetComponentInParent<GameInterface>().SuccIndex)
		{
			EffectCtrl.starFin(new Vector3(0f,1f));
		}
	}
	void endGame()
	{
		Destroy(this.gameObject);
	}
	
	void succ ()
	{
		transform.GetComponentInParent<GameInterface>().succIntAdd();
		// Reaching SuccIndex switches to looping animation 1; earlier matches pass index 0 to
		// DelayAnimationIndex.
		if(transform.GetComponentInParent<GameInterface>().currentSuccInt == transform.GetComponentInParent<GameInterface>().SuccIndex)
		{
			SpineUtil.setAnimationIndex(ani, 1, true);
		}
		else
		{
			SpineUtil.DelayAnimationIndex(ani, 0, 1f, true);
		}
	}
	
	void resetPosi()
	{
		if(rend != null)
		{
			rend.sortingLayerName = defaultLayer;
			rend.sortingOrder = defaultLayerInt;
		}
	}
	
	private void chkDistance()
	{
		distance = Distance.Between2DPosition(targetObject.transform, transform);
		// Entering needs a distance under 2.5 and leaving needs one over 3.25.
		if(distance < activeGap)
		{
			if(!over)
			{
				Info.snd.addEff("slot_j_slot_j_d");
				over = true;
				for (int i = 0; i<2; i++)
				{
					targetObject.GetChild(i).gameObject.SetActive(false);
				}
				targetObject.GetChild(tempIndex).gameObject.SetActive(true);
			}
			
		}
		else if(distance > activeGap*1.3f && over)
		{
			over = false;
			for (int i = 0; i<2; i++)
			{
				targetObject.GetChild(i).gameObject.SetActive(false);
			}
		}
	}
}
