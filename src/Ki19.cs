/*
 * Plays a two-state tap animation and releases the 28Mushi object once. syoki runs after
 * GameManager.Wait, restores the state from DateManager.CharUgoki[19] and arms _mushi when Item19
 * is 1. State 0 shows animation 0 and waits in 1. A tap in state 1 plays SE14, shows 1 and returns
 * to state 0 after 0.8 s. The first such tap with _mushi set calls Set_ugoki(1) on 28Mushi.
 */
using UnityEngine;

public class Ki19 : MonoBehaviour
{

private int _ugoki;
Animator _char_animator;

GameManager _gameManager;//連続タップ対策用

//移動
float _timeCnt = 0;

Karasu8 _karasu8;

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
        _ugoki = DateManager.CharUgoki[19];
        
        // Any Item19 value other than 1 leaves the release disarmed.
        if(DateManager.Item19 == 1){
            _mushi = true;
        }
        else{
            _mushi = false;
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
                // The flag and Item19 are both cleared and CharUgoki[28] is saved as 2, so neither
                // a later tap nor a restart through syoki releases it again.
                if(_mushi){
                //虫を出す
                    GameObject.Find("28Mushi").GetComponent<Mushi28>().Set_ugoki(1);
                    _mushi =false;
                    DateManager.Item19 = 0;
                    DateManager.CharUgoki[28] = 2;
                }
                
                charUgoki = 1;
                _ugoki = 0;
                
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
