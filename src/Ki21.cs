/*
 * Plays a two-state tap animation and releases 26Hatinosu and 30Mushi, one per tap. syoki runs
 * after GameManager.Wait, restores the state from CharUgoki[21], arms _mushi from Item21[0] and
 * arms _hatinosu from Item21[1]. State 0 shows animation 0 and waits in 1. A tap in state 1 plays
 * SE14, releases at most one object, shows 1 and returns to state 0 after 0.8 s.
 */
using UnityEngine;

public class Ki21 : MonoBehaviour
{

private int _ugoki;
Animator _char_animator;

GameManager _gameManager;//連続タップ対策用

//移動
float _timeCnt = 0;

Karasu8 _karasu8;

bool _hatinosu;
bool _mushi;

    void Awake()
    {
        _char_animator = transform.Find("CharSprite").GetComponent<Animator>();
        _gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        _karasu8 = GameObject.Find ("8Karasu").GetComponent<Karasu8> ();
    }

    // Start is called before the first frame update
    void Start()
    {
        Invoke("syoki", GameManager.Wait);
    }

    void syoki()
    {
        _ugoki = DateManager.CharUgoki[21];
        
        if(DateManager.Item21[0] == 1){
            _mushi = true;
        }
        else{
            _mushi = false;
        }
        if(DateManager.Item21[1] == 1){
            _hatinosu = true;
        }
        else{
            _hatinosu = false;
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
                SingletonMonoBehaviour<AudioManager>.Instance.PlaySE ("SE14");
                // The nest comes first and is saved as dropped, so it drops only once.
                if(_hatinosu){
                    GameObject.Find("26Hatinosu").GetComponent<Hatinosu26>().Set_ugoki(1);
                    _hatinosu =false;
                    DateManager.Item21[1] = 0;
                }
                else if(_mushi){
                //虫を出す
                    GameObject.Find("30Mushi").GetComponent<Mushi30>().Set_ugoki(1);
                    _mushi =false;
                    DateManager.Item21[0] = 0;
                    // Unlike the nest, this release also saves CharUgoki[30] as 2.
                    DateManager.CharUgoki[30] = 2;
                }
                
                charUgoki = 1;
                _ugoki = 0;
                
                // Taps during these 0.8 s are ignored because state 0 doesn't answer them.
                _timeCnt = 0.8f;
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
