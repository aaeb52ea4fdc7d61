/*
 * Lets any code play the scene's particle effects through static methods without holding a
 * reference. Start copies the inspector-assigned transforms into static fields and takes the
 * fourth child as the shiny dot, so none of the static methods can be used before Start has run.
 * Each method moves its effect to the given x and y, passing 9999 for z, and plays its
 * ParticleSystem.
 */
using UnityEngine;

public class EffectCtrl : MonoBehaviour {

	// Use this for initialization
	
	public static Transform down_eff, star_eff, starfin_eff;
	public Transform downeff, stareff, starfineff;
	void Start () {
		down_eff = downeff;
		star_eff = stareff;
		starfin_eff = starfineff;
		// GetChild(3) is the fourth child, so this object needs at least four children.
		ShinyDot = transform.GetChild (3);
	}

	public static void mouseDown(Vector3 targetPosition){
		PositionUtil.setPosition (down_eff, targetPosition.x, targetPosition.y, 9999, true);
		down_eff.GetComponent<ParticleSystem> ().Play ();
	}

	public static void smokeDown(Vector3 posi){
		PositionUtil.setPosition (down_eff, posi.x, posi.y, 9999, true);
		down_eff.GetComponent<ParticleSystem> ().Play ();
	}
	
	public static void star(Vector3 targetPosition){
		PositionUtil.setPosition (star_eff, targetPosition.x, targetPosition.y, 9999, true);
		star_eff.GetComponent<ParticleSystem> ().Play ();
	}

	public static void star2(Vector3 posi){
		star_eff.GetComponent<ParticleSystem> ().Play ();
		PositionUtil.setPosition (star_eff, posi.x, posi.y, 9999, true);
	}

	public static Transform ShinyDot;
	public static void shineParticle(Vector3 posi){
		ShinyDot.localScale= new Vector3(1,1);
		ShinyDot.GetComponent<ParticleSystem> ().Play ();
		PositionUtil.setPosition (ShinyDot, posi.x, posi.y, 9999, true);
	}
	
	public static void shineParticleBig(Vector3 posi){
		// The order matters here: shineParticle sets the scale to 1, so the scale of 2 has to be
		// applied after that call or it would be overwritten.
		shineParticle (posi);
		ShinyDot.localScale= new Vector3(2,2);
	}

	public static void starFin(Vector3 posi){
		starfin_eff.GetComponent<ParticleSystem> ().Play ();
		PositionUtil.setPosition (starfin_eff, posi.x, posi.y, 9999, true);
	}
}
