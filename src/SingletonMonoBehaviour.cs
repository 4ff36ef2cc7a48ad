/*
 * Instance caches the first T found, one cache per type T, and searches again once that one is
 * destroyed.
 */
using UnityEngine;

/// <summary>
/// シーンに一つだけある T を一度探して、あとはそれを使い続ける
/// </summary>
public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour {

	private static T instance;

	public static T Instance {
		get {
			// 消えていたら（シーンの作り直しなど）探し直す
			if (instance == null) {
				instance = FindObjectOfType<T>();
			}
			return instance;
		}
	}
}
