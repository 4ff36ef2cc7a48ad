/*
 * Runs one character as a state machine held in _ugoki. Each call to charUgoki handles the current
 * state, picks the character and speech-bubble animator values, and sets the next state along with
 * either a move target or a countdown. Update advances whichever of the two is pending and calls
 * charUgoki again when it finishes, so states chain until one waits for input.
 * TapSilide_SendMasege and Set_ugoki are the outside entry points that push the machine on.
 * Resting states write _ugoki and a spot index into DateManager, and syoki restores both after the
 * start delay.
 */
using UnityEngine;

public class Karasu8 : MonoBehaviour
{

/// <summary>
/// Current state: even values 0-8 are the five resting spots, the odd value after each is the state
/// that waits there for a tap, and values from 10 up are walks, timed steps and the special
/// sequence.
/// </summary>
private int _ugoki;
Animator _char_animator;
Animator _hukidashi_animator;

/// <summary>
/// TapOk is called when the object settles in a resting state or finishes state 17.
/// TapNo(gameObject) is called when a walk or the game-over branch starts.
/// </summary>
GameManager _gameManager;//連続タップ対策用

//移動
float _speed = 5.0f;//スピード
/// <summary>
/// Vector3.zero means no move is pending, so Update runs charZahyou only while this is nonzero, and
/// a destination of exactly the origin cannot be used.
/// </summary>
Vector3 _target;
Vector3 _myPosition;
/// <summary>
/// Countdown in seconds before the next charUgoki call. It is drained only while no move is
/// pending, and charUgoki scales it by GameManager.HukidaSpeed when a state sets it.
/// </summary>
float _timeCnt = 0;

bool[] _kirakira;

Huurin22 _huurin22;

int _kiNam;//気の人数

int _houMax = 2;//方向転換最大数
/// <summary>
/// Counts turn-backs in states 21, 24 and 27 and is reset to 0 by states 3, 5 and 7. With _houMax
/// at 2, the pause-and-turn pair runs twice before the loop ends.
/// </summary>
int _houCnt = 0;//方向転換回数
/// <summary>
/// Set true by states 20, 21, 24 and 27 and false by 9, 22, 25, 28 and 30. It picks the walk frame
/// (2 or 3) and the resting frame (1 or 14), and it decides in states 23, 26 and 29 whether a tap
/// moves on or turns back.
/// </summary>
bool _yaji = false;//イヤイヤ

    /// <summary>
    /// Looks up the child animators and the scene objects by name, so each of them must exist.
    /// _myPosition keeps the starting local position, which later serves as the home coordinates
    /// for spot 0 and state 14.
    /// </summary>
    void Awake()
    {
        _char_animator = transform.Find("CharSprite").GetComponent<Animator>();
        _hukidashi_animator = transform.Find("HukidashiSprite").GetComponent<Animator>();
        
        //エリアトップ上の初期位置（親に対する）
        _myPosition = transform.localPosition;

        _gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        _huurin22 = GameObject.Find("22Huurin").GetComponent<Huurin22>();
    }

    // Start is called before the first frame update
    void Start()
    {
        // Defers syoki by GameManager.Wait seconds, so state and position are read from
        // DateManager only after that delay.
        Invoke("syoki", GameManager.Wait);
    }

    void syoki()
    {
        // Restores the saved state. Resting states save their own number, and the special sequence
        // saves 19.
        _ugoki = DateManager.CharUgoki[8];

        // Item8 is a spot index: 0 is home at _myPosition, and 1-4 are the fixed x values that
        // states 10-13 walk to. A value outside 0-4 leaves the position unchanged.
        switch(DateManager.Item8){
            case 0:
                transform.position = new Vector3(_myPosition.x, _myPosition.y, _myPosition.z);
                break;
            case 1:
                transform.position = new Vector3(12.80f, _myPosition.y, _myPosition.z);
                break;
            case 2:
                transform.position = new Vector3(17.65f, _myPosition.y, _myPosition.z);
                break;
            case 3:
                transform.position = new Vector3(21.42f, _myPosition.y, _myPosition.z);
                break;
            case 4:
                transform.position = new Vector3(27.48f, _myPosition.y, _myPosition.z);
                break;
        }

        // Runs the restored state once. A saved resting state re-saves itself, calls TapOk and
        // moves on to its tap-waiting state.
        charUgoki();

        // Only case 17 writes this array. It is allocated after the first charUgoki call, which
        // works because none of the states the shown code saves (0, 2, 4, 6, 8, 19) reaches case
        // 17 on that call.
        _kirakira = new bool[1];

    }

