/*
 * Holds the whole save state as static fields, moves it to and from PlayerPrefs, and switches
 * scenes. Awake picks the text language and the share titles. Start then either loads the saved
 * values or, on a first run, fills in defaults and writes them, and it sets LoadCheck once either
 * path has finished. DateSaveAll writes every field and flushes, and it runs again on quit and on
 * pause. Arrays go through DateSaveLoad with one key per element, while single values use
 * PlayerPrefs directly.
 */
using UnityEngine;

public class DateManager : MonoBehaviour {

	//セーブデータ
	public static bool LoadCheck = false;
	public static int[] CharUgoki = new int[35];	//キャラの移動
	public static int[] Story = new int[2];		//進度
	public static int Snd;								//saveなのでここ

	public static int[] Item5 = new int[6];		//屋上
	public static int Item18;							//国道公衆電話ボックス
	public static int Item19;							//国道公衆電話ボックス
	public static int[] Item20 = new int[2];		//メール
	public static int[] Item21 = new int[2];		//国道ポケットベル
	public static int[] Item0 = new int[3];		//家電話
	public static int Item8;							//公民館放送室
	public static int[] Item9 = new int[3];		//公民館のテレビ
	public static int[] Item14 = new int[4];		//弾痕の部屋（三人称）
	/// <summary>
	/// Starts empty and only gets its four slots from Story_syoki or data_load, so indexing it
	/// before Start has run throws.
	/// </summary>
	public static int[] Honou = new int[0];		//表彰式典会場
	public static int Yaji;							//自室で叫ぶ
	public static int ReviewCnt;
	public static int MyHelp;							//ヘルプをもう見なくてもよい

	public static string TweetTitle1;						//ツイート用
	public static string TweetTitle2;						//ツイート用
	public static string TweetCommon = "\n http://release.studio.example/40/index.html";

	public static string ReviewAndroid = "https://play.google.com/store/apps/details?id=com.example.game";
	public static string ReviewIOS = "https://itunes.apple.com/jp/app/idYOUR_APP_ID?l=ja&ls=1&mt=8";
	private float _byo = 0.5f;
	public static int ReviewHyo = 20;
	public static int ReviewSta = 30;
	public static int ReviewMax = 1000;

	public static string WallAndroid = "http://adnew.studio.example/40/WallAndroid.html";
	public static string WalliOS = "http://adnew.studio.example/40/WalliOS.html";

	public static string NewUrlAndroid = "http://adnew.studio.example/40/NewAppsAndroid.html";
	public static string NewUrliOS = "http://adnew.studio.example/40/NewAppsiOS.html";

	
	public static int HintoMax = 12;
	/// <summary>
	/// Hinto and HintoOpen take their size from HintoMax. Story_syoki zeroes them in place and
	/// relies on that length, while data_load replaces them with loaded arrays of the same size.
	/// </summary>
	public static int[] Hinto = new int[HintoMax];			//0：未開放　1：潜水艦入手
	public static int[] HintoOpen = new int[HintoMax];	//ヒントの解放状況
	/// <summary>
	/// Holds each value from 0 to 11 exactly once, giving one entry per hint slot. It is not
	/// written by DateSaveAll.
	/// </summary>
	public static int[] HintoNam = new int[] {0,9,10,1,6,11,7,2,3,4,5,8};		//週を逆にしている
	public static int Hanashi = 0;
	
	public static int Word = 0;	//日本語 = 0　その他 = 1


	void Awake () {

		// Keeps this object across scene loads, so later scenes can still reach ScreenChange on
		// it.
		DontDestroyOnLoad(this);
		
		if(Application.systemLanguage == SystemLanguage.Japanese){
			Word = 0;
		}else{
			Word = 1;
		}


		// Must come after the language check, because tweetSet picks the titles from Word.
		tweetSet();
	}
	




