/*
 * Checks the start program's screens from a fresh app: main menu, level list, garage, settings,
 * daily bonus, timed offer and store. Each test calls Start, sends tap, key and wait lines through
 * Run, and checks the returned screen text, the Shown objects and the values FileData holds. Some
 * tests write coins, music or the offer's time to PlayerPrefs before Start so that the app begins
 * with them. A few call Start a second time to see what a new launch on the same prefs does.
 */
using System;
using UnityEngine;
using Xunit;

public class MenuTests : HostTest
{
	[Fact]
	public void FirstStartShowsTheMenuTheBarTheTipsAndPlaysMusic()
	{
		Start();
		Assert.Contains("Career [Career]", screen);
		// A fresh prefs file gives a coin count of 0 and the tips panel, which is gone after two
		// seconds.
		Assert.Contains("coinText: \"0\"", screen);
		Assert.True(MainUIController.instance.tipsObj.activeSelf);
		Assert.True(MainUIController.instance.myAudio.OBJ_GUI_BACKGROUND.audio.isPlaying);
		Run("wait 2");
		Assert.False(MainUIController.instance.tipsObj.activeSelf);

		// With music saved as off, the second start shows no tips and plays no background music.
		PlayerPrefs.SetInt(FileData.MUSIC, 0);
		Start();
		Assert.False(MainUIController.instance.tipsObj.activeSelf);
		Assert.False(MainUIController.instance.myAudio.OBJ_GUI_BACKGROUND.audio.isPlaying);
	}

	[Fact]
	public void MenuButtonsOpenTheirScreensAndBackOrEscapeExits()
	{
		Start();
		Run("tap MainUIController Career");
		Assert.NotNull(Shown("LevelUIController"));
		Assert.Null(Shown("MainUIController"));
		// Escape on the level list, then okPic, brings back the main menu with its right panel
		// active.
		Run("wait 2", "key Escape", "tap okPic");
		Assert.NotNull(Shown("MainUIController"));
		Assert.True(MainUIController.instance.right.activeSelf);
		Run("tap MainUIController Garage");
		Assert.NotNull(Shown("GarageUIController"));
		Run("wait 1", "tap GarageUIController Exit", "tap MainUIController QuickStart");
		// QuickStart sets GameData.isTeach and, like Career, opens the level list.
		Assert.True(GameData.isTeach);
		Assert.NotNull(Shown("LevelUIController"));
		Run("wait 2", "tap LevelUIController Exit");
		// ExitBtn on the menu, and Escape there after a new start, must make Run return null
		// rather than a screen.
		Assert.Null(Run("tap MainUIController ExitBtn"));
		Start();
		Assert.Null(Run("key Escape"));
	}

	[Fact]
	public void LevelListPagesMapsTellsLockedStarsAndOpensTheGarage()
	{
		Start();
		// One arrowRight pages from map 0 to map 1, named Forest; its first stage is locked behind
		// 30 stars, and the tip is gone after two seconds.
		Run("tap MainUIController Career", "wait 2", "tap LevelUIController arrowRight", "wait 2");
		Assert.Contains("smallMapText: \"Forest\"", screen);
		Run("tap smallLevel_1_0");
		Assert.Contains("tipsText: \"Collect 30 stars to unlock. (30 left)\"", screen);
		Run("wait 2");
		Assert.DoesNotContain("tipsText", screen);
		// Back on map 0, stage 7 needs 10 stars and opens no garage, while stage 0 opens it and
		// sets smallMapIndex to 0; leaving the garage shows the list again with its parent back at
		// x 0.
		Run("tap LevelUIController arrowLeft", "wait 2", "tap smallLevel_0_7");
		Assert.Contains("Collect 10 stars to unlock. (10 left)", screen);
		Assert.Null(Shown("GarageUIController"));
		Run("tap smallLevel_0_0");
		Assert.NotNull(Shown("GarageUIController"));
		Assert.Equal(0, GameData.smallMapIndex);
		Run("wait 1", "tap GarageUIController Exit");
		Assert.NotNull(Shown("LevelUIController"));
		Run("wait 0.5");
		Assert.Equal(0f, LevelUIController.instance.listParent.transform.localPosition.x);
	}

