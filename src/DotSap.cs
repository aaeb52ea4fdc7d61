/*
 * Picks one of the first three children at random to show and scales the object uniformly by a
 * random factor from 1 to 1.5. It does this once in Start and again each time collBottom shifts
 * the object 13.6 up in y.
 */
using UnityEngine;

public class DotSap : MonoBehaviour {


	// Use this for initialization
	void Start () {
        foreach (Transform _item in transform)
        {
            _item.gameObject.SetActive(false);
        }
        // Random.Range with int bounds excludes the maximum, so the index is 0, 1 or 2, and at
        // least three children are needed.
        transform.GetChild(UnityEngine.Random.Range(0, 3)).gameObject.SetActive(true);
        float rand = UnityEngine.Random.Range(1f, 1.5f);
        ScaleUtil.setScale(transform, rand, rand, 9999f);
	}

    public void collBottom()
    {
        PositionUtil.addPosition(transform, 9999f, 13.6f, 9999f, true);
        foreach (Transform _item in transform)
        {
            _item.gameObject.SetActive(false);
        }
        transform.GetChild(UnityEngine.Random.Range(0, 3)).gameObject.SetActive(true);
        float rand = UnityEngine.Random.Range(1f, 1.5f);
        ScaleUtil.setScale(transform, rand, rand, 9999f);
    }
	
}
