/*
 * Stores one integer state, replaced by each Set_ugoki call.
 */
using UnityEngine;

public class Ishi16 : MonoBehaviour {
	int _ugoki;

	public void Set_ugoki(int n) {
		_ugoki = n;
	}
}
