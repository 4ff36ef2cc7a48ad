/*
 * GameManager.Wait seconds after Start, takes its state from DateManager.CharUgoki[9]; Set_ugoki
 * overwrites it.
 */
using UnityEngine;

public class Oyako9 : MonoBehaviour {
	int _ugoki;

	void Start () {
		Invoke("syoki", GameManager.Wait);
	}

	void syoki() {
		_ugoki = DateManager.CharUgoki[9];
	}

	public int Get_ugoki() {
		return _ugoki;
	}

	public void Set_ugoki(int n) {
		_ugoki = n;
	}
}
