/*
 * Builds and scrolls a vertical list of images from promotFormat entries and routes taps on them
 * to a ParentPopup. open shuffles list, creates one empty child per entry and asks the
 * SpriteImgLoader to fill it. loaded then places each image and attaches a LinkPageSubIcon
 * carrying that entry's link and key image. The icons drive scrolling through MovingStart and
 * MovingLast, which share speed and bottomLimit with the timed move step. resetList must run
 * before open, because subList is only created there and open adds to it.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class LinkPageSub : MonoBehaviour {

	public ParentPopup parent_popup;
	public List<promotFormat> list;
	public Transform subListContainer;
	public GameObject BG;
	public LinkPageHomeButton linkPageHomeButt;
	List<GameObject> subList;

	SpriteImgLoader loader;
	public bool isDragging  = false;


	void Awake(){
		loader = gameObject.AddComponent<SpriteImgLoader>();
		loader.isList = true;

		// Starts hidden; open activates it again.
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Destroys the current children and replaces both lists with new empty ones, so open shows
	/// nothing until list is filled again.
	/// </summary>
	public void resetList() {
		foreach(Transform child in subListContainer) {
			Destroy(child.gameObject);
		}
		if(list != null) {
			list = null;
		}
		subList = new List<GameObject>();
		list = new List<promotFormat>();
	}

	float speed;
	/// <summary>
	/// Called on release. Outside the allowed range it tweens back to the nearest bound in 0.3 s;
	/// inside it, inertia starts with move running every 0.01 s.
	/// </summary>
	public void MovingLast(float _speed){
		if(subListContainer.position.y < 2.95f){
			subListContainer.DOMoveY(2.95f, 0.3f);
		}else if(subListContainer.position.y > bottomLimit){
			subListContainer.DOMoveY(bottomLimit, 0.3f);
		} else{
			speed = _speed;
			InvokeRepeating("move", 0, 0.01f);
		}
	}

	/// <summary>
	/// Each tick shifts the container by -speed and cuts speed by 8%. For example, speed 0.5 falls
	/// below the 0.03 cutoff after 34 ticks, since 0.5 × 0.92^34 ≈ 0.029.
	/// </summary>
	void move(){
		PositionUtil.addPosition(subListContainer, 9999, -speed);

		speed *= 0.92f;


		if(subListContainer.position.y < 2.95f){
			PositionUtil.setPosition(subListContainer, 9999, 2.95f, 9999);
			CancelInvoke();
		}

		if(subListContainer.position.y > bottomLimit){
			PositionUtil.setPosition(subListContainer, 9999, bottomLimit, 9999);
			CancelInvoke();
		}

		if(Mathf.Abs(speed) < 0.03f){
			CancelInvoke();
		}
	}

	public void MovingStart(){
		// Stops any running inertia or tween so the finger moves the container directly.
		CancelInvoke();
		subListContainer.DOKill();
		isDragging = true;
	}

	public void disAbleLinkPageSub(){
		foreach(GameObject _obj in subList){
			_obj.GetComponent<Collider2D>().enabled = false;
		}
	}

	public void close(){
		gameObject.SetActive(false);
	}

	float bottomLimit;
	public void open(){
		// 999 keeps the lower bound out of reach until loaded has seen every image and sets the
		// real limit.
		bottomLimit = 999;

		PositionUtil.setPosition(subListContainer, 9999, 2.95f, 9999);
		gameObject.SetActive(true);
		linkPageHomeButt.gameObject.SetActive(true);
		BG.SetActive(true);

		loadCnt = 0;
		GetComponentInChildren<LinkPageHomeButton>().open();
		// The shuffle happens before children are created, so list[i], subList[i] and sibling
		// index i all refer to the same entry.
		list = ListUtil.Shuffle(list);

		for(int i=0; i<list.Count; i++){
			GameObject _sub = new GameObject();
			subList.Add(_sub);

			_sub.name = "subList_"+i;
			_sub.transform.parent = subListContainer;
			PositionUtil.setPosition(_sub.transform, 0, 2, 0, true);

			loader.loadGameObject(list[i].listImgs, _sub);
		}
	}

	public void ParentPopupOpen(string linkURL, string keyImg){
		parent_popup.open(linkURL, keyImg);
		linkPageHomeButt.pause();
	}

	public void ParentPopupClose(){
		linkPageHomeButt.open();
	}

	int loadCnt = 0;
	/// <summary>
	/// Finishes one entry: sets its sorting layer and scale, then stacks it by sibling index. For
	/// example, with item height 1, index 2 lands at y = -3 × 1 - 2 × 0.15 = -3.3.
	/// </summary>
	public void loaded(GameObject target){
		loadCnt ++;

		target.GetComponent<Renderer>().sortingLayerName = "LinkPopup";

		ScaleUtil.setScale(target.transform, 0.867f, 0.867f, 0.867f);

		// The sibling index doubles as the list index because open adds children in list order.
		int index = target.transform.GetSiblingIndex();
		PositionUtil.setPosition(target.transform, 9999, -(index+1)*subList[index].GetComponent<Renderer>().bounds.size.y - index*0.15f, 9999);

		subList[index].AddComponent<LinkPageSubIcon>();
		subList[index].GetComponent<LinkPageSubIcon>().keyImg = list[index].popupkeyImg;
		subList[index].GetComponent<LinkPageSubIcon>().linkURL = list[index].links;

		// Once every entry has loaded, bottomLimit becomes the negated world y of the last item.
		// For example, a last item at -10 lets the container rise to 10.
		if(subList.Count == loadCnt) {
			bottomLimit = -subList[subList.Count-1].transform.position.y;
		}
	}
}

public class promotFormat {
	public string listImgs;
	public string links;
	public string popupkeyImg;
} 
