/*
 * Shows one background by enabling the single child whose index is the colour name's position in
 * bgList. Awake registers this component in Info.gui_bgcolor.
 */
using UnityEngine;

public class GUI_BGcolor : MonoBehaviour {

	string[] bgList = new string[]{"violet","yellow","green","purple","blue","orange","pink","dot_violet"};
	// Use this for initialization
	void Awake () {
		Info.gui_bgcolor = this;
	}
	
	void chgCol(int index){
		foreach(Transform c in transform){
			c.gameObject.SetActive(false);		
		}
		transform.GetChild (index).gameObject.SetActive(true);
	}
	
	internal void setBG(string bgString){
		// An unknown name makes IndexOf return -1, and GetChild(-1) then throws after every child
		// has already been hidden.
		chgCol (System.Array.IndexOf(bgList, bgString));
	}
}
