/*
 * Reports whether any network is reachable, counting both carrier data and local networks.
 */
using UnityEngine;

public class WifiConnection : MonoBehaviour {

	void chk2() {
		Debug.Log("-----"+chk());
	}

	public static bool chk() {
		bool success = false;

		if (Application.internetReachability != NetworkReachability.NotReachable) {
			success = true;
		}

		return success;
	}
}