    // Update is called once per frame
    void Update()
    {
        // Moving takes priority, so a leftover timer is not drained until the target has been
        // reached.
        if(_target != Vector3.zero) {
            charZahyou();
        }
        else if(_timeCnt > 0) {
            charTimeCnt(); 
        }
    }

    //キャラの動き--------------------------------------------------
    void charUgoki()
    {
        // Both values are sent to the two animators at the end. If _ugoki matches no case, nothing
        // else changes and both animators get 0.
        int charUgoki = 0;
        int huki = 0;

        /*
         0:止（前・下）（東）
         1:止（前・下）（東）弱
         2:歩（前）（西）
         3:歩（前）（西）弱
         4:歩（前）（北西）
         5:歩（前）（北西）弱
         6:歩（前）（北東）
         7:歩（前）（北東）弱
         8:歩（前）（南）
         9:歩（前）（南）弱
         10:止（上）（北）
         11:歩（上）（北西）
         12:歩（上）（北）
         13:歩（上）（北東）
         5:止（上）（北）じたばた
         
        吹き出し
         0:なし
         1:！
         10:あっち行け
         */

        switch( _ugoki){
            // Home rest: saves state 0 and spot 0, re-enables taps and waits in state 1 with no
            // timer.
            case 0://通常
                DateManager.CharUgoki[8] = _ugoki;
                DateManager.Item8 = 0;
                _gameManager.TapOk();

                huki = 0;
                charUgoki = 1;//止（下）
                
                _ugoki = 1;
                break;
            
            // A tap at home shows bubble 10 and counts down 3 s back to state 0. A tap during that
            // countdown goes to 20 instead.
            case 1://通常　呼び出し
            
                huki = 10; //あっち行け!
                charUgoki = 1;//止（下）
            
                _timeCnt = 3.0f;

                _ugoki = 0;
            
                    _kiNam = 1;
                break;
            
            
            
            // Resting states 2, 4, 6 and 8 share one pattern: save the state and a spot index of
            // 1-4, call TapOk, choose the standing frame from _yaji, and wait in the next odd
            // state.
            case 2://左へ
                DateManager.CharUgoki[8] = _ugoki;
                DateManager.Item8 = 1;
                _gameManager.TapOk();
            
                huki = 0;
                if(_yaji) charUgoki = 1;//止下
                else charUgoki = 14;//止（上）（北）
                
                _ugoki = 3;
                break;

            // A tap at spot 1 enters the turn-back loop through 21 after 0.1 s, with the turn
            // counter reset.
            case 3://左へ　呼び出し
                huki = 0;
                charUgoki = 1;//止（下）
                
                _timeCnt = 0.1f;
                
                _ugoki = 21;
                
                _houCnt = 0;
                
                _kiNam = 2;
                break;
            
            
            case 4://右へ
                DateManager.CharUgoki[8] = _ugoki;
                DateManager.Item8 = 2;
                _gameManager.TapOk();
            
                huki = 0;
                if(_yaji) charUgoki = 1;//止下
                else charUgoki = 14;//止（上）（北）
                
                _ugoki = 5;
                break;

            case 5://右へ　呼び出し
                huki = 0;
                charUgoki = 1;//止（下）
                _timeCnt = 0.1f;
                
                _ugoki = 24;
                
                _houCnt = 0;
                
                _kiNam = 3;
                break;
                
                
            case 6://基地下
                DateManager.CharUgoki[8] = _ugoki;
                DateManager.Item8 = 3;
                _gameManager.TapOk();
            
                huki = 0;
                if(_yaji) charUgoki = 1;//止下
                else charUgoki = 14;//止（上）（北）
                _ugoki = 7;
                break;

            // A tap at spot 3 branches on _huurin22's state: 0 leads through 18 to the game-over
            // path, and any other value leads into the turn-back loop through 27.
            case 7:
                if(_huurin22.Get_ugoki() == 0){//花リンを取っていれば
                    huki = 3;
                    charUgoki = 4;//歩西へ（弱）
                    _timeCnt = 2.0f;
                    _ugoki = 18;
                }
                else{//花リンを取っていなければ
                    huki = 0;
                    charUgoki = 1;//止（下）
                    _timeCnt = 0.1f;
                    
                    _ugoki = 27;
                
                    _houCnt = 0;
                
                    _kiNam = 4;
                }
                break;
                
                
            case 8://ポストの前
                DateManager.CharUgoki[8] = _ugoki;
                DateManager.Item8 = 4;
                _gameManager.TapOk();
            
                huki = 0;
                if(_yaji) charUgoki = 1;//止下
                else charUgoki = 14;//止（上）（北）
                _ugoki = 9;
                break;
                
            // At spot 4, a _huurin22 state of 0 starts the special sequence through 15. Otherwise
            // the character shows bubble 9 for 3 s and returns to 8, which saves again; a tap
            // during those 3 s goes to 30.
            case 9:
                if(_huurin22.Get_ugoki() == 0){//花リンを取っていれば
                    huki = 3;
                    charUgoki = 5;//歩南へ（弱）
                    _timeCnt = 2.0f;
                    _ugoki = 15;
                }
                else{//花リンを取っていなければ
                    huki = 9;//あー、あった！
                    charUgoki = 13;//止（上）（北東）
                    _timeCnt = 3.0f;
                    _ugoki = 8;
                    _yaji = false;
                    _kiNam = 5;
                }
                break;




            // States 10-13 each play SE2, disable taps and walk one spot further along home, 1, 2,
            // 3, 4, landing in that spot's resting state. State 14 walks from spot 4 back home.
            case 10://基地下 呼び出し
                SingletonMonoBehaviour<AudioManager>.Instance.PlaySE ("SE2");
                _gameManager.TapNo(gameObject);//タップNG
                
                huki = 0;
                if(_yaji) charUgoki = 2;
                else charUgoki = 3;
                _ugoki = 2;
                // charZahyou detects arrival, clears _target and then runs the state set here,
                // state 2.
                _target = new Vector3(12.80f, _myPosition.y, _myPosition.z);
                break;

            case 11://左へ　呼び出し
                SingletonMonoBehaviour<AudioManager>.Instance.PlaySE ("SE2");
                _gameManager.TapNo(gameObject);//タップNG
            
                huki = 0;
                if(_yaji) charUgoki = 2;
                else charUgoki = 3;
                _ugoki = 4;
                _target = new Vector3(17.65f, _myPosition.y, _myPosition.z);
                break;
                
            case 12://右へ　呼び出し
                SingletonMonoBehaviour<AudioManager>.Instance.PlaySE ("SE2");
                _gameManager.TapNo(gameObject);//タップNG
            
                huki = 0;
                if(_yaji) charUgoki = 2;
                else charUgoki = 3;
                _ugoki = 6;
                _target = new Vector3(21.42f, _myPosition.y, _myPosition.z);
                break;

            case 13://基地下 呼び出し
                SingletonMonoBehaviour<AudioManager>.Instance.PlaySE ("SE2");
                _gameManager.TapNo(gameObject);//タップNG
            
                huki = 0;
                if(_yaji) charUgoki = 2;
                else charUgoki = 3;
                _ugoki = 8;
                _target = new Vector3(27.48f, _myPosition.y, _myPosition.z);
                break;
                
            case 14:
                _gameManager.TapNo(gameObject);//タップNG
                huki = 0;
                if(_yaji) {
                    charUgoki = 2;//歩（下）
                } 
                else charUgoki = 3;//止（下）
                _ugoki = 0;
                _target = new Vector3(_myPosition.x, _myPosition.y, _myPosition.z);
                break;


            //特別---------------------------------------------
            case 15://(弱）
                // The slower speed of 3 applies to the walks set by 15 and 16, and state 17
                // restores it to 5.
                SingletonMonoBehaviour<AudioManager>.Instance.PlaySE ("SE2");
                _speed = 3.0f;
                _gameManager.TapNo(gameObject);//タップNG
                
                huki = 0;
                charUgoki = 3;
                _ugoki = 16;
                _target = new Vector3(25.24f, -2.78f, _myPosition.z);
                break;
                
            case 16:
                // This rewrites the saved CharUgoki entries 1, 22 and 6, and sets this object's
                // own entry to 19 with Item8 0, so a restart restores state 19 at home.
                GameObject.Find("1Moguo").GetComponent<Moguo1>().Set_ugoki(4);
                
                huki = 0;
                charUgoki = 3;
                _ugoki = 17;
                _target = new Vector3(22.82f, -2.50f, _myPosition.z);
                DateManager.CharUgoki[1] = 5;//起こす前のモグオ
                DateManager.CharUgoki[22] = 2;//発見者
                DateManager.CharUgoki[6] = 9;//飼い主
                
                DateManager.CharUgoki[8] = 19;
                DateManager.Item8 = 0;
                break;

            case 17:
                // Reached from both 16 and 18. It re-enables taps, walks home and then runs 19 on
                // arrival.
                _gameManager.TapOk();
                _speed = 5.0f;
                huki = 0;
                charUgoki = 7;//止（北）（じたばた）
                _ugoki = 19;
                _target = new Vector3(_myPosition.x, _myPosition.y, _myPosition.z);
                
                _huurin22.Set_ugoki(2);
                
                _kirakira[0] = true;
                break;

            case 18:
                // Game-over branch from state 7. It saves 19 and spot 0 before GameOver(2) and
                // sets the walk to 22.82, -2.50, which leads into state 17 when reached.
                _gameManager.TapNo(gameObject);//タップNG
                huki = 0;
                charUgoki = 2;
                _ugoki = 17;
                _target = new Vector3(22.82f, -2.50f, _myPosition.z);
                
                DateManager.CharUgoki[8] = 19;
                DateManager.Item8 = 0;
                
                _gameManager.GameOver(2);
                break;
                
             case 19:
                huki = 0;
                charUgoki = 1;
                _ugoki = 1;
                
                // Sets the animator of the 32Su child sprite to 1, then waits in state 1 like the
                // home rest, without saving or calling TapOk.
                GameObject.Find("32Su/CharSprite").GetComponent<Animator>().SetInteger ("Ugoki", 1);
                break;




case 20://警戒中　うごかす
                huki = 7;
                charUgoki = 4;//歩（西）
                _timeCnt = 1.0f;
                
                _ugoki = 10;
                
                _yaji = true;
                break   ;
            // States 21 and 22 alternate every 1.5 s. Trace: 21 (_houCnt 0 to 1), 22, 21 (1 to 2),
            // 22, then 21 with _houCnt at 2 takes the else branch and rests at 2 again after 0.1
            // s.
            case 21://左へ走っていたが引き返した　方向転換
                if(_houCnt < _houMax){
                    _houCnt++;
                    huki = 10;
                    charUgoki = 1;//止（下）
                    _ugoki = 22;
                    _timeCnt = 1.5f;
                    _yaji = true;
                }
                else{
                    huki = 0;
                    charUgoki = 11;//左へ
                    _ugoki = 2;
                    _timeCnt = 0.1f;
                }
                break;
                
            case 22://左へ走っていたが引き返した
                huki = 9;
                charUgoki = 1;//止（下）
                
                _ugoki = 21;   
                _timeCnt = 1.5f;
                _yaji = false;
                break;
                
            // A tap during the loop lands here. Because 21 sets _yaji true before handing over to
            // 22, and 22 clears it, a tap while waiting in 22 continues to spot 2 through 11. A
            // tap while waiting in 21 after 22 returns home through 14. Either way the step runs
            // after 1 s.
            case 23://どっちに行くかで迷う
                if(_yaji) {
                    _ugoki = 11;
                    huki = 7;
                    charUgoki = 4;//止（下）
                }
                else{
                    _ugoki = 14;
                    huki =8;
                    charUgoki = 5;//歩（下）
                }
                _timeCnt = 1.0f;
                break;
                
           // Same loop at spot 2: state 26 continues to spot 3 through 12 or falls back to spot 1
           // through 10, and the else branch rests again at 4.
           case 24://右へ走っていたが引き返した　方向転換
                if(_houCnt < _houMax){
                    _houCnt++;
                    huki = 10;
                    charUgoki = 1;//止（下）
                    _ugoki = 25;
                    _timeCnt = 1.5f;
                    _yaji = true;
                }
                else{
                    huki = 0;
                    charUgoki = 11;//左へ
                    _ugoki = 4;
                    _timeCnt = 0.1f;
                }
                break;
                
            case 25://左へ走っていたが引き返す
                huki = 9;
                charUgoki = 1;//止（下）
                _ugoki = 24;   
                _timeCnt = 1.5f;
                
                _yaji = false;
                break;
                
            case 26://どっちに行くかで迷う
                if(_yaji) {
                    _ugoki = 12;
                    huki = 7;
                    charUgoki = 4;//止（下）
                }
                else{
                    _ugoki = 10;
                    huki =8;
                    charUgoki = 5;//歩（下）
                }
                _timeCnt = 1.0f;
                break;
                
            // Same loop at spot 3: state 29 continues to spot 4 through 13 or falls back to spot 2
            // through 11, and the else branch rests again at 6.
            case 27://右へ走っていたが引き返した　方向転換
                if(_houCnt < _houMax){
                    _houCnt++;
                    huki = 10;
                    charUgoki = 1;//止（下）
                    _ugoki = 28;
                    _timeCnt = 1.5f;
                    _yaji = true;
                }
                else{
                    huki = 0;
                    charUgoki = 11;//左へ
                    _ugoki = 6;
                    _timeCnt = 0.1f;
                }
                break;
                
            case 28://右へ走っていたが引き返した
                huki = 9;
                charUgoki = 1;//止（下）
                
                _ugoki = 27;   
                _timeCnt = 1.5f;
                _yaji = false;
                break;
                
            case 29://どっちに行くかで迷う
                if(_yaji) {
                    _ugoki = 13;
                    huki = 7;
                    charUgoki = 4;//止（下）
                }
                else{
                    _ugoki = 11;
                    huki =8;
                    charUgoki = 5;//歩（下）
                }
                _timeCnt = 1.0f;
                break;


            // A tap during the 3 s wait of state 9's else branch lands here; state 12 then walks
            // back to spot 3 and rests at 6.
            case 30://東へ帰る
                huki = 8;
                charUgoki = 5;//歩（下）
                _timeCnt = 1.0f;
                
                _ugoki = 12;
                
                _yaji = false;
                break;
        }
        
        // Timers are scaled once, right after a state sets them; for example, a 1.5 s turn with
        // HukidaSpeed at 2 waits 3 s. Walks are scaled separately by IdouSpeed.
        if(_timeCnt != 0){//マンガの速さ対策
            _timeCnt *= GameManager.HukidaSpeed;
        }
        _char_animator.SetInteger ("Ugoki", charUgoki);
        _hukidashi_animator.SetInteger ("Ugoki", huki);
    }
    