	[Fact]
	public void GarageBrowsesBuysUpgradesAndStarts()
	{
		// Starting from 5000 coins: bike 2 is not bought and the purchase dialog opens instead,
		// bike 1 costs 3000 (5000 to 2000), and two Add1 upgrades take 500 more (2000 to 1500).
		PlayerPrefs.SetInt(FileData.COIN_COUNT, 5000);
		Start();
		Run("tap MainUIController Garage", "tap GarageUIController next");
		var garage = Shown("GarageUIController").GetComponent<GarageUIController>();
		// After one next, the garage's shown model is motor1(Clone).
		Assert.Equal("motor1(Clone)", garage.motorObj.name);
		Run("tap GarageUIController next", "tap GarageUIController BuyBtn");
		Assert.False(FileData.isMotorBuy(2));
		Assert.True(CommonClickUI.instance.isPurchase);
		Run("wait 1", "key Escape");
		Assert.False(CommonClickUI.instance.isPurchase);
		Assert.NotNull(Shown("GarageUIController"));
		Run("tap GarageUIController before", "tap GarageUIController BuyBtn");
		Assert.Contains("coinText: \"2000\"", screen);
		Run("tap GarageUIController Add1", "tap GarageUIController Add1");
		Assert.Contains("coinText: \"1500\"", screen);
		// FileData.init runs before the checks, so they read what it builds from the prefs the
		// garage wrote: bike 1 bought, its first property at 2, 1500 coins.
		FileData.init();
		Assert.True(FileData.isMotorBuy(1));
		Assert.Equal(2, FileData.motorProperty[1, 0]);
		Assert.Equal(1500, FileData.coinCount);
		Run("tap GarageUIController next_ok");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void SettingsAreSavedAndBackReturnsToTheMenu()
	{
		Start();
		Run("tap MainUIController SettingBtn", "wait 1", "tap gravityButtonPic", "tap musicButtonPic", "tap soundButtonPic");
		// After its tap the gravity button is listed as [50004]; turning music off stops the
		// background audio and turning it on again restarts it.
		Assert.Contains("gravityButtonPic [50004]", screen);
		Assert.False(MainUIController.instance.myAudio.OBJ_GUI_BACKGROUND.audio.isPlaying);
		Run("tap musicButtonPic");
		Assert.True(MainUIController.instance.myAudio.OBJ_GUI_BACKGROUND.audio.isPlaying);
		Run("tap backButtonPic");
		Assert.NotNull(Shown("MainUIController"));
		Assert.Null(Shown("SettingClickUI"));
		// One gravity tap, two music taps and one sound tap leave gravity 1, music 1 and sounds 0.
		FileData.init();
		Assert.Equal(1, FileData.isUseGravity);
		Assert.Equal(1, FileData.music);
		Assert.Equal(0, FileData.sounds);
	}

	[Fact]
	public void DailyBonusShowsOnANewDayOnly()
	{
		Start();
		Run("tap MainUIController Career", "wait 2", "key Escape");
		// The first visit shows the Day 1 bonus; once okPic closes it, another round through
		// Career and Escape in the same run shows no BoundsUI.
		Assert.Contains("loginTips1: \"Current : Day 1\"", screen);
		Run("tap okPic");
		Assert.Null(Shown("BoundsUI"));
		Run("tap MainUIController Career", "wait 2", "key Escape");
		Assert.Null(Shown("BoundsUI"));
	}

	[Fact]
	public void OfferCountsDownOpensTheGarageOnBikeTwoAndEndsWhenBought()
	{
		PlayerPrefs.SetInt(FileData.COIN_COUNT, 7000);
		// The offer's end time is saved two hours ahead, so the shown countdown begins with 1:59:
		// and its text's green component is 0.
		PlayerPrefs.SetString(FileData.LOADING_TIME, DateTime.Now.AddHours(2).ToString());
		Start();
		Assert.Contains("liftTime: \"1:59:", screen);
		Assert.Equal(0f, MainUIController.instance.liftTime.color.g);
		Run("tap MainUIController LiftBtn", "tap CarnivalUIController Exit");
		Assert.NotNull(Shown("MainUIController"));
		Run("tap MainUIController LiftBtn", "tap CarnivalUIController OK");
		var garage = Shown("GarageUIController").GetComponent<GarageUIController>();
		// OK on the offer opens the garage on bike 2; buying it with 7000 coins ends the offer, so
		// canGetLift is false and the countdown reads 0:00:00.
		Assert.Equal(2, garage.displayMotorIndex);
		Run("tap GarageUIController BuyBtn", "wait 1", "tap GarageUIController Exit", "wait 1");
		Assert.True(FileData.isMotorBuy(2));
		Assert.False(MainUIController.instance.canGetLift);
		Assert.Contains("liftTime: \"0:00:00\"", screen);
	}

	[Fact]
	public void StoreOpensFromTheBarAndAPackAddsNoCoins()
	{
		Start();
		// addCoinPic on the coin bar opens the purchase dialog; the first pack leaves the coins
		// shown at 0, and exitPic closes it with no StoreUI(Clone) left shown.
		Run("tap addCoinPic");
		Assert.True(CommonClickUI.instance.isPurchase);
		Run("tap purchasePic0");
		Assert.Contains("coinText: \"0\"", screen);
		Run("tap exitPic");
		Assert.False(CommonClickUI.instance.isPurchase);
		Assert.Null(Shown("StoreUI(Clone)"));
	}
}
