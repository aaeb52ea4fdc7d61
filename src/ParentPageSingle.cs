/*
 * A ParentPage variant that sets its own URL at Awake. Its close skips the LinkPageSub
 * notification, so it does not need a LinkPageSub among its parents. Its other methods repeat the
 * base steps.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class ParentPageSingle : ParentPage {
	

	void Awake() {
		gameObject.SetActive(false);
		dY = transform.position.y;

		URL = "https://play.google.com/store/apps/details?id=com.privoto.monsticky";
	}

	/// <summary>
	/// Same slide-out to y = 8 and deactivation as the base close, but without the ParentPopupClose
	/// call.
	/// </summary>
	public override void close() {
		isOpen = false;
		transform.GetChild(0).GetComponent<UI_subIcon>().close();
		transform.GetChild(1).GetComponent<UI_subIcon>().close();

		transform.DOMoveY(8, 0.5f).SetEase(Ease.InBack).OnComplete(removePage);
	}

	void removePage() {
		gameObject.SetActive(false);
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

	void visibleNumber() {
		for(int i=0; i<4; i++){
			L_Number.transform.GetChild(i).GetComponent<NumberB>().setNumber(10);
		}
		for(int i=0; i<touchNumber.Length; i++){			
			L_Number.transform.GetChild(i).GetComponent<NumberB>().setNumber(System.Convert.ToInt32(touchNumber.Substring(i, 1)));
		}
	}
}
