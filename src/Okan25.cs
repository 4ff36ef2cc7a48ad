/*
 * Keeps one integer state, set through Set_ugoki.
 */
using UnityEngine;

public class Okan25 : MonoBehaviour {
	int _ugoki;

	public void Set_ugoki(int n) {
		_ugoki = n;
	}
}
