/*
 * A share button plays SE15 and requests a screenshot. After the frame ends it shows the child
 * Label_27. One second later it hides the label and shares the first tweet title, the common text,
 * and the screenshot's path under persistentDataPath.
 */
using UnityEngine;
using System.Collections;

public class TweetSet : MonoBehaviour {

	private GameObject _label;

	void Awake () {

		_label = transform.Find("Label_27").gameObject;
		_label.SetActive(false);
	}



	public void BtnTweet(){
		
		SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE15");

		StartCoroutine(Share());
	}
	
	IEnumerator Share() {
		
		Application.CaptureScreenshot("screenShot.png");
		yield return new WaitForEndOfFrame();
		_label.SetActive(true);
		
		Invoke ("png_save", 1f);
	}


	private void png_save(){
		_label.SetActive(false);
		string setTitle = DateManager.TweetTitle1;
		string title = DateManager.TweetCommon;
		string setUrl = Application.persistentDataPath + "/screenShot.png";
		
		SocialConnector.Share(setTitle, title, setUrl);
		
	}

}
