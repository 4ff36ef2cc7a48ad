/*
 * Plays the stage's story through taps and waits, then checks character positions, Get_ugoki
 * states, Animator values, DateManager fields and saved JSON. Many tests set DateManager fields in
 * Stage's callback, which saves them and restarts, so a scene opens mid-story.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class StoryTests : Play
{
	GameManager game { get { return Get<GameManager>("GameManager"); } }

	/// <summary>
	/// Reads the file again on each use, so it shows what has been saved by then.
	/// </summary>
	string saved { get { return File.ReadAllText(Path.Combine(save, "PlayerPrefs.json")); } }

	[Fact]
	public void TheFirstVisitPlaysTheOpeningThenPlayBegins()
	{
		Run("button RootManager ScreenChange 2", "wait 1.2");
		Assert.True(game.Get_move());
		Assert.Equal(3, Get<Singou31>("31Singou").Get_ugoki());
		// Without Stage() the opening runs: the game is moving with light state 3. By 3.8 s a
		// Syabon clone is under 3Syoujyo, and by 21.8 s the truck clone exists. By 25.8 s SE7 has
		// played, movement is off and story0 1 is saved.
		Run("wait 2.6");
		Assert.NotNull(GameObject.Find("3Syoujyo/Syabon(Clone)"));
		Run("wait 18");
		Assert.NotNull(GameObject.Find("KurumaTora(Clone)"));
		Run("wait 4");
		Assert.Contains("SE SE7", Printed());
		Assert.False(game.Get_move());
		Assert.Equal(6.18f, X("3Syoujyo"), 2);
		Assert.Equal(1, Anim("KurumaTora(Clone)/Kuruma"));
		Assert.Equal(4, Get<Singou31>("31Singou").Get_ugoki());
		Assert.Contains("\"story0\":1", saved);
	}

	[Fact]
	public void TwoTapsWalkTheCrowToItsNextSpotWhereItStaysAfterARestart()
	{
		Stage();
		// The first tap only opens the crow's bubble (animation 10). The second sends it to 12.8
		// with Item8 1 and state 2, and both survive a restart.
		Tap("8Karasu");
		Assert.Equal(10, Anim("8Karasu/HukidashiSprite"));
		Tap("8Karasu");
		Run("wait 3");
		Assert.Equal(12.8f, X("8Karasu"), 2);
		Assert.Equal(new[] { 1, 2 }, new[] { DateManager.Item8, DateManager.CharUgoki[8] });
		Restart();
		Run("button RootManager ScreenChange 2", "wait 1.2");
		Assert.Equal(12.8f, X("8Karasu"), 2);
	}

	[Fact]
	public void TheCrowTurnsBackTwiceUnlessATapSendsItOn()
	{
		// From state 2 one tap is not enough: after 7 s the crow is back at 12.8 in state 3. Two
		// taps 0.3 s apart carry it on to 17.65 with Item8 2.
		Stage(() => { DateManager.CharUgoki[8] = 2; DateManager.Item8 = 1; });
		Tap("8Karasu");
		Run("wait 7");
		Assert.Equal(3, Get<Karasu8>("8Karasu").Get_ugoki());
		Assert.Equal(12.8f, X("8Karasu"), 2);
		Tap("8Karasu");
		Run("wait 0.3");
		Tap("8Karasu");
		Run("wait 3");
		Assert.Equal(17.65f, X("8Karasu"), 2);
		Assert.Equal(2, DateManager.Item8);
	}

	[Fact]
	public void TheWindChimeDecidesTheCrowsSpecialWalk()
	{
		// With CharUgoki[22] at 1 the crow reaches 21.42 and stage taps stay on. With 0 and state
		// 8, the crow ends at 7, CharUgoki[1] is 5, the chime is in state 2 and 32Su's animation
		// is 1.
		Stage(() => { DateManager.CharUgoki[8] = 6; DateManager.Item8 = 3; DateManager.CharUgoki[22] = 1; });
		Tap("8Karasu");
		Run("wait 4");
		Assert.True(game.Get_stgBtnTap());
		Assert.Equal(21.42f, X("8Karasu"), 2);
		Stage(() => { DateManager.CharUgoki[8] = 8; DateManager.Item8 = 4; DateManager.CharUgoki[22] = 0; });
		Tap("8Karasu");
		Run("wait 11");
		Assert.Equal(5, DateManager.CharUgoki[1]);
		Assert.Equal(2, Get<Huurin22>("22Huurin").Get_ugoki());
		Assert.Equal(1, Anim("32Su/CharSprite"));
		Assert.Equal(7f, X("8Karasu"), 1);
	}

	[Fact]
	public void GameOverSavesEndsStageTapsAndOpensTheSelectScreen()
	{
		// From state 6 with Item8 3, the walk ends the play: Hanashi is 2, stage taps go off and
		// charUgoki8 19 is saved. After that Mado is silent, and 3 s later Riset opens.
		Stage(() => { DateManager.CharUgoki[8] = 6; DateManager.Item8 = 3; });
		Tap("8Karasu");
		Run("wait 2.2");
		Assert.Equal(2, DateManager.Hanashi);
		Assert.False(game.Get_stgBtnTap());
		Assert.Contains("\"charUgoki8\":19", saved);
		Printed();
		Tap("Mado");
		Assert.DoesNotContain("SE16", Printed());
		Run("wait 3");
		Assert.Equal("Riset", Player.Scene);
	}

	[Fact]
	public void ATapShakesATreeThatDropsItsBug()
	{
		Stage();
		Printed();
		// Shaking 18Ki plays SE14 and SE3, drops bug 27 into state 2 and zeroes Item18. A second
		// shake plays SE14 again but leaves the bug as it is.
		Tap("18Ki");
		Assert.Equal("SE SE14 (volume 1)\nSE SE3 (volume 1)\n", Printed());
		Assert.Equal(2, Get<Mushi27>("27Mushi").Get_ugoki());
		Assert.Equal(new[] { 0, 2 }, new[] { DateManager.Item18, DateManager.CharUgoki[27] });
		Run("wait 1");
		Tap("18Ki");
		Assert.Contains("SE14", Printed());
		Assert.Equal(2, Get<Mushi27>("27Mushi").Get_ugoki());
	}

	[Fact]
	public void TheTreesDropTheStoneAndTheNestOnlyOnce()
	{
		Stage();
		// The first 20Ki tap sets Item20[1] to 1 and CharUgoki[16] to 8, and only the second drops
		// bug 29. 21Ki changes nothing in that session, but after Stage() its tap drops bug 30.
		Tap("20Ki");
		Assert.Equal(new[] { 1, 8 }, new[] { DateManager.Item20[1], DateManager.CharUgoki[16] });
		Assert.Equal(0, Get<Mushi29>("29Mushi").Get_ugoki());
		Run("wait 1");
		Tap("20Ki");
		Assert.Equal(2, Get<Mushi29>("29Mushi").Get_ugoki());
		Tap("21Ki");
		Assert.Equal(0, DateManager.Item21[1]);
		Assert.Equal(0, Get<Mushi30>("30Mushi").Get_ugoki());
		Stage();
		Tap("21Ki");
		Assert.Equal(2, Get<Mushi30>("30Mushi").Get_ugoki());
	}

	[Fact]
	public void AReleasedBugWalksDownIdlesAndFliesOff()
	{
		Stage();
		Tap("18Ki");
		Run("wait 10");
		// After 10 s the bug has landed at y -2.84 with its collider on. A tap gives state 4
		// (animation 2), which falls back to 3 (animation 1) after 5.1 s. State 5 leads within 0.7
		// s to 7 with the collider off, and a restart keeps y -2.84.
		Assert.Equal(-2.84f, Y("27Mushi"), 1);
		Assert.True(Get<BoxCollider2D>("27Mushi").enabled);
		Tap("27Mushi");
		Assert.Equal(new[] { 4, 2 }, new[] { Get<Mushi27>("27Mushi").Get_ugoki(), Anim("27Mushi/CharSprite") });
		Run("wait 5.1");
		Assert.Equal(new[] { 3, 1 }, new[] { Get<Mushi27>("27Mushi").Get_ugoki(), Anim("27Mushi/CharSprite") });
		Run("button 27Mushi Set_ugoki 5", "wait 0.7");
		Assert.Equal(7, Get<Mushi27>("27Mushi").Get_ugoki());
		Assert.False(Get<BoxCollider2D>("27Mushi").enabled);
		Stage();
		Assert.Equal(-2.84f, Y("27Mushi"), 2);
	}

	void catchBug27()
	{
		Tap("18Ki");
		Run("wait 10");
		Tap("27Mushi");
		Tap("5Musitori");
		Run("wait 3");
	}

	[Fact]
	public void TheBugCatcherCatchesAShownBug()
	{
		// With the catcher in state 20, the catch plays SE13 and sets bug 27 to 7, Item5[0] to 1
		// and CharUgoki[27] to 7. Three seconds later the catcher stands at 13.82 and stage taps
		// are back.
		Stage(() => DateManager.CharUgoki[5] = 20);
		catchBug27();
		Assert.Contains("SE SE13", Printed());
		Assert.Equal(7, Get<Mushi27>("27Mushi").Get_ugoki());
		Assert.Equal(new[] { 1, 7 }, new[] { DateManager.Item5[0], DateManager.CharUgoki[27] });
		Run("wait 3");
		Assert.Equal(13.82f, X("5Musitori"), 2);
		Assert.True(game.Get_stgTap());
	}

	// Three bugs caught, the catcher at the first bug's spot, the spider in state spider.
	void threeCaught(int spider)
	{
		// Story_syoki runs first so that earlier values do not carry in.
		Get<DateManager>("RootManager").Story_syoki();
		DateManager.CharUgoki[5] = 20;
		DateManager.Item5 = new[] { 0, 1, 1, 1, 0, 0 };
		DateManager.CharUgoki[9] = spider;
	}

	[Fact]
	public void AllFourBugsCaughtEndInEndingThreeUnlessTheSpiderHasGoneOn()
	{
		// With the spider in state 0 the fourth catch ends in Hanashi 3. With 13 the play goes on:
		// Hanashi stays 0, and the catcher stops at 12.7 in state 52 with Item5[5] at 4.
		Stage(() => threeCaught(0));
		catchBug27();
		Run("wait 2");
		Assert.Equal(3, DateManager.Hanashi);
		Stage(() => threeCaught(13));
		catchBug27();
		Run("wait 5");
		Assert.Equal(0, DateManager.Hanashi);
		Assert.Equal(12.7f, X("5Musitori"), 2);
		Assert.Equal(new[] { 52, 4 }, new[] { DateManager.CharUgoki[5], DateManager.Item5[5] });
	}

	[Fact]
	public void TheBugCatcherHandsTheTwigOverOrEndsThePlay()
	{
		// Catcher state 4 puts hat 24 in state 4 within 2 s and saves CharUgoki[24]. State 28 ends
		// the play with Hanashi 4, or 5 when the spider is at 13.
		Stage(() => DateManager.CharUgoki[5] = 4);
		Run("wait 2");
		Assert.Equal(4, Get<Boushi24>("24Boushi").Get_ugoki());
		Assert.Equal(4, DateManager.CharUgoki[24]);
		Stage(() => DateManager.CharUgoki[5] = 28);
		Run("wait 2.1");
		Assert.Equal(4, DateManager.Hanashi);
		Stage(() => { DateManager.CharUgoki[5] = 28; DateManager.CharUgoki[9] = 13; });
		Run("wait 2.1");
		Assert.Equal(5, DateManager.Hanashi);
	}

	[Fact]
	public void ThePandaLosesItsLastBalloonWalksOffAndTheEndingRuns()
	{
		Stage(() => { DateManager.CharUgoki[4] = 5; DateManager.Item14 = new[] { 1, 0, 0, 0 }; });
		// With one balloon left, a tap loses it: within 8 s the balloon animation is 0, item140 0
		// is saved and the collider is off. By 20 s the panda stands at 0.13 with the game moving,
		// GameStage lasts past 40 s and Endling1 runs by 48 s.
		Tap("14Panda");
		Run("wait 8");
		Assert.Equal(0, Anim("14Panda/Huusen"));
		Assert.Contains("\"item140\":0", saved);
		Assert.False(Get<BoxCollider2D>("14Panda").enabled);
		Run("wait 12");
		Assert.Equal(0.13f, X("14Panda"), 1);
		Assert.True(game.Get_move());
		Run("wait 20");
		Assert.Equal("GameStage", Player.Scene);
		Run("wait 8");
		Assert.Equal("Endling1", Player.Scene);
	}

	[Fact]
	public void ThePandaWithBalloonsLeftWalksBack()
	{
		Stage();
		Tap("14Panda");
		Run("wait 9");
		Assert.Equal(10, Get<DameoKanojyo4>("4DameoKanojyo").Get_ugoki());
		Assert.Equal(3, Anim("14Panda/Huusen"));
		Stage(() => { DateManager.CharUgoki[4] = 5; DateManager.Item14 = new[] { 1, 1, 0, 0 }; });
		// With two balloons, one stays (animation 1) and the panda ends back at 11.65, tappable,
		// with movement off.
		Tap("14Panda");
		Run("wait 13");
		Assert.Equal(1, Anim("14Panda/Huusen"));
		Assert.Equal(11.65f, X("14Panda"), 2);
		Assert.True(Get<BoxCollider2D>("14Panda").enabled);
		Assert.False(game.Get_move());
		Stage(() => DateManager.CharUgoki[4] = 1);
		// From state 1, two taps walk the panda to 8.86 and two more bring it back to 11.65, which
		// a restart keeps.
		Tap("14Panda");
		Run("wait 1");
		Tap("14Panda");
		Run("wait 8");
		Assert.Equal(8.86f, X("14Panda"), 1);
		Tap("14Panda");
		Run("wait 1");
		Tap("14Panda");
		Run("wait 8");
		Assert.Equal(11.65f, X("14Panda"), 1);
		Stage();
		Assert.Equal(11.65f, X("14Panda"), 2);
	}

	[Fact]
	public void TheLightCyclesAndTheCarsWaitAtItAndDriveOn()
	{
		Stage();
		// At 6 s the light is in state 2 and KurumaDown1 waits at -4.66 with animation 0. At 8 s
		// the light is 0 and KurumaDown1 moves on. KurumaUp2 is below -5 by 9.5 s and stops at
		// -3.25 by 15 s.
		Run("wait 6");
		Assert.Equal(2, Get<Singou31>("31Singou").Get_ugoki());
		Assert.Equal(-4.66f, Y("KurumaDown1(Clone)"), 2);
		Assert.Equal(0, Anim("KurumaDown1(Clone)/Kuruma"));
		Run("wait 2");
		Assert.Equal(0, Get<Singou31>("31Singou").Get_ugoki());
		Assert.True(Y("KurumaDown1(Clone)") > -4.6f);
		Run("wait 1.5");
		Assert.True(Y("KurumaUp2(Clone)") < -5f);
		Run("wait 5.5");
		Assert.Equal(-3.25f, Y("KurumaUp2(Clone)"), 2);
	}

	[Fact]
	public void TheLightHoldsTheCars()
	{
		Stage();
		// Held in light state 3 for 12 s, KurumaUp2 stays at -3.25 and KurumaDown1 at -4.66. State
		// 2 lets both move within a second.
		Run("button 31Singou Set_ugoki 3", "wait 12");
		Assert.Equal(-3.25f, Y("KurumaUp2(Clone)"), 2);
		Assert.Equal(0, Anim("KurumaUp2(Clone)/Kuruma"));
		Assert.Equal(-4.66f, Y("KurumaDown1(Clone)"), 2);
		Run("button 31Singou Set_ugoki 2", "wait 1");
		Assert.True(Y("KurumaUp2(Clone)") < -3.5f);
		Assert.True(Y("KurumaDown1(Clone)") > -4.5f);
	}

	[Fact]
	public void TheCloudsDriftAndWrapTheWindowAnswersAndThePoleRuns()
	{
		Stage();
		float x = X("Kumo");
		Run("wait 1");
		Assert.Equal(x - 0.5f, X("Kumo"), 2);
		// Kumo drifts left 0.5 a second. Placed at local x -13, it wraps to beyond 37 within a
		// second.
		GameObject.Find("Kumo").transform.localPosition = new Vector3(-13f, 3.8f, 0f);
		Run("wait 1");
		Assert.True(X("Kumo") > 37f);
		Tap("Mado");
		Run("wait 1.1");
		Assert.Equal(0, Anim("Mado/CharSprite"));
		// OkanSao state 1 sets Sao2 to 1. Hat 24 reaches state 2 after 1.6 s, and 2.8 s later Sao2
		// is 0 and OkanSao is in state 4.
		Run("button OkanSao Set_ugoki 1");
		Assert.Equal(1, Anim("OkanSao/Sao2"));
		Run("wait 1.6");
		Assert.Equal(2, Get<Boushi24>("24Boushi").Get_ugoki());
		Run("wait 2.8");
		Assert.Equal(0, Anim("OkanSao/Sao2"));
		Assert.Equal(4, Get<OkanSao25>("OkanSao").Get_ugoki());
	}

	[Fact]
	public void TheCreditsScrollCanBeSkippedAndGoBackToTitle()
	{
		Run("button RootManager ScreenChange 8", "wait 1");
		Assert.Contains("BGM BGM2", Printed());
		Assert.True(Y("Kuro") < 0);
		// Code 8 starts BGM2 with Kuro below 0. Btn_Tap jumps Kuro to -2424, Endling2 follows
		// within 1.6 s with the banner hidden, and Title comes 14 s later.
		Run("button StoryManager Btn_Tap");
		Assert.Equal(-2424f, Y("Kuro"));
		Run("wait 1.6");
		Assert.Equal("Endling2", Player.Scene);
		Assert.Contains("Ad: banner 0 hidden", Printed());
		Run("wait 14");
		Assert.Equal("Title", Player.Scene);
	}
}
