/*
 * Clones a component's object at a position and optionally parents the clone. When isLocal is
 * true, the same position is reapplied as local to the new parent.
 */
using UnityEngine;

public class TextEff : MonoBehaviour {

	public static Transform makePrefeb(Component comp, Vector3 position, Transform _parent, bool isLocal= false) {
		// comp must be a Transform, otherwise this cast throws.
		Transform clone = (Transform)Instantiate(comp, position, Quaternion.identity);
		if (_parent != null) clone.parent = _parent;
		if (isLocal) clone.localPosition = position;
		return clone;
	}

}
