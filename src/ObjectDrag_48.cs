/*
 * A draggable piece whose outcome is settled by physics contact. Start launches a move tween and
 * hides the object. The tween's OnStart callback, onStart, hides the fail sign, scales the piece
 * up and shows it again. Touching an object tagged "Finish" counts a success; touching anything
 * else shows the fail sign. A release after success ends the match and restores sorting.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ObjectDrag_48 : TouchObj {

	[HideInInspector]
	public Vector3 defaultPosition;
	Vector3 defaultRotation;
	Renderer rend;
	string defaultLayer;
	int defaultLayerInt;

	GameObject failSign;
	Color defaultColor;
	bool over;

	public Vector3 tScale = new Vector3(1.7f,1.7f,1.7f);
	public Vector3 dScale = new Vector3(1.5f,1.5f,1.5f);
	float distance = 20;
	public float activeGap = 3.5f;

	public float addLocalRotationZ;

	public float addtScale=1;

	void Awake () {
		failSign = transform.GetChild(0).gameObject;
		defaultPosition = StageInteractivePosition.positionChg_TR2(transform);
		defaultRotation = transform.eulerAngles;
		dScale = transform.localScale;
		// The target scale is 5% larger than the scene scale, and onStart multiplies it further by
		// addtScale.
		tScale = dScale * 1.05f;
		rend = transform.GetComponent<Renderer>();
		defaultLayer = rend.sortingLayerName;
		defaultLayerInt = rend.sortingOrder;
	}

	void resetPosition () {
		transform.localPosition = defaultPosition;
	}

	void Start () {
		transform.DOMove(defaultPosition,0.4f).SetEase(Ease.OutBack).OnStart(onStart);

		gameObject.SetActive(false);
	}
	void onStart () {
		failSign.SetActive(false);
		transform.DOKill();
		transform.DOScale(tScale * addtScale ,0.7f).SetEase(Ease.OutElastic);
		gameObject.SetActive(true);
		defaultColor = GetComponent<SpriteRenderer>().material.color;
	}

	public override void onDowns () {
		rend.sortingLayerName = Info.Sort_GUI;
		rend.sortingOrder = 999;
		EffectCtrl.mouseDown(curScreenSpace);
	}
	/// <summary>
	/// Any collision clears activate, but only a "Finish"-tagged object sets `over` and adds a
	/// success.
	/// </summary>
	void OnCollisionEnter2D(Collision2D coll) {
		activate = false;
		if(coll.gameObject.tag == "Finish"){
			over = true;
			GetComponentInParent<GameInterface>().succIntAdd();
		}else{
			failSign.SetActive(true);
		}
	}

	public override void onUps(){
		// onUps sets activate back on before up, so a collision does not block release handling.
		// up then acts only once `over` is set.
		activate = true;
		up();
	}
	void up () {
		if(activate){
			if(over){
				activate = false;
				transform.DOKill();
				Invoke("matchEnd",0.1f);
			}
		}
	}

	void matchEnd () {
		resetPosi();
	}

	void resetPosi () {
		rend.sortingLayerName = defaultLayer;
		rend.sortingOrder = defaultLayerInt;
	}
}
