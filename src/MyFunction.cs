/*
 * Static helpers that shuffle int arrays and lists in place, format numbers with thousands
 * separators or leading zeros, log collections, and copy lists.
 */
using UnityEngine;
using System.Collections.Generic;

public class MyFunction{

//自作関数
	
	public static int[] ShuffleIntAry(int[] ary){ 		//配列をシャッフルする関数	
		// Does one random swap per element, and each swap picks two indices that may be equal. The
		// input array itself is changed and returned.
		foreach(var x in ary){ 				//配列の要素をforeachで呼び出す
			int n = Random.Range(0, ary.Length); 	//何番の要素を差し替えるかを決定する乱数
			int m = Random.Range(0, ary.Length); 	//何番の要素と入れ替えるかを決定する乱数
			int temp = ary[n]; 			//要素を一時保管しておく。入れ替えが終わったら元に戻す
			ary[n] = ary[m]; 			//数字の入れ替え
			ary[m] = temp; 				//数字の差し替えを終わらせる
		}
		return ary; 					//データを返す
	}
	/// <summary>
	/// Uses the same swap loop on a List; the list passed in is modified and returned.
	/// </summary>
	public static List<int> ShuffleIntList(List<int> ary){ 		//配列をシャッフルする関数	
		for(int x = 0; x < ary.Count; x++){ 				//要素の数だけ繰り返す
			int n = Random.Range(0, ary.Count); 	//何番の要素を差し替えるかを決定する乱数
			int m =  Random.Range(0, ary.Count); 	//何番の要素と入れ替えるかを決定する乱数
			int temp = ary[n]; 			//要素を一時保管しておく。入れ替えが終わったら元に戻す
			ary[n] = ary[m]; 			//数字の入れ替え
			ary[m] = temp; 				//数字の差し替えを終わらせる
		}
		return ary; 					//データを返す
	}
	
	public static string Comma(int n){
		string comma = n+"";
		string rs = "";
		bool linecom = false;

		// amari is the number of digits before the first full group of three, and hiku is the
		// number of full groups. For 1234567 they are 1 and 2, which builds "1," then "234," then
		// "567", giving 1,234,567.
		int amari = comma.Length % 3;
		int hiku = Mathf.FloorToInt(comma.Length / 3);
		int jj = 0;

		if(comma.Length>3){
			
			if(amari!=0){
				// When a minus sign is the only leading character, no comma follows it, so -123456
				// becomes -123,456.
				rs = comma.Substring(0,amari)+(n<0&&amari==1 ? "" : ",");
			}
			
			do{
				int jm = jj*3+amari;
				rs += comma.Substring(jm,3);
				jj ++;
				if(jj==hiku){
					linecom = true;
				}else{
					rs += ",";
				}
			}while(linecom==false);
			
			
		}else{
			rs = comma;
		}
		
		return rs;
	}
	
	public static string Suuji10(int nam){
		string rs;
		// 7 gives 0007 and 12 gives 0012, while 123 gives 00123.
		if(nam<10){ rs = "000"+nam.ToString(); }
		else{ rs = "00"+nam.ToString(); }
		return rs;
	}
	
//配列中のデータを見やすくDebug　▼int
	public static void DebugInt(int[] nam){
		string aa = string.Empty;
		for(int i = 0; i < nam.Length; i++){
			aa += nam[i].ToString()+",";
		}
		Debug.Log("配列"+aa);
	}
//配列中のデータを見やすくDebug　▼bool
	public static void DebugBool(bool[] nam){
		string aa = string.Empty;
		for(int i = 0; i < nam.Length; i++){
			aa += nam[i].ToString()+",";
		}
		Debug.Log("配列"+aa);
	}
//配列中のデータを見やすくDebug　▼Listint
	public static void DebugListInt(List<int> nam){
		string aa = string.Empty;
		for(int i = 0; i < nam.Count; i++){
			aa += nam[i].ToString()+",";
		}
		Debug.Log("配列"+aa);
	}
//配列中のデータを見やすくDebug　▼Listfloat
	public static void DebugListFloat(List<float> nam){
		string aa = string.Empty;
		for(int i = 0; i < nam.Count; i++){
			aa += nam[i].ToString()+",";
		}
		Debug.Log("配列"+aa);
	}

//0を付けたフォルダ名などを作る
	public static string SuujiZero(string name, int n, int nam){
		string aa = name;
		string bb = nam+"";
		// Adds enough zeros after name to bring the number to n digits. SuujiZero("stg", 3, 7)
		// gives stg007, and a number that already has n or more digits gets no zeros.
		int num = n - bb.Length;
		
		for(var i = 0; i < num; i ++){
			aa += "0";
		}
		
		aa += nam;
		return aa;
	}

	
	//Listをコピーする
	public static List<int> ListCopyInt(List<int> motoList){
		// Builds a new list holding the same values, so later changes to either list do not affect
		// the other.
		int num = motoList.Count;
		List<int> copyList = new List<int>();
		for(var i=0; i<num; i++){
			copyList.Add(motoList[i]);
		}
		return copyList;
	}
	public static List<float> ListCopyFloat(List<float> motoList){
		int num = motoList.Count;
		List<float> copyList = new List<float>();
		for(var i=0; i<num; i++){
			copyList.Add(motoList[i]);
		}
		return copyList;
	}
	public static List<string> ListCopyString(List<string> motoList){
		int num = motoList.Count;
		List<string> copyList = new List<string>();
		for(var i=0; i<num; i++){
			copyList.Add(motoList[i]);
		}
		return copyList;
	}
	
}
