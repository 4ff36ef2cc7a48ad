// Stand-in for NGUI's UISprite (a plug-in, not rebuilt): only the sprite's name, which nothing
// draws here.
using UnityEngine;

public class UISprite : MonoBehaviour
{
	public string spriteName;
}
