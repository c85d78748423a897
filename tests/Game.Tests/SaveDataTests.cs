/*
 * Checks the game state kept by FileData: first-start defaults, records that survive a second
 * init, bike purchase and upgrades and how they reach GameData, and the garage prices and ratios
 * for bike 1.
 */
using UnityEngine;
using Xunit;

public class SaveDataTests : PrefsTest
{
	[Fact]
	public void FirstStartOwnsBikeZeroAndOpensTheFirstStage()
	{
		FileData.init();
		Assert.Equal(0, FileData.usingMotor);
		Assert.True(FileData.isMotorBuy(0));
		Assert.False(FileData.isMotorBuy(1));
		Assert.True(FileData.checkBigMapCanPlay(0));
		Assert.False(FileData.checkBigMapCanPlay(1));
		Assert.True(FileData.checkSmallMapCanPlay(0, 0));
		Assert.False(FileData.checkSmallMapCanPlay(0, 1));
		Assert.Equal(1, FileData.music);
		Assert.Equal(1, FileData.sounds);
		// A fresh stage holds -1 for both records until the first set replaces it.
		Assert.Equal(-1f, FileData.smallMapLessTime[0, 0]);
		Assert.Equal(-1, FileData.smallMapLessCount[0, 0]);
		Assert.Equal("City", AdjustData.smallMapDestribe[GlobalDefine.CITY]);
	}

	[Fact]
	public void ProgressIsReadBackByTheNextStart()
	{
		FileData.init();
		FileData.lockSmallMap(0, 0);
		FileData.UnLocklevel(0, 14);
		FileData.lockBigMap(2);
		// A record is kept only when it beats the stored one: 50 after 42.5 is refused, 40 is
		// kept, and an equal count of 3 is refused.
		Assert.True(FileData.setSmallMapLessTime(0, 0, 42.5f));
		Assert.False(FileData.setSmallMapLessTime(0, 0, 50f));
		Assert.True(FileData.setSmallMapLessTime(0, 0, 40f));
		Assert.True(FileData.setSmallMapLessCount(0, 0, 3));
		Assert.False(FileData.setSmallMapLessCount(0, 0, 3));

		// Clearing the in-memory value before init shows that the unlocks below are read back from
		// saved prefs.
		FileData.smallMapPassed[0] = 0;
		FileData.init();
		Assert.True(FileData.checkSmallMapCanPlay(0, 5));
		Assert.False(FileData.checkSmallMapCanPlay(0, 6));
		Assert.True(FileData.checkSmallMapCanPlay(1, 0));
		Assert.True(FileData.checkBigMapCanPlay(2));
		Assert.True(FileData.checkSmallMapCanPlay(2, 4));
		Assert.Equal(40f, FileData.smallMapLessTime[0, 0]);
		Assert.Equal(3, FileData.smallMapLessCount[0, 0]);
	}

	[Fact]
	public void BoughtAndUpgradedBikeReachesGameDataOnlyWhenInUse()
	{
		FileData.init();
		FileData.chooseMotor(3);
		// Choosing a bike that was never bought leaves bike 0 in use.
		Assert.Equal(0, FileData.usingMotor);
		FileData.getMotor(3);
		FileData.levelMotor(3, 1, 2);
		// Upgrades reach GameData only for the bike in use; property 1 shows up as acceleration
		// and property 0 as speed.
		Assert.Equal(0, GameData.motorAccLevel);
		FileData.chooseMotor(3);
		Assert.Equal(2, GameData.motorAccLevel);
		FileData.levelMotor(3, 0, 1);
		Assert.Equal(1, GameData.motorSpeedLevel);

		FileData.init();
		Assert.Equal(3, FileData.usingMotor);
		Assert.True(FileData.isMotorBuy(3));
		Assert.Equal(2, FileData.motorProperty[3, 1]);
		Assert.Equal(3, GameData.motorIndex);
	}

	[Fact]
	public void GarageReadsPricesCapsCostsAndPercents()
	{
		FileData.init();
		var levelUp = new GameObject("GarageMotorLevelUp").AddComponent<GarageMotorLevelUp>();
		Assert.Equal(3000, levelUp.motorBuyCost[1]);
		Assert.Equal("A quick bike with a strong engine.", levelUp.motorDestribeStr[1]);
		levelUp.motorNowIndex = 1;
		levelUp.reset();
		// Set again after reset so the calls below read bike 1 whatever reset leaves there.
		levelUp.motorNowIndex = 1;
		Assert.Equal(200, levelUp.levelUpThisLevelCost(0, 0));
		Assert.Equal(300, levelUp.levelUpThisLevelCost(0, 1));
		Assert.True(levelUp.isThisLevelCanLevelUp(0, 5));
		Assert.False(levelUp.isThisLevelCanLevelUp(0, 6));
		Assert.Equal(0.48f, levelUp.getThisLevelPercent(0, 3), 3);
		Assert.Equal(0.66f, levelUp.getThisLevelAllPercent(0), 3);
		Object.DestroyImmediate(levelUp.gameObject);
	}
}
