/*
 * A one-shot hit spark that removes itself. Start picks a scale between 0.8 and 1.0, shows one of
 * its first two children, shifts itself by up to one unit on x and y, rotates at random, and grows
 * by 10% over 0.2 seconds before it is destroyed.
 */
using UnityEngine;
using DG.Tweening;

public class HammerEff : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		float scale = Random.Range (0.8f, 1.0f);
		transform.localScale = new Vector3 (scale, scale, scale);
		foreach (Transform c in transform) {
			c.gameObject.SetActive (false);		
		}
		
		// The integer Range excludes its maximum, so rand is 0 or 1.
		int rand = Random.Range (0, 2);
		transform.GetChild (rand).gameObject.SetActive (true);
		
		transform.DOScale (scale * 1.1f, 0.2f).OnComplete(remove);
		PositionUtil.addPosition (transform, Random.Range (-1.0f, 1.0f), Random.Range (-1.0f, 1.0f), 9999, true);
		transform.localEulerAngles = new Vector3 (0f, 0f, Random.Range (0f, 180f));
	}
	
	void remove() {
		Destroy (this.gameObject);
	}
}
