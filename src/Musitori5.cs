/*
 * Runs one scene character as a numbered state machine held in _ugoki. Awake caches its two
 * animators, the GameManager and the Boushi24 and four insect components; syoki, delayed by
 * GameManager.Wait, restores the saved state, flags and standing spot from DateManager. Each
 * charUgoki call handles one state: it picks the body and speech-bubble animation numbers, names
 * the next state, and starts either a walk (_target) or a countdown (_timeCnt). Update advances
 * whichever is active and calls charUgoki again on arrival or expiry, while taps and other
 * characters' Set_ugoki calls jump into chosen states.
 */
using UnityEngine;
public class Musitori5 : MonoBehaviour
{
    /// <summary>
    /// Current state number; most cases of charUgoki overwrite it with the next state, so its value
    /// tells what will run on the next arrival, timer expiry or tap.
    /// </summary>
    int _ugoki;
    /// <summary>
    /// Base walking speed in units per second, multiplied by GameManager.IdouSpeed in charZahyou.
    /// </summary>
    float _speed = 1.5f;

    /// <summary>
    /// The CharSprite animator receives n2 and the HukidashiSprite animator receives n1 at the end
    /// of every charUgoki step.
    /// </summary>
    Animator _char_animator;
    Animator _hukidashi_animator;

    GameManager _gameManager;

    /// <summary>
    /// Walk destination; Vector3.zero means no walk is pending, so Update and the tap handler treat
    /// any non-zero value as walking.
    /// </summary>
    Vector3 _target;
    /// <summary>
    /// Starting local position; its y and z are reused for every walk target so the character only
    /// moves along x.
    /// </summary>
    Vector3 _myPosition;
    /// <summary>
    /// Countdown in seconds; a positive value means a timer is running, and charUgoki scales each
    /// newly set value by GameManager.HukidaSpeed.
    /// </summary>
    float _timeCnt;

    Boushi24 _boushi24;

    Mushi27 _mushi27;
    Mushi28 _mushi28;
    Mushi29 _mushi29;
    Mushi30 _mushi30;


    /// <summary>
    /// Whether the talk with Boushi24 has happened; mirrored to DateManager.Item5[4] so it survives
    /// a reload.
    /// </summary>
    bool _boushiChk;


    /// <summary>
    /// One flag per insect 27, 28, 29 and 30 in that order, mirrored to DateManager.Item5[0..3];
    /// musiCntChk needs all four set.
    /// </summary>
    bool[] _mushi = new bool[4];

    /// <summary>
    /// Rounds taken by the alternating loops 61/62 and 65/66; each loop ends once this reaches
    /// _houMax, so two rounds run before returning.
    /// </summary>
    int _houCnt;
    int _houMax = 2;

    /// <summary>
    /// Branch selector: in states 10 to 12 it picks body animation 9 instead of 10, and in 63 and
    /// 67 it picks which spot to walk to next.
    /// </summary>
    bool _yaji;

    /// <summary>
    /// Every lookup uses a fixed object name; if one is missing GameObject.Find returns null and
    /// the GetComponent call throws.
    /// </summary>
    void Awake()
    {
        _char_animator = transform.Find("CharSprite").GetComponent<Animator>();
        _hukidashi_animator = transform.Find("HukidashiSprite").GetComponent<Animator>();
        // Captured before syoki may move the object, so later targets keep the original y and z.
        _myPosition = transform.localPosition;
        _gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();

        _boushi24 = GameObject.Find("24Boushi").GetComponent<Boushi24>();

        _mushi27 = GameObject.Find("27Mushi").GetComponent<Mushi27>();
        _mushi28 = GameObject.Find("28Mushi").GetComponent<Mushi28>();
        _mushi29 = GameObject.Find("29Mushi").GetComponent<Mushi29>();
        _mushi30 = GameObject.Find("30Mushi").GetComponent<Mushi30>();
    }

