/*
 * Redraws the sprite's sorting order from its height every frame, so lower objects draw in front.
 */
using UnityEngine;

public class SpriteLayer : MonoBehaviour {

	private Renderer _renderer;


	void Awake () {

		_renderer = this.GetComponent<Renderer> ();
	
	}

	void Start () {
	
	}
	
	void Update () {
	
		replacement ();

	}

	void replacement(){
		// A y of 1.2345 gives -1234 and a y of -0.5 gives 500. Heights closer together than 0.001
		// can share an order.
		int order = ((int)(transform.position.y * 1000)) * -1 ;
		_renderer.sortingOrder = order ;
	}
}
