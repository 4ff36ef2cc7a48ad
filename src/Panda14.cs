/*
 * Runs one scene character as a numbered step machine. _ugoki holds the next step, and charUgoki
 * carries it out by setting animator values for the character and its speech bubble, plus either a
 * walk target or a countdown. Update moves the character toward _target or ticks _timeCnt, and
 * each one calls charUgoki again when it finishes, so steps chain until one sets neither. Taps
 * arrive through TapSilide_SendMasege, and other characters push steps through Set_ugoki. Progress
 * and the three balloon flags are read from and written back to DateManager arrays, and several
 * steps branch on other characters' _ugoki.
 */
using UnityEngine;

public class Panda14 : MonoBehaviour {
    int _ugoki;
    float _speed = 1;
    Animator _char_animator;
    Animator _hukidashi_animator;
    Animator _huusenAni;
    GameManager _gameManager;
    /// <summary>
    /// One flag per balloon item. huusenPut turns the number of set flags into the Huusen animator
    /// value, and step 11 ends the character's route once all three flags are false.
    /// </summary>
    bool[] _huusen = new bool[3];

    /// <summary>
    /// Walk destination. Vector3.zero means no walk is pending, and Update only ticks the timer
    /// while it is zero.
    /// </summary>
    Vector3 _target;
    /// <summary>
    /// Starting local position. Walk targets reuse its y and z and change only x.
    /// </summary>
    Vector3 _myPosition;
    /// <summary>
    /// Seconds left until the next step. A step that sets it also scales it by
    /// GameManager.HukidaSpeed, and it is not ticked while a walk is pending.
    /// </summary>
    float _timeCnt;

    Dameo0 _dameo0;
    DameoKanojyo4 _dameoKanojyo4;
    Oyako9 _oyako9;
    Musitori5 _musitori5;

