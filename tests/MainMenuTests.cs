using UnityEngine;
using Xunit;

public class MainMenuTests
{
	[Fact]
	public void MenuOpensWithTotalsMusicAndUnlockAllPrice()
	{
		var output = Game.Start();
		PlayerPrefs.SetInt("TotalCash", 1200);
		PlayerPrefs.SetInt("TotalScore", 340);
		Player.Start();
		Assert.Contains("Analytics: MainMenu Screen", output.ToString());
		Assert.Contains("Heyzap stand-in: no banner shown", output.ToString());
		Assert.Equal("1200", Game.Text("TotalCash"));
		Assert.Equal("340", Game.Text("TotalScore"));
		AudioSource music = Game.Find("SoundController").GetComponent<AudioSource>();
		Assert.True(music.isPlaying);
		Assert.Equal("menu_music", music.clip.name);
		Assert.Equal("", Game.Text("UnlockAllPrice"));
		Game.Run("wait 5");
		Assert.Equal("8.99$", Game.Text("UnlockAllPrice"));
	}
}
