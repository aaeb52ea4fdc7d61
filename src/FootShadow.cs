/*
 * When remove is called, fades the child sprite's material to zero over 0.7 s after a random 0 to
 * 0.2 s delay, then destroys the whole object.
 */
using System;
using UnityEngine;
using DG.Tweening;

public class FootShadow : MonoBehaviour
{

	// Use this for initialization
	void Start () {
		
	}
	public void remove()
    {
        transform.GetComponentInChildren<SpriteRenderer>().material.DOFade(0f, 0.7f).SetDelay(UnityEngine.Random.Range(0f,0.2f)).SetEase(Ease.InCirc).OnComplete(end);
    }
    public void end()
    {
        Destroy(this.gameObject);
    }
}
