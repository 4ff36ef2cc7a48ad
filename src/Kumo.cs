/*
 * Moves the object along its local x toward -13.18 at one of three speeds. On arrival it jumps
 * back to x 38 and picks a new speed. Until syoki runs 0.5 s after Start, _speed is 0, so Update
 * leaves the object in place.
 */
using UnityEngine;

public class Kumo : MonoBehaviour
{

//気の移動
bool _hou;
float _speed;
Vector3 _target;


    // Start is called before the first frame update
    void Start()
    {
       Invoke("syoki", 0.5f);
    }

    void syoki(){
         
        // The speed index comes from the frame time; for example, a scaled value of 1666670 leaves
        // remainder 2, which gives speed 0.8.
        int a = (int)(Time.deltaTime * 100000000) % 3;
        switch( a){
            case 0:
                _speed = 0.1f;
                break;
            case 1:
                _speed = 0.5f;
                break;
            case 2:
                _speed = 0.8f;
                break;
        }
        _target = new Vector3( -13.18f, transform.localPosition.y ,transform.localPosition.z);
    }

    // Update is called once per frame
    void Update()
    {
            charZahyou();
    }

    void charZahyou()
    {
        transform.localPosition = Vector3.MoveTowards(transform.localPosition, _target, _speed * Time.deltaTime);//一定のスピードで移動
        var distance = Vector3.Distance(transform.localPosition, _target);
        if (0.01 > distance)
        {
            transform.localPosition = new Vector3( 38.0f, transform.localPosition.y ,transform.localPosition.z);
            syoki();
        }
    }
}
