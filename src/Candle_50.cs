/*
 * Models a candle blown out by repeated taps. Each tap moves and plays a wind effect and briefly
 * speeds up the flame. After a random number of taps, the candle fades and counts a success.
 */
using UnityEngine;
using DG.Tweening;

public class Candle_50 : MonoBehaviour {

	Animator ani;
	int touchLimit;
	int touchCnt;

	Transform _wind;

	// Use this for initialization
	void Start () {
		ani = GetComponent<Animator> ();
		ani.Play ("candle_flame2",-1,Random.Range(1f,10f));
		// Casting the float range gives a limit of 2 to 4, or 5 only when the draw is exactly 5.
		touchLimit = (int)Random.Range (2f, 5f);
		_wind = transform.parent.GetChild (10);
		Debug.Log ("------"+touchLimit);
	}

	void OnMouseDown() {
		_wind.localPosition = transform.position;
		_wind.GetComponentInChildren<Animator> ().Play ("candle_wind",-1,0);
		GetComponent<CircleCollider2D> ().enabled = false;
		touchCnt ++;

		ani.speed = 1+ Random.Range (1f, 6f);
		// Clears timers left by earlier taps, so reEnable and reSpeed count from this tap.
		CancelInvoke ();
		Invoke ("reEnable",0.3f);
		Invoke ("reSpeed",1f);
		if (touchCnt == touchLimit) {
			// Removes only this component, so the child activation and the sprite fade below still
			// run.
			Destroy (this);
			transform.GetChild (0).gameObject.SetActive (true);
			GetComponent<SpriteRenderer> ().material.DOFade (0, 0.5f);
			GetComponentInParent<GameInterface> ().succIntAdd ();
		}
	}

	void reSpeed(){
		ani.speed = 1;
	}

	void speedDown(){
		ani.speed -= 0.03f;
		if (ani.speed < 0) {
			CancelInvoke ("speedDown");
			ani.speed = 1;
		}
	}

	void reEnable(){
		GetComponent<CircleCollider2D> ().enabled = true;		
	}
		
}
