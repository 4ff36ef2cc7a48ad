/*
 * Grows a car from scale 0.2 to 1.0, then drives it to a fixed point while it keeps growing, and
 * destroys it there. ToraStop freezes it at any step. Unlike KurumaUp, it waits on no signal and
 * requests no next car.
 */
using UnityEngine;

public class KurumaTora : MonoBehaviour {
	//受け渡し
	private Transform _local;
	private float _speed = 1.5f;
	private float _myScale = 0.2f; //スケーリングの最大値
	int _ugoki;
	private Animator _char_animator;
	private Vector3 _target;
	private Vector3 _myPosition;

	// Use this for initialization
	void Awake () {
		_char_animator = transform.Find("Kuruma").GetComponent<Animator>();
		_local = transform;
		_local.localScale = new Vector2(_myScale, _myScale);
    }
	// Use this for initialization
	void Start () {
		_target = new Vector3(6.07f, -6.21f, transform.localPosition.z);
		_ugoki = 0;
		_char_animator.SetInteger("Ugoki", 0);
	}

	// Update is called once per frame
	void Update () {
		switch (_ugoki) {
			case 0: //スケーリング
				// At 0.2 per second, growing from 0.2 to 1.0 takes about 4 s. Step 1 is skipped.
				if (_local.localScale.x < 1.0f) {
					float test = _local.localScale.x + 0.2f * Time.deltaTime;
					_local.localScale = new Vector2(test, test);
				} else {
					_ugoki = 2;
				}
				break;
			case 2: //移動
				charZahyou();
				float test2 = _local.localScale.x + 0.1f * Time.deltaTime;
				_local.localScale = new Vector2(test2, test2);
				break;
			case 3: //完了
				break;
			default:
				break;
		}
	}
	void charZahyou() {
		transform.localPosition = Vector3.MoveTowards(transform.localPosition, _target, 1.0f*Time.deltaTime);
		
		float _nokori = Vector3.Distance (transform.localPosition, _target);
		
		if (0.01 > _nokori) { //移動終了（目標値へ到達）
			// From the KurumaToraku spawn y of -3.25, the drive covers 2.96 units in about 3 s and
			// ends near scale 1.3.
			Destroy (this.gameObject);
		}
	}
	public void ToraStop() {
		// Step 3 has no action in Update, and nothing in this class leaves it, so the car stays in
		// place and size.
		_ugoki = 3;
		_char_animator.SetInteger("Ugoki", 1);
	}
}
