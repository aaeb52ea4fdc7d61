/*
 * Plays a hammer hit at a target. Awake freezes the Animator at speed 0. act moves the object onto
 * the target, mirrors it at random unless LRrandomStatic is set, restarts the animation and plays
 * one of two pop sounds with even odds.
 */
using UnityEngine;

public class Hammer : MonoBehaviour
{
	Animator ani;
	public bool LRrandomStatic = false;
	void Awake ()
	{
		ani = GetComponentInChildren<Animator> ();
		ani.speed = 0;
	}
	void Start(){
		// The hammer is parked at local (10, 10) until act moves it.
		transform.localPosition =new Vector3(10f, 10f, 0);
	}
	public void act (Transform target)
	{
		
		this.gameObject.SetActive (true);
		transform.position =target.position;

		if(!LRrandomStatic){
			if (Random.Range (0f, 1f) > 0.5f) {
			transform.localScale = new Vector3 (1, 1, 1);
		} else {
			transform.localScale = new Vector3 (-1, 1, 1);
		}
		}
		
		ani.speed = 1;
		// Layer -1 with normalized time 0.1 restarts the clip 10% of the way in.
		ani.Play ("hammerAni", -1, 0.1f);
		if(RandomUtil.percent(50)){
			Info.snd.addEff("bubble_pop_d");
		}else{
			Info.snd.addEff("bubble_pop_e");
		}
	}
	
	public void def(){
	}
}
