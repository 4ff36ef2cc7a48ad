using UnityEngine;

/// <summary>
/// Window that plays a sound on tap and shows a tapped animation for one second.
/// </summary>
public class Mado : MonoBehaviour {
	private float _timeCnt;
	private Animator _char_animator;
	
	// Use this for initialization
	void Awake () {
		_char_animator = transform.Find("CharSprite").GetComponent<Animator>();
    }
	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
		// A zero count means idle, so the timer runs only after a tap.
		if (_timeCnt > 0) {
			charTimeCnt();
		}
	}

	private void charTimeCnt() {
		_timeCnt -= Time.deltaTime;

		if (_timeCnt < 0) {
			_timeCnt = 0;
			_char_animator.SetInteger("Ugoki", 0);
		}
	}

	//外部からのリクエストを受けて実行する処理
	//気づいたとき用
	public void TapSilide_SendMasege() {
		AudioManager.Instance.PlaySE("SE16");
		// A tap during the animation restarts the full one second.
		_timeCnt = 1.0f;
		_char_animator.SetInteger("Ugoki", 1);
	}
	
}
