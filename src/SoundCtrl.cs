/*
 * Plays game audio through four AudioSources that Start adds to this object, loading clips by name
 * from the Resources folders eff, voc and bgm. Effects and voices share one PlayOneShot source, so
 * they may overlap. addoneEff and addloopEff instead stop their own source before switching clip.
 */
using UnityEngine;
using UnityEngine.Rendering;
using DG.Tweening;

public class SoundCtrl : MonoBehaviour {

	AudioSource BGM;
	AudioSource EFF;

	AudioSource LoopEff;

	AudioSource oneEff;

	void Awake()
	{
	}

	void Start()
	{

		// The sources exist only after Start, so a call made earlier finds them null; of these
		// methods, only stoploopEff checks for that.
		BGM = gameObject.AddComponent<AudioSource> ();
		BGM.loop = true;
		EFF = gameObject.AddComponent<AudioSource> ();
		LoopEff = gameObject.AddComponent<AudioSource> ();
		LoopEff.loop = true;
		oneEff = gameObject.AddComponent<AudioSource> ();
		oneEff.loop = false;
		
		BGM.volume = 0.7f;

		oneEff.volume =EFF.volume = 1.3f;
		
	}

	public void addoneEff(string sndName) {
		oneEff.Stop ();
		oneEff.clip = (AudioClip)Resources.Load ("eff/" + sndName, typeof(AudioClip));
		oneEff.Play ();
	}

	public void addloopEff(string sndName) {
		Debug.Log ("addloopEff---"+sndName);
		LoopEff.Stop ();
		LoopEff.clip = (AudioClip)Resources.Load ("eff/" + sndName, typeof(AudioClip));
		LoopEff.Play ();
	}

	public void stoploopEff() {
		if (LoopEff != null) {
			LoopEff.Stop ();
		}


	}

	public void addEff(string sndName) {

		AudioClip ac = (AudioClip)Resources.Load ("eff/" + sndName, typeof(AudioClip));
		
		EFF.PlayOneShot (ac);

	}

	public void addVoc(string sndName) {

		AudioClip ac = (AudioClip)Resources.Load ("voc/" + sndName, typeof(AudioClip));
		
		EFF.PlayOneShot (ac);

	}

	public void playBGM(string bgmName) {
		// Starting music also stops any looping effect.
		LoopEff.Stop ();
		BGM.clip = (AudioClip)Resources.Load ("bgm/" + bgmName);
		BGM.Play ();
	}

}
