using System.IO;
using UnityEngine;
using Xunit;

public class SaveTests : Play
{
	[Fact]
	public void TheFirstStartSavesDefaultsAndLaterStartsLoadThem()
	{
		Assert.Contains("\"flg\":1", File.ReadAllText(Path.Combine(save, "PlayerPrefs.json")));
		Assert.Contains("\"snd\":1", File.ReadAllText(Path.Combine(save, "PlayerPrefs.json")));
		DateManager.Item8 = 3;
		Run("pause");
		Game.Boot(save);
		Assert.Equal(3, DateManager.Item8);
		DateManager.Item8 = 4;
		Restart();
		Assert.Equal(4, DateManager.Item8);
	}
}
