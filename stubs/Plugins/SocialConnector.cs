// Stand-in for the share plug-in's SocialConnector (the phone's share sheet, not rebuilt): it
// prints what would be shared.
using UnityEngine;

public static class SocialConnector
{
	public static void Share(string text, string url, string textureUrl)
	{
		Debug.Log("Share: " + text + " | " + url + " | " + textureUrl);
	}
}
