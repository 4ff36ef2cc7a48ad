using UnityEngine;

public class BtnBoxDestroy : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// This disables the collider rather than removing it, so the component stays on the object.
	/// </summary>
	public void Btn_BoxColliderDestroy () {
		BoxCollider B_collider	= gameObject.GetComponent<BoxCollider>();
		B_collider.enabled = false;
	}
}
