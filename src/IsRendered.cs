/*
 * Enables this object's 3D or 2D collider only while the camera tagged MainCamera has rendered it,
 * and logs the result every frame. OnWillRenderObject sets a flag during rendering, and Update
 * reads it and then clears it. Each Update therefore reflects the render pass that came before it.
 */
using UnityEngine;

/// <summary>
/// カメラに写ってるかを判定して判定結果に応じてイベントを発生させる
/// </summary>
public class IsRendered : MonoBehaviour {

	// メインカメラのタグ名を設定
	private const string MAIN_CAMERA_TAG_NAME = "MainCamera";

	// 写っているかのフラグ
	private bool _isRendered;

	// 毎フレーム更新
	void Update(){			

		// 写っているかどうかでイベントを発生
		if(_isRendered){
			Debug.Log(Time.time + "カメラに映ってるよ！");
			
		}
		else{
			Debug.Log(Time.time + "カメラに写ってないよ！");


		}


		// オブジェクトが写ってる間だけColliderを有効化
		// これで、Cameraが写ってるエリア内のオブジェクトにだけ当たり判定が発生する
		if (GetComponent<Collider>())
		{
			GetComponent<Collider>().enabled = _isRendered;
		}
		if (GetComponent<Collider2D>())
		{
			GetComponent<Collider2D>().enabled = _isRendered;
		}
		
		// フラグをfalseにしておく
		_isRendered = false;
	}

	// 描画判定のメソッド。カメラに描画される時に呼ばれる
	void OnWillRenderObject(){
		// カメラのタグがMainCameraだったら中のフラグをtrueにする
		if(Camera.current.tag == MAIN_CAMERA_TAG_NAME){
			_isRendered = true;
		}
	}

}
