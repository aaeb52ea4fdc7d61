using UnityEngine;
using System.Collections;

/// <summary>
/// Loads an image from a URL into a sprite on a given object, then hands the object to the owner
/// on the same object: LinkPageIcon when isIcon, LinkPageSub when isList.
/// </summary>
public class SpriteImgLoader : MonoBehaviour {

	public bool isIcon;
	public bool isList;

	public void loadGameObject(string url, GameObject obj) {
		StartCoroutine(load(url, obj));
	}

	IEnumerator load(string url, GameObject obj) {
		WWW www = new WWW(url);
		yield return www;

		// An image that fails to load is skipped, so its owner never hears of it.
		if(www.error != null) {
			yield break;
		}
		Texture2D tex = www.texture;
		obj.AddComponent<SpriteRenderer>().sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));

		if(isIcon) {
			GetComponent<LinkPageIcon>().loaded(obj);
		}
		if(isList) {
			GetComponent<LinkPageSub>().loaded(obj);
		}
	}
}
