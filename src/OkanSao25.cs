/*
 * Runs a short timed animation chain for a character with a rod sprite. It idles in state 0 after
 * a delay of GameManager.Wait until another object calls Set_ugoki(1). Steps 1 to 3 each switch
 * the body animation, name the next step and set a countdown scaled by HukidaSpeed, toggle the
 * child Sao2 animator, and at step 2 move Boushi24 to its state 2. Step 4 hands control to Okan25
 * with Set_ugoki(0) and parks here, because this class has no tap handler.
 */
using UnityEngine;
public class OkanSao25 : MonoBehaviour
{
    int _ugoki;

    Animator _char_animator;
    Animator _hukidashi_animator;
    GameManager _gameManager;
    float _timeCnt;

    void Awake()
    {
        _char_animator = transform.Find("CharSprite").GetComponent<Animator>();
        _hukidashi_animator = transform.Find("HukidashiSprite").GetComponent<Animator>();
        _gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
    }

    void Start()
    {
        Invoke("syoki", GameManager.Wait);
    }
    void syoki()
    {
        _ugoki = 0;
        charUgoki();
    }
    // Update is called once per frame
    void Update()
    {
        if (_timeCnt > 0f)
        {
            charTimeCnt();
        }
    }

    /// <summary>
    /// Each step sets the body animation n2 and bubble n1; steps that set no timer (0 and 4) leave
    /// the chain parked.
    /// </summary>
    void charUgoki()
    {
        int n1 = 0;
        int n2 = 0;

        switch (_ugoki)
        {
            case 0://ｵｶﾝ
                n1 = 0;
                n2 = 0;
                break;
            case 1:
                n1 = 0;
                n2 = 1;
                _ugoki = 2;
                _timeCnt = 1.5f;
                // The child Sao2 animator is switched to 1 here and back to 0 in step 3, about 0.7
                // seconds before step 4, with HukidaSpeed applied.
                transform.Find("Sao2").GetComponent<Animator>().SetInteger("Ugoki", 1);
                break;

            case 2://突然
                n1 = 0;
                n2 = 2;
                _ugoki = 3;
                _timeCnt = 2f;
                GameObject.Find("24Boushi").GetComponent<Boushi24>().Set_ugoki(2);
                break;

            case 3:
                n1 = 0;
                n2 = 3;
                _ugoki = 4;
                _timeCnt = 0.7f;
                transform.Find("Sao2").GetComponent<Animator>().SetInteger("Ugoki", 0);
                break;

            case 4:
                n1 = 0;
                n2 = 0;
                // Leaves _ugoki at 4 with no timer, so nothing more happens until Set_ugoki is
                // called again.
                GameObject.Find("25Okan").GetComponent<Okan25>().Set_ugoki(0);
                break;

            default:
                break;
        }
        if (_timeCnt != 0)
        {
            // For example, with HukidaSpeed 2, step 1's 1.5 seconds becomes 3 seconds.
            _timeCnt = _timeCnt * GameManager.HukidaSpeed;
        }

        _char_animator.SetInteger("Ugoki", n2);
        _hukidashi_animator.SetInteger("Ugoki", n1);
    }

    void charTimeCnt()
    {
        _timeCnt -= Time.deltaTime;
        if (_timeCnt < 0f)
        {
            _timeCnt = 0f;
            charUgoki();
        }
    }

    public int Get_ugoki()
    {
        return _ugoki;
    }
    public void Set_ugoki(int n)
    {
        // Clearing the timer cancels any pending step, so calling this mid-chain restarts from the
        // given step at once.
        _ugoki = n;
        _timeCnt = 0;
        charUgoki();
    }
}