	void tweetSet(){
		if(Word == 0){
			TweetTitle1 = " #ifー命运的分歧点ー";
			TweetTitle2 = " #ifー命运的分歧点ー";
		}else{
			TweetTitle1 = string.Empty;
			TweetTitle2 = string.Empty;
		}
		
	}







	void Start () {

		// A missing flg key reads as 0, so a first run falls through to Data_syoki, which sets the
		// key to 1.
		int num = PlayerPrefs.GetInt ("flg");
		
		if (num == 1) {
			data_load();
		}else{
			Data_syoki();
		}

		// Set after either branch, so code that polls it sees data that is either fully loaded or
		// freshly initialised.
		LoadCheck = true;
	
	}
	
	public void Data_syoki(){

		ReviewCnt = 0;
		Snd = 1;
		
		Opning_syoki();
		Story_syoki();
		
		// The flag is set before DateSaveAll, so that method's PlayerPrefs.Save flushes the flag
		// together with the defaults.
		PlayerPrefs.SetInt ("flg", 1);
		DateSaveAll ();
	}
	
	public void Opning_syoki(){

		Story = new int[2];
		MyHelp = 0;

	}
	
	public void Story_syoki(){

		CharUgoki = new int[35];
			for(int i = 0; i < 35; i ++){
				CharUgoki[i] = 0;
			}

		Item5 = new int[6];
		Item18 = 1;
			Item19 = 1;
		Item20 = new int[] {1, 0};
		Item21 = new int[] {1, 1};
		Item0 = new int[3];
		Item8 = 0;
		Item9 = new int[3];
		Item14 = new int[] {1, 1, 1, 0};

		Honou = new int[4];

		Yaji = 0;

		// Zeroes the existing hint arrays in place rather than allocating new ones, so their
		// length stays HintoMax.
		for(int i = 0; i < HintoMax; i ++){
			Hinto[i] = 0;
			HintoOpen[i] = 0;
		}

	}


	
	//各シーンで一番最初に取得する　最初に呼ばれる
	private void data_load(){

		// Each Load_Int reads exactly the given count of keys, and keys never written read back as
		// 0. These counts must match the array sizes saved by DateSaveAll.
		CharUgoki = DateSaveLoad.Load_Int ("charUgoki", 35);		//キャラの移動
		Story = DateSaveLoad.Load_Int ("story", 2);				//進度
		
		Item5 = DateSaveLoad.Load_Int ("item5", 6);				//屋上
		Item18 = PlayerPrefs.GetInt ("item18");					//国道公衆電話ボックス
		Item19 = PlayerPrefs.GetInt ("item19");					//国道公衆電話ボックス
		Item20 = DateSaveLoad.Load_Int ("item20", 2);			//メール
		Item21 = DateSaveLoad.Load_Int ("item21", 2);			//国道ポケットベル
		Item0 = DateSaveLoad.Load_Int ("item0", 3);				//家電話
		Item8 = PlayerPrefs.GetInt ("item8");					//公民館放送室
		Item14 = DateSaveLoad.Load_Int ("item14", 4);			//弾痕の部屋（三人称）
		
		
		Item9 = DateSaveLoad.Load_Int ("item9", 3);				//公民館のテレビ
		Honou = DateSaveLoad.Load_Int ("honou", 4);			//表彰式典会場

		Yaji = PlayerPrefs.GetInt ("yaji");					//自室で叫ぶ

		MyHelp = PlayerPrefs.GetInt ("myHelp");					//ヘルプをもう見なくてもよい
		
		Hinto = DateSaveLoad.Load_Int ("hinto", HintoMax);		//ヒント
		HintoOpen = DateSaveLoad.Load_Int ("hintoOpen", HintoMax);	//ヒントの解放状況
		
		ReviewCnt = PlayerPrefs.GetInt ("reviewCnt");
		
		Snd = PlayerPrefs.GetInt ("snd");

	}

	
	//この中がセーブデータの内容
	public void DateSaveAll(){

		// Writes every key that data_load reads, under the same names, so the two lists must be
		// edited together.
		DateSaveLoad.Save_Int ("charUgoki",CharUgoki);		//キャラの移動
		DateSaveLoad.Save_Int ("story",Story);				//進度
		
		DateSaveLoad.Save_Int ("item5", Item5);				//屋上
		PlayerPrefs.SetInt ("item18",Item18);				//国道公衆電話ボックス
		PlayerPrefs.SetInt ("item19",Item19);				//国道公衆電話ボックス
		DateSaveLoad.Save_Int ("item20",Item20);			//メール
		DateSaveLoad.Save_Int ("item21",Item21);			//国道ポケットベル
		DateSaveLoad.Save_Int ("item0", Item0);				//家電話
		PlayerPrefs.SetInt ("item8",Item8);					//公民館放送室
		DateSaveLoad.Save_Int ("item14", Item14);			//弾痕の部屋（三人称）
		DateSaveLoad.Save_Int ("item9", Item9);				//公民館のテレビ
		
		DateSaveLoad.Save_Int ("honou", Honou);				//表彰式典会場

		PlayerPrefs.SetInt ("yaji",Yaji);					//自室で叫ぶ

		PlayerPrefs.SetInt ("myHelp",MyHelp);					//ヘルプをもう見なくてもよい
		
		DateSaveLoad.Save_Int ("hinto", Hinto);				//ヒント
		DateSaveLoad.Save_Int ("hintoOpen", HintoOpen);		//ヒントの解放状況
		
		PlayerPrefs.SetInt ("reviewCnt",ReviewCnt);		
		PlayerPrefs.SetInt ("snd", Snd);					//SEのオンオフ		

		
		// Flushes the pending writes to storage. Until this runs, the values set above are held
		// only in memory.
		PlayerPrefs.Save ();					//書き込み


	}


