using UnityEngine;

/// <summary>
/// Number of a target tagged "Finish"; ObjectDrag_26 orders its targets by it, counting from 1.
/// </summary>
public class GimmickInter : MonoBehaviour {
	public int num;
}
