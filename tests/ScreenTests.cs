using UnityEngine;
using Xunit;

/// <summary>The options and the instructions.</summary>
public class ScreenTests
{
	[Fact]
	public void OptionsKeepTheChoices()
	{
		Game g = new Game();
		Assert.Contains("Button #11: Quit", g.Run("key menu", "show"));
		Assert.Equal(0, Time.timeScale);
		g.Run("click #1", "click #4");
		Assert.False(BallScript.sounding);
		Assert.False(MainLevelScript.sounding);
		Assert.Equal(2, MainLevelScript.damperTimeMax);
		Assert.Equal((0, 2), (PlayerPrefs.GetInt("playerSounds"), PlayerPrefs.GetInt("playerDamping")));
		g.Run("click Play", "frames 1");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("", g.Run("show"));

		// The menu icon opens the same options; the picker builds the chosen level.
		PlayerPrefs.SetInt("playerMaxLevel", 1);
		g = new Game(g.Prefs);
		Assert.False(BallScript.sounding);
		g.TapAt(new Vector3(19.4f, 12, 22.3f));
		Assert.True(CameraScript.optionBox);
		g.Run("click Go To Level", "slide 1 1", "click Go", "frames 1");
		Assert.Equal(1, PlayerPrefs.GetInt("savedLevel"));
		Assert.Contains("tag combustible", g.Where("Wall(Clone)"));

		g.Run("key menu", "click Reset Levels", "click Cancel", "frames 1");
		Assert.Equal(1, PlayerPrefs.GetInt("savedLevel"));
		g.Run("click Reset Levels", "click RESET LEVELS", "frames 2");
		Assert.Equal((0, 1, 0), (PlayerPrefs.GetInt("savedLevel"), PlayerPrefs.GetInt("playerMaxLevel"), FloorScript.GameLevel));
		Assert.Equal("", g.Where("Wall(Clone)"));
		g.Run("key menu", "click Quit");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void InstructionsScrollAndClose()
	{
		Game g = new Game();
		g.TapAt(new Vector3(-24.1f, 12, 22.33f));
		Assert.Contains("Box: Instructions", g.Run("frames 1", "show"));
		g.Run("touch 40");
		Assert.Equal(80, CameraScript.scrollViewVector.y);
		g.Run("click Done");
		Assert.False(CameraScript.infoBox);
		Assert.Equal(1, Time.timeScale);

		// The editor's help: a fling goes on after the finger lifts, slows and stops.
		g.Run("key menu", "click Make A Level", "click Help", "frames 1");
		Assert.Contains("Box: Custom", g.Run("show"));
		// 20 px in the last 1/60 s: 1200 px/s, easing to 0 over 0.5 s.
		g.Run("release 20");
		float lifted = CameraScript.scrollViewVector.y;
		g.Run("frames 5");
		float moving = CameraScript.scrollViewVector.y;
		Assert.InRange(moving - lifted, 89, 91);
		g.Run("frames 30");
		float stopped = CameraScript.scrollViewVector.y;
		Assert.InRange(stopped - moving, 199, 201);
		g.Run("frames 5");
		Assert.Equal(stopped, CameraScript.scrollViewVector.y);
		g.Run("key escape", "frames 1");
		Assert.False(CameraScript.infocustom);
		g.Run("key menu", "click Make A Level", "click Edit", "click Help", "frames 1");
		Assert.Contains("Box: Testing", g.Run("show"));
	}
}
