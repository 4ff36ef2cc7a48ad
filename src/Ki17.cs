/*
 * Toggles the sprite animator between values 0 and 1 on taps. syoki runs after GameManager.Wait,
 * restores the state from DateManager.CharUgoki[17] and runs it. State 0 shows 0 and waits in 1. A
 * tap in state 1 plays SE14, shows 1 and starts a 0.8 s timer that returns the object to state 0.
 * Taps during that timer are ignored because only state 1 answers them.
 */
using UnityEngine;

public class Ki17 : MonoBehaviour
{

private int _ugoki;
Animator _char_animator;

GameManager _gameManager;//連続タップ対策用

//移動
float _timeCnt = 0;

Karasu8 _karasu8;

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
        _ugoki = DateManager.CharUgoki[17];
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
        　1:花リンが入る (３秒)
        */

        switch( _ugoki){
            case 0:
                charUgoki = 0;
                
                _ugoki = 1;
                break;

            case 1:
                SingletonMonoBehaviour<AudioManager>.Instance.PlaySE ("SE14");
                charUgoki = 1;
                
                _ugoki = 0;
                
                // Unlike Karasu8, this timer is not scaled by HukidaSpeed.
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
