/*
 * Checks that DateManager's static fields reach PlayerPrefs.json in the save folder and come back
 * on Game.Boot. It also checks that the reset buttons clear what they should, that ScreenChange
 * codes lead to their scenes, and that DateSaveLoad keys array elements by name and index.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class SaveTests : Play
{
	[Fact]
	public void TheFirstStartSavesDefaultsAndLaterStartsLoadThem()
	{
		string file = File.ReadAllText(Path.Combine(save, "PlayerPrefs.json"));
		Assert.Contains("\"flg\":1", file);
		Assert.Contains("\"snd\":1", file);
		DateManager.Item8 = 3;
		// pause writes the change, so the reboot keeps 3.
		Run("pause");
		Game.Boot(save);
		Assert.Equal(3, DateManager.Item8);
		DateManager.Item8 = 4;
		DateManager.Item9[1] = 2;
		DateManager.HintoOpen[3] = 1;
		Run("quit");
		// quit also saves. The arrays are emptied before booting, so the asserts prove they were
		// loaded.
		DateManager.Item9 = new int[3];
		DateManager.HintoOpen = new int[DateManager.HintoMax];
		Game.Boot(save);
		Assert.Equal(4, DateManager.Item8);
		Assert.Equal(new[] { 0, 2, 0 }, DateManager.Item9);
		Assert.Equal(1, DateManager.HintoOpen[3]);
	}

	[Fact]
	public void TheResetsPutTheStoryBackAndKeepWhatTheyShould()
	{
		DateManager.CharUgoki[8] = 6;
		DateManager.Item18 = 0;
		DateManager.Item14 = new int[4];
		DateManager.Story[0] = 1;
		DateManager.Snd = 0;
		DateManager.MyHelp = 1;
		Get<DateManager>("RootManager").DateSaveAll();
		// Story_syoki clears the story values and puts Item18 and Item14 back to their starting
		// counts, but keeps Story[0], Snd and MyHelp. Opning_syoki then clears Story[0] and
		// MyHelp.
		Run("button RootManager Story_syoki");
		Assert.Equal(0, DateManager.CharUgoki[8]);
		Assert.Equal(1, DateManager.Item18);
		Assert.Equal(new[] { 1, 1, 1, 0 }, DateManager.Item14);
		Assert.Equal(new[] { 1, 0, 1 }, new[] { DateManager.Story[0], DateManager.Snd, DateManager.MyHelp });
		Run("button RootManager Opning_syoki");
		Assert.Equal(new[] { 0, 0 }, new[] { DateManager.Story[0], DateManager.MyHelp });
		Run("button RootManager Data_syoki");
		// After Data_syoki, a reboot brings Snd back to its default of 1.
		Game.Boot(save);
		Assert.Equal(1, DateManager.Snd);
	}

	[Fact]
	public void ScreenChangeStopsTheMusicAndFadesToTheScene()
	{
		string[] scenes = { "", "Title", "GameStage", "Riset", "Opning1", "Title", "Opning2", "Help", "Endling1", "Endling2" };
		foreach (int code in new[] { 2, 1, 3, 4, 5, 6, 7, 8, 9 })
		{
			string before = Player.Scene;
			// For 0.4 s the old scene stays while the fade runs. The new scene comes 0.2 s later,
			// or 1.7 s later for code 5.
			Run("button RootManager ScreenChange " + code, "wait 0.4");
			Assert.Equal(before, Player.Scene);
			Run(code == 5 ? "wait 1.7" : "wait 0.2");
			Assert.Equal(scenes[code], Player.Scene);
		}
		Run("button RootManager ScreenChange 8", "wait 1");
		Printed();
		// Code 0 only stops the music and keeps the current scene.
		Run("button RootManager ScreenChange 0", "wait 1");
		Assert.Equal("BGM stop\n", Printed());
		Assert.Equal("Endling1", Player.Scene);
	}

	[Fact]
	public void SavedArraysComeBackUnderTheirKeys()
	{
		DateSaveLoad.Save_Int("a", new[] { 5, 6 });
		DateSaveLoad.Save_Int_2jigen("m", new int[,] { { 1, 2, 3 }, { 4, 5, 6 } }, 3, 2);
		PlayerPrefs.Save();
		Game.Boot(save);
		Assert.Equal(new[] { 5, 6 }, DateSaveLoad.Load_Int("a", 2));
		Assert.Equal(new int[,] { { 1, 2, 3 }, { 4, 5, 6 } }, DateSaveLoad.Load_Int_2jigen("m", 3, 2));
		// Element [1, 2] is stored under the name, the row, an underscore and the column, so m1_2
		// holds 6.
		Assert.Equal(6, PlayerPrefs.GetInt("m1_2"));
		// A key never saved loads as zeros.
		Assert.Equal(new[] { 0, 0 }, DateSaveLoad.Load_Int("never", 2));
	}
}
