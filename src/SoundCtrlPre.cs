/*
 * Holds static tables of clip names and helpers that pick an entry and play it through Info.snd,
 * as an effect or a voice. Unity's integer Random.Range excludes its maximum, and that decides
 * which indices each helper can reach.
 */
using UnityEngine;

public class SoundCtrlPre : MonoBehaviour {

	public static string[] slot_jlist = { "slot_j_a", "slot_j_b", "slot_j_c", "slot_j_d", "slot_j_e" };
	public static string[] steplist = { "slot_d", "slot_e", "slot_f", "slot_h", "slot_i" };
	public static string[] succTobilist = { "tobi_a", "tobi_b", "tobi_c" };
	public static string[] succSndlist = { "success_a", "success_b", "success_c" };
	public static string[] succVoclist = { "great", "awesome", "cool" };
	public static string[] snackVoclist = { "snack_time_a", "snack_time_b", "snack_time_c" };
	public static string[] yeahVoclist = { "yeah_a", "yeah_b", "yeah_c", "yeah_d" };
	public static string[] tobiSnd = { "tobi_a", "tobi_b" };


	public static void snack_play() {
		Info.snd.addVoc (snackVoclist[Random.Range(0,3)]);
	}
	public static void yeah_play() {
		Info.snd.addVoc (yeahVoclist[Random.Range(0,4)]);

	}
	public static void slot_j_play() {
		Info.snd.addEff (slot_jlist[Random.Range(0,5)]);

	}

	/// <summary>
	/// Range(0,3) reaches only slot_d, slot_e and slot_f of the five steps.
	/// </summary>
	public static void succstep_play() {
		Info.snd.addEff (steplist[Random.Range(0,3)]);

	}


	public static void complete_tobi_play() {
		Info.snd.addEff (succTobilist[Random.Range(0,3)]);
	}
	/// <summary>
	/// Picks indices min to max - 1, so max may be at most 3 for this three-entry table.
	/// </summary>
	public static void complete_snd_play(int min,int max) {
		Info.snd.addEff (succSndlist[Random.Range(min,max)]);
	}
	public static void complete_voc_play(int index) {
		Info.snd.addVoc (succVoclist[index]);
	}

	public static void tobi1_play() {
		// Range(0,1) always returns 0, so this plays tobi_a every time.
		Info.snd.addEff (tobiSnd[Random.Range(0,1)]);
	}

	public static void slot_play(int min, int max) {
		Info.snd.addEff (steplist[Random.Range(min,max)]);
	}

	public static void jumpFail() {
		Info.snd.addEff ("jump_fail");
	}


}
