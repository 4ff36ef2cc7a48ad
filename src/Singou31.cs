/*
 * Cycles a character animator through three timed poses, UgokiC 0, 2 and 1, for 5, 2 and 10
 * seconds scaled by GameManager.HukidaSpeed. Other scripts can hold a fixed pose through
 * Set_ugoki. Update ticks _timeCnt, and charTimeCnt calls charUgoki when it runs out.
 */
using UnityEngine;

public class Singou31 : MonoBehaviour {
    int _ugoki;
    Animator _char_animator;
    float _timeCnt;

    void Awake() {
        _char_animator = transform.Find("CharSprite").GetComponent<Animator>();
    }

    void Start () {
        // Starts the loop half a second after Start; syoki is called by its name string.
        Invoke("syoki", 0.5f);
    }
    void syoki() {
        _ugoki = 0;
        charUgoki();
    }
    void Update () {
        if (_timeCnt > 0) {
            charTimeCnt();
        }
    }
    void charUgoki() {
        int UgokiC = 0;
        switch (_ugoki) {
            // 待機
            case 0:
                UgokiC = 0;
                _ugoki = 1;
                _timeCnt = 5;
                break;
            // 横線1
            case 1:
                UgokiC = 2;
                _ugoki = 2;
                _timeCnt = 2;
                break;
            // 待機
            case 2:
                UgokiC = 1;
                _ugoki = 0;
                _timeCnt = 10;
                break;
            // States 3, 4 and 5 show UgokiC 0, 1 and 2 and set no timer, so the pose holds until
            // Set_ugoki is called again; Set_ugoki(1) restarts the loop.
            case 3:
                UgokiC = 0;
                break;
            case 4:
                UgokiC = 1;
                break;
            case 5:
                UgokiC = 2;
                break;
            // States 6 to 9 show UgokiC 0 and also hold.
            case 6:
                break;
            case 7:
                break;
            case 8:
                break;
            case 9:
                break;

            default:
                break;
        }

        if (_timeCnt != 0) { _timeCnt *= GameManager.HukidaSpeed; }
        _char_animator.SetInteger("Ugoki", UgokiC);
    }
    void charTimeCnt() {
        _timeCnt -= Time.deltaTime;
        if (_timeCnt < 0) {
            _timeCnt = 0;
            charUgoki();
        }
    }
    public int Get_ugoki() {
        return _ugoki;
    }
    public void Set_ugoki(int n) {
        _ugoki = n;
        _timeCnt = 0;
        charUgoki();
    }
}
