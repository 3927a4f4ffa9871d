using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Plays the example's scenes through the engine stand-in's frames, as the example does. One class,
/// so the tests never run side by side on the static engine.
/// </summary>
public class GameTests {
	readonly StringWriter output = new StringWriter();

	public GameTests()
	{
		Console.SetOut(output);
		PlayerPrefs.DeleteAll();
	}

	static string Menu(int progress)
	{
		PlayerPrefs.SetInt("NightLevels", progress);
		Program.Start();
		return Program.Status();
	}

	[Fact]
	public void FirstLaunchOpensOnlyLevelOneAndShowsTheInterstitial()
	{
		Program.Start();
		Assert.Equal(1, PlayerPrefs.GetInt("NightLevels"));
		Assert.Equal("level 0 | shown: MAinMenuPanel | open: Level1 | locks: Lock2 Lock3 Lock4 Lock5 Lock6 Lock7 Lock8 Lock9 Lock10", Program.Status());
		Assert.Equal(1f, Time.timeScale);
		Assert.Contains("Chartboost: More Apps cached at Default", output.ToString());
		Assert.Contains("Chartboost: interstitial shown at Main Menu", output.ToString());
	}

	[Theory]
	[InlineData(4, "open: Level1 Level2 Level3 Level4 | locks: Lock5 Lock6 Lock7 Lock8 Lock9 Lock10")]
	[InlineData(10, "open: Level1 Level2 Level3 Level4 Level5 Level6 Level7 Level8 Level9 Level10 | locks: ")]
	public void SavedProgressOpensTheLevelsUpToIt(int progress, string buttons)
	{
		Assert.EndsWith(buttons, Menu(progress));
	}

	[Fact]
	public void PlayShowsTheLevelsAndBackTheMainMenu()
	{
		Menu(1);
		Assert.StartsWith("level 0 | shown: LevelSelectionPanel |", Program.Command("Play"));
		Assert.StartsWith("level 0 | shown: MAinMenuPanel |", Program.Command("Back"));
	}

	[Fact]
	public void OnlyAnOpenLevelButtonLoadsItsLevel()
	{
		Menu(1);
		Program.Command("Play");
		Assert.StartsWith("level 0 | shown: LevelSelectionPanel |", Program.Command("Level2"));
		GameObject.Find("Level1").SendMessage("OnClick");
		Assert.Equal(1f, GameObject.Find("LoadingPanel").GetComponent<UIPanel>().alpha);
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void MoreGamesAndRateOpenTheirPages()
	{
		Menu(1);
		Program.Command("MoreGames");
		Program.Command("Rate");
		Assert.Contains("Chartboost: More Apps shown at Default", output.ToString());
		Assert.Contains("OpenURL: market://details?id=com.example.sniperapp", output.ToString());
	}
}
