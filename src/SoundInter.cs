/*
 * Lets each object choose its down, success and fail sounds by string. A few keywords select from
 * the built-in lists, and any other string is passed to Info.snd as the clip name.
 */
using UnityEngine;

public class SoundInter : MonoBehaviour {

	int sndCnt = 0;
	public string downsnd = "none";
	public string upsuccsnd = "none";
	public string upfailsnd = "none";

	string[] random23List = { "brush_teeth_a", "brush_teeth_b" };

	string[] random20List = { "bubble_pop_a", "bubble_pop_b", "bubble_pop_c", "bubble_pop_d", "bubble_pop_e" };
	string[] random9List = { "slot_j_a", "slot_j_b", "slot_j_c", "slot_j_d","slot_j_e" };
	string[] random39List = { "peanut_crack_a", "peanut_crack_b" };
	string[] random47List = { "water_bullet_a", "water_bullet_b", "water_bullet_c", "water_bullet_d",
		"water_bullet_e", "water_bullet_f", "water_bullet_g","water_bullet_h" }; 

	public void playdown() {
		if (downsnd == "random20") {
			Info.snd.addEff (random20List[Random.Range(0,5)]);
		}
		else if (downsnd == "random23") {
			// Goes through addoneEff, so a new brushing sound cuts off the previous one.
			Info.snd.addoneEff (random23List[Random.Range(0,2)]);
		}
		else {
			Info.snd.addEff (downsnd);
		}
	}

	public void playoversucc() {
		if (upsuccsnd == "random5") {
			// The second check runs only after the first fails. If both fail, random5 falls
			// through to splash_d, whereas random10 below plays nothing.
			if (RandomUtil.percent(50)) {
				Info.snd.addEff ("splash_b");
			} else if (RandomUtil.percent(50)) {
				Info.snd.addEff ("splash_c");
			}else {
				Info.snd.addEff ("splash_d");
			}
		}
		else if (upsuccsnd == "random9") {
			// Steps through the list in order rather than at random: sndCnt goes from 0 to 4, then
			// 5 % 5 wraps it back to 0.
			Info.snd.addEff (random9List[sndCnt]);
			sndCnt++;
			sndCnt = sndCnt % 5;
		}
		else if (upsuccsnd == "random10") {
			if (RandomUtil.percent(50)) {
				Info.snd.addEff ("coin_a");
			} else if (RandomUtil.percent(50)) {
				Info.snd.addEff ("coin_b");
			}
		}
		else if (upsuccsnd == "random39") {
			Info.snd.addEff (random39List[Random.Range(0,2)]);
		}
		else if (upsuccsnd == "random47") {
			Info.snd.addEff (random47List[Random.Range(0,8)]);
		}
		else {
			Info.snd.addEff (upsuccsnd);
		}
	}

	public void playoverfail() {
		Info.snd.addEff (upfailsnd);
	}
}
