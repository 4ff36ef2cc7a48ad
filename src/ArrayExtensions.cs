/*
 * Returns a Fisher-Yates shuffled copy of the array, so the input array keeps its original order.
 */
using System;

public static class ArrayExtensions {
	public static T[] Shuffle<T>(this T[] array) {
		int length = array.Length;
		T[] shuffled = new T[length];
		System.Array.Copy(array, shuffled, length);
		var rnd = new System.Random();
		for (var i= length; 1<i; i--) {
			// j runs from 0 to i-1, so slot i-1 may keep its own value.
			var j = rnd.Next(i);
			var tmp = shuffled[j];
			shuffled[j] = shuffled[i - 1];
			shuffled[i - 1] = tmp;
		}
		return shuffled;
	}
}
