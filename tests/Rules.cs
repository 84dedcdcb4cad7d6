/*
 * Tests drive the game through the inherited Run and Load steps, then check the drawn screen text,
 * the mission flags and Application.loadedLevel. Each test sets PlayerPrefs or the screen size
 * before its steps run, so those settings must come first.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules that the jobs rest on.</summary>
public class Rules : Play
{
	[Fact]
	public void LevelButtonsAndPagesOpenAtTheirThresholds()
	{
		// With six played levels, the first page of the level picker lacks the stag button.
		PlayerPrefs.SetInt("PlayedLevels", 6);
		Run(PlayButton);
		Assert.DoesNotContain("[stagstyle](724,450,184,184)", Engine.screen);

		// Next draws the first page and then the second in the same pass.
		PlayerPrefs.SetInt("PlayedLevels", 7);
		Run(Back, PlayButton, NextPage);
		Assert.Contains("[stagstyle](724,450,184,184)", Engine.screen);
		Assert.Contains("zebrabglock(", Engine.screen);

		// Eight played levels add the zebra button, drawn unlocked on the second page.
		PlayerPrefs.SetInt("PlayedLevels", 8);
		Run(Back, PlayButton, NextPage);
		Assert.Contains("zebrabg(0,0,1024,768) [zebrastyle](70,180,184,184) [nextbtn]", Engine.screen);
		Run(PreviousPage, "tap 800 500");
		Assert.Equal(7, Application.loadedLevel);
	}

	[Fact]
	public void NoClickSoundWhenSoundIsOff()
	{
		Run(SoundButton);
		Assert.DoesNotContain("sound btnsound", Run(PlayButton, Level1_1, StartButton, Pause, RightButton, Home));
	}

	[Fact]
	public void AFailureDuringTheCompletionWaitWins()
	{
		Run(PlayButton, Level1_1, StartButton);
		Run(KillAll);
		// The graze comes after every enemy is killed but before the completion wait ends.
		Run("graze Panther", "wait 2.5");
		Assert.True(GUI_Controller.missionfailed);
		Assert.False(GUI_Controller.missioncomplete);
	}

	[Fact]
	public void NextFromTheLastLevelGoesToTheLevelPicker()
	{
		Load("Level4_5");
		Run(StartButton);
		Run(KillAll);
		// Level4_5 is the last level, so Right leads to scene 1.
		Run("wait 2.1", RightButton);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void TapsLandOnTheSameButtonsOnAScreenOfAnotherSize()
	{
		// This size scales taps by 1280/1024 = 1.25 and 720/768 = 0.9375.
		Screen.SetResolution(1280, 720, true);
		Run(PlayButton);
		Assert.Equal(0, Application.loadedLevel);
		// Play (674,228) and Level1_1 (70,180) scaled by 1.25 x 0.9375.
		Run("tap 850 220", "tap 90 172");
		Assert.Equal(2, Application.loadedLevel);
		// Start (724,660).
		Run("tap 910 622");
		Assert.True(GUI_Controller.start);
	}
}