    void Start()
    {
        // syoki runs GameManager.Wait seconds later; until then _ugoki is 0 with no timer or
        // target, so Update does nothing.
        Invoke("syoki", GameManager.Wait);
        
    }
    //データ読み込み
    void syoki()
    {
        // Restores the state saved under index 5 and runs it at once; for example a saved 20
        // re-saves the spot, calls TapOk and goes on to wait in 21.
        _ugoki = DateManager.CharUgoki[5];
        charUgoki();

        //Dateからムシがあるかどうかのチェック 0がない。1がある
        for (int i = 0; i < 4; i++)
        {
            // A zero entry means the insect is not yet caught; any other value counts as caught.
            if (DateManager.Item5[i] == 0)
            {
                _mushi[i] = false;
            }
            else
            {
                _mushi[i] = true;
            }
        }
        if (DateManager.Item5[4] == 0)
        {
            _boushiChk = false;

        }
        else
        {
            _boushiChk = true;
        }
        // Item5[5] holds the spot index 0 to 4 written by states 20, 22, 24, 26 and 52; the x
        // values match those states' walk targets, and any other index leaves the object where it
        // is.
        switch (DateManager.Item5[5])
        {
            case 0:
                transform.position = new Vector3(13.82f, _myPosition.y, _myPosition.z);
                break;
            case 1:
                transform.position = new Vector3(16.41f, _myPosition.y, _myPosition.z);
                break;
            case 2:
                transform.position = new Vector3(20.52f, _myPosition.y, _myPosition.z);
                break;
            case 3:
                transform.position = new Vector3(28.29f, _myPosition.y, _myPosition.z);
                break;
            case 4:
                transform.position = new Vector3(12.7f, _myPosition.y, _myPosition.z);
                break;
            default:
                break;
        }
        
    }


    /// <summary>
    /// Walking takes precedence: the timer does not count down while a target is set, and with
    /// neither active the character waits for a tap or Set_ugoki.
    /// </summary>
    void Update()
    {
        if (_target != Vector3.zero)//移動
        {
            charZahyou();
        }
        else if (_timeCnt > 0f)//時間
        {
            charTimeCnt();
        }
    }

