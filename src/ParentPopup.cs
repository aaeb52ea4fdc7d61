/*
 * Opens the ParentPage on the same object for a chosen link and shows that link's key image,
 * downloaded by a coroutine into popupkeyImgComtainer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class ParentPopup : MonoBehaviour {

	public Transform popupkeyImgComtainer;
	string popupkeyImgURL;

	public void open(string _URL, string popupkeyImg){
		Info.snd.addEff("bubble_a");
		GetComponent<ParentPage>().URL = _URL;
		GetComponent<ParentPage>().open();

		this.popupkeyImgURL = popupkeyImg;
		// The old sprite is cleared first so the previous image is not shown while the new one
		// downloads.
		popupkeyImgComtainer.GetComponent<SpriteRenderer>().sprite = null;
		StartCoroutine("loadroutine");
	}

	IEnumerator loadroutine() {
		using WWW www = new WWW(popupkeyImgURL);
		
		yield return www;
		
		// A key image that fails to load leaves the cleared container empty.
		if (www.error != null) {
			yield break;
		}
		Texture2D tex = www.texture;
		// The rect leaves out the top pixel row, and the pivot sits just below the bottom edge.
		Sprite sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height-1), new Vector2(0f, -0.01f));
		popupkeyImgComtainer.GetComponent<SpriteRenderer>().sprite = sprite;
	}
}
