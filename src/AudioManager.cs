/*
 * Awake adds a looping AudioSource for music and a second one for effects, and keeps its object
 * across scene loads. PlayBGM swaps the music clip and PlaySE lays an effect over it, both loaded
 * from Resources under Sounds/.
 */
using UnityEngine;

/// <summary>
/// BGMとSEを鳴らす。RootManagerに付いてシーンをまたいで残る
/// </summary>
public class AudioManager : SingletonMonoBehaviour<AudioManager> {

	private AudioSource _bgmSource;	//BGM用（ループ）
	private AudioSource _seSource;	//SE用

	void Awake () {
		DontDestroyOnLoad(this);
		_bgmSource = gameObject.AddComponent<AudioSource>();
		_bgmSource.loop = true;
		_seSource = gameObject.AddComponent<AudioSource>();
	}

	public void PlayBGM(string name){
		_bgmSource.clip = Resources.Load("Sounds/" + name) as AudioClip;
		_bgmSource.Play();
	}

	public void StopBGM(){
		_bgmSource.Stop();
	}

	public void PlaySE(string name){
		_seSource.PlayOneShot(Resources.Load("Sounds/" + name) as AudioClip);
	}
}
