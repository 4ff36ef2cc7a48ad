/*
 * Runs one creature as a numbered state machine in _ugoki. After GameManager.Wait seconds it
 * restores the state saved in DateManager.CharUgoki[27], walks to its rest point, and then
 * switches between idle and a 5-second reaction each time it is tapped. Update either moves toward
 * _target or counts down _timeCnt, and each arrival or expiry calls charUgoki for the next step.
 * Set_ugoki lets other code force a state, such as 5 to fade out.
 */
using UnityEngine;

public class Mushi27 : MonoBehaviour {
	//個別
	private int _ugoki;
	private Animator _char_animator;
	private GameManager _gameManager;
	private float _speed = 0.3f;
	private Vector3 _target;
	private Vector3 _myPosition;
	private float _timeCnt;
	private BoxCollider2D _box;

	// Use this for initialization
	void Awake () {
		_char_animator = transform.Find("CharSprite").GetComponent<Animator>();
		_myPosition = transform.localPosition;
		_gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
		_box = gameObject.GetComponent<BoxCollider2D>();
    }
	
	// Use this for initialization
	void Start () {
		Invoke ("syoki", GameManager.Wait);
	}

	void syoki() {
	// Only state 2 is ever written back. A saved 2 therefore snaps the creature to its rest point
	// and replays that step, which ends idle in state 3.
	_ugoki = DateManager.CharUgoki[27];
		switch (_ugoki) {
			case 2:
				transform.position = new Vector3(_myPosition.x, -2.84f, _myPosition.z);
				break;
			default:
				break;
		}
		charUgoki();
	}

	// Update is called once per frame
	void Update () {
		// Vector3.zero means no target. The rest point has y -2.84, so a real target never equals
		// it.
		if (_target != Vector3.zero) {
			charZahyou();
		} else if (_timeCnt > 0) {
			charTimeCnt();
		}
	}
	
	//状態によって変わる処理
	void charUgoki() {
		int _UgokiSend = 0;
		switch (_ugoki) {
			case 0: //不可視
				_UgokiSend = 0;
				_box.enabled = false;
				break;
			case 1: //対象へ移動
				_target = new Vector3(_myPosition.x, -2.84f, _myPosition.z);
				_UgokiSend = 3;
				_ugoki = 2;
				break;
			case 2: //対象で待機時間
				DateManager.CharUgoki[27] = _ugoki;
				_UgokiSend = 1;
				_ugoki = 3;
				_box.enabled = true;
				break;
			case 3: //移動開始待ち
				_UgokiSend = 2;
				_ugoki = 4;
				_timeCnt = 5.0f;
				break;
			case 4: //移動準備
				_UgokiSend = 1;
				_ugoki = 3;
				break;
			case 5: //気づかれて消えていく
				_UgokiSend = 2;
				_ugoki = 7;
				_timeCnt = 0.6f;
				break;
			case 6: //気づいていく
				_UgokiSend = 2;
				break;
			case 7: //不可視
				_UgokiSend = 0;
				_box.enabled = false;
				break;
			default:
				break;
		}
		
		if (_timeCnt != 0) {
			// Scales any timer just set. With HukidaSpeed 0.5, the 5 s reaction becomes 2.5 s and
			// the 0.6 s fade becomes 0.3 s.
			_timeCnt *= GameManager.HukidaSpeed;
		}

		//アニメ変更
		_char_animator.SetInteger("Ugoki", _UgokiSend);
	}
	
	//移動処理
	void charZahyou() {
		//まずは移動
		transform.position = Vector3.MoveTowards(transform.position, _target, _speed * GameManager.IdouSpeed *Time.deltaTime);
		
		//ちゃんと目標地点までいったか
		float _nokori = Vector3.Distance (transform.position, _target);
		
		if (0.01 > _nokori) { //移動終了（目標値へ到達）
			_target = Vector3.zero;
			// Arrival after case 1 runs case 2, which saves the state, shows idle and enables the
			// collider.
			charUgoki();
		}
	}
	
	void charTimeCnt() {
		_timeCnt -= Time.deltaTime;

		if (_timeCnt < 0) {
			_timeCnt = 0;
			charUgoki();
		}
	}

	//外部リクエスト
	//触られた時
	public void TapSilide_SendMasege() {
		switch (_ugoki) {
			case 3: //静止中なら反応する（個別）
				charUgoki();
				break;
			default:
				break;
		}
	}

	//外部よりよびだされる処理
	public int Get_ugoki() {
		return _ugoki;
	}
	public void Set_ugoki(int n) {
		_ugoki = n;
		_timeCnt = 0;
		// Does not clear _target, so a creature still walking keeps going and runs charUgoki again
		// on arrival with whatever state it then holds.
		charUgoki();
	}

}
