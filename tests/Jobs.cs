using UnityEngine;
using Xunit;

/// <summary>One test for each job of the design.</summary>
public class Jobs : Play
{
	[Fact]
	public void MainMenuOpensStorePagesSwitchesSoundQuitsAndPlays()
	{
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Assert.Contains("open https://play.google.com/store/apps/developer?id=LorleLio", Run(MoreGames));
		Assert.Contains("open https://play.google.com/store/apps/details?id=com.jalvodex.birds.animals.hunting", Run(Rate));
		Run(SoundButton);
		Assert.Equal(2, PlayerPrefs.GetInt("sound"));
		Run(SoundButton);
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Run("key Escape");
		Assert.True(Engine.quit);

		// The Play tap shows an interstitial ad, plays the click sound, shows a spinner and only
		// then loads Levels, in that order. "(?s)" lets ".*" run across lines.
		Assert.Matches("(?s)^ad interstitial.*sound btnsound.*spinner.*load Levels", Run(PlayButton));
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void LevelPickerPagesThroughShowsOnlyTheFirstLevelAndGoesBack()
	{
		Run(PlayButton);
		LevelSelect picker = Script<LevelSelect>("Levels");
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(Engine.screen, @"\[stagstyle\]"));

		Run(NextPage);
		Assert.Equal(2, picker.level);
		Assert.Contains("zebrabglock(", Engine.screen);
		Run(NextPage, NextPage);
		Assert.Equal(4, picker.level);
		Assert.Contains("pantherbglock(", Engine.screen);
		Assert.DoesNotContain("[zebrastyle]", Engine.screen);
		Run(PreviousPage, PreviousPage, PreviousPage);
		Assert.Equal(1, picker.level);

		Assert.Contains("load MainMenu", Run(Back));
		Run(PlayButton, Level1_1);
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void LevelStartsFrozenWithTheHintUntilStartIsTapped()
	{
		Run(PlayButton, Level1_1, "wait 1");
		Transform bear = GameObject.Find("ChargingBear").transform;
		Vector3 waiting = bear.position;
		Assert.Contains("starttext(0,626,1024,142) \"Hunt down the three bears and the panther.\" [startstyle]", Engine.screen);
		Assert.Equal(0, Time.timeScale);

		Run(StartButton, "wait 1");
		Assert.True(GUI_Controller.start);
		Assert.Equal(1, Time.timeScale);
		// Moving more than 5 units in one second shows that timeScale 0 had held the bear still
		// until Start.
		Assert.True((bear.position - waiting).magnitude > 5);
	}

	[Fact]
	public void PauseFreezesResumesGoesHomeAndRestarts()
	{
		Run(PlayButton, Level1_1, StartButton, Pause);
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("[resumestyle](674,518,202,262) [homestyle](353,518,202,262) [restartstyle](32,518,202,262)", Engine.screen);

		Run(RightButton);
		Assert.Equal(1, Time.timeScale);
		Assert.False(GUI_Controller.pause);

		Assert.Contains("load Level1_1", Run(Pause, Restart));
		Assert.False(GUI_Controller.start);
		Run(StartButton, Pause, Home);
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void EnteringALevelSavesItsIndexOnlyWhenHigher()
	{
		Load("Level1_3");
		// Scenes count from MainMenu at 0 and Levels at 1, so Level1_1 is 2 and Level1_3 is 4.
		// PlayedLevels stores that build index, and entering Level1_1 afterwards must not lower
		// it.
		Assert.Equal(4, PlayerPrefs.GetInt("PlayedLevels"));
		Load("Level1_1");
		Assert.Equal(4, PlayerPrefs.GetInt("PlayedLevels"));
	}

	[Fact]
	public void KillingEveryAnimalCompletesTheMissionTwoSecondsLater()
	{
		Run(PlayButton, Level1_1, StartButton);
		Run(KillAll);
		Assert.Equal(4, BearCounter.killedBear);
		// Completion must land between 1.9 and 2.1 seconds after the last kill, never at once.
		Run("wait 1.9");
		Assert.False(GUI_Controller.missioncomplete);
		Run("wait 0.2");
		Assert.True(GUI_Controller.missioncomplete);
		Assert.Contains("[nextstyle]", Engine.screen);

		Assert.Contains("load Level1_2", Run(RightButton));
		// Moving on from Level1_1 raises PlayedLevels to the index of Level1_2, which is 3.
		Assert.Equal(3, PlayerPrefs.GetInt("PlayedLevels"));
	}

	[Fact]
	public void ABiteOrABulletInATriggerFailsTheMission()
	{
		// With nobody shooting, a bite fails the mission some time between 5 and 7.5 seconds after
		// start.
		Run(PlayButton, Level1_1, StartButton, "wait 5");
		Assert.False(GUI_Controller.missionfailed);
		Run("wait 2.5");
		Assert.True(GUI_Controller.missionfailed);
		Assert.Contains("failedbgtext(", Engine.screen);

		Assert.Contains("load Level1_1", Run(Restart));
		// A bullet grazing the Panther's trigger fails the mission even without a kill.
		Run(StartButton, "graze Panther", "wait 1");
		Assert.True(GUI_Controller.missionfailed);
		Run(RightButton);
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void ChargingBearKeepsToTheTerrainChargesBitesFlinchesAndDies()
	{
		Run(PlayButton, Level1_1);
		// Raising the terrain to 3 shows that the bear's height follows the ground rather than
		// staying fixed. The y of 3.125 is checked to three decimals.
		GameObject.Find("Terrain").transform.position = new Vector3(0, 3, 0);
		BearAttack bear = Script<BearAttack>("ChargingBear");
		Run(StartButton, "wait 1");
		Assert.Equal(3.125f, bear.transform.position.y, 3);
		Assert.True(bear.transform.position.z < 45);
		Assert.Contains("ChargingBear: 2LegsBiteAttack", Run("wait 4.5"));

		// The first hit only makes the bear flinch. A second hit one second later kills it.
		Assert.Contains("ChargingBear: 4LegsGetHit", Run("hit ChargingBear"));
		Assert.False(bear.death);
		Assert.Contains("ChargingBear: 4LegsDeath", Run("wait 1", "hit ChargingBear"));
		Assert.Equal(1, BearCounter.killedBear);
		Run("wait 2.5");
		// At 9 seconds a dead bear must no longer bite, so the mission must still stand.
		Assert.False(GUI_Controller.missionfailed);
	}

	[Fact]
	public void SleepingBearWakesOnAMissChargesAndTakesTwoHits()
	{
		Run(PlayButton, Level1_1, StartButton, "wait 1");
		BearIdle bear = Script<BearIdle>("SleepingBear");
		Vector3 sleeping = bear.transform.position;
		Assert.Contains("SleepingBear: 2LegsRoar", Run("fire"));
		// The roar keeps the bear still for at least 1.5 s, and it starts running by 1.7 s.
		Run("wait 1.5");
		Assert.Equal(sleeping, bear.transform.position);
		Assert.Contains("SleepingBear: run", Run("wait 0.2"));
		Assert.NotEqual(sleeping, bear.transform.position);

		Run("hit SleepingBear");
		Assert.False(bear.death);
		Run("hit SleepingBear");
		Assert.True(bear.death);
		Assert.Equal(1, BearCounter.killedBear);

		// After a restart, a hit on the still sleeping bear counts. The next hit kills it, and
		// after that the bear gives no more output.
		Run(Pause, Restart, StartButton, "hit SleepingBear", "wait 0.5");
		Assert.Contains("SleepingBear: 4LegsDeath", Run("hit SleepingBear"));
		Assert.DoesNotContain("SleepingBear", Run("wait 0.5", "hit Panther", "wait 2"));
	}

	[Fact]
	public void WalkingBearPatrolsInOrderRoaringAtTheFirstAndThirdAndChargesWhenHit()
	{
		Run(PlayButton, Level1_1, StartButton);
		BearWAlk bear = Script<BearWAlk>("WalkingBear");
		// Waypoints run 1 to 4 and then back to 1. The roar comes at 0 and 2 only.
		Assert.Equal(new[] { "4LegsRoar at 0", "to 1", "to 2", "4LegsRoar at 2", "to 3", "to 4", "to 1" },
			Patrol("WalkingBear", () => bear.number, 7, "4LegsRoar"));

		Assert.Contains("WalkingBear: run", Run("hit WalkingBear", "wait 0.5"));
		Run("hit WalkingBear");
		Assert.True(bear.death);
		Assert.Equal(1, BearCounter.killedBear);
	}

	[Fact]
	public void PantherPatrolsHissingAndIdlingAndDiesOfOneHit()
	{
		Run(PlayButton, Level1_1, StartButton);
		PantherController1 panther = Script<PantherController1>("Panther");
		Assert.Equal(new[] { "Hiss at 0", "to 1", "Idle at 1", "to 2", "Hiss at 2", "to 3", "Idle at 3", "to 4", "Hiss at 4", "to 1" },
			Patrol("Panther", () => panther.number, 10, "Hiss", "Idle"));

		Assert.Contains("Panther: Death", Run("hit Panther"));
		Assert.Equal(1, BearCounter.killedBear);
	}

	[Fact]
	public void WaterTilesHandEachCameraRenderToReflectionAndWaterBase()
	{
		Run(PlayButton, Level1_1);
		Transform tile = GameObject.Find("WaterTile").transform;
		Camera camera = Script<Camera>("Main Camera");
		Assert.Same(tile, Script<PlanarReflection>("Water").tile);
		Assert.Same(camera, Script<WaterBase>("Water").renderingCamera);

		GameObject pond = new GameObject("Pond");
		PlanarReflection reflection = pond.AddComponent<PlanarReflection>();
		pond.AddComponent<WaterTile>();
		// One frame is enough for a newly added tile to hand over its transform and the camera.
		Run("wait 0");
		Assert.Same(pond.transform, reflection.tile);
		Assert.Same(camera, reflection.renderingCamera);
	}
}
