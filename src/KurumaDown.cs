/*
 * Drives one down-lane car through steps held in _ugoki. It moves to a stop point while shrinking,
 * then waits until the 31Singou object's Singou31 returns 0 from Get_ugoki. It then moves on while
 * shrinking, shrinks away, asks 33Kuruma for the next down-lane car and destroys itself.
 * charZahyou advances the step on each arrival.
 */
using UnityEngine;

public class KurumaDown : MonoBehaviour {
	//受け渡し
	private Transform _local;
	private float _speed = 1.5f;
	private float _myScale = 1.3f; //スケーリングの最大値
	int _ugoki;
	private Animator _char_animator;
	private bool _move;
	private Vector3 _target;
	private Vector3 _myPosition;
	private Singou31 _singou31;

	// Use this for initialization
	void Awake () {
		_char_animator = transform.Find("Kuruma").GetComponent<Animator>();
		_singou31 = GameObject.Find("31Singou").GetComponent<Singou31>();
		_local = transform;
		_local.localScale = new Vector2(_myScale, _myScale);
    }
	// Use this for initialization
	void Start () {
		_ugoki = 0;
		// Keeps the spawn z so the car never changes depth. From the spawn y of -6.14 this leg is
		// 1.48 units, about 1.48 s at 1 unit per second.
		_target = new Vector3(4.35f, -4.66f, transform.localPosition.z);
		_char_animator.SetInteger("Ugoki", 1);
	}

	// Update is called once per frame
	void Update () {
		switch (_ugoki) {
			case 0: //待
				charZahyou();
				// Shrinks 0.1 per second while moving, so the first leg takes the scale from 1.3
				// to about 1.15.
				float test = _local.localScale.x - 0.1f * Time.deltaTime;
				_local.localScale = new Vector2(test, test);
				break;
			case 1: //終り待ち
				if (_singou31.Get_ugoki() == 0) {
					_ugoki = 2;
					_char_animator.SetInteger("Ugoki", 1);
					_target = new Vector3(4.35f, -3.25f, transform.localPosition.z);
				} else {
					_char_animator.SetInteger("Ugoki", 0);
				}
				break;
			case 2: //移動開始
				charZahyou();
				float test2 = _local.localScale.x - 0.1f * Time.deltaTime;
				_local.localScale = new Vector2(test2, test2);
				break;
			case 3: //放置
				if (_local.localScale.x > 0.2f) {
					float test3 = _local.localScale.x - 0.2f * Time.deltaTime;
					_local.localScale = new Vector2(test3, test3);
				} else {
					// At 0.2 per second, a car starting near scale 1.0 takes about 4 s to get
					// here.
					GameObject.Find("33Kuruma").GetComponent<Kuruma33>().Next_Start(false);
					Destroy (this.gameObject);
				}
				break;
			default:
				break;
		}
	}
	void charZahyou() {
		transform.localPosition = Vector3.MoveTowards(transform.localPosition, _target, 1.0f*Time.deltaTime);
		
		float _nokori = Vector3.Distance (transform.localPosition, _target);
		
		// MoveTowards lands exactly on the target once it is within one step, so this fires on the
		// arrival frame. Step 0 goes to waiting, and any other step goes to shrinking.
		if (0.01 > _nokori) { //移動終了（目標値へ到達）
			
			if (_ugoki == 0) {
				_target = Vector3.zero;
				_ugoki = 1;
			} else {
				_target = Vector3.zero;
				_ugoki = 3;
			}
			
		}
	}
}
