/*
 * Moves the object back and forth along x, between its start and a point _haba to the left, at
 * _speed units per second.
 */
using UnityEngine;

public class MoveRightLeft : MonoBehaviour {

	public float _speed;		//移動のスピードを指定。外部から　40
	public float _haba;
	private Vector3 _transformUp;
	private Vector3 _transformDown;
	private Vector3 _target;	//移動目標の位置を格納
	private bool _move;

	void Start(){
		// Despite the names, _transformUp is the left end and _transformDown is the start, so the
		// first leg goes left.
		_transformUp = transform.position - new Vector3(_haba, 0f, 0f);
		_transformDown = transform.position;
		_target = _transformUp;
	}
	
	void Update () {
		
		//目標位置が入っていれば移動
		if( _target != Vector3.zero ){
			
			//positionを_targetへ_speedのスピードで移動する
			transform.position = Vector3.MoveTowards( transform.position , _target , _speed * Time.deltaTime);
			
			//自分と_targetの位置の差を求める
			float distance = Vector3.Distance( transform.position , _target);
			
			//座標のズレが0.01以下になったら
			if(0.01 > distance){
				
				//移動が終わったので移動先を切り替える
				_move = !_move;

				// _move starts false, so the first arrival flips it to true and sends the object
				// back to its start; after that the legs alternate.
				if(_move == true){
					_target = _transformDown;
				}else{
					_target = _transformUp;
				}

			}
		}
	}
}
