/*
 * GameManager.Wait seconds after Start, copies DateManager.CharUgoki[0] into the state Get_ugoki
 * returns.
 */
using UnityEngine;

public class Dameo0 : MonoBehaviour {
	int _ugoki;

	void Start () {
		Invoke("syoki", GameManager.Wait);
	}

	void syoki() {
		_ugoki = DateManager.CharUgoki[0];
	}

	public int Get_ugoki() {
		return _ugoki;
	}
}
