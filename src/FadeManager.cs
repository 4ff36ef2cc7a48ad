/*
 * LoadLevel starts a coroutine that waits interval seconds and then asks Application.LoadLevel for
 * the scene; Awake keeps the object across loads.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// フェードアウトの間待ってからシーンを読み込む。RootManagerに付いてシーンをまたいで残る
/// </summary>
public class FadeManager : SingletonMonoBehaviour<FadeManager> {

	void Awake () {
		DontDestroyOnLoad(this);
	}

	public void LoadLevel(string scene, float interval){
		StartCoroutine(fadeOut(scene, interval));
	}

	IEnumerator fadeOut(string scene, float interval){
		yield return new WaitForSeconds(interval);
		Application.LoadLevel(scene);
	}
}
