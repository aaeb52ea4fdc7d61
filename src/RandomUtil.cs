using UnityEngine;

public class RandomUtil : MonoBehaviour {

	public static bool percent(int _percent){
		bool success = false;
		// Gives 0–99, so 50 succeeds for 50 of 100 outcomes.
		int num = Random.Range(0, 100);
		if(num < _percent){
			success = true;
		}

		return success;
	}
}
