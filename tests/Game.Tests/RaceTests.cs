/*
 * Races a stage of map 0 through the host's script lines and checks the race: its start, controls,
 * coins and checkpoints, crashes and retries, pause, help, finish and results, the tutorial and
 * level props. Race starts the app and goes through the level list and garage into the race, past
 * the countdown; the tutorial tests take QuickStart instead. Checks read Controler.instance
 * through c, the host's screen text, GameData, GamingStorageData and FileData.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests : HostTest
{
	Controler c { get { return Controler.instance; } }

	// The garage's PLAY on a stage of map 0, then the countdown.
	void Race(int stage = 0)
	{
		// For any stage but 0 the smallMapPassed0 value is written before Start so the app begins
		// with it; stage 0 races on an untouched prefs file.
		if (stage != 0) PlayerPrefs.SetInt("smallMapPassed0", 2047);
		Start();
		// Five seconds of wait after PLAY cover the countdown, so each test that calls Race begins
		// with the race ready.
		Run("tap MainUIController Career", "wait 2", "tap smallLevel_0_" + stage, "wait 1", "tap GarageUIController next_ok", "key Escape", "wait 5");
	}

	[Fact]
	public void RaceStartsWithLevelRiderBikeCountdownHudAndMissions()
	{
		Race();
		Assert.Equal(1, Application.loadedLevel);
		// isGetReady is set after the countdown; the level holds three coins, a checkpoint and an
		// end trigger, and the rider's head carries the DieTrigger.
		Assert.True(c.ct_game.isGetReady);
		Assert.Equal(3, Engine.Objects.Count(g => g.GetComponent<Coin>() != null));
		Assert.NotNull(Engine.Objects.FirstOrDefault(g => g.GetComponent<CheckPointTrigger>() != null));
		Assert.NotNull(Engine.Objects.FirstOrDefault(g => g.GetComponent<EndTrigger>() != null));
		Assert.NotNull(c.ct_biker.myBiker.head.GetComponent<DieTrigger>());
		Assert.IsType<BaseMotor>(c.ct_motor.myMotor);
		// Stage 0 starts with two retries shown and a clock under ten seconds; its second mission
		// is finishing in 45 seconds.
		Assert.Contains("retryCount: \"2\"", screen);
		Assert.Contains("spendAllTime: \"00:0", screen);
		Assert.Equal("Finish Time : 45 Seconds.", c.ct_mission.missionDestribe[1]);
		// The camera rig stands its distance (14) beside the bike.
		Assert.InRange(c.followMotor.parent3.transform.position.x - c.ct_motor.myMotor.motorRigidbody.position.x, 13f, 14f);
	}

	[Fact]
	public void LevelAndBikeNumbersReadAlikeOnADeviceWithADecimalComma()
	{
		var culture = CultureInfo.CurrentCulture;
		// German makes the comma the decimal sign; the old culture is put back in finally so later
		// tests, which run one at a time, don't inherit it.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		try
		{
			Race(10);
			// Exact values 1.5 and 0.05 show the level and bike data were read with a decimal
			// point, which under de-DE would otherwise count as a group separator.
			Assert.Contains(Engine.Objects, g => g.name == "cf-fsab" && g.transform.position.y == 1.5f);
			Assert.Equal(0.05f, c.ct_motor.myMotor.motorDrag);
		}
		finally { CultureInfo.CurrentCulture = culture; }
	}

	[Fact]
	public void ButtonsAndKeysDriveTheBikeAndTheNitroGauge()
	{
		Race();
		// Off Android the keys ride beside the touch buttons: a held button acts until it is let go.
		Run("press GameUIController Acc", "wait 1");
		// While Acc is held, accAccrateTime grows and isAccrate holds; releasing it clears
		// isAccrate.
		Assert.True(c.ct_motor.accAccrateTime > 0f);
		Assert.True(c.ct_motor.isAccrate);
		Run("release GameUIController Acc");
		Assert.False(c.ct_motor.isAccrate);
		// Right after key W 2 both isAccrate and isRotate are set; one second later isAccrate is
		// clear again and the clock still shows under ten seconds.
		Run("key W 2");
		Assert.True(c.ct_motor.isAccrate);
		Assert.True(c.ct_motor.myMotor.isRotate);
		Run("wait 1");
		Assert.False(c.ct_motor.isAccrate);
		Assert.Contains("spendAllTime: \"00:0", screen);
		// A, S and F2 set pitch up, braking and a positive flamePushTime; four seconds later the
		// nitro time is back at 0.
		Run("key A 1");
		Assert.True(c.ct_motor.isPitchUp);
		Run("key S 1");
		Assert.True(c.ct_motor.isDeAccrate);
		Run("key F2");
		Assert.True(GamingStorageData.flamePushTime > 0f);
		Run("wait 4");
		Assert.Equal(0f, GamingStorageData.flamePushTime);
	}

	[Fact]
	public void CoinsAndCheckpointsAreCountedAndShown()
	{
		Race();
		Run("press Acc", "touch Coin");
		// One coin touched marks one pickUpCoin entry true and shows two lines with Coin
		// [coinBase]; the first checkpoint gives max index 0 and two [cheakpoint 2] lines.
		Assert.Equal(1, GamingStorageData.pickUpCoin.Count(p => p));
		Assert.Equal(2, screen.Split('\n').Count(l => l.Contains("Coin [coinBase]")));
		Run("touch CheckPointTrigger");
		Assert.Equal(0, GamingStorageData.checkPointMaxIndex);
		Assert.Equal(2, screen.Split('\n').Count(l => l.Contains("[cheakpoint 2]")));
	}

	[Fact]
	public void CrashSoundsRetriesAtTheCheckpointThenTheDieScreen()
	{
		Race();
		// A crash after the checkpoint sets isFail, gives environmentSource the failEnvironment
		// clip and plays the rider's sound.
		Run("press Acc", "touch CheckPointTrigger", "touch DieTrigger");
		Assert.True(GameData.isFail);
		Assert.Equal("failEnvironment", c.ct_audio.environmentSource.clip.name);
		Assert.True(c.ct_audio.personSourceSelf.isPlaying);
		Run("wait 4");
		// Four seconds later the run resumes: isFail is clear, retries drop from 2 to 1, and the
		// bike stands at z 30, compared to one decimal place.
		Assert.False(GameData.isFail);
		Assert.Contains("retryCount: \"1\"", screen);
		Assert.Equal(30f, c.ct_motor.myMotor.motorRigidbody.position.z, 1);
		// With no retry left, the second crash opens the die screen, which lists the 45-second
		// mission.
		Run("touch DieTrigger", "wait 4");
		Assert.Contains("missionText1: 'Finish Time : 45 Seconds.'", screen);
		// continueButtonPic opens the purchase dialog; after Escape closes it, restart begins the
		// stage again with two retries and no die screen.
		Run("tap continueButtonPic");
		Assert.True(CommonClickUI.instance.isPurchase);
		Run("key Escape", "tap restartButtonPic", "wait 1");
		Assert.Null(Shown("DieClickUI"));
		Assert.Contains("retryCount: \"2\"", screen);
	}

	[Fact]
	public void DieScreenGarageShowsTheBikeInUseAndTheCoinBarThenPlayRacesAgain()
	{
		// 700 coins are saved before the race so the garage reached from the die screen can be
		// checked for them.
		PlayerPrefs.SetInt(FileData.COIN_COUNT, 700);
		Race();
		// Two crashes reach the die screen; its garage button loads level 0 with no exception in
		// the screen text and an upgrade price of 100 shown.
		Run("press Acc", "touch DieTrigger", "wait 4", "touch DieTrigger", "wait 4", "tap garageButtonPic", "wait 4");
		Assert.Equal(0, Application.loadedLevel);
		Assert.DoesNotContain("Exception", screen);
		Assert.Contains("label_upneedCoin0: \"100\"", screen);
		Assert.Contains("coinText: \"700\"", screen);
		// The test then leaves the garage for the level list, opens and closes the store, and
		// races stage 0 again, which loads level 1 and reaches isGetReady.
		Run("tap GarageUIController Exit", "wait 2", "tap addCoinPic");
		Assert.NotNull(Shown("StoreUI(Clone)"));
		Run("wait 1", "key Escape", "tap smallLevel_0_0", "wait 1", "tap GarageUIController next_ok", "wait 5");
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(c.ct_game.isGetReady);
	}

	[Fact]
	public void GravityModeTiltLeansTheBike()
	{
		// Gravity mode is saved on before the start so that tilt lines lean the bike.
		PlayerPrefs.SetInt(FileData.IS_USE_GRAVITY, 1);
		Race();
		// A tilt of -0.5 pitches up; 0.5 pitches down and clears pitch up; 0 clears pitch down and
		// must leave titl a number rather than NaN.
		Run("tilt -0.5", "wait 0.5");
		Assert.True(c.ct_motor.isPitchUp);
		Run("tilt 0.5", "wait 0.5");
		Assert.True(c.ct_motor.isPitchDown);
		Assert.False(c.ct_motor.isPitchUp);
		Run("tilt 0", "wait 0.5");
		Assert.False(float.IsNaN(c.ct_acceleration.titl));
		Assert.False(c.ct_motor.isPitchDown);
	}

	[Fact]
	public void PauseSettingsAndBackThenEscapeResumes()
	{
		Race();
		Run("tap GameUIController Pause");
		// Pause stops time with timeScale 0 and shows no skip dialog.
		Assert.Equal(0f, Time.timeScale);
		Assert.DoesNotContain("SkipNo", screen);
		// Pause is tapped again before Setting; turning sound off there saves sounds as 0, and
		// back leaves the settings.
		Run("tap GameUIController Pause", "tap PauseUIController Setting", "tap soundButtonPic", "tap backButtonPic");
		Assert.Equal(0, FileData.sounds);
		Assert.False(c.ct_pause.isInSetting);
		// Escape resumes at timeScale 1 and hides the pause panel; Menu on the pause panel then
		// loads level 0.
		Run("key Escape", "wait 1");
		Assert.Equal(1f, Time.timeScale);
		Assert.Null(Shown("PauseUIController"));
		Run("tap GameUIController Pause", "tap PauseUIController Menu", "wait 2");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void FinishSavesRecordsShowsResultsAndItsButtonsAct()
	{
		Race();
		// Two accountNextButtonGui taps step through the result pages; after the first, a run with
		// no crash shows the retry record badge.
		Run("press Acc", "touch Coin", "touch EndTrigger", "wait 3");
		Assert.Contains("text: \"Complete this level\"", screen);
		Run("tap accountNextButtonGui", "wait 1");
		Assert.NotNull(Shown("retryCountRecordGui"));
		Run("tap accountNextButtonGui", "wait 3");
		Assert.Contains("levelDisplayText: 'Level 1 :'", screen);
		// The finish saves stars, a best time for map 0 stage 0 other than -1, and makes stage 1
		// playable.
		Assert.True(FileData.starCount > 0);
		Assert.NotEqual(-1f, FileData.smallMapLessTime[0, 0]);
		Assert.True(FileData.checkSmallMapCanPlay(0, 1));
		// Retry restarts the stage with two retries and no result screen.
		Run("tap retryButtonPic", "wait 3");
		Assert.Contains("retryCount: \"2\"", screen);
		Assert.Null(Shown("resultAllGui"));
		// A finish after a crash sets no retry record, so its skipped list shows no record badge.
		Run("press Acc", "touch DieTrigger", "wait 4", "touch EndTrigger", "wait 3", "tap accountNextButtonGui", "wait 1");
		Assert.Null(Shown("retryCountRecordGui"));
	}

	[Fact]
	public void AllThreeCoinsGiveTheCoinMissionAndThreeStars()
	{
		Race();
		// coin/1 to coin/3 name the three coins by path; picking all of them gives the coin
		// mission line and a star count of 3.
		Run("press Acc", "touch coin/1", "touch coin/2", "touch coin/3", "touch EndTrigger", "wait 3");
		Assert.Contains("text: \"All coins picked\"", screen);
		Run("tap accountNextButtonGui", "wait 1", "tap accountNextButtonGui", "wait 3");
		Assert.Equal(3, FileData.starCount);
	}

	[Fact]
	public void NextStartsTheNextStage()
	{
		Race();
		// nextButtonPic after the results, then eight seconds of wait, start stage 1 past its
		// countdown; its second mission is picking all coins.
		Run("press Acc", "touch EndTrigger", "wait 3", "tap accountNextButtonGui", "wait 1", "tap accountNextButtonGui", "wait 3", "tap nextButtonPic", "wait 8");
		Assert.Equal(1, GameData.smallMapIndex);
		Assert.Equal("All Coins Picked.", c.ct_mission.missionDestribe[1]);
		Assert.True(c.ct_game.isGetReady);
		Assert.Null(Shown("resultAllGui"));
	}

	[Fact]
	public void NextAtAStarLockSaysHowManyStarsItNeeds()
	{
		// After stage 9, next stays on it, so smallMapIndex remains 9 and the tip asks for 20
		// stars.
		Race(9);
		Run("press Acc", "touch EndTrigger", "wait 3", "tap accountNextButtonGui", "wait 1", "tap accountNextButtonGui", "wait 3", "tap nextButtonPic", "wait 1");
		Assert.Equal(9, GameData.smallMapIndex);
		Assert.Contains("tipsContentText: 'Collect 20 stars to unlock. (", screen);
	}

	[Fact]
	public void ClockPadsSecondsPastTenMinutes()
	{
		Race();
		// 605 seconds are 10 minutes and 5 seconds; the seconds are padded to two digits, giving
		// 10:05.
		c.gameUIController.displaySpendTime(605f);
		Assert.Equal("10:05", c.gameUIController.spendAllTime.text);
	}

	[Fact]
	public void HelpFreezesTimeUntilClosed()
	{
		Race();
		// Help stops time; Escape closes it and restores timeScale 1, and pressing StopListen
		// closes it too.
		Run("tap GameUIController Help");
		Assert.NotNull(Shown("HelpUIController"));
		Assert.Equal(0f, Time.timeScale);
		Run("key Escape", "wait 1");
		Assert.Null(Shown("HelpUIController"));
		Assert.Equal(1f, Time.timeScale);
		Run("tap GameUIController Help", "press StopListen");
		Assert.Null(Shown("HelpUIController"));
	}

	[Fact]
	public void TutorialStepsRunInOrderAndEndAtTheMenu()
	{
		Start();
		Run("tap MainUIController QuickStart", "wait 2", "tap smallLevel_0_0", "wait 1", "tap GarageUIController next_ok", "wait 5");
		// The tutorial first asks for a control mode; pressing Handle and OK leaves isUseGravity
		// at 0, and the accelerate step follows.
		Assert.NotNull(Shown("chooseModeObj"));
		Run("press TeachUI Handle", "tap TeachUI OkBtn");
		Assert.Equal(0, FileData.isUseGravity);
		Assert.NotNull(Shown("accObj"));
		// Each later step opens on its trigger or button press and shows its own panel: brake,
		// nitro tips, checkpoint, then Raise once the nitro button is hidden.
		Run("press Acc", "wait 1", "touch BrakeTrigger");
		Assert.NotNull(Shown("brakeObj"));
		Assert.Equal(TeachUI.STATE.Brake, c.teachUI.myState);
		// SkipBtn with the pause panel open closes it and leaves no skip dialog.
		Run("tap GameUIController Pause", "tap GameUIController SkipBtn");
		Assert.Null(Shown("PauseUIController"));
		Assert.Null(Shown("skipObj"));
		Run("press Brake", "wait 1", "touch TitlTrigger", "press PitchUp");
		Assert.NotNull(Shown("nitroTipsObj"));
		Run("press nitroBox", "wait 1", "touch CheckPointTrigger");
		Assert.NotNull(Shown("pointObj"));
		Run("press pointBox", "wait 1", "touch NitroTrigger", "press GameUIController flamePush", "wait 1", "touch HandleTrigger");
		Assert.Null(Shown("nitroButtonObj"));
		Assert.NotNull(Shown("RaiseObj"));
		Run("press Raise", "wait 1", "touch EndTrigger", "wait 3", "tap accountNextButtonGui", "wait 1", "tap accountNextButtonGui", "wait 3");
		// At the tutorial's finish the next button reads CONTINUE and leads back to the menu at
		// level 0.
		Assert.Contains("nextButtonText: 'CONTINUE'", screen);
		Run("tap nextButtonPic", "wait 3");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Contains("ExitBtn [ExitBtn]", screen);
		// On a new start, QuickStart then Exit from the list leaves isTeach false.
		Start();
		Run("tap MainUIController QuickStart", "wait 2", "tap LevelUIController Exit");
		Assert.False(GameData.isTeach);
	}

	[Fact]
	public void TutorialSkipAsksThenNoResumesAndYesLeavesForTheMenu()
	{
		Start();
		Run("tap MainUIController QuickStart", "wait 2", "tap smallLevel_0_0", "wait 1", "tap GarageUIController next_ok", "wait 5",
			"press TeachUI Handle", "tap TeachUI OkBtn", "press Acc", "wait 1", "tap GameUIController SkipBtn");
		// SkipBtn in the tutorial shows SkipYes and stops time without the pause panel; SkipNo
		// closes it at timeScale 1, and SkipYes returns to the menu with isTeach cleared.
		Assert.Contains("SkipYes [SkipYes]", screen);
		Assert.Null(Shown("PauseUIController"));
		Assert.Equal(0f, Time.timeScale);
		Run("tap PauseUIController SkipNo", "wait 1");
		Assert.Null(Shown("skipObj"));
		Assert.Equal(1f, Time.timeScale);
		Run("tap GameUIController SkipBtn", "tap PauseUIController SkipYes", "wait 4");
		Assert.Null(Shown("skipObj"));
		Assert.Equal(0, Application.loadedLevel);
		Assert.Contains("ExitBtn [ExitBtn]", screen);
		Assert.False(GameData.isTeach);
	}

	[Fact]
	public void LevelPropsActOnTouch()
	{
		Race(10);
		Run("press Acc", "wait 0.5");
		// The first Lift found is used: after its touch and one second it stands higher, and the
		// fan then pushes the bike toward negative z.
		var lift = Engine.Objects.Select(g => g.GetComponent<Lift>()).First(l => l != null);
		float liftY = lift.transform.position.y;
		Run("touch Lift", "wait 1");
		Assert.True(lift.transform.position.y > liftY);
		Run("touch FanTrigger", "wait 1");
		Assert.True(c.ct_motor.myMotor.motorRigidbody.velocity.z < 0f);
		var body = Engine.Objects.Select(g => g.GetComponent<MotorCollider>()).First(m => m != null);
		// isContact is cleared first so the check shows the bomb's failure did not set it again.
		body.isContact = false;
		Run("touch Bomb");
		Assert.True(GameData.isFail);
		Assert.False(body.isContact);
	}
}
