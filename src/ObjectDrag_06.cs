/*
 * Drag-to-target piece. After a staggered fly-in it grows and moves to the top sorting order when
 * pressed, and while dragged near its target it rotates toward it and shows it. On release it
 * either tweens home or snaps onto the target's parent, calls ObjSuper.Succ and may swap itself
 * for bandTarget. The over flag, set only by chkDistance, decides which release branch runs.
 */
using UnityEngine;
using DG.Tweening;

public class ObjectDrag_06 : TouchObj
{
	public Vector3 defaultPosition;
	private Vector3 defaultRotation;
	private Renderer rend;
	private string defaultLayer;
	private int defaultLayerInt;
	
	public GameObject targetObject;
	public GameObject bandTarget;

	private Color defaultColor;
	public Vector3 tScale = new Vector3(1.7f,1.7f,1.7f);
	public Vector3 dScale = new Vector3(1.5f,1.5f,1.5f);
	public float rotationGap;
	private bool over;
	public float addLocalRotationZ;
	private float distance = 20;
	public float activeGap = 2.5f;
	public int addMinus = 1;
	
	void Awake()
	{
		// The home position comes from positionChg_TR2 and is applied at once. Awake also
		// overrides the inspector scales: a local scale of 1.5 gives dScale 1.5 and a grab scale
		// (tScale) of 1.8.
		transform.localPosition = defaultPosition = StageInteractivePosition.positionChg_TR2(transform);
		defaultRotation = transform.eulerAngles;
		dScale = transform.localScale;
		tScale = dScale*1.2f;
		rend = GetComponent<Renderer>();
		defaultLayer = rend.sortingLayerName;
		defaultLayerInt = rend.sortingOrder;
	}

	void resetPosition()
	{
		transform.localPosition = defaultPosition;
	}

	internal float addScale;
	internal float addY;
	void Start()
	{
		// C# % keeps the dividend's sign, so Abs is needed. A rotation z of 30 against a target of
		// 300 gives -270 % 360 = -270, stored as 270.
		rotationGap = Mathf.Abs((defaultRotation.z - targetObject.transform.eulerAngles.z) % 360);
		
		// The piece starts 1.2–1.5 times farther from the parent origin and slides home. Both
		// objects stay hidden until the tween's delay ends and onStart reactivates this one.
		transform.localPosition = defaultPosition*Random.Range(1.2f,1.5f);
		float startGap = Random.Range(0f, 0.5f);
		transform.DOLocalMove(defaultPosition, 0.4f).SetDelay(startGap).SetEase(Ease.OutBack).OnStart(onStart);

		this.gameObject.SetActive(false);
		targetObject.SetActive(false);
        
	}
	void onStart()
	{
		this.gameObject.SetActive(true);
		defaultColor = GetComponent<SpriteRenderer>().material.color;
	}
	public override void onDowns()
	{
		DOTween.Kill(transform);
		transform.DOScale(tScale,0.7f).SetEase(Ease.OutElastic);
		rend.sortingLayerName = Info.Sort_GUI;
		rend.sortingOrder = 999;
		EffectCtrl.mouseDown(curScreenSpace);
		GetComponentInParent<SoundInter>().playdown();
	}
	public override void onMoves()
	{
		// Once a match hides the target's parent, further drags no longer test distance.
		if(targetObject.transform.parent.gameObject.activeSelf)
		{
			chkDistance();
		}
	}
	public override void onUps()
	{
		
		if(activate)
		{
			if(!over)
			{
				over = false;
				transform.DOKill();
				transform.DOLocalMove(defaultPosition,0.5f).SetEase(Ease.OutBack).OnComplete(resetPosi);
				rend.sortingOrder = 998;
				transform.DOScale(dScale,0.3f);
				transform.DORotate(defaultRotation, 0.3f);
				GetComponentInParent<SoundInter>().playoverfail();
			}
			else
			{
                GetComponentInParent<SoundInter>().playoversucc();
                activate = false;
				transform.DOKill();
				// The snap rotation takes x and y from the target's local angles but z from its
				// parent's world angle plus addLocalRotationZ, the same z that chkDistance
				// previews.
				transform.eulerAngles = new Vector3(targetObject.transform.localEulerAngles.x,targetObject.transform.localEulerAngles.y, targetObject.transform.parent.eulerAngles.z + addLocalRotationZ);
				Vector3 targetPosition = new Vector3(targetObject.transform.parent.position.x,targetObject.transform.parent.position.y + addY,targetObject.transform.parent.position.z);
				transform.DOMove(targetPosition,0.1f);
				// For example, dScale 1.5 with addScale 0.8 settles at 1.2.
				transform.DOScale(dScale*addScale,0.1f).SetEase(Ease.InBack).SetDelay(0.05f);
				if(bandTarget == null)
				{
					transform.GetComponent<SpriteRenderer>().material.DOColor(new Color(5f,5f,5f,1f),0f).SetDelay(0.2f);
					transform.GetComponent<SpriteRenderer>().material.DOColor(defaultColor,0.3f).SetDelay(0.2f);
				}
				transform.GetComponent<ObjSuper>().Succ(targetObject);
				targetObject.transform.parent.gameObject.SetActive(false);

				// matchEnd runs once the 0.1 s move tween has had time to finish.
				Invoke("matchEnd", 0.1f);
				
			}
		}
		
	}
	void matchEnd()
	{
		resetPosi();
		// With a bandTarget, the piece hands over to it: bandTarget is shown and flashed from
		// over-bright to this piece's colour, then this piece hides and disables itself.
		if(bandTarget != null)
		{
			bandTarget.SetActive(true);
			gameObject.SetActive(false);
			bandTarget.GetComponent<SpriteRenderer>().material.DOColor(new Color(5f,5f,5f,1f),0f);
			bandTarget.GetComponent<SpriteRenderer>().material.DOColor(defaultColor,0.5f);
			this.enabled = false;
		}
	}
	void resetPosi()
	{
		rend.sortingLayerName = defaultLayer;
		rend.sortingOrder = defaultLayerInt;
	}

	private void chkDistance()
	{
		distance = Distance.Between2DPosition(targetObject.transform, transform);
		// Entering needs a distance below activeGap (2.5) and leaving needs one above 1.3 times it
		// (3.25). Between the two the state holds, so the highlight does not flicker at the edge.
		if(distance < activeGap)
		{
			if(!over)
			{
				over = true;
				transform.DORotate(new Vector3(transform.localEulerAngles.x,transform.localEulerAngles.y,targetObject.transform.parent.eulerAngles.z+addLocalRotationZ), 0.15f).SetEase(Ease.OutBack);
				targetObject.SetActive(true);
				Info.snd.addEff("slot_j_d");
			}
			
		}
		else if(distance > activeGap*1.3f && over)
		{
			over = false;
			transform.DORotate(defaultRotation, 0.3f).SetEase(Ease.OutBack);
			
			targetObject.SetActive(false);
			
		}
	}
}
