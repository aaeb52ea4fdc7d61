using UnityEngine;
using DG.Tweening;
public class ParticleSpeed : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// velocityScale only changes stretched-billboard particles. It lengthens them in
		// proportion to their speed.
		GetComponent<ParticleSystemRenderer>().velocityScale = 40;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
