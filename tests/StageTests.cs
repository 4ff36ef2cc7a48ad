/*
 * Exercises the camera scroll, the page buttons, tap handling, the sound switch, the back key and
 * sharing. Most tests first call Stage() to enter GameStage with the opening marked seen. A drag
 * of 100 pixels moves the camera one world unit, read through cameraX.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class StageTests : Play
{
	float cameraX { get { return Camera.main.transform.position.x; } }

	[Fact]
	public void TheSoundSwitchShowsSetsAndKeepsTheChoice()
	{
		Assert.Equal("Sund_on", Get<UISprite>("BtnSnd/Background").spriteName);
		Printed();
		// The switch plays SE15, shows Sund_off and mutes the listener. Both stay off after
		// Restart, so the choice is saved.
		Run("button BtnSnd BtnSndOnOff");
		Assert.Equal("SE SE15 (volume 1)\n", Printed());
		Assert.Equal("Sund_off", Get<UISprite>("BtnSnd/Background").spriteName);
		Assert.Equal(0f, AudioListener.volume);
		Restart();
		Assert.Equal(0f, AudioListener.volume);
		Assert.Equal("Sund_off", Get<UISprite>("BtnSnd/Background").spriteName);
	}

	[Fact]
	public void ADragScrollsTheStageAndPastAnEndItGlidesBack()
	{
		Stage();
		// A 200-pixel drag to the left moves the camera 2 units right, and it stays there.
		Run("drag 400 100 200 100");
		Assert.Equal(2f, cameraX, 3);
		Run("wait 1");
		Assert.Equal(2f, cameraX, 3);
		Run("drag 100 100 400 100");
		Assert.True(cameraX < 0);
		float x = cameraX;
		Run("wait 0.0167");
		// A 300-pixel drag right takes the camera past the left end at 0. It glides back 15/60 =
		// 0.25 in 0.0167 s and stops at 0.
		Assert.Equal(x + 15f / 60, cameraX, 3);
		Run("wait 1");
		Assert.Equal(0f, cameraX);
	}

	[Fact]
	public void TheCameraStopsAtTheLeftWallAndGlidesBackFromPastTheRightEnd()
	{
		Stage();
		// A 600-pixel drag is held at the left wall, between -1.3 and -0.9, instead of reaching
		// -6.
		Game.Run("drag 0 100 600 100");
		Assert.InRange(cameraX, -1.3f, -0.9f);
		// Page 4 is 25.6, four pages of 6.4. Dragging further overshoots beyond 28, and the camera
		// glides back.
		Run("button BtnPage Btn4", "wait 3", "drag 600 100 0 100");
		Assert.True(cameraX > 28f);
		Run("wait 1");
		Assert.Equal(25.6f, cameraX);
	}

	[Fact]
	public void ThePageButtonsGlideTheCamera()
	{
		Stage();
		Run("button BtnPage Btn2");
		// Right after Btn2 the camera is at 0.25. A second later it rests on page 2 at 12.8.
		Assert.Equal(0.25f, cameraX, 3);
		Run("wait 1");
		Assert.Equal(12.8f, cameraX);
		Run("button BtnPage Btn0", "wait 1");
		Assert.Equal(0f, cameraX);
	}

	[Fact]
	public void AShortTouchOnACharacterTapsIt()
	{
		Stage();
		Printed();
		Tap("Mado");
		// A tap on Mado plays SE16, then SE3, and sets its animation to 1.
		Assert.Equal("SE SE16 (volume 1)\nSE SE3 (volume 1)\n", Printed());
		Assert.Equal(1, Anim("Mado/CharSprite"));
	}

	[Fact]
	public void TouchesThatAreNoTapsTapNothing()
	{
		Stage();
		Printed();
		Run("drag 470 680 370 680");
		Vector2 mado = Camera.main.WorldToScreenPoint(GameObject.Find("Mado").transform.position);
		Player.SetTouch(TouchPhase.Began, mado);
		Player.Frame(Game.FrameTime);
		for (int i = 0; i < 40; i++)
		{
			Player.SetTouch(TouchPhase.Moved, mado);
			Player.Frame(Game.FrameTime);
		}
		Player.SetTouch(TouchPhase.Ended, mado);
		Player.Frame(Game.FrameTime);
		// A drag, a press held for 40 frames and a tap after TapNo all tap nothing. TapOk lets the
		// next tap through.
		Get<GameManager>("GameManager").TapNo(null);
		Tap("Mado");
		Assert.Equal("", Printed());
		Get<GameManager>("GameManager").TapOk();
		Tap("Mado");
		Assert.Contains("SE16", Printed());
	}

	[Fact]
	public void NothingIsTappedWhileTheOpeningPlays()
	{
		// Without Stage() the opening is not marked seen, so it plays and taps are ignored.
		Run("button RootManager ScreenChange 2", "wait 2");
		Printed();
		Tap("Mado");
		Assert.Equal("", Printed());
	}

	[Fact]
	public void TheBackKeyAsksForTheInterstitialAndTheCustomCloseQuits()
	{
		Assert.Contains("Ad: banner 0 shown", Printed());
		// Boot shows banner 0. Escape asks for interstitial 1, and no BtnToumei(Clone) appears
		// under Camera.
		Run("key Escape");
		Assert.Equal("Ad: interstitial 1 can't be shown here\n", Printed());
		Assert.Null(GameObject.Find("Camera/BtnToumei(Clone)"));
		Run("button RootManager AdfurikunIntersAdCustomClose 1");
		Assert.True(Player.HasQuit);
	}

	[Fact]
	public void TheShareButtonSharesAScreenshot()
	{
		Stage();
		Printed();
		// Sharing saves screenShot.png in the save folder and shows Label_27 for about a second.
		// It prints SE15, then the share line with both tweet texts and the file path.
		Run("button BtnTweet BtnTweet");
		Assert.True(File.Exists(Path.Combine(save, "screenShot.png")));
		Assert.NotNull(GameObject.Find("BtnTweet/Label_27"));
		Run("wait 1.1");
		Assert.Null(GameObject.Find("BtnTweet/Label_27"));
		Assert.Equal("SE SE15 (volume 1)\nShare: " + DateManager.TweetTitle1 + " | " + DateManager.TweetCommon + " | " + save + "/screenShot.png\n", Printed());
	}
}
