/*
 * Runs another scene character with the same step machine: charUgoki carries out the step in
 * _ugoki and sets animator values plus a walk target or timer, and Update calls it again when
 * either finishes. syoki chooses the start: when GameManager.Get_move() is true, a scripted
 * sequence begins at 5, or at 20 with _endChk set; otherwise CharUgoki[3] is restored. Both
 * sequences talk through steps 6 to 11, spawning bubble prefabs and driving Singou31, then split
 * on _endChk. One walks off and calls opningEnd; the other hands Panda14 steps 19 and 20 and calls
 * EndlingEnd.
 */
using UnityEngine;

public class Syoujyo3 : MonoBehaviour {
    int _ugoki;
    float _speed = 1;
    Animator _char_animator;
    Animator _hukidashi_animator;
    GameManager _gameManager;

    Vector3 _target;
    Vector3 _myPosition;
    float _timeCnt;

    GameObject _prefab;
    GameObject _putObj;
    GameObject _panda;
    Singou31 _singou31;
    /// <summary>
    /// Set only by step 20 and cleared in syoki. It selects the ending branch in steps 12 and 13,
    /// the only places that use _panda14.
    /// </summary>
    bool _endChk;
    Panda14 _panda14;

    /// <summary>
    /// Number of bubbles each syabon call spawns.
    /// </summary>
    int _cntMax = 10;
    int _cnt;

