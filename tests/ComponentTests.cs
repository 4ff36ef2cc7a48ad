/*
 * Each test hands Player.Build a setup that makes the camera and the objects and keeps a reference
 * to check later. It then drives the loop with Run commands: "wait" takes seconds, and "tap" and
 * "drag" take screen pixels. The camera sits at z -10 with orthographic size 4.8, so on the 640 by
 * 960 screen one world unit is 100 pixels. The view then spans x from -3.2 to 3.2 and y from -4.8
 * to 4.8.
 */
using UnityEngine;
using Xunit;

// Each stage component on a small object of its own, run through the loop in front of a camera
// like the stage's.
public class ComponentTests : Play
{
	static GameObject camera()
	{
		GameObject go = new GameObject("Main Camera");
		// Camera.main finds a camera only by this tag, and IsRenderedKeeps… removes it to test the
		// case with none.
		go.tag = "MainCamera";
		go.transform.position = new Vector3(0f, 0f, -10f);
		go.AddComponent<Camera>().orthographicSize = 4.8f;
		return go;
	}

	static GameObject thing(string name, float x, float y)
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, 0f);
		return go;
	}

	static GameObject child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		// Parenting through transform.parent lets transform.Find reach the child by name, as the
		// AutoDelete test does.
		go.transform.parent = parent.transform;
		return go;
	}

	[Fact]
	public void AutoDeleteHidesWhatIsOffScreen()
	{
		GameObject go = null;
		Player.Build(() =>
		{
			camera();
			go = thing("Char", 0f, 0f);
			child(go, "HukidashiSprite");
			child(go, "CharSprite");
			go.AddComponent<BoxCollider2D>();
			go.AddComponent<autoDeleteOutOfScreen>();
		});
		Run("wait 0.05");
		Assert.True(go.transform.Find("CharSprite").gameObject.activeSelf);
		// x 4 lies past the view's right edge at 3.2, so both child sprites and the collider must
		// go off.
		go.transform.position = new Vector3(4f, 0f, 0f);
		Run("wait 0.05");
		Assert.False(go.transform.Find("CharSprite").gameObject.activeSelf);
		Assert.False(go.transform.Find("HukidashiSprite").gameObject.activeSelf);
		Assert.False(go.GetComponent<BoxCollider2D>().enabled);
	}

	[Fact]
	public void IsRenderedKeepsTheColliderOnlyWhileTheMainCameraSeesIt()
	{
		GameObject go = null;
		Player.Build(() =>
		{
			camera();
			go = thing("Seen", 1f, 1f);
			go.AddComponent<SpriteRenderer>();
			go.AddComponent<BoxCollider2D>();
			go.AddComponent<IsRendered>();
		});
		Run("wait 0.05");
		Assert.True(go.GetComponent<BoxCollider2D>().enabled);
		Assert.Contains("カメラに映ってるよ！", Printed());
		// x 10 is outside the view, so the collider is switched off.
		go.transform.position = new Vector3(10f, 1f, 0f);
		Run("wait 0.05");
		Assert.False(go.GetComponent<BoxCollider2D>().enabled);
		// With no camera tagged MainCamera, the collider stays off even back in view at (1, 1).
		GameObject.Find("Main Camera").tag = "Untagged";
		go.transform.position = new Vector3(1f, 1f, 0f);
		Run("wait 0.05");
		Assert.False(go.GetComponent<BoxCollider2D>().enabled);
	}

	[Fact]
	public void SpriteLayerDrawsLowerThingsInFront()
	{
		GameObject go = null;
		Player.Build(() =>
		{
			go = thing("Layered", 0f, 1.2345f);
			go.AddComponent<SpriteRenderer>();
			go.AddComponent<SpriteLayer>();
		});
		Run("wait 0.02");
		// A y of 1.2345 gives order -1234, so higher objects sort behind lower ones.
		Assert.Equal(-1234, go.GetComponent<SpriteRenderer>().sortingOrder);
	}

	[Fact]
	public void CursorChkFollowsTheTouch()
	{
		GameObject go = null;
		Player.Build(() =>
		{
			camera();
			go = thing("Cursor", 0f, 0f);
			go.AddComponent<CursorChk>();
		});
		// Pixel (420, 580) is 100 right of and 100 above the centre (320, 480), which is world (1,
		// 1). The drag ends at (220, 280), which is (-1, -2).
		Run("tap 420 580");
		Assert.Equal(new Vector3(1f, 1f, 0f), go.transform.position);
		Run("drag 420 580 220 280");
		Assert.Equal(new Vector3(-1f, -2f, 0f), go.transform.position);
	}

	[Fact]
	public void TapObjectLogsWhatIsTapped()
	{
		Player.Build(() =>
		{
			camera();
			thing("Target", 1f, 1f).AddComponent<BoxCollider2D>();
			thing("Taps", 0f, 0f).AddComponent<TapObject>();
		});
		// Clears what the setup printed.
		Printed();
		// The first tap hits Target at (1, 1). Pixel (100, 100) is world (-2.2, -3.8), where
		// nothing is, so only one name is printed.
		Run("tap 420 580", "tap 100 100");
		Assert.Equal("Target\n", Printed());
	}

	[Fact]
	public void MoveUpAndMoveDownMoveThenVanish()
	{
		Player.Build(() =>
		{
			MoveUp up = thing("Up", 0f, 0f).AddComponent<MoveUp>();
			up._speed = 1f;
			up._haba = 0.5f;
			MoveDown down = thing("Down", 0f, 0f).AddComponent<MoveDown>();
			down._speed = 1f;
			down._haba = 0.5f;
		});
		// At speed 1 each has moved 0.25 after 0.25 s. After 0.55 s in all they have passed haba
		// 0.5 and can no longer be found.
		Run("wait 0.25");
		Assert.Equal(0.25f, Y("Up"), 2);
		Assert.Equal(-0.25f, Y("Down"), 2);
		Run("wait 0.3");
		Assert.Null(GameObject.Find("Up"));
		Assert.Null(GameObject.Find("Down"));
	}

	[Fact]
	public void MoveUpDownAndMoveRightLeftGoToAndFro()
	{
		Player.Build(() =>
		{
			MoveUpDown upDown = thing("UpDown", 1f, 1f).AddComponent<MoveUpDown>();
			upDown._speed = 1f;
			upDown._haba = 0.5f;
			MoveRightLeft rightLeft = thing("RightLeft", 1f, 1f).AddComponent<MoveRightLeft>();
			rightLeft._speed = 1f;
			rightLeft._haba = 0.5f;
		});
		// Both start at 1 and first go down or left by haba, reaching 0.5 after half a second,
		// then back to 0.85 after 0.35 s more. The last check shows the turn comes at the start
		// point: from 0.85, another 0.5 s ends near 0.65.
		Run("wait 0.5");
		Assert.Equal(0.5f, Y("UpDown"), 2);
		Assert.Equal(0.5f, X("RightLeft"), 2);
		Run("wait 0.35");
		Assert.Equal(0.85f, Y("UpDown"), 1);
		Assert.Equal(0.85f, X("RightLeft"), 1);
		Run("wait 0.5");
		Assert.True(Y("UpDown") < 0.8f);
	}

	[Fact]
	public void MoveRevolutionSpinsAndRevolutionSpinsWhenMoved()
	{
		Transform spin = null, revolution = null;
		Player.Build(() =>
		{
			spin = thing("Spin", 0f, 0f).transform;
			spin.gameObject.AddComponent<MoveRevolution>();
			revolution = thing("Revolution", 0f, 0f).transform;
			revolution.gameObject.AddComponent<Revolution>().Speed = 90f;
		});
		// The spinner reads z 300 after one second. Revolution stays at 0 until Set_move(true),
		// then turns 90 degrees in a second at Speed 90.
		Run("wait 1");
		Assert.Equal(300f, spin.eulerAngles.z, 1);
		Assert.Equal(0f, revolution.eulerAngles.z);
		revolution.GetComponent<Revolution>().Set_move(true);
		Run("wait 1");
		Assert.Equal(90f, revolution.eulerAngles.z, 0);
	}

	[Fact]
	public void UIViewportFitsTheCameraBetweenTwoCorners()
	{
		Camera ui = null;
		Player.Build(() =>
		{
			camera();
			UIViewport viewport = thing("UI", 0f, 0f).AddComponent<UIViewport>();
			viewport.topLeft = thing("TopLeft", -1.6f, 2.4f).transform;
			viewport.bottomRight = thing("BottomRight", 1.6f, -2.4f).transform;
			ui = viewport.GetComponent<Camera>();
		});
		Run("wait 0.02");
		// The corners at x ±1.6 and y ±2.4 are half of the view's 3.2 and 4.8, so they bound the
		// middle half of the viewport: (0.25, 0.25, 0.5, 0.5).
		Assert.Equal(new Rect(0.25f, 0.25f, 0.5f, 0.5f), ui.rect);
		Assert.Equal(0.5f, ui.orthographicSize);
	}

	[Fact]
	public void BtnBoxDestroySwitchesItsColliderOff()
	{
		Player.Build(() =>
		{
			GameObject button = thing("Button", 0f, 0f);
			button.AddComponent<BoxCollider>();
			button.AddComponent<BtnBoxDestroy>();
		});
		// The button command calls Btn_BoxColliderDestroy on the object named Button, which must
		// leave its 3D BoxCollider disabled.
		Run("button Button Btn_BoxColliderDestroy");
		Assert.False(Get<BoxCollider>("Button").enabled);
	}
}