    /// <summary>
    /// Looks up child and scene objects by name once. Each named object must exist when this runs,
    /// or the GetComponent call on the missing result throws.
    /// </summary>
    void Awake() {
        _char_animator = transform.Find("CharSprite").GetComponent<Animator>();
        _hukidashi_animator = transform.Find("HukidashiSprite").GetComponent<Animator>();
        _myPosition = transform.localPosition;
        _gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        _huusenAni = GameObject.Find("Huusen").GetComponent<Animator>();

        _dameo0 = GameObject.Find("0Dameo").GetComponent<Dameo0>();
        _dameoKanojyo4 = GameObject.Find("4DameoKanojyo").GetComponent<DameoKanojyo4>();
        _oyako9 = GameObject.Find("9Oyako").GetComponent<Oyako9>();
        _musitori5 = GameObject.Find("5Musitori").GetComponent<Musitori5>();
    }
    void Start() {
        // syoki is invoked by its name string after GameManager.Wait seconds, so renaming that
        // method needs this string changed too.
        Invoke("syoki", GameManager.Wait);
    }
    void syoki() {
        // Restores the saved step. The values 2, 0 and 18 also place the character at the x that
        // step expects; for example 2 puts it at x 8.86, and case 2 then leaves it waiting in
        // state 5. Any other value keeps the scene position.
        _ugoki = DateManager.CharUgoki[14];
        switch (DateManager.CharUgoki[14]) {
            case 2:
                transform.position = new Vector3(8.860f, _myPosition.y, _myPosition.z);
                break;
            case 0:
                transform.position = new Vector3(11.65f, _myPosition.y, _myPosition.z);
                break;
            case 18:
                transform.position = new Vector3(0.13f, _myPosition.y, _myPosition.z);
                break;
            default:
                break;
        }

        // Rebuilds the balloon flags from the saved Item14 entries, where only 1 counts as held,
        // before showing the count and running the restored step.
        for (int i = 0; i < 3; i++) {
            if (DateManager.Item14[i] == 1) {
                _huusen[i] = true;
            } else {
                _huusen[i] = false;
            }
        }
        huusenPut();
        charUgoki();
    }
    void Update() {
        // A pending walk takes priority, so the timer only counts down once the character has
        // arrived.
        if (_target != Vector3.zero) {
            charZahyou();
        } else if (_timeCnt > 0) {
            charTimeCnt();
        }
    }
    /// <summary>
    /// Each case picks UgokiC for the character animator and UgokiH for the bubble, sets the
    /// following step and usually either a walk target or a timer whose end calls this method
    /// again. Cases that set neither wait for a tap or a Set_ugoki call. Cases 18, 20, 30 and the
    /// default leave _ugoki unchanged.
    /// </summary>
    void charUgoki() {
        int UgokiC = 0;
        int UgokiH = 0;
        switch (_ugoki) {
            // 待機
            case 0:
                UgokiH = 0;
                UgokiC = 1;
                 _ugoki = 4;
                break;
            // 人影 左へ移動
            case 1:
                UgokiH = 0;
                UgokiC = 2;
                _ugoki = 2;
                _target = new Vector3(8.86f, _myPosition.y, _myPosition.z);
                DateManager.CharUgoki[14] = 2;
                break;
            // 人影 左待機
            case 2:
                UgokiH = 0;
                UgokiC = 1;
                _ugoki = 5;
                break;
            // 人影 右へ移動
            case 3:
                UgokiH = 0;
                UgokiC = 3;
                _ugoki = 0;
                _target = new Vector3(11.65f, _myPosition.y, _myPosition.z);
                DateManager.CharUgoki[14] = 0;
                break;
            // ほかの人影の行動を見る_右 カメレオン
            case 4:
                // The checks run in order and the first match wins, so a DameoKanojyo4 state of 0
                // outranks any Musitori5 state. Each match passes this object to TapNo, and the
                // route later reaches a TapOk call in step 9, 11 or 23.
                if (_dameoKanojyo4.Get_ugoki() == 0) {
                    // カメレオン持ち上げられてる時
                    _gameManager.TapNo(this.gameObject);
                    UgokiH = 4;
                    UgokiC = 7;
                    _ugoki = 7;
                    _timeCnt = 2;
                }
                else if(_dameoKanojyo4.Get_ugoki() == 5 || _dameo0.Get_ugoki() == 30) {
                    // カメレオンが脱走成功した時
                    _gameManager.TapNo(this.gameObject);
                    UgokiH = 3;
                    UgokiC = 7;
                    _ugoki = 7;
                    _timeCnt = 2;
                }
                else if (_musitori5.Get_ugoki() == 0) {
                    // カメレオンが見つかった時
                    _gameManager.TapNo(this.gameObject);
                    UgokiH = 7;
                    UgokiC = 7;
                    // This route runs 24, a walk to x 13.06, 22, a countdown, 23, a walk back to x
                    // 11.61 and then 0.
                    _ugoki = 24;
                    _timeCnt = 2;
                    _musitori5.Set_ugoki(57);
                } else if(_musitori5.Get_ugoki() == 2) {
                    // カメレオンが見つかった時 見せなかった
                    _gameManager.TapNo(this.gameObject);
                    UgokiH = 7;
                    UgokiC = 7;
                    _ugoki = 24;
                    _timeCnt = 2;
                    _musitori5.Set_ugoki(58);
                }
                else if (_musitori5.Get_ugoki() == 20) {
                    // カメレオンが見つかって走り去った時
                    _gameManager.TapNo(this.gameObject);
                    UgokiH = 7;
                    UgokiC = 7;
                    _ugoki = 26;
                    _timeCnt = 2;
                    _musitori5.Set_ugoki(59);
                } else if (_musitori5.Get_ugoki() == 52) {
                    // カメレオンが走って帰った時
                    _gameManager.TapNo(this.gameObject);
                    UgokiH = 7;
                    UgokiC = 7;
                    _ugoki = 21;
                    _timeCnt = 2;
                } else {
                    // No other character matched. The bubble shows for 3 seconds before scaling,
                    // then case 0 returns to waiting in state 4; a tap during that countdown goes
                    // to 27 instead.
                    _ugoki = 0;
                    UgokiH = 11;
                    UgokiC = 4;
                    _timeCnt = 3;
                }
                break;
            // ほかの人影の行動を見る_左
            case 5:
                if (_dameoKanojyo4.Get_ugoki() == 0) {
                    // カメレオン持ち上げられてる時
                    _gameManager.TapNo(this.gameObject);
                    UgokiH = 4;
                    UgokiC = 7;
                    _ugoki = 7;
                    _timeCnt = 2;
                } else if (_dameoKanojyo4.Get_ugoki() == 5 || _dameo0.Get_ugoki() == 30) {
                    // カメレオンが脱走成功した時
                    _gameManager.TapNo(this.gameObject);
                    UgokiH = 3;
                    UgokiC = 7;
                    _ugoki = 7;
                    _timeCnt = 2;
                } else if (_oyako9.Get_ugoki()==14) {
                    // クモが逃げて行った時
                    _gameManager.TapNo(this.gameObject);
                    // Spider route: the walk to x 8.4 happens in case 13, then case 14 clears
                    // balloon 1.
                    UgokiH = 5;
                    UgokiC = 7;
                    _ugoki = 13;
                    _timeCnt = 2;
                }else {
                    _ugoki = 2;
                    UgokiH = 10;
                    UgokiC = 4;
                    _timeCnt = 3;
                }
                break;
            // ほかの人に観察されてた時 右
            case 7:
                UgokiH = 0;
                // Chooses the walk animation by which side of x 9.45 the character is on before
                // walking to x 9.96. For example, from x 11.65 it uses UgokiC 2, and from 8.86 it
                // uses 3.
                if (transform.localPosition.x > 9.45f) {
                    UgokiC = 2;
                } else {
                    UgokiC = 3;
                }
                _ugoki = 8;
                _target = new Vector3(9.960f, _myPosition.y, _myPosition.z);
                break;
            // ほかの人に観察されてた時 右留まる
            case 8:
                UgokiH = 1;
                UgokiC = 5;
                // A DameoKanojyo4 state of 0 or 1 sends this character back right through case 9
                // and moves DameoKanojyo4 to step 10. Any higher state goes to case 10, which
                // takes balloon 0.
                if (_dameoKanojyo4.Get_ugoki() <= 1) {
                    _ugoki = 9;
                    _dameoKanojyo4.Set_ugoki(10);
                } else {
                    _ugoki = 10;
                }
                _timeCnt = 2;
                break;
            // SE 画面タップ許可 右
            case 9:
                _gameManager.TapOk();
                UgokiH = 0;
                UgokiC = 3;
                _ugoki = 0;
                _target = new Vector3(11.65f, _myPosition.y, _myPosition.z);
                break;
            // かめれおんが居た時 かめれおん脱走_右
            case 10:
                _dameoKanojyo4.Set_ugoki(11);
                UgokiH = 0;
                UgokiC = 6;
                _ugoki = 11;
                _timeCnt = 2;
                // Clears balloon 0 both in memory and in DateManager.Item14, and saves this and
                // other characters' steps, so the next syoki restarts this character at step 11.
                _huusen[0] = false;
                huusenPut();
                DateManager.Item14[0] = 0;
                DateManager.CharUgoki[14] = 11;
                DateManager.CharUgoki[4] = 9;
                // かめれおん 深い森
                DateManager.CharUgoki[0] = 48;
                _gameManager.HusenKakutei(1);
                break;
            // 脱走失敗_右
            case 11:
                // Reached after each balloon step. When all three balloons are gone, the route
                // ends by walking through 15, 16 and 17 to 18 with the BoxCollider2D disabled.
                // Otherwise the character returns right via case 3 after a 0.1 second wait, and
                // taps are allowed again.
                if (_huusen[0] == false && _huusen[1] == false && _huusen[2] == false) {
                    // カメレオン御用
                    UgokiH = 6;
                    UgokiC = 8;
                    _ugoki = 15;
                    _timeCnt = 2;
                    gameObject.GetComponent<BoxCollider2D>().enabled = false;
                } else {
                    // チェーンソー行動再開
                    UgokiH = 0;
                    UgokiC = 1;
                    _ugoki = 3;
                    _timeCnt = 0.1f;
                    _gameManager.TapOk();
                    // Saving 0 rather than 11 makes a reload start idle at x 11.65.
                    DateManager.CharUgoki[14] = 0;
                }
                break;
            // 脱走失敗_右 終わり
            case 12:
                UgokiH = 0;
                UgokiC = 3;
                _ugoki = 0;
                _target = new Vector3(11.65f, _myPosition.y, _myPosition.z);
                break;
            // かめれおんが居た時 かめれおん脱走_左
            case 13:
                UgokiH = 0;
                UgokiC = 2;
                _ugoki = 14;
                _target = new Vector3(8.400f, _myPosition.y, _myPosition.z);
                break;
            // 蜘蛛が逃げて行ったとき
            case 14:
                UgokiH = 0;
                UgokiC = 6;
                _ugoki = 11;
                _timeCnt = 2;
                _oyako9.Set_ugoki(16);
                _huusen[1] = false;
                huusenPut();
                DateManager.Item14[1] = 0;
                DateManager.CharUgoki[14] = 11;
                DateManager.CharUgoki[9] = 16;
                DateManager.CharUgoki[10] = 5;
                _gameManager.HusenKakutei(2);
                break;
            // 真ん中へ移動
            case 15:
                UgokiH = 0;
                UgokiC = 2;
                _ugoki = 16;
                _target = new Vector3(6.500f, _myPosition.y, _myPosition.z);
                // Walks through x 6.5 and 3.06 to 0.13, setting Singou31 to 3 here and back to 1
                // on the last leg.
                GameObject.Find("31Singou").GetComponent<Singou31>().Set_ugoki(3);
                break;
            // 真ん中待機
            case 16:
                UgokiH = 0;
                UgokiC = 10;
                _ugoki = 17;
                _target = new Vector3(3.06f, _myPosition.y, _myPosition.z);
                break;
            // 左へ移動
            case 17:
                UgokiH = 0;
                UgokiC = 9;
                _ugoki = 18;
                _target = new Vector3(0.13f, _myPosition.y, _myPosition.z);
                // Saving 18 makes syoki put the character straight at x 0.13 and rerun case 18.
                DateManager.CharUgoki[14] = 18;
                GameObject.Find("31Singou").GetComponent<Singou31>().Set_ugoki(1);
                break;
            // 画面静止
            case 18:
                UgokiH = 0;
                UgokiC = 0;
                // Stays in step 18, and EndlingStart is only called when DateManager.Hanashi is 0.
                if(DateManager.Hanashi == 0)
                    _gameManager.EndlingStart();
                break;
            // かめれおん逃げてる
            case 19:
                UgokiH = 0;
                UgokiC = 4;
                _huusen[0] = true;
                huusenPut();
                // Sets a fixed local position, then walks toward (0.13, -3.33); balloon 0 is
                // marked held again both here and in Item14.
                transform.localPosition = new Vector3(0.06f, -3, -4);
                _ugoki = 30;
                _target = new Vector3(0.13f, -3.33f, _myPosition.z);
                DateManager.Item14[0] = 1;
                break;
            // かめれおん逃げて終わり
            case 30:
                UgokiH = 0;
                UgokiC = 12;
                break;
            // 恥ずかしいダンゴムシ ダメ男
            case 20:
                // Takes balloon 0 without setting a next step, timer or walk, so the character
                // stays in step 20.
                UgokiH = 0;
                UgokiC = 6;
                _huusen[0] = false;
                huusenPut();
                DateManager.Item14[0] = 0;
                break;
            // 恥ずかしいダンゴムシ 逃げ出し
            case 21:
                UgokiH = 0;
                UgokiC = 6;
                _ugoki = 11;
                _timeCnt = 2;
                // Third balloon route: tells Musitori5 step 54, clears balloon 2, reports it with
                // HusenKakutei(3), then continues in case 11.
                _musitori5.Set_ugoki(54);
                _huusen[2] = false;
                huusenPut();
                DateManager.Item14[2] = 0;
                DateManager.CharUgoki[14] = 11;
                DateManager.CharUgoki[5] = 30;
                _gameManager.HusenKakutei(3);
                break;
            // 逃げられた！
            case 22:
                UgokiH = 1;
                UgokiC = 13;
                _ugoki = 23;
                _timeCnt = 2;
                _musitori5.Set_ugoki(3);
                break;
            // 逃げられた！終わり
            case 23:
                UgokiH = 0;
                UgokiC = 2;
                _ugoki = 0;
                // Returns right to x 11.61 and allows taps again; on arrival, case 0 sets state 4.
                _target = new Vector3(11.61f, _myPosition.y, _myPosition.z);
                _gameManager.TapOk();
                break;
            // 逃走したカメレオンが通った
            case 24:
                UgokiH = 0;
                UgokiC = 3;
                _ugoki = 22;
                _target = new Vector3(13.06f, _myPosition.y, _myPosition.z);
                break;
            // 見つかって逃走したカメレオンが通った
            case 25:
                UgokiH = 1;
                UgokiC = 13;
                _ugoki = 23;
                _timeCnt = 2;
                // Cases 26 and 25 follow the same path as 24 and 22, but tell Musitori5 step 60
                // instead of 3.
                _musitori5.Set_ugoki(60);
                break;
            // 見つかって逃走したカメレオンが通った
            case 26:
                UgokiH = 0;
                UgokiC = 3;
                _ugoki = 25;
                _target = new Vector3(13.06f, _myPosition.y, _myPosition.z);
                break;
            // 放置1
            case 27:
                // Tap while idle on the right: the bubble shows UgokiH 9 for the countdown, then
                // case 1 walks left to x 8.86 and saves 2.
                _ugoki = 1;
                UgokiH = 9;
                UgokiC = 4;
                 _timeCnt = 2;
                break;
            // 放置2
            case 28:
                // Tap while idle on the left: after the countdown, case 3 walks right to x 11.65
                // and saves 0.
                _ugoki = 3;
                UgokiH = 8;
                UgokiC = 4;
                _timeCnt = 2;
                break;

            default:
                break;

        }
        // Scales each newly set countdown by GameManager.HukidaSpeed; for example, 2 with a speed
        // of 1.5 waits 3 seconds. A timer still at 0 stays 0.
        if (_timeCnt != 0) { _timeCnt *= GameManager.HukidaSpeed; }
        _char_animator.SetInteger("Ugoki", UgokiC);
        _hukidashi_animator.SetInteger("Ugoki", UgokiH);
    }
    /// <summary>
    /// Sends how many balloons are held, 0 to 3, to the Huusen animator; for flags true, false,
    /// true it sends 2.
    /// </summary>
    void huusenPut() {
        int n = 0;
        for (int i = 0; i < _huusen.Length; i++) {
            if (_huusen[i]) {
                n++;
            }
        }
        _huusenAni.SetInteger("Ugoki", n);
    }
    void charZahyou() {
        // MoveTowards does not overshoot, so steps of _speed times IdouSpeed times frame time land
        // the character on the target. The walk is cleared before charUgoki runs, so a new target
        // set there is kept.
        transform.position = Vector3.MoveTowards(transform.position, _target, _speed * GameManager.IdouSpeed * Time.deltaTime);

        float d = Vector3.Distance(transform.position, _target);
        if (0.01 > d) {
            _target = Vector3.zero;
            charUgoki();
        }
    }
    void charTimeCnt() {
        // Counts down with frame time. Once the value drops below zero, it is clamped to 0 and the
        // next step runs, which may set a fresh timer.
        _timeCnt -= Time.deltaTime;
        if (_timeCnt < 0) {
            _timeCnt = 0;
            charUgoki();
        }
    }
    public void TapSilide_SendMasege() {
        // Taps are ignored mid-walk. Only the waiting states react: 4 and 5 recheck the other
        // characters, and 0 and 2 switch to the walk routes 27 and 28.
        if (_target == Vector3.zero) {
            switch (_ugoki) {
                case 4:
                    charUgoki();
                    break;
                case 5:
                    charUgoki();
                    break;
                case 0:
                    _ugoki = 27;
                    charUgoki();
                    break;
                case 2:
                    _ugoki = 28;
                    charUgoki();
                    break;
                default:
                    break;
            }
        }
    }
    public int Get_ugoki() {
        return _ugoki;
    }
    /// <summary>
    /// Lets other characters force a step. The countdown is cleared first, so an earlier timer
    /// cannot fire a second step, but a walk already in progress still ends with a charUgoki call.
    /// </summary>
    public void Set_ugoki(int n) {
        _ugoki = n;
        _timeCnt = 0;
        charUgoki();
    }
}
