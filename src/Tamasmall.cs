/*
 * An empty component whose Start and Update do nothing.
 */
using UnityEngine;

public class Tamasmall : MonoBehaviour {
	void Start () {
		
	}
	
	void Update () {
		
	}
}
