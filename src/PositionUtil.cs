/*
 * Extension methods that set or offset a Transform's position one axis at a time. They work in
 * local space by default, or in world space when isLocal is false. The value 9999 on any axis
 * means leave that axis unchanged, so 9999 itself cannot be written as a coordinate.
 */
using UnityEngine;

public static class PositionUtil {

	/// <summary>
	/// For example, local (1, 0, 5) with setPosition(t, 9999, 2.95f) becomes (1, 2.95, 5).
	/// </summary>
	public static void setPosition(this Transform target, float tx, float ty = 9999, float tz = 9999, bool isLocal = true){
		float x;
		float y;
		float z;
		if(isLocal){
			if(tx == 9999){
				x = target.localPosition.x;
			} else{
				x = tx;
			}
			if(ty == 9999){
				y = target.localPosition.y;
			} else{
				y = ty;
			}
			if(tz == 9999){
				z = target.localPosition.z;
			} else{
				z = tz;
			}
			target.localPosition = new Vector3(x, y, z);
		} else{
			if(tx == 9999){
				x = target.position.x;
			} else{
				x = tx;
			}
			if(ty == 9999){
				y = target.position.y;
			} else{
				y = ty;
			}
			if(tz == 9999){
				z = target.position.z;
			} else{
				z = tz;
			}
			target.position = new Vector3(x, y, z);
		}
	}

	/// <summary>
	/// Adds each given offset to the current value. For example, addPosition(t, 9999, -0.5f) moves
	/// local y from 2 to 1.5.
	/// </summary>
	public static void addPosition(this Transform target, float tx, float ty = 9999, float tz = 9999, bool isLocal = true){
		float x;
		float y;
		float z;
		if(isLocal){
			if(tx == 9999){
				x = target.localPosition.x;
			} else{
				x = target.localPosition.x + tx;
			}
			if(ty == 9999){
				y = target.localPosition.y;
			} else{
				y = target.localPosition.y + ty;
			}
			if(tz == 9999){
				z = target.localPosition.z;
			} else{
				z = target.localPosition.z + tz;
			}
			target.localPosition = new Vector3(x, y, z);
		} else{
			if(tx == 9999){
				x = target.position.x;
			} else{
				x = target.position.x + tx;
			}
			if(ty == 9999){
				y = target.position.y;
			} else{
				y = target.position.y + ty;
			}
			if(tz == 9999){
				z = target.position.z;
			} else{
				z = target.position.z + tz;
			}
			target.position = new Vector3(x, y, z);
		}
	}

}
