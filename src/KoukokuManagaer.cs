/*
 * Drives AdfurikunUtility through static calls: Awake fills the shared fields, so the static
 * methods need it to have run first. Start shows banner 0, and each interstitial request first
 * places one instance of a button prefab under the object named Camera. Every close, failure or
 * cancel path destroys that instance. A custom close also quits the application.
 */
using UnityEngine;

public class KoukokuManagaer : MonoBehaviour {
	static AdfurikunUtility	_adfurikunUtility	= null;
	static GameObject	_obj			= null;
	static GameObject	_btnPre			= null;
	static GameObject	_btnNull		= null;
	
	void Awake(){
		// Keeps this object alive across scene loads so that _obj stays valid.
		DontDestroyOnLoad(this);
		
		_adfurikunUtility	= GameObject.Find("AdfurikunUtility").GetComponent<AdfurikunUtility>();
		_obj			= this.gameObject;
		_btnPre			= (GameObject)Resources.Load("AdfurikunScript/BtnToumei");
	}
		
	void Start () {
		Banner0(true);
	}
	
	public static void Banner0(bool onoff){
		if(onoff==true){
			_adfurikunUtility.showBannerAd(0);
		}else{
			_adfurikunUtility.hideBannerAd(0);
		}
	}
	
	public static void Interstitial0(bool onoff){
		if(onoff==true){
			prefabPut();
			_adfurikunUtility.showIntersAd(_obj,0);
		}else{
			Destroy(_btnNull);
		}
	}
	
	public static void Interstitial1(bool onoff){
		if(onoff==true){
			prefabPut();
			_adfurikunUtility.showIntersAd(_obj,1);
		}else{
			Destroy(_btnNull);
		}
	}
	
	public static void cancelIntersAd(){
		Destroy(_btnNull);
	}
	
	public void AdfurikunIntersAdClose(int nam){
		Destroy(_btnNull);
	}

	public void AdfurikunIntersAdCustomClose(int nam){
		Destroy(_btnNull);
		Application.Quit();
	}
	
	public void AdfurikunIntersAdNotDisplayed(int nam){
		Destroy(_btnNull);
	}
	
	static void prefabPut(){
		// Removing an earlier copy keeps at most one instance in the scene.
		if(_btnNull!=null){
			Destroy(_btnNull);
		}
		
		_btnNull = Instantiate(_btnPre,new Vector3(0,0,0),Quaternion.identity) as GameObject;
		GameObject GameMain = GameObject.Find("Camera");
		_btnNull.transform.parent      = GameMain.transform; 
		_btnNull.transform.localPosition = new Vector3(0f,0f,0f);
		_btnNull.transform.localScale = new Vector3(2.4f,2.4f,1f);
	}
}
