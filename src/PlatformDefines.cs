using UnityEngine;

public class PlatformDefines : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// Logs this fixed text once at Start on every platform.
		Debug.Log("Unity Editor");
		
	}
	
}
