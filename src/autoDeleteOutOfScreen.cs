/*
 * Hides the speech-bubble and character children and disables the box collider while the object
 * lies outside the camera view widened by margin. It shows and enables them again when the object
 * comes back. Nothing is destroyed, and the camera falls back to Camera.main when none is
 * assigned.
 */
using UnityEngine;

public class autoDeleteOutOfScreen : MonoBehaviour {

	// カメラの指定
	public  Camera _setCamera;

	//地のキャラ、吹き出し
	private GameObject _huki;
	private GameObject _char;

	private BoxCollider2D _box;

	//カメラからの距離
	private float negativeMargin;
	private float positiveMargin;
	
	//消す範囲の幅
	private float margin = 0.1f;


	
	void Awake () {

		_huki = transform.Find("HukidashiSprite").gameObject;
		_char = transform.Find("CharSprite").gameObject;
		
		_box = GetComponent<BoxCollider2D>();
		
	}

	// Use this for initialization
	void Start () {
		// カメラの指定がなければMainCameraを取得
		if(_setCamera == null){
			
			_setCamera = Camera.main;
		}
		
		// Viewport coordinates run from 0 to 1 across the visible area, so these bounds are -0.1
		// and 1.1.
		negativeMargin = 0.0f - margin;
		positiveMargin = 1.0f + margin;
	}
	
	// Update is called once per frame
	void Update () {
		// 画面外かどうか
		if(isOutOfScreen()){
			//範囲外なら消す
			_huki.SetActive(false);
			_char.SetActive(false);
			
			_box.enabled = false;
		}else{
			
			_huki.SetActive(true);
			_char.SetActive(true);

			_box.enabled = true;
		}
		
	}
	
	
	// 判定部分
	bool isOutOfScreen(){
		// カメラの座標を取得
		Vector3 camPosition = _setCamera.WorldToViewportPoint(transform.position);
		// zの値はいじらない
		camPosition.z = transform.position.z;
		
		// isOutOfScreenは true を返した場合、自身が画面外(margin設定した範囲外)にいると判定できる
		if(camPosition.x <= negativeMargin || camPosition.x >= positiveMargin 
		   || camPosition.y <= negativeMargin || camPosition.y >= positiveMargin){
			// An x of 1.15 counts as outside and an x of 1.05 as inside. A value exactly on a
			// bound counts as outside.
			return true;
		}
		return false;
	}
	
}
