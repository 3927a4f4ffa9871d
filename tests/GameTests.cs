/*
 * Drives whole scenes of the example through Program's Start, Command and Status, and checks the
 * status strings, saved progress and printed lines that come out. xUnit builds a new instance for
 * each test, so the constructor gives each test a fresh output writer and empty prefs. The helpers
 * then save a progress, load the menu and click a level button. Every test therefore starts from a
 * newly loaded scene, since Engine.Load clears the objects, coroutines and pending destroys.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Plays the example's scenes through the engine stand-in's frames, as the example does. One class,
/// so the tests never run side by side on the static engine.
/// </summary>
public class GameTests {
	/// <summary>
	/// Collects what the stubs print (the Chartboost, AdController and OpenURL lines and logged
	/// exceptions) for the Contains checks.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	public GameTests()
	{
		Console.SetOut(output);
		// No test calls PlayerPrefs.Open, so SetInt writes no file, and clearing the dictionary
		// makes each test a first launch.
		PlayerPrefs.DeleteAll();
	}

	static string Menu(int progress)
	{
		// Saved before Start, so the menu woken by the load already sees this progress.
		PlayerPrefs.SetInt("NightLevels", progress);
		Program.Start();
		return Program.Status();
	}

	static string Level(int level, int progress = 10)
	{
		// The default progress of 10 opens every level button. Command's second frame lets the
		// loaded level run Start before its status is returned.
		Menu(progress);
		return Program.Command("Level" + level);
	}

	static GameObject Object(string name)
	{
		// Searches every scene object, inactive ones too, unlike GameObject.Find, so the
		// deactivated Player is still found. A destroyed object gives null.
		return Engine.objects.Find(o => o.name == name);
	}

	static string Kill()
	{
		// Calls Enemydeadafun on each component of Enemy that has one; the tests count each call
		// as one kill.
		return Program.Command("Enemy Enemydeadafun");
	}

	/// <summary>
	/// Plays frames until the condition holds, for a minute at the most.
	/// </summary>
	static void Until(Func<bool> condition)
	{
		// 1800 frames of a thirtieth of a second make the minute.
		for (int frame = 0; frame < 1800 && !condition(); frame++)
			Engine.Frame(Program.Step);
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
		// Progress 4 opens Level1 to Level4 and leaves Lock5 to Lock10 shown. Locks start at
		// Lock2, so progress 10 leaves none.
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
		// Level2 is disabled at progress 1, so its click sends nothing and the selection panel
		// stays.
		Assert.StartsWith("level 0 | shown: LevelSelectionPanel |", Program.Command("Level2"));
		// Sent directly rather than through Command, so no frame runs yet: the load is only
		// pending, and level 0 with the loading panel can be checked before the next frame loads
		// level 1.
		GameObject.Find("Level1").SendMessage("OnClick");
		Assert.Equal(1f, GameObject.Find("LoadingPanel").GetComponent<UIPanel>().alpha);
		Assert.Equal(0, Application.loadedLevel);
		Engine.Frame(Program.Step);
		Assert.Equal(1, Application.loadedLevel);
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

	[Theory]
	[InlineData(1, 2)]
	[InlineData(9, 10)]
	[InlineData(10, 10)]
	public void ALevelStartsWithTheTargetOfItsIndex(int level, int target)
	{
		// The label reads the target over the kills; the target is the level plus one, capped at
		// 10.
		Assert.Equal("level " + level + " | shown: ButtonsPanel | EnemyesLabel: " + target + " / 0 | health: 1.00 | player active", Level(level));
	}

	[Fact]
	public void KillsUpToTheTargetCompleteTheLevelAndUnlockTheNext()
	{
		// With progress 1 the target is 2. After the second kill, 1.9 s (57 frames) has saved
		// progress 2 while the buttons panel is still up, and 0.2 s more shows the complete panel.
		// Each kill leaves a ragdoll, and both are gone 5.1 s later.
		Level(1, 1);
		Assert.Contains("EnemyesLabel: 2 / 1", Kill());
		Kill();
		Assert.StartsWith("level 1 | shown: ButtonsPanel | EnemyesLabel: 2 / 2", Program.Command("wait 1.9"));
		Assert.Equal(2, PlayerPrefs.GetInt("NightLevels"));
		Assert.StartsWith("level 1 | shown: GameCompletePanel |", Program.Command("wait 0.2"));
		Assert.Equal(2, Engine.objects.Count(o => o.name == "Ragdoll(Clone)"));
		Program.Command("wait 5.1");
		Assert.Null(Object("Ragdoll(Clone)"));
	}

	[Theory]
	[InlineData(1, 2, 5)]
	[InlineData(10, 10, 10)]
	public void CompletingALevelNeverLowersProgress(int level, int target, int progress)
	{
		Level(level, progress);
		for (int kill = 0; kill < target; kill++)
			Kill();
		Assert.Contains("shown: GameCompletePanel", Program.Command("wait 2.1"));
		Assert.Equal(progress, PlayerPrefs.GetInt("NightLevels"));
	}

	[Fact]
	public void EnemyFireDrainsHealthUntilOneGameOver()
	{
		Level(1);
		Transform enemy = Object("Enemy").transform;
		Until(() => Object("Enemy").GetComponent<Animation>().playing == "Fire");
		Vector3 toPlayer = Object("Player").transform.position - enemy.position;
		// A cosine above 0.99 means the enemy faces the player within about 8 degrees.
		Assert.True(Vector3.Dot(enemy.TransformDirection(Vector3.forward), toPlayer) > 0.99f * toPlayer.magnitude);
		Program.Command("wait 4");
		Assert.InRange(Object("HealthBar").GetComponent<UISprite>().fillAmount, 0.55f, 0.65f);
		Until(() => !Object("Player").activeSelf);
		Assert.Contains("shown: ButtonsPanel", Program.Command("wait 2.9"));
		Assert.Contains("shown: GaneOverPanel", Program.Command("wait 0.2"));
		Program.Command("NGUICamera Playerhealth");
		Assert.Single(Engine.objects, o => o.name == "PlayerRagdoll(Clone)");
	}

	[Fact]
	public void PauseStopsSoundAndControlsAndResumeRestoresThem()
	{
		Level(1);
		Assert.StartsWith("level 1 | shown: PausePanel |", Program.Command("Pause"));
		Assert.True(Object("NGUICamera").GetComponent<AudioSource>().mute);
		Assert.False(Object("NGUICamera").GetComponent<TimerScript>().enabled);
		Assert.False(Object("ControlFreak").activeSelf);
		Assert.Contains("AdController: display ad loaded", output.ToString());
		Assert.StartsWith("level 1 | shown: ButtonsPanel |", Program.Command("Resume"));
		Assert.False(Object("NGUICamera").GetComponent<AudioSource>().mute);
		Assert.True(Object("NGUICamera").GetComponent<TimerScript>().enabled);
		Assert.True(Object("ControlFreak").activeSelf);
	}

	[Fact]
	public void RestartNextAndMenuLoadTheirScenes()
	{
		Level(9);
		Kill();
		// Half time scale halves each frame's deltaTime. Restart must set it back to 1 and reload
		// level 9 with no kills.
		Time.timeScale = 0.5f;
		Assert.Contains("level 9 | shown: ButtonsPanel | EnemyesLabel: 10 / 0", Program.Command("Restart"));
		Assert.Equal(1f, Time.timeScale);
		Assert.StartsWith("level 10 |", Program.Command("Next"));
		// Level 10 is the last, so Next there reloads it.
		Assert.StartsWith("level 10 |", Program.Command("Next"));
		Assert.StartsWith("level 0 | shown: MAinMenuPanel |", Program.Command("Menu"));
	}

	[Fact]
	public void TheEnemyTurnsAtAMovepoint()
	{
		Level(1);
		Assert.Equal(270f, Object("Enemy").transform.localEulerAngles.y);
		Program.Command("wait 2");
		// At 270 degrees the enemy's forward is -x, toward the movepoint at x = -6, so after 2 s
		// it must have turned to 90.
		Assert.Equal(90f, Object("Enemy").transform.localEulerAngles.y);
	}

	[Fact]
	public void OnlyAStoneIsDestroyedByTheEnemy()
	{
		Level(1);
		GameObject rock = new GameObject("Rock");
		// Placed on the enemy, the untagged Rock overlaps it in the first frame, while the tagged
		// Stone lies on the enemy's path at x = -2.2.
		rock.transform.position = Object("Enemy").transform.position;
		rock.AddComponent<Collider>();
		Program.Command("wait 1");
		Assert.Null(Object("Stone"));
		Assert.NotNull(Object("Rock"));
	}
}
