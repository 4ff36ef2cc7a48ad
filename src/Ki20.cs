/*
 * Plays a two-state tap animation and hands out up to two one-time releases, 16Ishi first and
 * 29Mushi second. syoki runs after GameManager.Wait and restores the state from CharUgoki[20]. It
 * reads _mushi from Item20[0], where 1 means still to release, and _ishi from Item20[1], where 1
 * means already released. A tap in state 1 plays SE14, shows animation 1 and sets a 0.8 s timer
 * back to state 0, during which taps are ignored.
 */
using UnityEngine;

public class Ki20 : MonoBehaviour
{

private int _ugoki;
Animator _char_animator;

GameManager _gameManager;//連続タップ対策用

//移動
float _timeCnt = 0;

Karasu8 _karasu8;

bool _mushi;
bool _ishi;

Ishi16 _ishi16;

    void Awake()
    {
        _char_animator = transform.Find("CharSprite").GetComponent<Animator>();
        _gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        _karasu8 = GameObject.Find ("8Karasu").GetComponent<Karasu8> ();
        _ishi16 = GameObject.Find ("16Ishi").GetComponent<Ishi16> ();
    }

    // Start is called before the first frame update
    void Start()
    {
        Invoke("syoki", GameManager.Wait);
    }

    void syoki()
    {
        _ugoki = DateManager.CharUgoki[20];
        
        if(DateManager.Item20[0] == 1){
            _mushi = true;
        }
        else{
            _mushi = false;
        }
        if(DateManager.Item20[1] == 1){
            _ishi = true;
        }
        else{
            _ishi = false;
        }
        
        charUgoki();
    }

    // Update is called once per frame
    void Update()
    {
        if(_timeCnt > 0) {
            charTimeCnt(); 
        }
    }

    //キャラの動き--------------------------------------------------
    void charUgoki()
    {
        int charUgoki = 0;

        /*0:待機1
        　1:虫取り網が入る (３秒)
        */

        switch( _ugoki){
            case 0:
                charUgoki = 0;
                
                _ugoki = 1;
                break;

            case 1:
                charUgoki = 1;
                
                _ugoki = 0;
                
                _timeCnt = 0.8f;
                
                
                SingletonMonoBehaviour<AudioManager>.Instance.PlaySE ("SE14");
                // Each tap releases at most one object. With Item20 of {1, 0}, the first tap calls
                // Set_ugoki(1) on 16Ishi, the next tap after the timer calls it on 29Mushi, and
                // later taps only animate.
                if(!_ishi){
                    //石を出す
                    _ishi = true;
                    Ishi16 ishi16 = GameObject.Find("16Ishi").GetComponent<Ishi16>();
                    ishi16.Set_ugoki(1);
                    // Saving Item20[1] as 1 and CharUgoki[16] as 8 keeps the stone released after
                    // a restart.
                    DateManager.Item20[1] = 1;
                    DateManager.CharUgoki[16] = 8;
                }
                else if(_mushi){
                //虫を出す
                    GameObject.Find("29Mushi").GetComponent<Mushi29>().Set_ugoki(1);
                    _mushi =false;
                    DateManager.Item20[0] = 0;
                    DateManager.CharUgoki[29] = 2;
                }
                break;
        }

        
        _char_animator.SetInteger ("Ugoki", charUgoki);
    }

    void charTimeCnt(){
        _timeCnt -= Time.deltaTime;
        if(_timeCnt < 0){
            _timeCnt = 0;
            charUgoki();
        }
    }
    
    //外部から動かす
    public void TapSilide_SendMasege()
    {
        switch( _ugoki){
            case 1:
                charUgoki();
                break;
        }
    }
}
