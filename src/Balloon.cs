/*
 * Holds a three-name string array and a SkeletonAnimation field; Start does nothing.
 */
using UnityEngine;

public class Balloon : MonoBehaviour {
    string[] listA = { "a_green", "a_orange", "a_red" };
    SkeletonAnimation ani;

	void Start () 
    {
	}
}
