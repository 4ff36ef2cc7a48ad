/*
 * Classifies which side of another object this object is on: 1 for above, 2 for right, 3 for below
 * and 4 for left. Both objects need a BoxCollider2D and a child named Sprite with a
 * SpriteRenderer.
 */
using UnityEngine;

public class ObjHitHoukou : MonoBehaviour {

	public static int BoxHitPlace(GameObject myObj, GameObject enemyObj){
		//1 上　2 右　3 下　4 左
		int hit_where = 1;
		//自分の位置
		SpriteRenderer myOb = myObj.transform.Find("Sprite").GetComponent<SpriteRenderer>();
		Vector2 myPosition = myObj.transform.position;
		//相手の位置
		SpriteRenderer enemyOb = enemyObj.transform.Find("Sprite").GetComponent<SpriteRenderer>();
		Vector2 enemyPosition = enemyObj.transform.position;
		
		//高さを比較
		float my_Height = myObj.GetComponent<BoxCollider2D>().size.y;
		// Take the other object at y 0 with height 4. A y above 3 counts as above, and a y that
		// stays below 1 after adding this object's own height counts as below. Anything else is
		// decided by comparing x.
		float enemy_Height = enemyObj.GetComponent<BoxCollider2D>().size.y;
		
		//敵のy軸上部
		if(myPosition.y > enemyPosition.y + enemy_Height / 4 * 3){
			//1 上
			hit_where = 1;
		}
		//敵のy軸下部
		else if(myPosition.y + my_Height < enemyPosition.y + enemy_Height / 4){
			//3 下
			hit_where = 3;
		}
		//敵のy軸中部
		else{
			float my_Width = myOb.bounds.size.x / 2;
			float enemy_Width = enemyOb.bounds.size.x / 2;
			
			//敵と自分のx軸
			if(myPosition.x < enemyPosition.x){
				//4 左
				hit_where = 4;
			}else{
				//2 右
				hit_where = 2;
			}
		}
		
		return hit_where;
	}
}
