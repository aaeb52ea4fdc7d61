/*
 * Runs a three-piece matching puzzle. Start builds a random ordering of 0–2 and adds an
 * ObjectDrag_51 to parent children 1–3, passing each its slot and starting value. currIndex stores
 * a piece's new value. Once all three values match, it reports success, calls succ on every piece
 * and plays the success sound.
 */
using UnityEngine;

public class Mixjam_51 : MonoBehaviour {
    int[] puzzList = new int[3];

	void Start () 
    {
        int rand = Random.Range(0,3);
        puzzList[0] = rand;
        // These loops redraw until the entries are distinct, e.g. 2,0,1, so the puzzle never
        // starts solved.
        while (rand == puzzList[0])
        {
            rand = Random.Range(0, 3);
        }
        puzzList[1] = rand;
        while (rand == puzzList[1] || rand == puzzList[0])
        {
            rand = Random.Range(0, 3);
        }
        puzzList[2] = rand;

        for (int i = 1; i < 4; i++)
        {
            transform.parent.GetChild(i).gameObject.AddComponent<ObjectDrag_51>();
            transform.parent.GetChild(i).gameObject.GetComponent<ObjectDrag_51>().setStartIndex(i - 1, puzzList[i-1]);
        }
	}

    void reEnable()
    {
        GetComponent<CircleCollider2D>().enabled = true;
    }

    public void currIndex(int arrInt,int currInt)
    {
        // A value of 99 changes nothing but still runs the match check.
        if (currInt!=99)
        {
            puzzList[arrInt] = currInt;
        }
        if (puzzList[0]==puzzList[1] && puzzList[1] == puzzList[2])
        {
            GetComponentInParent<GameInterface>().succIntAdd();
            for (int i = 1; i < 4; i++)
            {
                transform.parent.GetChild(i).gameObject.GetComponent<ObjectDrag_51>().succ();
            }
            GetComponentInParent<SoundInter>().playoversucc();
        }
    }
}
