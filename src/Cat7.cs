/*
 * Holds one integer state, written only through Set_ugoki.
 */
using UnityEngine;

public class Cat7 : MonoBehaviour {
	int _ugoki;

	public void Set_ugoki(int n) {
		_ugoki = n;
	}
}
