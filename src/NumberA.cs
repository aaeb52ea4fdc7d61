/*
 * A keypad digit that reads its value from its own Text at Awake, so that text must hold an
 * integer. When clicked, it pops in scale and sends the value to ParentPage.touchNum.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class NumberA : MonoBehaviour {

	Animation anim;
	public int index;
	Text _text;

	void Awake() {
		_text = GetComponent<Text>();
		index = System.Convert.ToInt32(_text.text);
	}

	public void open() {
		
	}

	void OnMouseDown() {
		transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
		transform.DOScale(new Vector3(1, 1, 1), 1).SetEase(Ease.OutBack);

		GameObject.Find("ParentPage").GetComponent<ParentPage>().touchNum(index);
	}
}