    void Awake() {
        _char_animator = transform.Find("CharSprite").GetComponent<Animator>();
        _hukidashi_animator = transform.Find("HukidashiSprite").GetComponent<Animator>();
        _myPosition = transform.localPosition;
        _gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        // The bubble prefab is loaded once from Resources; syabonPut instantiates it under
        // _putObj, which is this object.
        _prefab = Resources.Load("Prefabs/Games/Syabon") as GameObject;
        _putObj = this.gameObject;
    }
    void Start () {
        Invoke("syoki", GameManager.Wait);
    }
    void syoki() {
        // Hanashi 1 starts at step 5 and any other value at step 20; either way this object is
        // passed to TapNo from the start.
        if (_gameManager.Get_move()) {
            if (DateManager.Hanashi == 1) {
                _ugoki = 5;
            } else {
                _ugoki = 20;
            }
            _gameManager.TapNo(this.gameObject);
        } else {
            _ugoki = DateManager.CharUgoki[3];
        }
        _endChk = false;
        charUgoki();
    }
    void Update () {
        if (_target != Vector3.zero) {
            charZahyou();
        } else if (_timeCnt > 0) {
            charTimeCnt();
        }
    }
    void charUgoki() {
        _cnt++;
        int UgokiC = 0;
        int UgokiH = 0;
        switch (_ugoki) {
            // 待機
            case 0:
                UgokiH = 0;
                UgokiC = 1;
                _ugoki = 1;
                break;
            // 流し台の前で喋る
            case 1:
                // A tap in state 1 shows the talk pose and bubbles for 2 seconds, then case 0
                // returns to state 1.
                UgokiH = 0;
                UgokiC = 2;
                _ugoki = 0;
                _timeCnt = 2;
                syabon();
                break;
            // 流し台の前で喋ってる
            case 2:
                // Steps 2 and 3 keep _ugoki and set a timer, so each repeats every scaled 2
                // seconds; step 4 sets no timer and holds.
                UgokiH = 1;
                UgokiC = 2;
                _timeCnt = 2;
                break;
            // おこ
            case 3:
                UgokiH = 2;
                UgokiC = 5;
                _timeCnt = 2;
                break;
            // ペットフードを楽しそうに作る時
            case 4:
                UgokiH = 0;
                UgokiC = 7;
                break;
            // 拒否して直後はじめから
            case 5:
                // Finds the Panda14 object and Singou31 for later steps; _panda14 itself is only
                // looked up in step 20.
                _panda = GameObject.Find("14Panda");
                _singou31 = GameObject.Find("31Singou").GetComponent<Singou31>();
                UgokiH = 0;
                UgokiC = 1;
                _ugoki = 6;
                _timeCnt = 2;
                _singou31.Set_ugoki(3);
                break;
            // おれは 喋る
            case 6:
                UgokiH = 0;
                UgokiC = 2;
                _ugoki = 7;
                _timeCnt = 2;
                syabon();
                break;
            // おれは 喋る
            case 7:
                UgokiH = 0;
                UgokiC = 1;
                _ugoki = 8;
                _timeCnt = 2;
                break;
            // 泡喋る
            case 8:
                UgokiH = 0;
                UgokiC = 2;
                _ugoki = 9;
                _timeCnt = 2;
                syabon();
                break;
            // 泡喋る
            case 9:
                UgokiH = 0;
                UgokiC = 1;
                _ugoki = 10;
                _timeCnt = 2;
                break;
            // スカンク おこ
            case 10:
                UgokiH = 1;
                UgokiC = 3;
                _ugoki = 11;
                _timeCnt = 2;
                _singou31.Set_ugoki(5);
                break;
            // ほうしゃ
            case 11:
                UgokiH = 0;
                UgokiC = 4;
                _ugoki = 12;
                // A 0.1 second timer runs step 12 almost at once after the Singou31 change.
                _timeCnt = 0.1f;
                _singou31.Set_ugoki(4);
                break;
            case 12:
                // With _endChk set, Panda14 is pushed to step 19 and the wait is 2 seconds instead
                // of 4. In both cases the Panda14 object is passed to TapNo.
                if (_endChk) {
                    _panda14.Set_ugoki(19);
                    _timeCnt = 2;
                }else {
                    _timeCnt = 4;
                }
                _gameManager.TapNo(_panda);
                UgokiH = 0;
                UgokiC = 4;
                _ugoki = 13;
                break;
            // 視線を逸らす
            case 13:
                _gameManager.TapNo(this.gameObject);
                UgokiH = 2;
                 // The ending branch goes to 21 with pose 6 and the opening branch to 14 with pose
                 // 5, both after 4 seconds.
                 if (_endChk) {
                    _ugoki = 21;
                    UgokiC = 6;
                }else {
                    _ugoki = 14;
                    UgokiC = 5;
                }
                _timeCnt = 4;
                break;
            // 枠外へ歩く
            case 14:
                UgokiH = 0;
                UgokiC = 7;
                _ugoki = 15;
                // The sound plays one second into the walk to x 6.18; kurumaSe is called by name.
                Invoke("kurumaSe", 1);
                _target = new Vector3(6.18f, _myPosition.y, _myPosition.z);
                GameObject.Find("33Kuruma").GetComponent<Kuruma33>().KurumaToraku();
                GameObject.Find("7Cat").GetComponent<Cat7>().Set_ugoki(7);
                break;
            // 走り終わり
            case 15:
                // Sets _ugoki to 0 and runs charUgoki at once, so case 0 applies pose 1 and leaves
                // _ugoki at 1, waiting for taps. This outer call then overrides the pose with
                // UgokiC 9 at the end of the method.
                _ugoki = 0;
                charUgoki();
                UgokiH = 0;
                UgokiC = 9;
                _gameManager.opningEnd();
                // GameObject.Find must locate KurumaTora(Clone), or the GetComponent call on its
                // result throws.
                GameObject.Find("KurumaTora(Clone)").GetComponent<KurumaTora>().ToraStop();
                GameObject.Find("7Cat").GetComponent<Cat7>().Set_ugoki(6);
                break;

            // パンダ嘘
            case 20:
                _panda14 = GameObject.Find("14Panda").GetComponent<Panda14>();
                _panda = GameObject.Find("14Panda");
                _singou31 = GameObject.Find("31Singou").GetComponent<Singou31>();
                _gameManager.TapNo(this.gameObject);
                UgokiH = 0;
                UgokiC = 1;
                _ugoki = 6;
                _timeCnt = 2;
                _endChk = true;
                break;
            // 終わり影退場
            case 21:
                UgokiH = 0;
                UgokiC = 8;
                _ugoki = 22;
                // Walks to x 0.83. On arrival, step 22 sends Panda14 to 20; after 3 seconds, step
                // 23 calls EndlingEnd and stays there.
                _target = new Vector3(0.83f, _myPosition.y, _myPosition.z);
                GameObject.Find("33Kuruma").GetComponent<Kuruma33>().KurumaToraku();
                GameObject.Find("7Cat").GetComponent<Cat7>().Set_ugoki(8);
                break;
            // 終わり走る
            case 22:
                UgokiH = 0;
                UgokiC = 10;
                _panda14.Set_ugoki(20);
                _ugoki = 23;
                _timeCnt = 3;
                break;
            // 終わり走る
            case 23:
                UgokiH = 0;
                UgokiC = 10;
                _gameManager.EndlingEnd();
                break;

            default:
                break;
        }
        // Scales each newly set countdown by GameManager.HukidaSpeed; a timer still at 0 stays 0.
        if (_timeCnt != 0) { _timeCnt *= GameManager.HukidaSpeed; }

        _char_animator.SetInteger("Ugoki", UgokiC);
        _hukidashi_animator.SetInteger("Ugoki", UgokiH);
    }
    void kurumaSe() {
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE7");
    }
    /// <summary>
    /// Schedules _cntMax bubble spawns 0.1 seconds apart, each through Invoke by name; with 10 they
    /// fire at 0, 0.1, up to 0.9 seconds.
    /// </summary>
    void syabon() {
        for (int i = 0; i < _cntMax; i++) {
            float time = i * 0.1f;
            Invoke("syabonPut", time);
        }
    }
    void syabonPut() {
        GameObject _clone = Instantiate(_prefab, new Vector3(0, 0.31f, 0.0f), Quaternion.identity) as GameObject;
        // The instance is parented to this character and placed at local (0, 0.31), and the bubble
        // then drifts from there toward its own local target.
        _clone.transform.parent = _putObj.transform;
        _clone.transform.localPosition = new Vector3(0, 0.31f, 0.0f);
    }

    void charZahyou() {
        transform.position = Vector3.MoveTowards(transform.position, _target, _speed * GameManager.IdouSpeed * Time.deltaTime);
        float d = Vector3.Distance(transform.position, _target);
        if (0.01 > d) {
            _target = Vector3.zero;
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
    /// <summary>
    /// Only state 1 reacts to a tap; all other states ignore it.
    /// </summary>
    public void TapSilide_SendMasege() {
        switch (_ugoki) {
            case 1:
                charUgoki();
                break;
            default:
                break;
        }
    }
    public int Get_ugoki() {
        return _ugoki;
    }
    /// <summary>
    /// Clears the countdown before running the given step, so an old timer cannot trigger an extra
    /// step.
    /// </summary>
    public void Set_ugoki(int n) {
        _ugoki = n;
        _timeCnt = 0;
        charUgoki();
    }
}
