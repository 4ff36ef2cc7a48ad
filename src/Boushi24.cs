/*
 * GameManager.Wait seconds after Start, takes its state from DateManager.CharUgoki[24]; Set_ugoki
 * overwrites it.
 */
using UnityEngine;

public class Boushi24 : MonoBehaviour {
	int _ugoki;

	void Start () {
		Invoke("syoki", GameManager.Wait);
	}

	void syoki() {
		_ugoki = DateManager.CharUgoki[24];
	}

	public int Get_ugoki() {
		return _ugoki;
	}

	public void Set_ugoki(int n) {
		_ugoki = n;
	}
}
