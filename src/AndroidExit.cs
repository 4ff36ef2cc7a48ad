using UnityEngine;

public class AndroidExit : MonoBehaviour {
	// Update is called once per frame
	void Update () {
		android_Exit();
	}
	
	//バックキーが押されたら処理
	void android_Exit(){
		if( Application.platform == RuntimePlatform.Android && Input.GetKeyDown( KeyCode.Escape ))
		{
			KoukokuManagaer.Interstitial1(true);
		}
	}
}
