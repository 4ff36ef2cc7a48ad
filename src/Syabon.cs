/*
 * A bubble that picks a random size, speed and destination in Awake, drifts toward it each frame
 * and destroys itself on arrival.
 */
using UnityEngine;

public class Syabon : MonoBehaviour {
    float _scaleSpeed;
    float _scaleMax;
    float _upSpeed;
    float _yokohaba;
    float _maxY;
    Vector3 _target;

    void Awake() {
        float ran = Random.Range(0.1f, 1f);
        transform.localScale = new Vector2(ran, ran);
        _upSpeed = Random.Range(0.3f, 1.5f);
        // The destination is a local position, relative to the parent: x within ±0.4 and y between
        // 1 and 2.5.
        _target = new Vector3(Random.Range(-0.4f, 0.4f), Random.Range(1f, 2.5f),0);
    }

    void Start () {

	}

	void Update () {
        transform.localPosition = Vector3.MoveTowards(transform.localPosition, _target, _upSpeed * Time.deltaTime);

        float d = Vector3.Distance(transform.localPosition, _target);
        if (0.01 > d) {
            Destroy(gameObject);
        }
    }
}
