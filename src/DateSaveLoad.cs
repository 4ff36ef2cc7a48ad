/*
 * Static helpers that store arrays in PlayerPrefs as one key per element and read them back, plus
 * logging helpers. One-dimensional data uses the prefix followed by the index, so
 * Save_Int("item20", {1,0}) writes item200 as 1 and item201 as 0. Two-dimensional data uses the
 * prefix, the row, an underscore and the column, as in grid1_2. Loads read back exactly the count
 * asked for, and absent keys yield the PlayerPrefs defaults of 0, 0.0 or an empty string.
 */
using UnityEngine;
using System.Text;

public class DateSaveLoad : MonoBehaviour {
	
	//1次元int型の読み込み
	public static int[] Load_Int(string moji,int max){
		int[] mydate = new int[max];

		// The caller fixes the length. Asking for more entries than were saved gives trailing
		// defaults rather than an error.
		for(int i = 0; i < max; i++){
			mydate[i] = PlayerPrefs.GetInt (moji + i);
		}

		return mydate;
	}

	//1次元float型の読み込み
	public static float[] Load_Float(string moji,int max){
		float[] mydate = new float[max];
		
		for(int i = 0; i < max; i++){
			mydate[i] = PlayerPrefs.GetFloat (moji + i);
		}
		
		return mydate;
	}

	//1次元string型の読み込み
	public static string[] Load_String(string moji,int max){
		string[] mydate = new string[max];

		for(int i = 0; i < max; i++){
			mydate[i] = PlayerPrefs.GetString (moji + i);
		}
		
		return mydate;
	}

	//2次元int型の読み込み
	public static int[,] Load_Int_2jigen(string moji, int retu, int gyo){
		// Mind the argument order: columns come before rows, but the array is allocated rows
		// first, so retu bounds the inner index.
		int[,] mydate = new int[gyo, retu];
		
		for (int i = 0; i < gyo; i++) {
			for(int cnt = 0; cnt < retu; cnt++){
				mydate[i,cnt] = PlayerPrefs.GetInt (moji + i + "_" + cnt);
			}
		}
		return mydate;
	}

	//2次元float型の読み込み
	public static float[,] Load_Float_2jigen(string moji, int retu, int gyo){
		float[,] mydate = new float[gyo, retu];
		
		for (int i = 0; i < gyo; i++) {
			for(int cnt = 0; cnt < retu; cnt++){
				mydate[i,cnt] = PlayerPrefs.GetFloat (moji + i + "_" + cnt);
			}
		}
		return mydate;
	}

	//2次元string型の読み込み
	public static string[,] Load_String_2jigen(string moji, int retu, int gyo){
		string[,] mydate = new string[gyo, retu];
		
		for (int i = 0; i < gyo; i++) {
			for(int cnt = 0; cnt < retu; cnt++){
				mydate[i,cnt] = PlayerPrefs.GetString (moji + i + "_" + cnt);
			}
			
		}
		return mydate;
	}

	//1次元int型の保存
	public static void Save_Int(string moji,int[] mydata){
		// Writes one key for each element in the array and does not call PlayerPrefs.Save, so the
		// caller must flush.
		for (int i = 0; i < mydata.Length; i++) {
			PlayerPrefs.SetInt (moji+i, mydata [i]);
		}
	}

	//1次元float型の保存
	public static void Save_Float(string moji,float[] mydata){
		for (int i = 0; i < mydata.Length; i++) {
			PlayerPrefs.SetFloat (moji+i, mydata [i]);
		}
	}

	//1次元string型の保存
	public static void Save_String(string moji,string[] mydata){
		for (int i = 0; i < mydata.Length; i++) {
			PlayerPrefs.SetString (moji+i, mydata [i]);
		}
	}

	//2次元int型の保存
	public static void Save_Int_2jigen(string moji,int [,] mydate, int retu, int gyo){
		// The array must be at least gyo by retu, or the indexing throws. The counts come from the
		// caller, not from the array itself.
		for (int i = 0; i < gyo; i++) {
			for (int cnt = 0; cnt < retu; cnt++) {
				PlayerPrefs.SetInt (moji + i + "_" + cnt, mydate [i, cnt]);
			}
		}
	}

	//2次元float型の保存
	public static void Save_Float_2jigen(string moji,float [,] mydate, int retu, int gyo){
		for (int i = 0; i < gyo; i++) {
			for (int cnt = 0; cnt < retu; cnt++) {
				PlayerPrefs.SetFloat (moji + i + "_" + cnt, mydate [i, cnt]);
			}
		}
	}

	//2次元string型の保存
	public static void Save_String_2jigen(string moji,string [,] mydate, int retu, int gyo){
		for (int i = 0; i < gyo; i++) {
			for (int cnt = 0; cnt < retu; cnt++) {
				PlayerPrefs.SetString (moji + i + "_" + cnt, mydate [i, cnt]);
			}
		}
	}

	//2次元int型の初期化
	public static int[,] Syoki_Int_2jigen(string moji, int gyo, int retu){
		// Takes rows then columns, the reverse of the 2D load and save helpers. The loop only
		// repeats the zero that a new array already holds.
		int[,] mydate = new int[gyo, retu];
		
		for (int i = 0; i < gyo; i++) {
			for(int cnt = 0; cnt < retu; cnt++){
				mydate[i,cnt] = 0;
			}
		}
		return mydate;
	}
	
	//配列中のデータを見やすくDebug　▼int
	public static void Bild_Int(int[] a){//Rogデータ表示用
		for (int i = 0, length = a.Length; i < length; i++) {
			Debug.Log("["+i+"]"+a[i]);
		}
	}
	
	//配列中のデータを見やすくDebug　▼float
	public static void Bild_Float(float[] a){//Rogデータ表示用
		for (int i = 0, length = a.Length; i < length; i++) {
			Debug.Log("["+i+"]"+a[i]);
		}
	}
	
	//配列中のデータを見やすくDebug　▼string
	public static void Bild_String(string[] a){//Rogデータ表示用
		for (int i = 0, length = a.Length; i < length; i++) {
			Debug.Log("["+i+"]"+a[i]);
		}
	}

}
