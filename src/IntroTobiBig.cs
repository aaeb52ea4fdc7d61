/*
 * A click plays animation 2 or 3 with equal chance, then calls DelayAnimationIndex with index 10
 * and 1.9 s. It also disables the collider for 1.4 s so repeat clicks are ignored.
 */
using UnityEngine;

public class IntroTobiBig : MonoBehaviour {
    SkeletonAnimation ani;
	// Use this for initialization
	void Start () {
        ani = GetComponent<SkeletonAnimation>();
	}

    void OnMouseDown()
    {
        if (UnityEngine.Random.Range(0,2) < 1)
        {
            ani.setAnimationIndex(2, true);
        }
        else
        {
            ani.setAnimationIndex(3, true);
        }

        ani.DelayAnimationIndex(10, 1.9f, true);
        GetComponent<Collider2D>().enabled = false;
        Invoke("reAble", 1.4f);
        Info.snd.addEff("tobi_b");

    }

    void reAble()
    {
        GetComponent<Collider2D>().enabled = true;
    }
}