    /// <summary>
    /// Cases that set neither a timer nor a target leave the machine parked until
    /// TapSilide_SendMasege or Set_ugoki; an unknown state falls to default and shows animation 0
    /// on both sprites.
    /// </summary>
    void charUgoki()
    {
        int n1 = 0;
        int n2 = 0;
        switch (_ugoki)
        {
            // Parks in state 1, which the tap handler accepts.
            case 0://待機
                n1 = 0;
                n2 = 1;
                _ugoki = 1;
                break;

            case 1://ぼっちに近づく
                // Goes ahead only when Boushi24 is in its state 0 or the talk already happened;
                // otherwise bubble 1 shows and after 2 seconds state 0 parks the machine in state
                // 1 again.
                if (_boushi24.Get_ugoki() == 0 || _boushiChk)
                {
                    if (!_boushiChk)
                    {
                        // First talk: flags are saved and the state stays 1, so after 1.5 seconds
                        // case 1 runs again, now takes the else branch, and after 5 more seconds
                        // state 2 parks in 1.
                        n1 = 13;
                        n2 = 2;
                        _ugoki = 1;
                        _timeCnt = 1.5f;
                        _boushiChk = true;
                        DateManager.Item5[4] = 1;//ぼっち話したかどうかのチェック
                        DateManager.Hinto[2] = 1;
                    }
                    else
                    {
                        n1 = 11;
                        n2 = 4;
                        _ugoki = 2;
                        _timeCnt = 5f;
                    }

                }
                else
                {
                    n1 = 1;
                    n2 = 1;
                    _ugoki = 0;
                    _timeCnt = 2f;
                }
                break;

            case 2:
                n1 = 0;
                n2 = 1;
                _ugoki = 1;
                break;


            case 3://小枝を探す
                n1 = 16;
                n2 = 3;
                _ugoki = 0;
                _timeCnt = 2f;
                break;

            // Walks to x 13.39; arrival runs state 5.
            case 4://ぼっちの前に
                n1 = 0;
                n2 = 5;
                _ugoki = 5;
                _target = new Vector3(13.39f, _myPosition.y, _myPosition.z);
                break;
            case 5://小枝を渡す
                n1 = 0;
                n2 = 7;
                _ugoki = 6;
                _timeCnt = 1f;
                // Boushi24 is moved to its state 4 and the same value is saved in CharUgoki[24] so
                // a reload restores it.
                GameObject.Find("24Boushi").GetComponent<Boushi24>().Set_ugoki(4);
                DateManager.CharUgoki[24] = 4;
                DateManager.Hinto[3] = 1;
                break;

            case 6:
                n1 = 0;
                n2 = 6;
                _ugoki = 20;
                // Walks back to the starting x; arrival runs state 20.
                _target = new Vector3(_myPosition.x, _myPosition.y, _myPosition.z);
               break;


            case 10://ムシ27
                // TapNo here is paired with the TapOk that the arrival states 20, 22, 24 and 26
                // call once the walk ends.
                _gameManager.TapNo(gameObject);
                n1 = 0;
                n2 = 10;
                _ugoki = 20;
                _target = new Vector3(13.82f, _myPosition.y, _myPosition.z);
                //出した虫を捕まえるか、入っていた虫を逃がすか
                if (_yaji)
                {
                    n2 = 9;
                }
                else
                {
                    n2 = 10;
                }
                break;

            case 11://ムシ28
                _gameManager.TapNo(gameObject);
                n1 = 0;
                //出した虫を捕まえるか、入っていた虫を逃がすか
                if (_yaji)
                {
                    n2 = 9;
                }
                else
                {
                    n2 = 10;
                }

                // Arrival at x 16.41 runs state 22, which saves spot 1.
                _ugoki = 22;
                _target = new Vector3(16.41f, _myPosition.y, _myPosition.z);
                break;

            case 12://ムシ29
                _gameManager.TapNo(gameObject);
                n1 = 0;
                //出した虫を捕まえるか、入っていた虫を逃がすか
                if (_yaji)
                {
                    n2 = 9;
                }
                else
                {
                    n2 = 10;
                }

                _ugoki = 24;
                _target = new Vector3(20.52f, _myPosition.y, _myPosition.z);
                break;

            // Unlike states 10 to 12, the body animation here is always 9 regardless of _yaji.
            case 13://ムシ30
                _gameManager.TapNo(gameObject);
                n1 = 0;
                n2 = 9;
                _ugoki = 26;
                _target = new Vector3(28.29f, _myPosition.y, _myPosition.z);
                break;

            case 20://タッチを戻す
                // Saves the state number itself (20), so a reload re-runs this case and lands in
                // 21 again.
                DateManager.CharUgoki[5] = _ugoki;
                DateManager.Item5[5] = 0;
                _gameManager.TapOk();
                n1 = 0;
                n2 = 11;
                _ugoki = 21;
                break;

            // Tapped while parked in 21: the insect is caught only if Mushi27 is in its state 4.
            case 21:
                
                if (_mushi27.Get_ugoki() == 4)
                {
                    _gameManager.TapNo(gameObject);
                    //ムシがいるとき
                    n1 = 7;
                    n2 = 19;
                    // After 2 seconds state 46 walks to the catch point, and arrival there runs
                    // 31; _mushi[0] is already set, so 31's count includes this insect.
                    _timeCnt = 2f;
                    _ugoki = 46;
                    _mushi27.Set_ugoki(6);
                    _mushi[0] = true;
                    DateManager.Hinto[4] = 1;
                }
                else
                {
                    //ムシがいない時
                    n1 = 19;
                    n2 = 11;
                    // After 3 seconds state 20 runs again and parks in 21 for another tap.
                    _timeCnt = 3f;
                    _ugoki = 20;
                }
                
                break;


            case 22:
                DateManager.CharUgoki[5] = _ugoki;
                DateManager.Item5[5] = 1;
                _gameManager.TapOk();
                n1 = 0;
                n2 = 11;
                _ugoki = 23;
                break;

            case 23:
                if (_mushi28.Get_ugoki() == 4)
                {
                    _gameManager.TapNo(gameObject);
                    //ムシがいるとき
                    n1 = 8;
                    n2 = 20;
                    _ugoki = 47;
                    _timeCnt = 2f;
                    _mushi28.Set_ugoki(6);
                    _mushi[1] = true;
                    DateManager.Hinto[4] = 1;
                }
                else
                {
                    //ムシがいない
                    _houCnt = 0;
                    n1 = 0;
                    n2 = 11;
                    _timeCnt = 0.1f;
                    // With no catch, after 0.1 seconds the alternating loop 61/62 starts, ending
                    // back in 22.
                    _ugoki = 61;
                }
                break;

            case 24:
                DateManager.CharUgoki[5] = _ugoki;
                DateManager.Item5[5] = 2;
                _gameManager.TapOk();
                n1 = 0;
                n2 = 11;
                _ugoki = 25;
                break;

            case 25:
                if (_mushi29.Get_ugoki() == 4)
                {
                    _gameManager.TapNo(gameObject);
                    //ムシがいるとき
                    n1 = 9;
                    n2 = 20;
                    _ugoki = 48;
                    _timeCnt = 2f;
                    _mushi29.Set_ugoki(6);
                    _mushi[2] = true;
                    DateManager.Hinto[4] = 1;
                }
                else
                {
                    //ムシがいない
                    _houCnt = 0;
                    n1 = 0;
                    n2 = 11;
                    _timeCnt = 0.1f;
                    // Same pattern as 23 but through the loop 65/66, which ends back in 24.
                    _ugoki = 65;
                }
                break;

            case 26:
                DateManager.CharUgoki[5] = _ugoki;
                DateManager.Item5[5] = 3;
                _gameManager.TapOk();
                n1 = 0;
                n2 = 11;
                _ugoki = 27;
                break;

            case 27:
                if (_mushi30.Get_ugoki() == 4)
                {
                    _gameManager.TapNo(gameObject);
                    //ムシがいるとき
                    n1 = 10;
                    n2 = 19;
                    _ugoki = 49;
                    _timeCnt = 2f;
                    _mushi30.Set_ugoki(6);
                    _mushi[3] = true;
                    DateManager.Hinto[4] = 1;
                }
                else
                {
                    //ムシがいない
                    n1 = 5;
                    n2 = 11;
                    _timeCnt = 3f;
                    _ugoki = 26;
                }

                break;

            //ゲームオーバー
            case 28:
                // Game-over sequence: after 2 seconds 29 walks to x 30.8 and arrival runs 30.
                n1 = 4;
                n2 = 12;
                _ugoki = 29;
                _timeCnt = 2f;
                break;

            case 29:
                n1 = 4;
                n2 = 9;
                _ugoki = 30;
                _target = new Vector3(30.8f, _myPosition.y, _myPosition.z);
                // GameOver is called when the walk starts, not on arrival; the argument is 4 while
                // Oyako9's state is below 13 and 5 otherwise.
                if(GameObject.Find("9Oyako").GetComponent<Oyako9>().Get_ugoki() < 13)
                {
                    _gameManager.GameOver(4);
                }else
                _gameManager.GameOver(5);
                break;

            case 30:
                n1 = 0;
                n2 = 0;
                // The collider is switched off and _ugoki stays 30, a state the tap handler
                // ignores, so the character stays put.
                gameObject.GetComponent<BoxCollider2D>().enabled = false;
                _gameManager.TapOk();
                break;


            case 31:
                // Catch at spot 27: Mushi27 goes to its state 5 and CharUgoki[27] = 7 plus
                // Item5[0] = 1 record it.
                SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE13");
                n1 = 0;
                n2 = 13;
                _timeCnt = 2f;
                _mushi27.Set_ugoki(5);
                //ムシが全員いるかのチェック
                if (musiCntChk())
                {
                    _ugoki = 50;
                }
                else
                {
                    _yaji = true;
                    _ugoki = 10;
                }
                DateManager.CharUgoki[27] = 7;
                DateManager.Item5[0] = 1;
                break;

            case 32:
                SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE13");
                n1 = 0;
                n2 = 14;
                _timeCnt = 2f;
                _mushi28.Set_ugoki(5);
                //ムシが全員いるかのチェック
                if (musiCntChk())
                {
                    _ugoki = 50;
                }
                else
                {
                    // States 32 to 34 clear _yaji, so the following state 11 or 12 uses body
                    // animation 10.
                    _yaji = false;
                    _ugoki = 11;
                }
                DateManager.CharUgoki[28] = 7;
                DateManager.Item5[1] = 1;
                break;

            case 33:
                SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE13");
                
                n1 = 0;
                n2 = 14;
                _timeCnt = 2f;
                _mushi29.Set_ugoki(5);
                //ムシが全員いるかのチェック
                if (musiCntChk())
                {
                    _ugoki = 50;
                }
                else
                {
                    _yaji = false;
                    _ugoki = 12;
                }
                DateManager.CharUgoki[29] = 7;
                DateManager.Item5[2] = 1;
                break;

            case 34:
                SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE13");
                n1 = 0;
                n2 = 13;
                _timeCnt = 2f;
                _mushi30.Set_ugoki(5);
                //ムシが全員いるかのチェック
                if (musiCntChk())
                {
                    _ugoki = 50;
                }
                else
                {
                    _yaji = false;
                    _ugoki = 13;
                }
                DateManager.CharUgoki[30] = 7;
                DateManager.Item5[3] = 1;
                break;

            case 40://ムシの話が終わった
                // Shows animations without changing _ugoki or starting a timer.
                n1 = 19;
                n2 = 11;
                break;


            // After 2 seconds state 42 parks in 43; each tap in 43 shows bubble 6 and returns to
            // 42 after 5 seconds, looping.
            case 41:
                n1 = 0;
                n2 = 16;
                _ugoki = 42;
                _timeCnt = 2f;
                break;

            case 42:
                n1 = 0;
                n2 = 16;
                _ugoki = 43;
                break;

            case 43:
                n1 = 6;
                n2 = 17;
                _ugoki = 42;
                _timeCnt = 5f;
                break;

            case 44:
                // After 2 seconds state 45 parks in 25, which waits for a tap.
                n1 = 0;
                n2 = 15;
                _ugoki = 45;
                _timeCnt = 2f;
                break;

            case 45:
                n1 = 0;
                n2 = 11;
                _ugoki = 25;
                break;


            // Walks to the catch point next to spot 27; states 47 to 49 do the same for 28 to 30,
            // and each arrival runs the matching state 31 to 34.
            case 46://ムシのいた場所に移動 27
                n1 = 0;
                n2 = 10;
                _ugoki = 31;
                _target = new Vector3(13.19f, _myPosition.y, _myPosition.z);
                break;

            case 47://28
                n1 = 0;
                n2 = 9;
                _ugoki = 32;
                _target = new Vector3(17.1f, _myPosition.y, _myPosition.z);
                break;

            case 48://29
                n1 = 0;
                n2 = 9;
                _ugoki = 33;
                _target = new Vector3(20.91f, _myPosition.y, _myPosition.z);
                break;

            case 49://30
                n1 = 0;
                n2 = 10;
                _ugoki = 34;
                _target = new Vector3(27.86f, _myPosition.y, _myPosition.z);
                break;

            //全員捕まった
            case 50:
                n1 = 15;
                n2 = 21;
                _ugoki = 51;
                _timeCnt = 2f;
                // GameOver(3) runs only while Oyako9's state is below 13; either way state 51
                // follows after 2 seconds.
                DateManager.Hinto[5] = 1;
                if (GameObject.Find("9Oyako").GetComponent<Oyako9>().Get_ugoki() < 13)
                {
                    _gameManager.GameOver(3);
                }
                break;

            case 51:
                _gameManager.TapOk();
                n1 = 0;
                n2 = 10;
                _ugoki = 52;
                // Arrival at x 12.7 runs 52, which saves spot 4 and the state 52 itself.
                _target = new Vector3(12.7f, _myPosition.y, _myPosition.z);
                break;

            case 52:
                DateManager.CharUgoki[5] = _ugoki;
                DateManager.Item5[5] = 4;
                n1 = 0;
                n2 = 24;
                _ugoki = 53;
                break;
            
            case 53:
                // Tapped in 53: bubble 14, and after 3 seconds 52 runs again and parks in 53.
                n1 = 14;
                n2 = 25;
                _ugoki = 52;
                _timeCnt = 3f;


                break;



            case 54:
                // After 2 seconds 55 walks to x 16.09, and arrival runs 56, which disables the
                // collider; _ugoki stays 56, which the tap handler ignores.
                n1 = 0;
                n2 = 22;
                _ugoki = 55;
                _timeCnt = 2f;
                break;

            case 55:
                n1 = 0;
                n2 = 23;
                _ugoki = 56;
                _target = new Vector3(16.09f, _myPosition.y, _myPosition.z);
                break;
            case 56:
                n1 = 0;
                n2 = 0;
                gameObject.GetComponent<BoxCollider2D>().enabled = false;

                break;

            case 57:
                // States 57 to 59 only set animations and leave _ugoki unchanged.
                n1 = 1;
                n2 = 1;
                break;

            case 58:
                n1 = 11;
                n2 = 4;
                break;

            case 59:
                n1 = 19;
                n2 = 11;
                break;

            case 60:
                // After 2 seconds state 20 saves spot 0 and parks in 21.
                n1 = 16;
                n2 = 11;
                _ugoki = 20;
                _timeCnt = 2f;
                break;
            //ハイタッチ


            case 64:
                // Reached by a tap during state 20; after 1 second state 11 walks to spot 28 with
                // body animation 9, because _yaji is true.
                n1 = 17;
                n2 = 11;
                _timeCnt = 1f;
                _ugoki = 11;
                _yaji = true;
                break;


            //全部紹介
            case 61:
                // Trace from _houCnt 0: 61 sets it to 1 and runs 62, 62 runs 61, which sets 2 and
                // runs 62 again, then 61 finds 2 not below 2 and returns to 22 after 0.1 seconds.
                if (_houCnt < _houMax)
                {
                    _houCnt++;
                    n1 = 19;
                    n2 = 11;
                    _ugoki = 62;
                    _timeCnt = 1.5f;
                    // _yaji is true while 62 is pending and false while 61 is pending, so a tap
                    // during the loop is routed by 63 according to which half it hit.
                    _yaji = true;
                }
                else
                {
                    n1 = 0;
                    n2 = 11;
                    _ugoki = 22;
                    _timeCnt = 0.1f;
                }
                break;

            case 62:
                n1 = 5;
                n2 = 11;
                _ugoki = 61;
                _timeCnt = 1.5f;
                _yaji = false;
                break;

            case 63:
                n2 = 11;
                // A tap right after 61 ran sends the character to spot 29; a tap right after 62
                // ran sends it to spot 27.
                if (_yaji)//29へ
                {
                    _ugoki = 12;
                    n1 = 17;
                }
                else//27
                {
                    _ugoki = 10;
                    n1 = 18;
                }
                _timeCnt = 1f;
                break;




            case 65:
                if (_houCnt < _houMax)
                {
                    _houCnt++;
                    n1 = 19;
                    n2 = 11;
                    _ugoki = 66;
                    _timeCnt = 1.5f;
                    _yaji = true;
                }
                else
                {
                    n1 = 0;
                    n2 = 11;
                    _ugoki = 24;
                    _timeCnt = 0.1f;
                }
                break;

            case 66:
                n1 = 5;
                n2 = 11;
                _ugoki = 65;
                _timeCnt = 1.5f;
                _yaji = false;
                break;

            case 67:
                n2 = 11;
                // As in 63: a tap right after 65 ran goes to spot 30 and one right after 66 ran
                // goes to spot 28.
                if (_yaji)//30へ
                {
                    _ugoki = 13;
                    n1 = 17;
                }
                else//28
                {
                    _ugoki = 11;
                    n1 = 18;
                }
                _timeCnt = 1f;
                break;


            case 68:
                // Reached by a tap during state 26; after 1 second state 12 walks to spot 29 with
                // body animation 10.
                n1 = 18;
                n2 = 11;
                _timeCnt = 1f;
                _ugoki = 12;
                _yaji = false;
                break;

            default:
                break;
        }

        if (_timeCnt != 0)
        {
            // For example, a 2 second timer with HukidaSpeed 0.5 becomes 1 second; states that set
            // no timer leave _timeCnt at 0 and are skipped.
            _timeCnt = _timeCnt * GameManager.HukidaSpeed;
        }


        _char_animator.SetInteger("Ugoki", n2);
        _hukidashi_animator.SetInteger("Ugoki", n1);
    }



