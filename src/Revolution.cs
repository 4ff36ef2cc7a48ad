/*
 * Spins the object about z at Speed degrees per second, but only after Set_move(true). Start
 * clears the flag, so a call made before this object's first frame is undone.
 */
using UnityEngine;

public class Revolution : MonoBehaviour {

	public float Speed;		//回転数

	private bool _move;
	
	
	void Start () {
		_move = false;
	}
	
	
	void Update () {
		if(_move){
			this.transform.Rotate(new Vector3(0f, 0f, Speed) * Time.deltaTime);
		}
	}
	
	public void Set_move(bool chk){
		_move = chk;
	}
	
}
