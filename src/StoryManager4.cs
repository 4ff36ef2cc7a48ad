/*
 * Plays SE17 and slides Kuro in local y to 2268 at 300 units per second. Six seconds after it
 * arrives, it returns to the title through DateManager.ScreenChange(1).
 */
using UnityEngine;

public class StoryManager4 : MonoBehaviour {

	private GameObject _kuro;
	private Vector3 _target;

	void Awake () {
		
		_kuro = GameObject.Find("Kuro");

		KoukokuManagaer.Banner0(false);

	}

	void Start () {

		_target = new Vector3(_kuro.transform.localPosition.x , 2268f,  _kuro.transform.localPosition.z);
		SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE17");

	}
	
	void Update () {
		//目標位置が入っていれば移動
		if( _target != Vector3.zero ){
			
			//positionを_targetへ_speedのスピードで移動する
			_kuro.transform.localPosition = Vector3.MoveTowards( _kuro.transform.localPosition , _target , 300 * Time.deltaTime);
			
			//自分と_targetの位置の差を求める
			float distance = Vector3.Distance( _kuro.transform.localPosition , _target);
			
			//座標のズレが0.01以下になったら
			if(0.01 > distance){
				
				//移動が終わったのでターゲットを無効にする
				_target = Vector3.zero;
				
				Invoke("Next_ugoki",6f);
			}
		}
	}
	
	public void Btn_Tap(){
		
		if( _target != Vector3.zero ){
			_kuro.transform.localPosition = new Vector3(transform.position.x, 2268f, transform.position.z);
			_target = Vector3.zero;
			
			// A tap waits only one second instead of six. Clearing the target stops both Update
			// and further taps from scheduling a second transition.
			Invoke("Next_ugoki",1f);
		}
	}
	
	
	private void Next_ugoki(){
		
		DateManager gm = GameObject.Find("RootManager").GetComponent<DateManager>();
		gm.ScreenChange(1);
	}
}
