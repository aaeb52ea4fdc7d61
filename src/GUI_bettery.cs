/*
 * Declares three float fields and an empty method, with no behaviour.
 */
using UnityEngine;


public class GUI_bettery : MonoBehaviour {

	float addBett;
	float currBett;
	float BettLimit;
	void banGC(){
	}
}