    void charZahyou()
    {
        // The step per frame is _speed × IdouSpeed × deltaTime; for example, 5 × 1 × 0.02 gives
        // 0.1 units, and MoveTowards stops at the target without passing it.
        transform.position = Vector3.MoveTowards(transform.position, _target, _speed * GameManager.IdouSpeed* Time.deltaTime);//一定のスピードで移動
        var distance = Vector3.Distance(transform.position, _target);
        // _target is cleared before charUgoki, so the next state can set a fresh target, and
        // movement stops if it doesn't.
        if(0.01 > distance){
            _target = Vector3.zero;
            charUgoki();
        }
    }
    
    void charTimeCnt(){
        _timeCnt -= Time.deltaTime;
        // Fires only once the countdown drops below zero. The value is reset to 0 first so the
        // state that runs next can start its own timer.
        if(_timeCnt < 0){
            _timeCnt = 0;
            charUgoki();
        }
    }
    
    //外部から動かす
    public void TapSilide_SendMasege()
    {
        // Taps are ignored while walking. The odd waiting states 1-9 run their own step. State 0
        // exists only during the home countdown and 8 only during state 9's wait, so those two and
        // the turn loops are redirected to 20, 30, 23, 26 or 29 first. Any other state ignores the
        // tap.
        if(_target == Vector3.zero){
            switch( _ugoki){
                case 1:
                case 3:
                case 5:
                case 7:
                case 9:
                    charUgoki();
                    break;
                
                case 0:
                    _ugoki = 20;
                    charUgoki();
                    break;
                case 21:
                case 22:
                    _ugoki = 23;
                    charUgoki();
                    break;
                case 24:
                case 25:
                    _ugoki = 26;
                    charUgoki();
                    break;
                case 27:
                case 28:
                    _ugoki = 29;
                    charUgoki();
                    break;
                case 8:
                    _ugoki = 30;
                    charUgoki();
                    break;
            }
        }
    }



    //状態取得
    public int Get_ugoki(){
        return _ugoki;
    }
    //状態設定
    public void Set_ugoki(int n){
        // Advances one spot along home, 1, 2, 3, 4, home. An n of 10-14 is taken only if the
        // current state is the resting or waiting state of the spot before it; for example, 12 is
        // taken from 4 or 5. Otherwise _ugoki stays as it is, but the pending timer is still
        // dropped and the current state runs at once.
        switch(n){
            case 10:
                if(_ugoki == 0 || _ugoki == 1){
                    _ugoki =n;
                }
                break;
            case 11:
                if(_ugoki == 2 || _ugoki == 3){
                    _ugoki =n;
                }
                break;
            case 12:
                if(_ugoki == 4 || _ugoki == 5){
                    _ugoki =n;
                }
                break;
            case 13:
                if(_ugoki == 6 || _ugoki == 7){
                    _ugoki =n;
                }
                break;
            case 14:
                if(_ugoki == 8 || _ugoki == 9){
                    _ugoki =n;
                }
                break;
        }
        _timeCnt = 0;
        charUgoki();
    }




}