    //ムシが全員揃っているかのチェック
    bool musiCntChk()
    {
        // Stops at the first uncaught insect; true only when every one of the four flags is set.
        bool chk = true;
        for(int i = 0; i < _mushi.Length; i++)
        {
            if (!_mushi[i])
            {
                chk = false;
                break;
            }
        }

        return chk;
    }



    void charZahyou()
    {
        // MoveTowards never overshoots the target; each frame moves at most _speed × IdouSpeed ×
        // deltaTime, for example 1.5 × 1 × 0.02 = 0.03 units.
        transform.position = Vector3.MoveTowards(transform.position, _target, _speed * GameManager.IdouSpeed * Time.deltaTime);
        float distance = Vector3.Distance(transform.position, _target);
        if (0.01 > distance)
        {
            // The target is cleared before charUgoki so the next state can set a new walk; if it
            // were cleared afterwards, that new target would be erased.
            _target = Vector3.zero;
            charUgoki();
        }
    }

    void charTimeCnt()
    {
        // Fires only once the value drops below zero, then clamps it to 0 so Update stops
        // counting.
        _timeCnt -= Time.deltaTime;
        if (_timeCnt < 0f)
        {
            _timeCnt = 0f;
            charUgoki();
        }
    }

    public void TapSilide_SendMasege()
    {
        // Taps are ignored during walks; states not listed below also ignore them.
        if (_target == Vector3.zero)
        {
            switch (_ugoki)
            {
                case 21:
                case 23:
                case 25:
                case 27:
                case 1:
                case 43:
                case 53:
                    // Clearing the timer makes a pending state run now: a tap during the 1.5
                    // second pause after the first Boushi talk jumps straight to the second talk.
                    _timeCnt = 0f;
                    charUgoki();
                    break;

                //制御中にタッチ
                case 20:
                    _timeCnt = 0f;
                    // A tap during the 3 second pause after a missed check at spot 27 (state 20
                    // pending) starts state 64.
                    _ugoki = 64;
                    charUgoki();
                    break;

                case 61:
                case 62:
                    _timeCnt = 0f;
                    _ugoki = 63;
                    charUgoki();
                    break;

                case 65:
                case 66:
                    _timeCnt = 0f;
                    _ugoki = 67;
                    charUgoki();
                    break;

                case 26:
                    _timeCnt = 0f;
                    _ugoki = 68;
                    charUgoki();
                    break;
                default:
                    break;
            }
        }

    }

    /// <summary>
    /// Other characters compare this value to decide their own steps.
    /// </summary>
    public int Get_ugoki()
    {
        return _ugoki;
    }
    public void Set_ugoki(int n)
    {
        // Clears the timer but not _target, so if the new state sets no target, a walk already
        // under way continues and its arrival runs whatever _ugoki holds then.
        _ugoki = n;
        _timeCnt = 0;
        charUgoki();
    }
}
