/*
 * Plays stages of maps 1 to 3 through the host's script lines and checks how the level props act
 * on the bike and on GameData. Every test begins with Race, which writes unlock values to
 * PlayerPrefs, starts the app on them and goes through the level list and garage into the race.
 * The c and bike properties read Controler.instance at each use, so they follow whichever race is
 * loaded. Prop finds the scripted object behind a prop's name.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MapTests : HostTest
{
	Controler c { get { return Controler.instance; } }
	Rigidbody bike { get { return c.ct_motor.myMotor.motorRigidbody; } }

	// The garage's PLAY on a stage of map 1, 2 or 3 (maps 1 to 3 open), the countdown, then a short press of Acc starts the bike.
	void Race(int map, int stage)
	{
		// Written before Start so the freshly started app begins with them; the smallMapPassed key
		// carries the map number as a suffix, so only the raced map's key is set.
		PlayerPrefs.SetInt("bigMapPass", 15);
		PlayerPrefs.SetInt("smallMapPassed" + map, 32767);
		Start();
		Run("tap MainUIController Career", "wait 2");
		// Each arrowRight, with a one-second wait, pages one map onward, so the loop runs map
		// times; stage buttons are named smallLevel_map_stage, e.g. smallLevel_2_1 for Race(2, 1).
		for (int i = 0; i < map; i++) Run("tap LevelUIController arrowRight", "wait 1");
		Run("tap smallLevel_" + map + "_" + stage, "wait 1", "tap GarageUIController next_ok", "wait 5", "press Acc", "release Acc", "wait 0.3");
	}

	static GameObject Prop(string name)
	{
		// Objects without a script can share a prop's name, so only a match with a MonoBehaviour
		// is taken; First throws when none exists, which fails the test at that call.
		return Engine.Objects.First(g => g.name == name && g.GetComponent<MonoBehaviour>() != null);
	}

	/// <summary>
	/// Stage 6 is raced on each of the three maps, so the same start, coin, checkpoint and finish
	/// checks run once per map.
	/// </summary>
	[Theory]
	[InlineData(1)]
	[InlineData(2)]
	[InlineData(3)]
	public void AStageOfEachOpenMapStartsCountsAndFinishes(int map)
	{
		Race(map, 6);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal("Pass Level.", c.ct_mission.missionDestribe[0]);
		// The stage must hold exactly three Coin objects; touching one makes one pickUpCoin entry
		// true, and the first checkpoint reached gives index 0.
		Assert.Equal(3, Engine.Objects.Count(g => g.GetComponent<Coin>() != null));
		Run("touch Coin", "touch CheckPointTrigger");
		Assert.Equal(1, GamingStorageData.pickUpCoin.Count(p => p));
		Assert.Equal(0, GamingStorageData.checkPointMaxIndex);
		Run("touch EndTrigger", "wait 3");
		Assert.Contains("text: \"Complete this level\"", screen);
	}

	[Fact]
	public void PipeHidesAroundTheRiderAndThePadThrowsTheBikeUp()
	{
		Race(1, 0);
		var pipe = Prop("sn-a").GetComponent<Concretepipe>();
		// A touch by the bike alone leaves the pipe drawn; only the touch by the rider's Bip01
		// Spine hides its renderer and shows hideObj.
		Run("touch sn-a_trigger");
		Assert.True(pipe.renderer.enabled);
		Run("touch sn-a_trigger by Bip01 Spine");
		Assert.False(pipe.renderer.enabled);
		Assert.True(pipe.hideObj.activeSelf);
		// The upward speed just before the pad is the baseline; 0.1 s after the touch it must be
		// larger.
		float up = bike.velocity.y;
		Run("touch Bouncing", "wait 0.1");
		Assert.True(bike.velocity.y > up);
	}

	[Fact]
	public void LiftsStartUnderTheBikeAndMoveByTheirLength()
	{
		Race(1, 1);
		Run("touch sjt-b", "touch cf-sjta_boxCollider|10", "touch cf-jzx_boxCollider|5");
		// Each of the three touched lifts adds one to liftCount.
		Assert.Equal(3, GameData.liftCount);
		Run("wait 2");
		// After two seconds each lift must sit in its band on the axis it moves along: z from 2 to
		// 8 for one, y from 4.5 to 5.5 for the other.
		Assert.InRange(Prop("cf-sjta_boxCollider|10").transform.position.z, 2f, 8f);
		Assert.InRange(Prop("cf-jzx_boxCollider|5").transform.position.y, 4.5f, 5.5f);
		// The bike is far off when the run ends: each lift still stops counting once.
		bike.position += new Vector3(0f, 0f, 30f);
		Run("touch EndTrigger");
		Assert.Equal(0, GameData.liftCount);
	}

	[Fact]
	public void HangingPropsFallWhenTheBikeComesOrHitsThem()
	{
		Race(2, 0);
		var pot = Prop("cf-yta_boxCollider").rigidbody;
		// The pot starts kinematic; after its trigger and a second of wait it must still be above
		// 0.9, while cf-xze, touched directly, has gravity on and untouched cf-snc stays
		// kinematic.
		Assert.True(pot.isKinematic);
		Run("touch cf-yta_boxCollider_trigger", "touch cf-xze_boxCollider", "wait 1");
		Assert.True(pot.position.y > 0.9f);
		Assert.True(Prop("cf-xze_boxCollider").rigidbody.useGravity);
		Assert.True(Prop("cf-snc_boxCollider").rigidbody.isKinematic);
	}

	[Fact]
	public void BucketsTurnThePlankSwingsAndTheSeesawDropsItsLoad()
	{
		Race(2, 1);
		// cf-gtb already turns with negative x angular velocity before any touch; cf-gtd only
		// turns once touched, and cf-gtda is made non-kinematic but not spun.
		Assert.True(Prop("cf-gtb_boxCollider|5|1").rigidbody.angularVelocity.x < 0f);
		var late = Prop("cf-gtd_boxCollider|5|1").rigidbody;
		var loose = Prop("cf-gtda_boxCollider|5|1").rigidbody;
		Run("touch cf-gtd_boxCollider|5|1", "touch cf-gtda_boxCollider|5|1", "wait 0.5");
		Assert.True(late.angularVelocity.x < 0f);
		Assert.False(loose.isKinematic);
		Assert.Equal(0f, loose.angularVelocity.x);
		// The plank's x angle is taken before the seesaw touch so that a change within 0.1 s shows
		// it swung; isHeavyObj goes true with the drop and false again within three seconds.
		float angle = Prop("cf-jzxb_boxCollider|10|5|30").transform.eulerAngles.x;
		Run("touch cf-ttd", "wait 0.1");
		Assert.NotEqual(angle, Prop("cf-jzxb_boxCollider|10|5|30").transform.eulerAngles.x);
		Assert.True(Prop("cf-sna").rigidbody.useGravity);
		Assert.True(GameData.isHeavyObj);
		Run("wait 3");
		Assert.False(GameData.isHeavyObj);
	}

	[Fact]
	public void PlateBreaksBridgeJoinsAndTheSeaCrashesTheBike()
	{
		Race(2, 3);
		Transform bridge = Prop("cf-tqa_meshCollider|4").transform;
		// Before any touch, bridge part 1 is free, part 2 kinematic and part -1 carries a
		// ConfigurableJoint.
		Assert.False(bridge.Find("1").rigidbody.isKinematic);
		Assert.NotNull(bridge.Find("-1").GetComponent<ConfigurableJoint>());
		Assert.True(bridge.Find("2").rigidbody.isKinematic);
		Run("touch CrashPlate", "wait 0.5");
		// The crash plate hides cf-hbe without failing the run; only the sea sets both isInSea and
		// isFail.
		Assert.False(Prop("cf-hbe_boxCollider").activeSelf);
		Assert.False(GameData.isFail);
		Run("touch SeaTrigger");
		Assert.True(GameData.isInSea);
		Assert.True(GameData.isFail);
	}

	[Fact]
	public void WindPushesOnlyBetweenItsMarkersAndItsSnowFollows()
	{
		Race(3, 0);
		GameObject snow = c.ct_game.scene.negativeDirectionSnowWind;
		// The -windStart trigger pushes along negative z, and its snow object keeps 10 units ahead
		// of the bike on z, compared to one decimal place.
		Run("touch -windStart_trigger", "wait 0.5");
		Assert.True(bike.velocity.z < -0.3f);
		Assert.True(snow.activeSelf);
		Assert.Equal(bike.position.z + 10f, snow.transform.position.z, 1);
		// The z speed at the end marker is the baseline: half a second later it must be higher and
		// the snow hidden; the + markers then push forward and show the forward snow.
		Run("touch -windEnd_trigger");
		float back = bike.velocity.z;
		Run("wait 0.5");
		Assert.False(snow.activeSelf);
		Assert.True(bike.velocity.z > back);
		Run("touch +windStart_trigger", "wait 1");
		Assert.True(bike.velocity.z > 0f);
		Assert.True(c.ct_game.scene.forwardDirectionSnowWind.activeSelf);
	}
}