	//レビューはゲーム起動時のみ速やかに反映を優先
	public static void SaveSaveReview(){
		
		// Like SaveSnd, this only sets the key and does not call PlayerPrefs.Save. The value is
		// flushed by the next save, such as the one in DateSaveAll.
		PlayerPrefs.SetInt ("reviewCnt", ReviewCnt);
		
	}
	
	public static void SaveSnd(){
		
		PlayerPrefs.SetInt ("snd", Snd);
		
	}




	public void ScreenChange(int stg){

		//ゲーム中のBGM以外はここで止めているのが平和的
		//各処理でBGMを止めているのは、画面数が多いので
		//stop:BGM1もBGM2も同じなのでここに書いといた


		SingletonMonoBehaviour<AudioManager>.Instance.StopBGM();


		// The BGM is stopped first on every call, even for a value with no case, which then loads
		// no scene. Each case fades to its scene with _byo, 0.5, as the time argument, except case
		// 5, which uses 2.
		switch(stg){
		case 1:			//タイトル
			SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("Title", _byo);
			
			break;
			
		case 2:			//ゲーム

			SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("GameStage", _byo);
			
			break;
			
		case 3:			//セレクト

			SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("Riset", _byo);

			break;
			
		case 4:			//オープニング1

			SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("Opning1", _byo);

			break;
			
		case 5:			//オープニング1終了

			SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("Title", 2f);
			

			break;


		case 6:			//オープニング2

			SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("Opning2", _byo);

			break;
			
		case 7:			//ヘルプ1

			SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("Help", _byo);
			
			break;

		case 8:			//エンドリング

			SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("Endling1", _byo);
			
			break;

		case 9:			//エンドリング

			SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("Endling2", _byo);
			
			break;
			
		default:break;
		}		
	}
	
	void OnApplicationQuit(){
		
		DateSaveAll ();
		
	}
	
	void OnApplicationPause(bool pauseStatus){
		
		// Saves only when the app goes into the background; resuming does nothing.
		if(pauseStatus){
			
			DateSaveAll ();

		}else{
			
		}
	}
}
