using UnityEngine;

/// <summary>
/// Stage-wide setting for the floating pieces, reached through Instance.
/// </summary>
public class everyGimmick : MonoBehaviour {

	public static everyGimmick Instance;

	/// <summary>
	/// Rounds cleared in a row. A floating piece swings 10 degrees further back for each (up to 30);
	/// from 3 on it swings only by its own angle.
	/// </summary>
	public int continues;

	void Awake() {
		Instance = this;
	}
}
