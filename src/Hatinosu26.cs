/*
 * Keeps one integer state that Set_ugoki replaces.
 */
using UnityEngine;

public class Hatinosu26 : MonoBehaviour {
	int _ugoki;

	public void Set_ugoki(int n) {
		_ugoki = n;
	}
}
