/*
 * Displays one slot of the entered code: either a digit, or for 10 an empty text with its
 * companion object shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class NumberB : MonoBehaviour {

	Animation anim;
	public int index;
	GameObject question;
	Text _text;


	void Awake() {
		_text = GetComponent<Text>();
		// The companion is the sibling four places after this one.
		question = transform.parent.GetChild(transform.GetSiblingIndex()+4).gameObject;
	}

	void Start() {
		
	}

	public void setNumber(int _index = 99) {
		index = _index;

		if(_index != 10) {
			question.SetActive(false);
			_text.text = _index.ToString();
		} else{
			question.SetActive(true);
			_text.text = string.Empty;
		}
	}


}
