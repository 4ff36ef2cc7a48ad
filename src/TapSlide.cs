/*
 * Turns single-finger touch input into horizontal camera scrolling across a row of stages, and
 * into taps on 2D colliders. While GameManager reports no movement, Update sends each touch phase
 * to tapStart, tapMove or tapEnd, which share the last position, the summed drag distance and the
 * elapsed time. On release the camera is snapped to a stage or pulled back inside its range, and
 * then a short, small touch counts as a tap.
 */
using UnityEngine;

public class TapSlide : MonoBehaviour
{
	//　画面の横に配置するステージの数
	int _stgMax = 5;

	//　タップ時間の限界値
	float _tapTimeMax = 0.5f;

	//　ドラッグの限界値
	float _moveKyoMax = 0.3f;

	//　スイッチ
	bool _scrolling = false;

	// メインカメラのオブジェクト
	GameObject _cameraObj;

	// カメラコントロールのコンポーネント
	CameraControl _cameraControl;

	float _screenWidth = 6.4f;
	float _dispWidth = 640.0f;


	Vector2 _maeXY;
	float _tapTimeCnt;
	float _moveKyoCnt;

	float _cameraMax;

	float _swipMax;


	int _stgCnt;

	float _stgWidthSmall;
	float _stgWidthBig;

	GameManager _gameManager;


	void Awake(){
		_cameraObj = GameObject.FindWithTag ("MainCamera");
		_cameraControl = GameObject.FindWithTag ("MainCamera").GetComponent<CameraControl> ();

		// With a 6.4 width this is 3.84 world units, the drag length that changes stage however
		// slow the drag is.
		_swipMax = (_screenWidth / 5) * 3;

		// カメラの移動可能限界
		_stgWidthSmall = - _screenWidth / 6;
		// With 5 stages this gives -1.07 and 25.6 + 1.07 = 26.67, so dragging stops a sixth of a
		// screen past either end.
		_stgWidthBig = _screenWidth * (_stgMax - 1) + _screenWidth / 6;

		_cameraMax = (_stgMax - 1) * _screenWidth;

		_gameManager = GameObject.Find ("GameManager").GetComponent<GameManager>();
	}

	void Update () {
		if (!_gameManager.Get_move ()) {
			// アイフォン、アンドロイドの処理
			if (Input.touchCount > 0) {
				if (Input.GetTouch (0).phase == TouchPhase.Began) {
					tapStart (Input.GetTouch (0).position);
				} else if (Input.GetTouch (0).phase == TouchPhase.Moved) {
					tapMove (Input.GetTouch (0).position);
				} else if (Input.GetTouch (0).phase == TouchPhase.Ended) {
					tapEnd ();
				} else {
					// Stationary or canceled phases still add to the hold time that tells taps
					// from drags.
					_tapTimeCnt = _tapTimeCnt + Time.deltaTime;
				}
			}
		}
	}

	void tapStart(Vector2 xy){
		_maeXY = xy;
		_moveKyoCnt = 0;
		_tapTimeCnt = 0;
	}

	void tapMove(Vector2 xy){
		// 端の壁を超えたらカメラとマウスの移動をさせない
		if (_stgCnt == 0 && _cameraObj.transform.position.x < _stgWidthSmall){
		} else if (_stgCnt == _stgMax - 1 && _cameraObj.transform.position.x > _stgWidthBig) {
		} else {
			// Both points are converted with the same current camera, so their x difference is the
			// finger's movement in world units.
			Vector2 nowPoint = Camera.main.ScreenToWorldPoint(xy);
			Vector2 beforePoint = Camera.main.ScreenToWorldPoint(_maeXY);
			_maeXY = xy;

			// Dragging the finger left gives a positive value, which heads toward higher stage
			// indexes.
			float kyo = beforePoint.x - nowPoint.x;

			_cameraControl.CameraMove (kyo);
			_moveKyoCnt = _moveKyoCnt + kyo;

			_tapTimeCnt = _tapTimeCnt + Time.deltaTime;
		}
	}


	void tapEnd(){
		// The _scrolling value picks the release handling, and the tap check runs after it either
		// way.
		if (_scrolling) {
			swip ();
		} else {
			move ();
		}

		tap ();
	}

	// 画面をスワイプで移動
	void swip(){
		bool isHantei = false;
		// A quick flick (under 0.5 s and over 0.3 units) or any drag longer than _swipMax moves
		// one stage, kept within 0 to _stgMax - 1.
		if (_tapTimeCnt < _tapTimeMax && _moveKyoMax < Mathf.Abs (_moveKyoCnt)) {
			isHantei = true;
		} else if (_swipMax < Mathf.Abs (_moveKyoCnt)) {
			isHantei = true;
		} else {
		}

		// 移動先のステージカウント
		if (isHantei) {
			if (_moveKyoCnt > 0) {
				if (_stgCnt == _stgMax - 1) {
				} else {
					_stgCnt++;
				}
			} else {
				if (_stgCnt == 0) {
				} else {
					_stgCnt--;
				}
			}
		}

		// 瞬間移動
		float kirikaeCnt = _stgCnt * _screenWidth;
		// For example, stage 2 puts the camera at x = 12.8.
		_cameraControl.CameraKirikae (kirikaeCnt);
	}

	// 端の壁に後退していたら戻る
	void move(){
		float nowCameraMove = _cameraObj.transform.position.x;
		// Only out-of-range positions are corrected, so inside 0 to 25.6 the camera stays where
		// the drag left it.
		if (nowCameraMove < 0) {
			_cameraControl.CameraKirikae (0);
		} else if (nowCameraMove > _cameraMax) {
			_cameraControl.CameraKirikae (_cameraMax);
		}
	}

	// タップ処理
	void tap(){
		if (_gameManager.Get_stgTap () && _gameManager.Get_stgBtnTap ()) {
			if (Mathf.Abs (_moveKyoCnt) < _moveKyoMax) {
				if (_tapTimeCnt < _tapTimeMax) {
					// The hit test uses Input.mousePosition, not the touch position.
					Vector3 worldpoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
					Collider2D hitobj = Physics2D.OverlapPoint (worldpoint);

					if (hitobj) {
						GameObject obj = hitobj.gameObject;
						// With DontRequireReceiver, an object without a matching method raises no
						// error, and the sound still plays.
						obj.SendMessage ("TapSilide_SendMasege", SendMessageOptions.DontRequireReceiver);
						SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE3");
					}
				}
			}
		}
	}


	public float GetScreenWidth(){
		return _screenWidth;
	}

	public int Get_stgMax(){
		return _stgMax;
	}
}
