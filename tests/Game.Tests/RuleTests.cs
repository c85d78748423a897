/*
 * Drives the timed offer and the daily bonus through their date rules by rewriting the saved
 * deadline or bonus date between calls and checking what each component reports.
 */
using System;
using UnityEngine;
using Xunit;

public class RuleTests : PrefsTest
{
	[Fact]
	public void OfferCountsDownFromItsFirstCheckAndEnds()
	{
		FileData.init();
		var offer = new GameObject("CarnivalUIController").AddComponent<CarnivalUIController>();
		Assert.True(offer.checkLimit());
		// The first check stores a deadline limitDay days ahead, compared by date only.
		Assert.Equal(DateTime.Now.AddDays(AdjustData.limitDay).Date, DateTime.Parse(FileData.loadingTime).Date);
		offer.getLeftLimitTime();
		Assert.Equal(0, offer.isOverSoon);
		// The prefix expects the deadline to sit just under 72 hours away.
		Assert.StartsWith("71:59:", offer.leftTime);

		FileData.loadingTime = DateTime.Now.AddHours(5).ToString();
		Assert.True(offer.checkLimit());
		offer.getLeftLimitTime();
		Assert.Equal(1, offer.isOverSoon);
		Assert.StartsWith("4:59:", offer.leftTime);

		FileData.loadingTime = DateTime.Now.AddMinutes(-1).ToString();
		Assert.False(offer.checkLimit());
		offer.getLeftLimitTime();
		Assert.Equal(-1, offer.isOverSoon);
		// A passed deadline ends the offer and clamps the shown time to zero.
		Assert.Equal("0:00:00", offer.leftTime);
		UnityEngine.Object.DestroyImmediate(offer.gameObject);
	}

	[Fact]
	public void DailyBonusShowsOnceADayAndCountsTheRunOfDays()
	{
		FileData.init();
		Platform.platFormInit();
		var bounds = new GameObject("BoundsUI").AddComponent<BoundsUI>();
		Assert.Equal(-1, bounds.getBounds());
		Assert.Equal(0, bounds.getBounds());
		Assert.Equal(-1, bounds.getBounds());

		// A bonus date of yesterday continues the run and returns 1; one three days old returns 0.
		PlayerPrefs.SetString("activity.bonusDate", DateTime.Now.Date.AddDays(-1).ToString("yyyy-MM-dd"));
		Assert.Equal(1, bounds.getBounds());
		PlayerPrefs.SetString("activity.bonusDate", DateTime.Now.Date.AddDays(-3).ToString("yyyy-MM-dd"));
		Assert.Equal(0, bounds.getBounds());
		UnityEngine.Object.DestroyImmediate(bounds.gameObject);
	}
}
