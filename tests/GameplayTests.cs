/*
 * Drives the GamePlay scene through the Game helpers. Each test resets stored prefs and console
 * capture with Game.Start, enters a level with Game.Play or the longer menu path, then feeds
 * click, wait, enter and hit commands. It asserts on scene objects, static counters, time scale
 * and the captured console text. Waits are in game seconds, so the timings checked here, such as
 * 100 seconds on the clock, about 1.5 seconds to game over and 6 seconds to the results, are what
 * the later steps in each test depend on.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameplayTests
{
	[Fact]
	public void LevelStartsWithTheChosenLevelVehicleAndColour()
	{
		var output = Game.Start();
		PlayerPrefs.SetInt("TotalUnlockLevels", 2);
		PlayerPrefs.SetInt("Vehicle_0", 1);
		PlayerPrefs.SetInt("Vehicle_3", 1);
		PlayerPrefs.SetInt("Color_1", 1);
		// Level, vehicle and colour are chosen before Continue; the stored unlocks above make
		// Level2Btn, VehicleBtn_3 and ColorBtn_1 take effect, since a click on a locked level does
		// nothing.
		Game.Run("click Mode1Btn", "click Level2Btn", "click VehicleBtn_3", "click ColorBtn_1", "click ContinueBtn", "wait 4", "click LoadingContinueBtn", "wait 0.2");
		Assert.NotNull(Game.Find("Level_2"));
		Assert.Null(Game.Find("Level_1"));
		Assert.NotNull(Game.Find("PlayerVehicle_3"));
		Assert.Null(Game.Find("PlayerVehicle_0"));
		// The body of vehicle 3 carries the Color1 material picked through ColorBtn_1.
		Assert.Equal("Color1", Game.Find("PlayerBody_3").GetComponent<MeshRenderer>().material.name);
		// Level 2 shows the oil task ring and not the engine one.
		Assert.NotNull(Game.Find("YellowRing_Oil"));
		Assert.Null(Game.Find("YellowRing_Engine"));
		Assert.Equal("ingame_music", Game.Find("SoundController").GetComponent<AudioSource>().clip.name);
		Assert.NotNull(Game.Find("ControlSettings(Clone)"));
		// The countdown starts at 100, and one waited second gives 100 - 1 = 99.
		Assert.Contains("Time Left:100", Game.Text("TimeText"));
		Game.Run("wait 1");
		Assert.Equal("Time Left:99", Game.Text("TimeText"));
	}

	[Fact]
	public void TasksRunOneAfterAnother()
	{
		var output = Game.Start();
		Game.Play(1);
		// Before any task is taken, the guide arrow faces world forward (0, 0, 1).
		Assert.Equal(new Vector3(0f, 0f, 1f), Game.Find("Arrow").transform.forward);
		Rigidbody body = Game.Find("Player").GetComponent<Rigidbody>();
		// Entering the paint ring starts a timed task: the task timer shows and the driving
		// controls hide, while the body stays non-kinematic.
		Game.Run("enter YellowRing_Paint");
		Assert.NotNull(Game.Find("TaskTimerPanel"));
		Assert.Null(Game.Find("VehicleControls"));
		Assert.False(body.isKinematic);
		// After the 10-second task the washing ring appears, the controls return and the greeting
		// clip plays once.
		Game.Run("wait 10");
		Assert.NotNull(Game.Find("YellowRing_Washing"));
		Assert.NotNull(Game.Find("VehicleControls"));
		Assert.Contains("Audio plays once greeting", output.ToString());
		// Unlike paint, the washing task makes the body kinematic for its duration and releases it
		// when the task ends.
		Game.Run("enter YellowRing_Washing");
		Assert.True(body.isKinematic);
		Game.Run("wait 10");
		Assert.False(body.isKinematic);
		Game.Run("enter YellowRing_Lifter", "wait 10");
		// After the lifter task no object carries the TargetTask tag, so the level 1 chain ends
		// there.
		Assert.Null(GameObject.FindGameObjectWithTag("TargetTask"));
	}

	[Fact]
	public void GatesRingsAndStars()
	{
		Game.Start();
		Game.Play(1);
		// Camera animation turns on at a paint gate and off at a wash gate; once the paint ring
		// has been taken, the wash gate turns it on instead.
		VehicleCamera camera = Object.FindObjectOfType<VehicleCamera>();
		Game.Run("enter PaintGate");
		Assert.True(camera.isAnimate);
		Game.Run("enter WashGate");
		Assert.False(camera.isAnimate);
		Game.Run("enter YellowRing_Paint", "enter WashGate");
		Assert.True(camera.isAnimate);
		// A green pointer counts one ring and is removed. The star collider removes the star,
		// spawns particles at (5, 0, 20) and raises the level star count to 2.
		Game.Run("enter GreenPointer_1", "enter StarCollider");
		Assert.Equal(1, UIManager.RingCrossingCounter);
		Assert.Null(Game.Find("GreenPointer_1"));
		Assert.Null(Game.Find("Star"));
		Assert.Equal(new Vector3(5f, 0f, 20f), Game.Find("StarParticles(Clone)").transform.position);
		Assert.Equal(2, UIController.LevelStar);
	}

	[Fact]
	public void CrashEndsTheRun()
	{
		var output = Game.Start();
		Game.Play(1);
		// A crash shows the crashed image and blast, removes the Sounds object and plays the crash
		// clip once.
		Game.Run("hit Hurdles");
		Assert.NotNull(Game.Find("CrashedImg"));
		Assert.NotNull(Game.Find("Blast"));
		Assert.Null(Game.Find("Sounds"));
		Assert.Contains("Audio plays once car_crash", output.ToString());
		// Game over appears between 1 and 1.5 seconds after the hit, stops time with timeScale 0
		// and switches the music to game_over.
		Game.Run("wait 1");
		Assert.Null(Game.Find("GameOver"));
		Game.Run("wait 0.5");
		Assert.NotNull(Game.Find("GameOver"));
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("game_over", Game.Find("SoundController").GetComponent<AudioSource>().clip.name);
		// Replay reloads GamePlay within 0.1 s with Sounds back. A second crash plus 2 s reaches
		// game over again, and Home returns to MainMenu.
		Game.Run("click GameOverReplayBtn", "wait 0.1");
		Assert.Equal("GamePlay", SceneManager.GetActiveScene().name);
		Assert.NotNull(Game.Find("Sounds"));
		Game.Run("hit Hurdles", "wait 2", "click GameOverHomeBtn", "wait 0.1");
		Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void TimeUpOffersTheVideoThenGameOver()
	{
		var output = Game.Start();
		Game.Play(1);
		// Running out the 100-second clock shows TimesUpImg. The video offer follows 3 seconds
		// later, at 103, and with no ad available the log says so.
		Game.Run("wait 100");
		Assert.NotNull(Game.Find("TimesUpImg"));
		Assert.Null(Game.Find("CrashPopUp"));
		Game.Run("wait 3");
		Assert.NotNull(Game.Find("CrashPopUp"));
		Assert.Contains("Rewarded video not available", output.ToString());
		// Declining the offer with the back button goes straight to game over.
		Game.Run("click CrashBackBtn");
		Assert.NotNull(Game.Find("GameOver"));
	}

	[Fact]
	public void WatchedVideoRespawnsTheCar()
	{
		var output = Game.Start();
		Game.Play(1);
		// Ads become available only after the level has loaded. By 103 seconds the video has run,
		// the popup is gone and time runs at 1 again.
		Heyzap.HZIncentivizedAd.testAdsAvailable = true;
		Game.Run("wait 103");
		Assert.Contains("Heyzap stand-in: rewarded video shown", output.ToString());
		Assert.Null(Game.Find("CrashPopUp"));
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void FinishPaysBonusesStoresStarsAndUnlocksTheNextLevel()
	{
		Game.Start();
		Game.Play(1);
		// The results panel opens between 5 and 6.1 seconds after reaching the finish.
		Game.Run("enter GreenPointer_1", "enter StarCollider", "enter FinalDestination", "wait 5");
		Assert.Null(Game.Find("LevelComplete"));
		Game.Run("wait 1.1");
		// With one ring and one star, the bonuses are level 100 + star 50 + ring 5 = 155. The
		// stored stars for level 1 become 3, and level 2 unlocks.
		Assert.Equal(new[] { "100", "50", "5", "155" }, new[] { Game.Text("LevelBonus"), Game.Text("StarBonus"), Game.Text("RingBonus"), Game.Text("TotalBonus") });
		Assert.Equal(3, LevelSelection.GetTotalStarsInEachLevel(1));
		Assert.Equal(2, LevelSelection.GetTotalUnlockLevels());
		Game.Run("click NextBtn", "wait 0.1");
		// After Next, the running total score reads 155.
		Assert.Equal("155", Game.Text("TotalScore"));

		// A weaker replay keeps the best stars; replaying a lower level unlocks nothing more.
		Game.Play(1);
		// Reaching the finish alone pays only the 100 level bonus, so the stored total becomes 155
		// + 100 = 255.
		Game.Run("enter FinalDestination", "wait 6.1");
		Assert.Equal("100", Game.Text("TotalBonus"));
		Assert.Equal(3, LevelSelection.GetTotalStarsInEachLevel(1));
		Assert.Equal(2, LevelSelection.GetTotalUnlockLevels());
		Assert.Equal(255, Constants.GetTotalScore());
	}

	[Fact]
	public void PauseFreezesAndResumeRestores()
	{
		Game.Start();
		Game.Play(1);
		// Pause pauses and mutes audio, hides MainCamera and sets timeScale to 0. Controls and
		// Store then open from within the pause screen.
		Game.Run("click PauseBtn");
		Assert.True(AudioListener.pause);
		Assert.Equal(0f, AudioListener.volume);
		Assert.Null(Game.Find("MainCamera"));
		Assert.Equal(0f, Time.timeScale);
		Game.Run("click PauseControlsBtn");
		Assert.NotNull(Game.Find("ControlSettings"));
		Game.Run("click PauseStoreBtn");
		Assert.NotNull(Game.Find("GameStore"));
		Game.Run("click GameStoreBackBtn");
		Assert.Null(Game.Find("GameStore"));
		// Resume reverses each of those and closes the pause screen.
		Game.Run("click ResumeBtn");
		Assert.False(AudioListener.pause);
		Assert.Equal(1f, AudioListener.volume);
		Assert.NotNull(Game.Find("MainCamera"));
		Assert.Equal(1f, Time.timeScale);
		Assert.Null(Game.Find("Pause"));
		// Replay from pause restores timeScale to 1 and reloads the scene, so the old
		// ControlSettings clone is gone. Home returns to MainMenu.
		Game.Run("click PauseBtn", "click PauseReplayBtn", "wait 0.1");
		Assert.Equal(1f, Time.timeScale);
		Assert.Null(Game.Find("ControlSettings(Clone)"));
		Game.Run("click PauseBtn", "click PauseHomeBtn", "wait 0.1");
		Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void TaskDescriptionSlidesInAndOut()
	{
		Game.Start();
		Game.Play(1);
		// The description panel slides from y -500 to the origin within a second and back on
		// close. Its text is one of the entries in UIManager's TaskDescriptionList_new.
		Game.Run("click TaskDescOpenBtn", "wait 1");
		Assert.Equal(new Vector3(0f, 0f, 0f), Game.Find("TaskDescription").transform.localPosition);
		Assert.Contains(Game.Text("TaskDescriptionMsg"), Object.FindObjectOfType<UIManager>().TaskDescriptionList_new);
		Game.Run("click TaskDescCloseBtn", "wait 1");
		Assert.Equal(new Vector3(0f, -500f, 0f), Game.Find("TaskDescription").transform.localPosition);
	}

	[Fact]
	public void FreeCoinPanelSlidesInWithSound()
	{
		var output = Game.Start();
		Game.Play(1);
		// After waiting until 103 s, opening the free coin panel plays the notification clip and
		// slides the panel to the origin; FreeCoinBtn slides it back to -500.
		Game.Run("wait 103", "click FreeCoinOpenBtn", "wait 1");
		Assert.Contains("Audio plays once notification", output.ToString());
		Assert.Equal(new Vector3(0f, 0f, 0f), Game.Find("FreeCoinPanel").transform.localPosition);
		Game.Run("click FreeCoinBtn", "wait 1");
		Assert.Equal(new Vector3(0f, -500f, 0f), Game.Find("FreeCoinPanel").transform.localPosition);
	}
}
