/*
 * Shuffles a list in place with a Fisher–Yates pass and returns the same list.
 */
using System.Collections.Generic;
using UnityEngine;

public class ListUtil {
	public static List<T> Shuffle<T>(List<T> list){
		int n = list.Count;
		for (int i = n - 1; i > 0; i--) 
		{
			int rnd = UnityEngine.Random.Range(0,i + 1);
			var temp = list[i];
			list[i] = list[rnd];
			list[rnd] = temp;
		}
		return list;
	}
}
