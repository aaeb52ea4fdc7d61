/*
 * Follows the same drag-and-match flow as its siblings but plays no sound on press or on a failed
 * release. Dragging in range lights the target's first child. A matched release lifts the piece
 * just above the target, pulses its scale, flashes it and calls ObjSuper.Succ.
 */
using UnityEngine;
using DG.Tweening;

public class ObjectDrag_09 : TouchObj
{
	public Vector3 defaultPosition;
	private Vector3 defaultRotation;
	private Renderer rend;
	private string defaultLayer;
	private int defaultLayerInt;
	
	public GameObject targetObject;

	private Color defaultColor;
	public Vector3 tScale = new Vector3(1.5f,1.5f,1.5f);
	public Vector3 dScale = new Vector3(1f,1f,1f);
	public float rotationGap;
	private bool over;
	private float distance = 20;
	private float activeGap = 5;
	public int addMinus = 1;
	
	void Awake()
	{
		// Awake leaves both scales at their inspector values, so a failed release returns to
		// dScale rather than to the scene scale.
		defaultPosition = StageInteractivePosition.positionChg_TR2(transform);
		defaultRotation = transform.eulerAngles;
		rend = GetComponent<Renderer>();
		defaultLayer = rend.sortingLayerName;
		defaultLayerInt = rend.sortingOrder;
	}

	void resetPosition()
	{
		transform.localPosition = defaultPosition;
	}
	void Start()
	{
		// On fly-in the piece starts at 1.2–1.5 times the home offset and stays hidden until the
		// delayed tween's onStart re-enables it and records its colour.
		transform.localPosition = defaultPosition*Random.Range(1.2f,1.5f);
		float startGap = Random.Range(0f, 0.5f);
		transform.DOLocalMove(defaultPosition, 0.4f).SetDelay(startGap).SetEase(Ease.OutBack).OnStart(onStart);

		this.gameObject.SetActive(false);
        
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
	}
	public override void onMoves()
	{
		
		chkDistance();
	
	}
	public override void onUps()
	{
		
		// Releases do nothing once a match has set activate to false.
		if(activate)
		{
			if(!over)
			{
				over = false;
				transform.DOKill();
				transform.DOLocalMove(defaultPosition,0.5f).SetEase(Ease.OutBack).OnComplete(resetPosi);
				rend.sortingOrder = 998;
				transform.DOScale(dScale,0.3f);
			}
			else
			{
                GetComponentInParent<SoundInter>().playoversucc();
                activate = false;
				transform.DOKill();
				if(targetObject != null)
				{
					// The piece lands 0.15 units above the target's world position.
					Vector3 targetPosition = new Vector3(targetObject.transform.position.x,targetObject.transform.position.y + 0.15f,targetObject.transform.position.z);
					transform.DOMove(targetPosition,0.15f).SetEase(Ease.OutBack);
				}


				// A tScale of 1.5 pops to 1.95 in 0.05 s, then eases back to 1.5 over 0.8 s, so
				// the piece rests at its pressed size.
				transform.DOScale(tScale*1.3f,0.05f);
				transform.DOScale(tScale,0.8f).SetEase(Ease.InOutElastic).SetDelay(0.05f);
				transform.GetComponent<SpriteRenderer>().material.DOColor(new Color(5f,5f,5f,1f),0f).SetDelay(0.2f);
				transform.GetComponent<SpriteRenderer>().material.DOColor(defaultColor,0.3f).SetDelay(0.2f);


				transform.GetComponent<ObjSuper>().Succ(targetObject);
				targetObject.SetActive(false);
				// matchEnd restores the sorting layer and order 0.1 s later.
				Invoke("matchEnd", 0.1f);
				
			}
		}
		
	}

	void matchEnd()
	{
		resetPosi();
	}
	void resetPosi()
	{
		rend.sortingLayerName = defaultLayer;
		rend.sortingOrder = defaultLayerInt;
	}
	
	private void chkDistance()
	{
		if(targetObject != null)
		{
			distance = Distance.Between2DPosition(targetObject.transform, transform);
			// Entering needs a distance under 5 and leaving needs one over 6.5; distances in
			// between keep the current state.
			if(distance < activeGap)
			{
				if(!over)
				{
					over = true;
					targetObject.transform.GetChild(0).gameObject.SetActive(true);
				}
				
			}
			else if(distance > activeGap*1.3f && over)
			{
				over = false;
				targetObject.transform.GetChild(0).gameObject.SetActive(false);
				
			}
		}
	}
}
