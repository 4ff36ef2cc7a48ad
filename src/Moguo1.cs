/*
 * Holds an integer state; Set_ugoki is its only writer.
 */
using UnityEngine;

public class Moguo1 : MonoBehaviour {
	int _ugoki;

	public void Set_ugoki(int n) {
		_ugoki = n;
	}
}
