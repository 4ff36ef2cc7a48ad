/*
 * Plays BGM2 and slides the object named Kuro in local y to -2424 at 100 units per second. One
 * second after it arrives, it switches to scene case 9 through the DateManager on RootManager. A
 * tap skips the slide by placing Kuro at the end height and clearing the target.
 */
using UnityEngine;

public class StoryManager3 : MonoBehaviour {

	private GameObject _kuro;
	private Vector3 _target;

	void Awake () {
		
		// Needs an object named "Kuro" in the scene.
		_kuro = GameObject.Find ("Kuro");

	}

	void Start () {

		_target = new Vector3(_kuro.transform.localPosition.x , -2424f,  _kuro.transform.localPosition.z);
		SingletonMonoBehaviour<AudioManager>.Instance.PlayBGM("BGM2");
		
	}
	
	void Update () {
		//目標位置が入っていれば移動
		if( _target != Vector3.zero ){
			
			//positionを_targetへ_speedのスピードで移動する
			_kuro.transform.localPosition = Vector3.MoveTowards( _kuro.transform.localPosition , _target , 100 * Time.deltaTime);
			
			//自分と_targetの位置の差を求める
			float distance = Vector3.Distance( _kuro.transform.localPosition , _target);
			
			//座標のズレが0.01以下になったら
			if(0.01 > distance){
				
				//移動が終わったのでターゲットを無効にする
				_target = Vector3.zero;
				
				Invoke("Next_ugoki",1f);
			}
		}
	}
	
	public void Btn_Tap(){
		
		// Only the first tap before arrival schedules the transition, because clearing the target
		// makes later taps and Update skip it.
		if( _target != Vector3.zero ){
			_kuro.transform.localPosition = new Vector3(transform.position.x, -2424f, transform.position.z);
			_target = Vector3.zero;
			
			Invoke("Next_ugoki",1f);
		}
	}
	
	
	private void Next_ugoki(){

		DateManager gm = GameObject.Find("RootManager").GetComponent<DateManager>();
		gm.ScreenChange(9);
	}
}
