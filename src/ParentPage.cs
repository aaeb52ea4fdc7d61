/*
 * Runs a four-digit code gate in front of a link. open drops the page in, draws four random digits
 * and shows them as words. NumberA presses feed touchNum, and visibleNumber shows the entry in the
 * NumberB slots under L_Number. A matching fourth digit closes the page and opens URL 0.1 s later;
 * a wrong one shakes the page for 0.3 s and clears the entry. close also reopens the LinkPageSub
 * home button through ParentPopupClose.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class ParentPage : MonoBehaviour {

	public string passNumber;
	public Text NumberText;
	public string touchNumber;
	public GameObject L_Number;
	public GameObject R_Number;
	public bool isOpen  = false;
	public float dY;

	public string URL;

	string[] numAlphabet = new string[10]{ "ZERO", "ONE", "TWO", "THREE", "FOUR", "FIVE", "SIX", "SEVEN", "EIGHT", "NINE" };

	void Awake() {
		gameObject.SetActive(false);
		// dY stores the resting height; open slides back to it from y = 5.
		dY = transform.position.y;
	}

	public void open() {
		isOpen = true;
		gameObject.SetActive(true);
		PositionUtil.setPosition(transform, 9999, 5, 9999);
		transform.DOMoveY(dY, 0.4f).SetEase(Ease.OutBack);

		passNumber = touchNumber = string.Empty;

		NumberText.text = string.Empty;

		int num;
		for(int i=0; i<4; i++){
			num = Random.Range(0, 10);
			NumberText.text += numAlphabet[num];
			if(i != 3) {
				NumberText.text += ", ";
			}
			// num is appended as text. For example, draws 3, 0, 7, 7 give passNumber "3077" and
			// NumberText "THREE, ZERO, SEVEN, SEVEN".
			passNumber += num;
		}

		transform.GetChild(0).GetComponent<UI_subIcon>().open();
		transform.GetChild(1).GetComponent<UI_subIcon>().open();

		visibleNumber();

		foreach(Transform child in R_Number.transform){
			child.GetComponent<NumberA>().open();
		}
	}

	public virtual void close() {
		isOpen = false;
		transform.GetChild(0).GetComponent<UI_subIcon>().close();
		transform.GetChild(1).GetComponent<UI_subIcon>().close();

		GetComponentInParent<LinkPageSub>().ParentPopupClose();

		transform.DOMoveY(8, 0.5f).SetEase(Ease.InBack).OnComplete(removePage);
	}

	void removePage() {
		gameObject.SetActive(false);
	}

	public void touchNum(int index) {
		// Input is ignored once four digits are in, including during the shake until restart
		// clears the entry.
		if(touchNumber.Length < 4) {
			touchNumber = touchNumber + index;
			visibleNumber();

			if(touchNumber.Length == 4) {
				if(touchNumber == passNumber) {
					close();
					Invoke("openURL", 0.1f);
				} else{
					// Shakes x every 0.01 s; restart's CancelInvoke ends the shake after 0.3 s and
					// returns x to 0.
					InvokeRepeating("incorrect", 0, 0.01f);
					Invoke("restart", 0.3f);
				}
			}
		}
	}
	
	void restart() {
		CancelInvoke();

		for(int i=0; i<4; i++){
			L_Number.transform.GetChild(i).GetComponent<NumberB>().setNumber(10);
		}
		touchNumber = string.Empty;
		PositionUtil.setPosition(transform, 0, 9999, 9999);
	}

	void incorrect () {
		PositionUtil.setPosition(transform, Random.Range(-0.1f, 0.1f), 9999, 9999);
	}
	
	void openURL() {
		Application.OpenURL(URL);
	}

	public void removeNum() {
		int index = touchNumber.Length-1;
		// A length of 0 or 1 both leave an empty entry.
		if(index <= 0) {
			touchNumber = string.Empty;
		} else{
			touchNumber = touchNumber.Substring(0, index);
		}

		visibleNumber();
	}

	void visibleNumber() {
		for(int i=0; i<4; i++){
			L_Number.transform.GetChild(i).GetComponent<NumberB>().setNumber(10);
		}
		for(int i=0; i<touchNumber.Length; i++){			
			L_Number.transform.GetChild(i).GetComponent<NumberB>().setNumber(System.Convert.ToInt32(touchNumber.Substring(i, 1)));
		}
	}
}
