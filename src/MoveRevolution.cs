/*
 * Spins the object about z at 300 degrees per second, independent of frame rate.
 */
using UnityEngine;

public class MoveRevolution : MonoBehaviour {
	
	void Start () {
		
	}
	
	void Update () {
		this.transform.Rotate(new Vector3(0f, 0f, 300f) * Time.deltaTime);
	}
}
