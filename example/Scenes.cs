// The host's part of the game's scenes, which Unity would load from its scene files: each object
// with its script, the children its Awake looks up, and no more. The art is missing: the sprites
// are blank, the sounds are silent clips named as the scripts play them.
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		Player.Scenes["Title"] = Title;
		Player.Scenes["GameStage"] = GameStage;
		Player.Scenes["Endling1"] = Endling1;
		Player.Scenes["Endling2"] = Endling2;
		// Their scripts are not part of this code.
		foreach (string empty in new[] { "Riset", "Opning1", "Opning2", "Help" }) Player.Scenes[empty] = () => { };
	}

	// RootManager and the ad SDK keep themselves across loads; the prefabs and sounds are assets.
	public static void Boot()
	{
		GameObject root = new GameObject("RootManager");
		root.AddComponent<DateManager>();
		root.AddComponent<AudioManager>();
		root.AddComponent<FadeManager>();
		root.AddComponent<KoukokuManagaer>();
		root.AddComponent<AndroidExit>();
		child(root, "Camera").AddComponent<Camera>();
		new GameObject("AdfurikunUtility").AddComponent<AdfurikunUtility>();

		car<KurumaUp>("KurumaUp1");
		car<KurumaUp>("KurumaUp2");
		car<KurumaUp>("KurumaUp3");
		car<KurumaDown>("KurumaDown1");
		car<KurumaDown>("KurumaDown2");
		car<KurumaTora>("KurumaTora");
		GameObject syabon = new GameObject("Syabon");
		syabon.AddComponent<Syabon>();
		Player.AddResource("Prefabs/Games/Syabon", syabon);
		Player.AddResource("AdfurikunScript/BtnToumei", new GameObject("BtnToumei"));
		foreach (string clip in new[] { "SE2", "SE3", "SE7", "SE13", "SE14", "SE15", "SE16", "SE17", "BGM2" })
		{
			Player.AddResource("Sounds/" + clip, new AudioClip { name = clip });
		}
	}

	static void car<T>(string name) where T : Component, new()
	{
		GameObject car = new GameObject(name);
		car.AddComponent<T>();
		child(car, "Kuruma").AddComponent<Animator>();
		Player.AddResource("Prefabs/Games/" + name, car);
	}

	static GameObject child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	// An object at (x, y) with a child holding an Animator for each name.
	static GameObject put(string name, float x, float y, params string[] animated)
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, 0f);
		foreach (string part in animated) child(go, part).AddComponent<Animator>();
		return go;
	}

	// What the player taps carries a box of w by h.
	static GameObject tappable(GameObject go, float w, float h)
	{
		go.AddComponent<BoxCollider2D>().size = new Vector2(w, h);
		return go;
	}

	static void Title()
	{
		GameObject button = new GameObject("BtnSnd");
		child(button, "Background").AddComponent<UISprite>();
		button.AddComponent<BtnSnd>();
	}

	// Five pages 6.4 wide (x 0 to 31), the ground near y -3, the crow above it, the trees and what
	// hides in them higher up. No two boxes overlap where their owners rest.
	static void GameStage()
	{
		GameObject manager = new GameObject("GameManager");
		manager.AddComponent<GameManager>();
		manager.AddComponent<TapSlide>();

		GameObject camera = new GameObject("Main Camera");
		camera.transform.position = new Vector3(0f, 0f, -10f);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>().orthographicSize = 4.8f;
		camera.AddComponent<CameraControl>();

		new GameObject("BtnPage").AddComponent<BtnCameraMove>();
		GameObject tweet = new GameObject("BtnTweet");
		child(tweet, "Label_27");
		tweet.AddComponent<TweetSet>();

		// The light is set up before the girl, whose opening holds it.
		put("31Singou", 5.5f, -1f, "CharSprite").AddComponent<Singou31>();
		tappable(put("3Syoujyo", 3f, -3f, "CharSprite", "HukidashiSprite"), 0.6f, 1f).AddComponent<Syoujyo3>();
		tappable(put("5Musitori", 13.82f, -3.6f, "CharSprite", "HukidashiSprite"), 0.6f, 0.8f).AddComponent<Musitori5>();
		tappable(put("8Karasu", 7f, 2.5f, "CharSprite", "HukidashiSprite"), 0.8f, 0.8f).AddComponent<Karasu8>();
		put("OkanSao", 24f, 0.5f, "CharSprite", "HukidashiSprite", "Sao2").AddComponent<OkanSao25>();
		tappable(put("14Panda", 11.65f, -3.33f, "CharSprite", "HukidashiSprite", "Huusen"), 0.8f, 1f).AddComponent<Panda14>();

		tappable(put("17Ki", 4.5f, 0.5f, "CharSprite"), 1.4f, 2f).AddComponent<Ki17>();
		tappable(put("18Ki", 13.19f, 0.5f, "CharSprite"), 1.4f, 2f).AddComponent<Ki18>();
		tappable(put("19Ki", 17.1f, 0.5f, "CharSprite"), 1.4f, 2f).AddComponent<Ki19>();
		tappable(put("20Ki", 20.91f, 0.5f, "CharSprite"), 1.4f, 2f).AddComponent<Ki20>();
		tappable(put("21Ki", 27.86f, 0.5f, "CharSprite"), 1.4f, 2f).AddComponent<Ki21>();

		// The bugs hide in the trees with their boxes off until they come down.
		tappable(put("27Mushi", 13.19f, 0f, "CharSprite"), 0.4f, 0.4f).AddComponent<Mushi27>();
		tappable(put("28Mushi", 17.1f, 0f, "CharSprite"), 0.4f, 0.4f).AddComponent<Mushi28>();
		tappable(put("29Mushi", 20.91f, 0f, "CharSprite"), 0.4f, 0.4f).AddComponent<Mushi29>();
		tappable(put("30Mushi", 27.86f, 0f, "CharSprite"), 0.4f, 0.4f).AddComponent<Mushi30>();
		foreach (string bug in new[] { "27Mushi", "28Mushi", "29Mushi", "30Mushi" })
		{
			GameObject.Find(bug).GetComponent<BoxCollider2D>().enabled = false;
		}

		tappable(put("Mado", 1.5f, 2f, "CharSprite"), 1f, 1f).AddComponent<Mado>();
		put("32Su", 23.5f, -2f, "CharSprite");
		new GameObject("33Kuruma").AddComponent<Kuruma33>();
		put("Kumo", 10f, 3.8f).AddComponent<Kumo>();

		new GameObject("0Dameo").AddComponent<Dameo0>();
		new GameObject("1Moguo").AddComponent<Moguo1>();
		new GameObject("4DameoKanojyo").AddComponent<DameoKanojyo4>();
		new GameObject("7Cat").AddComponent<Cat7>();
		new GameObject("9Oyako").AddComponent<Oyako9>();
		new GameObject("16Ishi").AddComponent<Ishi16>();
		new GameObject("22Huurin").AddComponent<Huurin22>();
		new GameObject("24Boushi").AddComponent<Boushi24>();
		new GameObject("25Okan").AddComponent<Okan25>();
		new GameObject("26Hatinosu").AddComponent<Hatinosu26>();
	}

	static void Endling1()
	{
		new GameObject("Kuro");
		new GameObject("StoryManager").AddComponent<StoryManager3>();
	}

	static void Endling2()
	{
		new GameObject("Kuro");
		new GameObject("StoryManager").AddComponent<StoryManager4>();
	}
}
