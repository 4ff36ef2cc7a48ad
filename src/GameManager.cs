/*
 * Drives GameStage through three flags exposed by its getters: _move while a scripted sequence
 * plays, _stgTap while stage taps are taken, and _stgBtnTap until a game over. Awake starts the
 * opening when DateManager.Story[0] is 0 by setting Hanashi to 1, and opningEnd marks the opening
 * seen, reopens taps and saves. GameOver, HusenKakutei and EndlingEnd save through the DateManager
 * on RootManager. The scene is left through its ScreenChange, three seconds later after a game
 * over.
 */
using UnityEngine;

/// <summary>
/// GameStageの進行：台本の再生中か、ステージのタップを受けるか、セーブとシーン移動
/// </summary>
public class GameManager : MonoBehaviour {

	public static float Wait = 0.5f;		//キャラがセーブデータを読むまでの待ち
	public static float HukidaSpeed = 1f;	//吹き出しの待ち時間の倍率
	public static float IdouSpeed = 1f;		//歩く速さの倍率

	private bool _move;				//台本の再生中（オープニング、エンドリング）
	private bool _stgTap = true;		//イベント中はfalse
	private bool _stgBtnTap = true;	//ゲームオーバーでfalse

	private DateManager _dateManager;

	void Awake () {
		// RootManager comes from the boot scene and is kept across loads; without it this lookup
		// throws.
		_dateManager = GameObject.Find("RootManager").GetComponent<DateManager>();

		// オープニングを見ていなければ、台本から始まる
		if (DateManager.Story[0] == 0) {
			DateManager.Hanashi = 1;
			_move = true;
		} else {
			DateManager.Hanashi = 0;
		}
	}

	void Start () {
		GameObject.FindWithTag("MainCamera").GetComponent<CameraControl>().Set_speed(2);
		GameObject.Find("33Kuruma").GetComponent<Kuruma33>().KurumaStart();
	}

	public bool Get_move(){
		return _move;
	}

	public void TapNo(GameObject obj){
		_stgTap = false;
	}

	public void TapOk(){
		_stgTap = true;
	}

	public bool Get_stgTap(){
		return _stgTap;
	}

	public bool Get_stgBtnTap(){
		return _stgBtnTap;
	}

	//オープニング終わり
	public void opningEnd(){
		DateManager.Story[0] = 1;
		DateManager.Hanashi = 0;
		_move = false;
		TapOk();
		_dateManager.DateSaveAll();
	}

	//風船がなくなった
	public void HusenKakutei(int n){
		_dateManager.DateSaveAll();
	}

	//バッドエンド n：このプレイではエンドリングに行かない
	public void GameOver(int n){
		DateManager.Hanashi = n;
		_stgBtnTap = false;
		_dateManager.DateSaveAll();
		Invoke("riset", 3f);
	}

	void riset(){
		_dateManager.ScreenChange(3);
	}

	public void EndlingStart(){
		_move = true;
		GameObject.Find("3Syoujyo").GetComponent<Syoujyo3>().Set_ugoki(20);
	}

	public void EndlingEnd(){
		_dateManager.DateSaveAll();
		_dateManager.ScreenChange(8);
	}
}
