using UnityEngine;

public class RandomUtil : MonoBehaviour {

	public static bool percent(int _percent){
		bool success = false;
		// Gives 0–100, so 50 succeeds for 50 of 101 outcomes.
		int num = Random.Range(0, 101);
		if(num < _percent){
			success = true;
		}

		return success;
	}
}
