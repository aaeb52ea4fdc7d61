/*
 * Sets or offsets a Transform's localScale per axis, where 9999 on an axis keeps its current
 * value.
 */
using UnityEngine;

public class ScaleUtil : MonoBehaviour {

	public static void setScale(Transform target, float tx, float ty = 9999, float tz = 9999){
		float x;
		float y;
		float z;

		if(tx == 9999){
			x = target.localScale.x;
		} else{
			x = tx;
		}
		if(ty == 9999){
			y = target.localScale.y;
		} else{
			y = ty;
		}
		if(tz == 9999){
			z = target.localScale.z;
		} else{
			z = tz;
		}
		target.localScale = new Vector3(x, y, z);
	}

	/// <summary>
	/// Adds the offsets. For example, addScale(t, 0.1f) on scale (1, 1, 1) gives (1.1, 1, 1).
	/// </summary>
	public static void addScale(Transform target, float tx, float ty = 9999, float tz = 9999){
		float x;
		float y;
		float z;
		
		if(tx == 9999){
			x = target.localScale.x;
		} else{
			x = target.localScale.x + tx;
		}
		if(ty == 9999){
			y = target.localScale.y;
		} else{
			y = target.localScale.y + ty;
		}
		if(tz == 9999){
			z = target.localScale.z;
		} else{
			z = target.localScale.z + tz;
		}
		target.localScale = new Vector3(x, y, z);
	}
}
