/*
 * On each press of the primary mouse button, logs the name of the 2D collider under the pointer,
 * using Camera.main to map the screen point to the world.
 */
using UnityEngine;

public class TapObject : MonoBehaviour {

	//タップで触れているオブジェクトのnameを表示

	void Start () {

	}
	
	void Update () {

		if(Input.GetMouseButtonDown(0)){
			Vector3 worldPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			Collider2D col = Physics2D.OverlapPoint(worldPoint);
			if(col){
				GameObject hitObj = col.transform.gameObject;
				Debug.Log(hitObj.name);
			}
		}
	}
}
