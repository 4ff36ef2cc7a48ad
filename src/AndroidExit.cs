using UnityEngine;

public class AndroidExit : MonoBehaviour {
	// Update is called once per frame
	void Update () {
		android_Exit();
	}
	
	//バックキーが押されたら処理
	void android_Exit(){
		// GetKey is true on every frame the key is held, so this call repeats while the key is
		// held.
		if( Application.platform == RuntimePlatform.Android && Input.GetKey( KeyCode.Escape ))
		{
			KoukokuManagaer.Interstitial1(true);
		}
	}
}
