using UnityEngine;

/// <summary>
/// Camera's Viewport Rectangle sizing done right.
///
/// The advantage of this viewport control is that is doesn't rely on the aspect ratio, so the top-left corner will always align with
/// the topLeft transform, and the bottom-right corner will always align with the bottomRight transform, no matter the resolution.
/// </summary>

[RequireComponent(typeof(Camera))]
[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
    public Camera       sourceCamera;
    public Transform    topLeft;
    public Transform    bottomRight;
    public float        fullSize = 1f;
    
    private Camera      mCam;

    void Start ()
    {
        mCam = camera;
        
        if (sourceCamera == null)
        {
            sourceCamera = Camera.main;
        }
    }
    
    void LateUpdate ()
    {
        if (topLeft != null && bottomRight != null)
        {
            Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
            Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);
       
            // Screen y grows upward, so the bottom edge comes from bottomRight and the height is
            // tl.y - br.y. For example, a 1000x500 screen with tl (100,400) and br (600,100) gives
            // the rect (0.1, 0.2, 0.5, 0.6).
            Rect rect = new Rect(tl.x / Screen.width, br.y / Screen.height, (br.x - tl.x) / Screen.width, (tl.y - br.y) / Screen.height);
            // The orthographic size scales with the viewport's height fraction, so a full-height
            // viewport gets fullSize.
            float size = fullSize * rect.height;
        
            if (rect != mCam.rect) { mCam.rect = rect; }
            if (mCam.orthographicSize != size) { mCam.orthographicSize = size; }
        }
    }
}
