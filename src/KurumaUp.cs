/*
 * Drives one up-lane car: it grows from 0.2 to 1.0, then waits until the 31Singou object's
 * Singou31 returns 0 from Get_ugoki. It then drives to a fixed point while growing. On arrival it
 * asks the 33Kuruma object's Kuruma33 for the next up-lane car and destroys itself, so each
 * finished car schedules the next.
 */
using UnityEngine;

public class KurumaUp : MonoBehaviour {
	//受け渡し
	private Transform _local;
	private float _speed = 1.5f;
	private float _myScale = 0.2f; //スケーリングの最大値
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
		_target = new Vector3(6.07f, -6.21f, transform.localPosition.z);
		_ugoki = 0;
		_char_animator.SetInteger("Ugoki", 1);
	}

	// Update is called once per frame
	void Update () {
		switch (_ugoki) {
			case 0: //スケーリング
				if (_local.localScale.x < 1.0f) {
					float test = _local.localScale.x + 0.2f * Time.deltaTime;
					_local.localScale = new Vector2(test, test);
				} else {
					// Growth at 0.2 per second takes about 4 s from 0.2 to 1.0.
					_ugoki = 1;
				}
				break;
			case 1: //終り待ち
				if (_singou31.Get_ugoki() == 0) {
					_ugoki = 2;
					_char_animator.SetInteger("Ugoki", 1);
				} else {
					// The animator gets Ugoki 0 while the car is held and 1 once it is released.
					// The check repeats every frame.
					_char_animator.SetInteger("Ugoki", 0);
				}
				break;
			case 2: //移動
				charZahyou();
				float test2 = _local.localScale.x + 0.1f * Time.deltaTime;
				_local.localScale = new Vector2(test2, test2);
				break;
			default:
				break;
		}
	}
	void charZahyou() {
		transform.localPosition = Vector3.MoveTowards(transform.localPosition, _target, 1.0f*Time.deltaTime);
		
		float _nokori = Vector3.Distance (transform.localPosition, _target);
		
		if (0.01 > _nokori) { //移動終了（目標値へ到達）
			// The next car is scheduled by an Invoke on Kuruma33, so it is not lost when this
			// object is destroyed.
			GameObject.Find("33Kuruma").GetComponent<Kuruma33>().Next_Start(true);
			Destroy (this.gameObject);
		}
	}
}
