using UnityEngine;

/// <summary>
/// The stages are laid out for a 16:9 screen; these place objects for the current screen's width.
/// On a 16:9 screen they change nothing.
/// </summary>
public class StageInteractivePosition {

	/// <summary>
	/// Half the camera's width in world units, for the current screen.
	/// </summary>
	static float halfWidth() {
		return Camera.main.orthographicSize * Screen.width / Screen.height;
	}

	/// <summary>
	/// Half the camera's width in world units, for the 16:9 screen the stage was laid out for.
	/// </summary>
	static float baseHalfWidth() {
		return Camera.main.orthographicSize * 16f / 9f;
	}

	/// <summary>
	/// Spreads a piece's local x by the ratio of the half-widths; sets and returns the new local
	/// position.
	/// </summary>
	public static Vector3 positionChg_TR2(Transform target) {
		Vector3 p = target.localPosition;
		p = new Vector3(p.x * halfWidth() / baseHalfWidth(), p.y, p.z);
		target.localPosition = p;
		return p;
	}

	/// <summary>
	/// Moves an object anchored at the top right by the change of half-width times rate.
	/// </summary>
	public static void positionChg_TR3(Transform target, float rate) {
		PositionUtil.addPosition(target, (halfWidth() - baseHalfWidth()) * rate);
	}

	/// <summary>
	/// Keeps the home button at its distance from the top-right corner.
	/// </summary>
	public static void positionChg_TR4(Transform target) {
		positionChg_TR3(target, 1f);
	}
}
