/*
 * Sets up a pipe puzzle. Awake picks one of six sets of three parent children from 1–5 and hides
 * all five. It then enables the chosen ones, each with an ObjectDrag_55 aimed at this object's
 * child num-1, whose sprite is hidden and first child shown. addPipe counts placements and, on the
 * third, starts every MuffinMove under the parent.
 */
using UnityEngine;

public class Pipe_55 : MonoBehaviour {
    Transform _parent;
    /// <summary>
    /// Each row lists the parent child indices that become draggable.
    /// </summary>
    int[][] renIntList = { new int[]{1, 2, 4}, new int[]{1, 2, 5}, new int[]{1, 3, 4}, new int[]{1, 3, 5}, new int[]{2, 4, 5}, new int[]{1, 4, 5}};
    int currPip;

    void Awake()
    {
        int[] renInt = renIntList[Random.Range(0, renIntList.Length)];
        _parent = transform.parent;

        for (int i = 1; i < 6; i++)
        {
            _parent.GetChild(i).gameObject.SetActive(false);
        }

        foreach (int num in renInt)
        {
            _parent.GetChild(num).gameObject.AddComponent<ObjectDrag_55>();
            _parent.GetChild(num).gameObject.SetActive(true);
            _parent.GetChild(num).GetComponent<ObjectDrag_55>().targetObject = transform.GetChild(num - 1);
            transform.GetChild(num-1).GetChild(0).gameObject.SetActive(true);
            transform.GetChild(num - 1).GetComponent<SpriteRenderer>().enabled = false;
        }
    }

    public void addPipe()
    {
        GetComponentInParent<GameInterface>().succIntAdd();
        currPip++;
        // Three matches the three pieces in every combination.
        if (currPip == 3)
        {
            foreach (MuffinMove target in transform.parent.GetComponentsInChildren<MuffinMove>())
            {
                target.startWorking();
            }
        }
    }
}
