/*
 * Plays the ending once playEndScene is called. Every 0.014 s, each child gear turns by speed
 * times its entry in beltAddInt. Every 0.7 s, the three belts taken from parent children 4 to 6
 * toggle their first two children.
 */
using UnityEngine;

public class GearEndAnimation : MonoBehaviour {
    Transform[] beltList;
    Transform _parent;
    /// <summary>
    /// One multiplier for each child, indexed by child order: the sign sets the direction of
    /// rotation and the size sets the relative rate, e.g. -0.668 turns at two thirds of the speed
    /// in the opposite direction.
    /// </summary>
    float[] beltAddInt = {1,-1,1,1,-1,1,-0.668f,0.668f,0.668f,-1,1,-1 };
    float speed = 0.5f;

    void Awake()
    {
        _parent = transform.parent;
        beltList = new Transform[] { _parent.GetChild(4), _parent.GetChild(5), _parent.GetChild(6) };
    }

	public void playEndScene () 
    {
        InvokeRepeating("playScene", 0.2f, 0.014f);
        InvokeRepeating("playBelt", 0.2f, 0.7f);
	}

    void playBelt()
    {
        foreach (Transform target in beltList)
        {
            // Both children flip every call, so if they start in opposite states they alternate.
            target.GetChild(0).gameObject.SetActive(!target.GetChild(0).gameObject.activeSelf);
            target.GetChild(1).gameObject.SetActive(!target.GetChild(1).gameObject.activeSelf);
        }
    }

    void playScene()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).Rotate(new Vector3(0, 0, -speed * beltAddInt[i]));
        }
    }
}
