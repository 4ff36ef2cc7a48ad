/*
 * Toggles global sound on and off, shows the state on the child Background sprite, and saves it
 * through DateManager.
 */
using UnityEngine;

public class BtnSnd : MonoBehaviour {
	
        UISprite mySprite;
	
	void Awake() {
		mySprite = transform.Find("Background").GetComponent<UISprite>();
	}
	
	void Start () {
		mySndSprite();
	}
	
	void mySndSprite(){
		if(DateManager.Snd==1){
			mySprite.spriteName = "Sund_on";
		}else{
			mySprite.spriteName = "Sund_off";
		}
		// BtnSndOnOff only ever sets Snd to 0 or 1, and that value doubles as the listener volume:
		// muted or full.
		AudioListener.volume = DateManager.Snd;
	}
	
	public void BtnSndOnOff () {
		SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE15");
		if(DateManager.Snd==1){
			DateManager.Snd = 0;
		}else{
			DateManager.Snd = 1;
		}
		mySndSprite();
		DateManager.SaveSnd();
	}
}
