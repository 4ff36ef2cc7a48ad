/*
 * Screen buttons pick one of nine camera x positions and pass it to CameraControl.BtnCamera, which
 * glides the camera there. Btn0 to Btn8 pass the index times 6.4, so Btn3 gives 19.2.
 */
using UnityEngine;

public class BtnCameraMove : MonoBehaviour {

//ブージパネルから呼ばれる

	private CameraControl _cameraControl;
	

	void Awake () {

		_cameraControl = GameObject.FindWithTag ("MainCamera").GetComponent<CameraControl> ();

	}



	private void btnPut(float zaX){

		_cameraControl.BtnCamera(zaX);
		
	}


	public void Btn0(){
		btnPut(0);
	}

	public void Btn1(){
		btnPut(6.4f);
	}

	public void Btn2(){
		btnPut(12.8f);
	}

	public void Btn3(){
		btnPut(19.2f);
	}

	public void Btn4(){
		btnPut(25.6f);
	}

	public void Btn5(){
		btnPut(32f);
	}

	public void Btn6(){
		btnPut(38.4f);
	}

	public void Btn7(){
		btnPut(44.8f);
	}

	public void Btn8(){
		btnPut(51.2f);
	}
}
