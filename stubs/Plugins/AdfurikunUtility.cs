// Stand-in for the ad SDK's AdfurikunUtility (an ad service, not rebuilt): no ad is ever shown
// here. The banner calls say what the banner does; an interstitial answers as the SDK answers when
// it has no ad to show.
using UnityEngine;

public class AdfurikunUtility : MonoBehaviour
{
	void Awake()
	{
		DontDestroyOnLoad(this);
	}

	public void showBannerAd(int index)
	{
		Debug.Log("Ad: banner " + index + " shown");
	}

	public void hideBannerAd(int index)
	{
		Debug.Log("Ad: banner " + index + " hidden");
	}

	public void showIntersAd(GameObject obj, int index)
	{
		Debug.Log("Ad: interstitial " + index + " can't be shown here");
		obj.SendMessage("AdfurikunIntersAdNotDisplayed", index);
	}
}
