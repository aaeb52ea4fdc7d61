/*
 * Keeps an array of consecutive child option groups. pointOut hides all but the last child of
 * every group. decoSeleted takes one group out of the array, reveals and flashes the chosen option
 * in it, and destroys that group's other children.
 */
using UnityEngine;
using DG.Tweening;

public class DecoTemp : MonoBehaviour
{
    public int startIndex;
    public Transform[] targetObjects;

    void Awake()
    {
        // The array length is set before Awake, and entry i becomes child i + startIndex, so
        // startIndex plus the length must not exceed childCount.
        for (int i = 0; i < targetObjects.Length; i++)
        {
            targetObjects[i] = transform.GetChild(i + startIndex);
        }

    }

    public void pointOut() {
        foreach (Transform obj in targetObjects)
        {
            if (obj.childCount > 1)
            {
                for (int i = 0; i < obj.childCount - 1; i++)
                {
                    obj.GetChild(i).gameObject.SetActive(false);
                }
            }
        }
    }

    public void pointOutMinTarget(Transform minTarget) {
        for (int i = 0; i < minTarget.childCount-1;i ++ )
        {
            minTarget.GetChild(i).gameObject.SetActive(false);
        }

    }

    public void decoSeleted(int tempIndex, Transform minTarget)
    {
        targetObjects = ArrUtil.removeElementTransform(targetObjects, minTarget);

        minTarget.GetChild(tempIndex).gameObject.SetActive(true);
        minTarget.GetChild(tempIndex).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
        // The zero-duration tween makes the material over-bright at once, and the next tween fades
        // it back to white over half a second.
        minTarget.GetChild(tempIndex).GetComponent<SpriteRenderer>().material.DOColor(new Color(5, 5, 5, 1), 0);
        minTarget.GetChild(tempIndex).GetComponent<SpriteRenderer>().material.DOColor(new Color(1, 1, 1, 1), 0.5f);

        for (int i = 0; i < minTarget.childCount; i++)
        {
            if (i != tempIndex)
            {
                // Destroy takes effect at the end of the frame, so childCount and the child
                // indices stay fixed while this loop runs.
                Destroy(minTarget.GetChild(i).gameObject);
            }
        }
    }
}
