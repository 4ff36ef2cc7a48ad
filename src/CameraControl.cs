/*
 * Glides the camera toward a target position each frame, at a speed chosen through Set_speed, and
 * lets callers set or cancel that target in three ways. A target of exactly Vector3.zero means
 * idle, so move() and CameraKirikae treat the origin as no destination.
 */
using UnityEngine;

public class CameraControl : MonoBehaviour{
//==================================================
//　1. カメラの着地点（ターゲット）を指定
//　2. その着地点に向かって進む
//==================================================

	//キャラから受け取る速度
	private float _speed;

	//stg数を知る
	private TapSlide _tapSlide;
	private GameObject[] _stgObj;
	private int _stgMax;
	private float _screenWidth;
	

	private Vector3 _target = Vector3.zero;	//移動目標の位置を格納

	void Start (){
		
		_tapSlide = GameObject.Find ("GameManager").GetComponent<TapSlide> ();
		_stgMax = _tapSlide.Get_stgMax ();
		_screenWidth = _tapSlide.GetScreenWidth ();
	}
	

	void Update (){
		move();
	}
	

	//--------------------------------------------------
	// カメラ遷移（common）
	//--------------------------------------------------
	private void move(){
		//目標位置が入っていれば移動
		if( _target != Vector3.zero ){
			
			//positionを_targetへ_speedのスピードで移動する
			transform.position = Vector3.MoveTowards(transform.position, _target , _speed * Time.deltaTime);
			
			//自分と_targetの位置の差を求める
			float distance = Vector3.Distance(transform.position, _target);
			
			//座標のズレが0.01以下になったら
			if(0.01 > distance){
				
				//移動が終わったのでターゲットを無効にする
				//遷移先のカメラ座標に指定
				transform.position = _target;
				_target = Vector3.zero;
			}
		}
	}
	
	//普通はそんなしない
	public void CameraMove(float zaX){
		
		_target = Vector3.zero;
		// Jumps at once by zaX and drops any pending target, so move() cannot pull the camera
		// back.
		transform.position = new Vector3( transform.position.x + zaX ,  transform.position.y, transform.position.z);	
	}
	
	
	//シーン遷移用の座標取得
	public void BtnCamera(float zaX){

		_target = new Vector3( zaX ,  transform.position.y, transform.position.z);	
	}
	
	//スライド終了時の座標修正
	public void CameraKirikae(float zaX){
		
		// Only takes effect when idle, so a correction at the end of a slide never overrides a
		// glide started by BtnCamera.
		if(_target == Vector3.zero){
			_target.x = zaX;
			_target.y = transform.position.y;
			_target.z = transform.position.z;
		}
	}
	
	//外部のスピードを決める
	public void Set_speed(int nam){
		// Any other value keeps the previous speed. Before the first call the speed is 0, so
		// MoveTowards leaves the camera where it is.
		switch(nam){
		case 1:
			_speed = 5;
			break;
		case 2:
			_speed = 15;
			break;
		default:break;
		}
	}
}
