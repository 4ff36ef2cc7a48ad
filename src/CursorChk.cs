/*
 * Moves this object to the world point under the first touch on frames where that touch begins or
 * moves.
 */
using UnityEngine;

public class CursorChk : MonoBehaviour {
 
    void Update () {
      if ( Input.touchCount == 0 ) {
      }else if ( Input.GetTouch(0).phase == TouchPhase.Began ) {
	tapMove ( Input.GetTouch(0).position );
      }else if ( Input.GetTouch(0).phase == TouchPhase.Moved ) {
	tapMove ( Input.GetTouch(0).position );
      }else if ( Input.GetTouch(0).phase == TouchPhase.Ended ) { 
      }
    }
    
    void tapMove (Vector2 xy) {
      // Storing the result in a Vector2 drops z, so the object is placed at z 0.
      Vector2 pos = Camera.main.ScreenToWorldPoint(xy);
      this.transform.position = pos;
    }
}
