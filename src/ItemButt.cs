/*
 * Falling decoration item. Each item gets a random size and a small random gravity. collBottom
 * sends it back to a random x from -7 to 7 at a y from 6.5 to 9.5 with new random values. A click
 * pops it to scale 2, flashes it white and plays a random sound, and after 4 s it eases to a new
 * random size.
 */
using UnityEngine;
using DG.Tweening;

public class ItemButt : MonoBehaviour {
    string[] sndList = { "bubble_a", "bubble_b", "collect_a", "collect_b", "slot_a", "slot_b", "slot_c", "slot_d", "slot_k" };

	// Use this for initialization
	void Start () {
        reset();
	}

    void reset()
    {
        float rand = Random.Range(0.8f, 1.2f);
        ScaleUtil.setScale(transform, rand, rand);
        // The gravity scale is between 0.009 and 0.045, which keeps the fall slow.
        GetComponent<Rigidbody2D>().gravityScale = Random.Range(0.3f, 1.5f) * 0.03f;
    }

    public void collBottom()
    {
        PositionUtil.setPosition(transform, Random.Range(-7f, 7f), 6.5f + Random.Range(0.0f, 3.0f));
        GetComponent<Rigidbody2D>().freezeRotation = true;
        // Freezing and then unfreezing rotation clears the spin the body had.
        GetComponent<Rigidbody2D>().freezeRotation = false;
        reset();
    }

    

    void OnMouseDown()
    {
        float rand = Random.Range(0.8f, 1.2f);

        transform.DOScale(2f, 1.3f).SetEase(Ease.OutElastic);
        transform.DOScale(rand, 2f).SetEase(Ease.OutBack).SetDelay(4f);

        transform.GetComponent<SpriteRenderer>().material.DOColor(new Color(4, 4,4), 0);
        transform.GetComponent<SpriteRenderer>().material.DOColor(new Color(1, 1, 1), 1f);
        // The int Range excludes the upper bound, so it can pick any of the nine sounds.
        Info.snd.addEff(sndList[Random.Range(0, sndList.Length)]);
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        
    }
}
