/*
 * Slides the object up by _haba at _speed units per second and destroys it on arrival. From
 * (2,5,0) with _haba 3, it stops at (2,8,0). A target landing exactly on the origin counts as no
 * target, so nothing moves.
 */
using UnityEngine;

public class MoveUp : MonoBehaviour {

	public float _speed;		//移動のスピードを指定。外部から　40
	public float _haba;
	private Vector3 _target;	//移動目標の位置を格納


	void Start(){
		_target = transform.position + new Vector3(0f, _haba, 0f);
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
				
				//移動が終わったので自分を消す
				Destroy(this.gameObject);
			}
		}
	}
}
