using System.Globalization;
using UnityEngine;
using Xunit;

/// <summary>The level codes, and the custom lists kept in PlayerPrefs.</summary>
public class CodeTests
{
	[Fact]
	public void LevelCodes()
	{
		// The codes read the same on a machine whose decimal separator is a comma.
		CultureInfo culture = CultureInfo.CurrentCulture;
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		Assert.Equal("LLD(3,\"Ice\");", new Level(2, 3, "Ice", 1).lCode());
		Assert.Equal("CCW(0,1.5,0,-2,4,5,15,180,10,0.5,1,2,3,12,0.5,-1,2,2503.5,1,2,3,4,5,6,0.25,1,2,0.5,0.75);",
			new WallCurved(2, 9, 1.5f, 0, -2, 4, 5, 15, 180, 10, 0.5f, 1, 2, 3, 12, 0.5f, -1, 2, 2503.5f, 1, 2, 3, 4, 5, 6, 0.25f, 1, 2, 0.5f, 0.75f).cCode());
		Assert.Equal("CW(0,1.5,0,-2,10,20,1,30,45,60,21,0.5,-1,2,2503.5,1,2,3,4,5,6,0.25,1,2,0.5,0.75);",
			new Wall(2, 9, 1.5f, 0, -2, 10, 20, 1, 30, 45, 60, 21, 0.5f, -1, 2, 2503.5f, 1, 2, 3, 4, 5, 6, 0.25f, 1, 2, 0.5f, 0.75f).wCode());
		Assert.Equal("LHD(3,1.5,-35,-26,-20,10.25,4);", new Hint(2, 3, 1.5f, -35, -26, -20, 10.25f, 4).hCode());
		CultureInfo.CurrentCulture = culture;
		Evnt e = new Evnt(4, 2.5f);
		Assert.Equal("Event # 4 Event time 2.5", e.eCode());
		e.Clear();
		Assert.Equal("Event # 0 Event time 0", e.eCode());
	}

	[Fact]
	public void CustomListsComeBackAsTheyWereSaved()
	{
		Game g = new Game();
		Level level = new Level(1, 3, "Fluff, by KaT", 2);
		Wall wall = new Wall(1, 4, 1.25f, 0, -2.5f, 10, 20, 1, 30, 45, 60, 21, 0.5f, -1, 2, 2503.5f, 1, 2, 3, 4, 5, 6, 0.25f, 1, 2, 0.5f, 0.75f);
		WallCurved curved = new WallCurved(1, 5, 1.5f, 0, -2, 4, 5, 15, 180, 10, 0.5f, 1, 2, 3, 12, 0.5f, -1, 2, 2503.5f, 1, 2, 3, 4, 5, 6, 0.25f, 1, 2, 0.5f, 0.1f);
		Hint hint = new Hint(1, 2, 1.5f, -35, -29, -20.125f, 10, 4);
		FloorScript.CustomLevels.Add(level);
		FloorScript.CustomLevels.Add(new Level(2, 1, "", 0));
		FloorScript.CustomWalls.Add(wall);
		FloorScript.CustomCurvedWalls.Add(curved);
		FloorScript.CustomHints.Add(hint);
		PlayerPrefs.SetString("customLevelsList", FloorScript.SetLevelList());
		PlayerPrefs.SetString("customWallsList", FloorScript.SetWallsList());
		PlayerPrefs.SetString("customCurvedWallsList", FloorScript.SetCurvedWallsList());
		PlayerPrefs.SetString("customHintsList", FloorScript.SetHintsList());

		new Game(g.Prefs);
		Assert.Equal(2, FloorScript.CustomLevels.Count);
		Level l = FloorScript.CustomLevels[0];
		Assert.Equal((1, 3, "Fluff, by KaT", 2), (l.levelNo, l.levelPads, l.levelName, l.levelStatus));
		Assert.Equal("", FloorScript.CustomLevels[1].levelName);
		Assert.Equal(new[] { wall }, FloorScript.CustomWalls);
		Assert.Equal(new[] { curved }, FloorScript.CustomCurvedWalls);
		Hint h = Assert.Single(FloorScript.CustomHints);
		Assert.Equal((1, 2, 1.5f, -35f, -29f, -20.125f, 10f, 4f), (h.levelNo, h.ballNo, h.launchTime, h.beginX, h.beginZ, h.launchX, h.launchZ, h.detTime));
	}
}
