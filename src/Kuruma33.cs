/*
 * Spawns cars into two lanes under this object, each after a delay picked from the frame time.
 * KurumaStart queues one car per lane through Next_Start, and the scheduled upPut or downPut picks
 * a prefab cached in Awake, parents the copy here and sets it at its lane's spawn point. KurumaUp
 * and KurumaDown call Next_Start again when a car finishes, so each lane keeps producing cars.
 */
using UnityEngine;

public class Kuruma33 : MonoBehaviour {

	/// <summary>
	/// Local z shared by both lanes. Each upPut or downPut adds 0.0001 first, so the third car from
	/// either lane gets z 0.0003.
	/// </summary>
	private float _kasanari;
	private GameObject _prefab1, _prefab2, _prefab3, _prefab4, _prefab5;

	// Use this for initialization
	void Awake () {
		_prefab1 = Resources.Load("Prefabs/Games/KurumaUp1") as GameObject;
		_prefab2 = Resources.Load("Prefabs/Games/KurumaUp2") as GameObject;
		_prefab3 = Resources.Load("Prefabs/Games/KurumaUp3") as GameObject;
		
		_prefab4 = Resources.Load("Prefabs/Games/KurumaDown1") as GameObject;
		_prefab5 = Resources.Load("Prefabs/Games/KurumaDown2") as GameObject;

	}

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void Next_Start(bool chk) {
		// The frame time, scaled and truncated, picks one of three delays. A value truncating to
		// 2,000,000 leaves remainder 2, which gives 7 seconds.
		int num = (int)(Time.deltaTime * 100000000) % 3;
		float time = 0;
		switch (num) {
			case 0: time = 0.5f; break;
			case 1: time = 4000*0.001f; break;
			case 2: time = 7000*0.001f; break;
			default: break;
		}
		if (chk) {
			// Invoke looks the method up by name, so renaming upPut or downPut stops spawning
			// without a compile error.
			Invoke("upPut", time);
		} else {
			Invoke("downPut", time);
		}
	}
	
	void upPut() {
		int num = (int)(Time.deltaTime * 100000000) % 3;
		
		_kasanari += 0.0001f;
		GameObject _prefab0;
		Vector3 _pos;
		switch (num) {
			case 0:
				_prefab0 = _prefab1;
				_pos = new Vector3(6.07f, -3.25f, _kasanari);
				break;
			case 1:
				_prefab0 = _prefab2;
				_pos = new Vector3(6.07f, -3.25f, _kasanari);
				break;
			case 2:
				_prefab0 = _prefab3;
				_pos = new Vector3(6.07f, -3.25f, _kasanari);
				break;
			default:
				_prefab0 = _prefab1;
				_pos = new Vector3(6.07f, -3.25f, _kasanari);
				break;
		}
		GameObject prefab0 = Instantiate(_prefab0, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
		// Setting the parent keeps the world position, so the local spawn point is applied only
		// after parenting.
		prefab0.transform.parent = this.gameObject.transform;
		prefab0.transform.localPosition = _pos;
	}
	
	void downPut() {
		int num = (int)(Time.deltaTime * 100000000) % 2;
		
		_kasanari += 0.0001f;
		GameObject _prefab0;
		Vector3 _pos;
		switch (num) {
			case 0:
				_prefab0 = _prefab4;
				_pos = new Vector3(4.35f, -6.14f, _kasanari);
				break;
			case 1:
				_prefab0 = _prefab5;
				_pos = new Vector3(4.35f, -6.14f, _kasanari);
				break;
			default:
				_prefab0 = _prefab4;
				_pos = new Vector3(4.35f, -6.14f, _kasanari);
				break;
		}
		GameObject prefab0 = Instantiate(_prefab0, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
		prefab0.transform.parent = this.gameObject.transform;
		prefab0.transform.localPosition = _pos;
	}
	
	public void KurumaToraku() {
		// Loaded on every call and placed at the up-lane spawn point, reusing _kasanari without
		// raising it.
		GameObject _prefab0 = Resources.Load("Prefabs/Games/KurumaTora") as GameObject;
		GameObject prefab0 = Instantiate(_prefab0, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
		prefab0.transform.parent = this.gameObject.transform;
		prefab0.transform.localPosition = new Vector3(6.07f, -3.25f, _kasanari);
	}

	public void KurumaStart() {
		Next_Start(true);
		Next_Start(false);
	}
}
