/*
 * Array helpers: an in-place Fisher–Yates shuffle driven by Unity's random generator, an append
 * for Transform arrays, and three removals that copy into an array one slot shorter while skipping
 * the first matching element. Only Shuffle alters its argument; the rest allocate new arrays, so
 * callers must keep the returned value.
 */
using UnityEngine;

using System;

public static class ArrUtil
{

    public static T[] Shuffle<T>(T[] array)
    {
        // Walks from the last index down, swapping slot n with a random slot in 0..n; the array
        // passed in is the one returned, now reordered.
        for (int n = array.Length - 1; n > 0; n--)
        {
            // Int Range excludes its upper bound, so r runs from 0 to n.
            int r = UnityEngine.Random.Range(0, n + 1);
            T tmp = array[n];
            array[n] = array[r];
            array[r] = tmp;
        }
        return array;
    }

    public static Transform[] addTransform(Transform[] list, Transform addElement)
    {
        // For a list of length 3 the copy has length 4, and addElement lands at index 3.
        Transform[] newList = new Transform[list.Length + 1];
        Array.Copy(list, newList, list.Length);
        newList[list.Length] = addElement;
        return newList;


    }
    public static T[] remove<T>(this T[] list, T removeElement)
    {
        T[] newList = new T[list.Length - 1];

        int index1 = 0;
        int index2 = 0;
        // Array.IndexOf finds only the first equal element, so later duplicates are still copied.
        int removeIndex = Array.IndexOf(list, removeElement);

        for (; index1 < list.Length; index1++)
        {
            if (index1 != removeIndex)
            {
                newList[index2] = list[index1];
                index2++;
            }
        }
        // Reassigning the parameter does not touch the caller's array; only the returned array
        // lacks the element.
        list = newList;
        return list;


    }

    public static GameObject[] removeElement(GameObject[] list, GameObject removeElement)
    {
        GameObject[] newList = new GameObject[list.Length - 1];

        int index1 = 0;
        int index2 = 0;
        int removeIndex = Array.IndexOf(list, removeElement);

        for (; index1 < list.Length; index1++)
        {
            if (index1 != removeIndex)
            {
                newList[index2] = list[index1];
                index2++;
            }
        }

        return newList;


    }
    public static Transform[] removeElementTransform(Transform[] list, Transform removeElement)
    {
        Transform[] newList = new Transform[list.Length-1];

        int index1 = 0;
        int index2 = 0;
        int removeIndex = Array.IndexOf(list, removeElement);

        for (; index1 < list.Length; index1++)
        {
            if (index1 != removeIndex)
            {
                newList[index2] = list[index1];
                index2++;
            }
        }

        return newList;


    }

}
