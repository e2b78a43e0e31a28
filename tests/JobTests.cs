using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

/// <summary>
/// One test for each job of ../shared/jobs.md, then the rules the jobs rest on. Each runs the player (the
/// start) with typed lines, as a user does, and reads what it prints.
/// </summary>
public class JobTests
{
	/// <summary>What the player printed: [0] at the start, then [i] after the i-th typed line.</summary>
	static string[] Play(params string[] lines)
	{
		ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "player.dll"))
		{
			RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true,
		};
		using Process player = Process.Start(start);
		player.ErrorDataReceived += (sender, log) => { };
		player.BeginErrorReadLine();
		player.StandardInput.Write(string.Join("\n", lines) + "\n");
		player.StandardInput.Close();
		string output = player.StandardOutput.ReadToEnd();
		player.WaitForExit();
		return output.Replace("\r", "").Split("\n> ");
	}

	/// <summary>The last value printed for each entry in these parts: the state a user reads.</summary>
	static Dictionary<string, string> State(IEnumerable<string> parts)
	{
		Dictionary<string, string> state = new Dictionary<string, string>();
		foreach (string line in parts.SelectMany(part => part.Split('\n')).Where(line => line.Contains(": ")))
		{
			state[line.Substring(0, line.IndexOf(": "))] = line.Substring(line.IndexOf(": ") + 2);
		}
		return state;
	}

	static Dictionary<string, string> After(string[] output, int line) => State(output.Take(line + 1));

	static int Count(IEnumerable<string> parts, string line) => parts.Sum(part => part.Split('\n').Count(l => l == line));

	static string[] Repeat(int times, params string[] lines) => Enumerable.Repeat(lines, times).SelectMany(l => l).ToArray();

	[Fact]
	public void MainMenuHidesLoadingMutesOpensStoreAndQuits()
	{
		string[] o = Play("wait 7.9", "wait 0.2", "click Sound", "click Sound", "click RateUs", "click MoreGames", "click Play", "load MainMenu", "key Escape", "wait 1");
		Assert.Equal("shown", After(o, 1)["/LoadingScreen"]);
		Assert.Equal("hidden", After(o, 2)["/LoadingScreen"]);
		Assert.Equal(new[] { "paused", "shown", "hidden" }, new[] { "audio", "/SoundOffButton", "/SoundOnButton" }.Select(e => After(o, 3)[e]));
		Assert.Equal(new[] { "on", "hidden", "shown" }, new[] { "audio", "/SoundOffButton", "/SoundOnButton" }.Select(e => After(o, 4)[e]));
		Assert.StartsWith("https://play.google.com/store/apps/details?id=", After(o, 5)["OpenURL"]);
		Assert.StartsWith("https://play.google.com/store/apps/developer?id=", After(o, 6)["OpenURL"]);
		Assert.Equal(1, Count(o.Take(7), "ad: AdMob interstitial"));
		Assert.Equal("CarSelection", After(o, 7)["scene"]);
		Assert.EndsWith("Quit\n", o[9]);
		Assert.Equal(10, o.Length);
	}

	[Fact]
	public void CarSelectionBrowsesWithWrapEasesCameraAndSavesCar()
	{
		string[] o = Play("load CarSelection", "click NextButton", "click PreviousButton", "click PreviousButton", "wait 1", "click NextButton", "click SelectButton");
		Assert.Equal("control off, engine off", After(o, 1)["/Car1 RCCCarControllerV2"]);
		Assert.Equal("1", After(o, 1)["timeScale"]);
		Assert.Equal(new[] { "hidden", "shown" }, new[] { "/Select", "/C1Locked" }.Select(e => After(o, 2)[e]));
		Assert.Equal(new[] { "hidden", "hidden", "shown" }, new[] { "/Select", "/C1Locked", "/C2Locked" }.Select(e => After(o, 4)[e]));
		Assert.StartsWith("(20.0, 1.0, -15.0)", After(o, 5)["/MainCamera at"]);
		Assert.DoesNotContain("facing (0.0, 0.0, 1.0)", After(o, 5)["/Car2 at"]);
		Assert.Equal("shown", After(o, 6)["/Select"]);
		Assert.Equal(new[] { "0", "LevelSelection" }, new[] { "PlayerPrefs Car", "scene" }.Select(e => After(o, 7)[e]));
	}

	[Fact]
	public void ColorSelectionCyclesFinishesBehindTheirLevelsAndSavesTheChoice()
	{
		string[] o = Play("load Level05", "drive Finish", "load ColorSelection", "click Next", "click Next", "click Next", "click Next", "click Previous", "click Next", "click Next", "click SelectColor", "click Level01");
		Assert.Equal("CarTexture0 offset (0.0, 0.0)", After(o, 3)["/PreviewCar Renderer"]);
		Assert.Equal(new[] { "CarTexture1 offset (0.0, 0.0)", "shown", "hidden" }, new[] { "/PreviewCar Renderer", "/selectBtn", "/unlockPanel1" }.Select(e => After(o, 4)[e]));
		Assert.Equal(new[] { "hidden", "shown" }, new[] { "/selectBtn", "/unlockPanel2" }.Select(e => After(o, 5)[e]));
		Assert.Equal(new[] { "hidden", "shown" }, new[] { "/unlockPanel2", "/unlockPanel3" }.Select(e => After(o, 6)[e]));
		Assert.Equal(new[] { "CarTexture0 offset (0.0, 0.0)", "shown" }, new[] { "/PreviewCar Renderer", "/selectBtn" }.Select(e => After(o, 7)[e]));
		Assert.Equal("CarTexture3 offset (0.0, 0.0)", After(o, 8)["/PreviewCar Renderer"]);
		Assert.Equal(new[] { "1", "EnvironmentSelection" }, new[] { "PlayerPrefs TextureID", "scene" }.Select(e => After(o, 11)[e]));
		Assert.StartsWith("CarTexture1", After(o, 12)["/Car0 Renderer"]);
	}

	[Fact]
	public void LevelSelectionUnlocksByKeysLoadsLevelsAndShowsAdOnce()
	{
		string[] o = Play("load Level01", "drive Finish", "click NextLevel", "click SelectButton", "wait 7.9", "wait 0.2", "click Level08", "load LevelSelection", "click Back", "load LevelSelection", "click Level03");
		Assert.Equal(new[] { "on", "hidden", "off", "on" }, new[] { "/L2 Image", "/LL2", "/L3 Image", "/LL3 Image" }.Select(e => After(o, 4)[e]));
		Assert.Equal(1, Count(o.Skip(4).Take(3), "ad: AdMob interstitial"));
		Assert.Equal("shown", After(o, 5)["/LoadingScreen"]);
		Assert.Equal("hidden", After(o, 6)["/LoadingScreen"]);
		Assert.Equal("Level04Rev", After(o, 7)["scene"]);
		Assert.Equal("CarSelection", After(o, 9)["scene"]);
		Assert.Equal("Level03", After(o, 11)["scene"]);
	}

	[Fact]
	public void EnvironmentSelectionSwitchesAreasFollowsKeysAndLoadsLevels()
	{
		string[] o = Play("load Level01", "drive Finish", "load EnvironmentSelection", "wait 7.9", "wait 0.2", "click Envirnomet02", "click Back", "click Envirnomet01", "click Level12", "load EnvironmentSelection", "click Level22");
		Assert.Equal(new[] { "shown", "hidden", "hidden", "hidden", "shown", "shown" }, new[] { "/LoadingScreen", "/e1Levels", "/e2Levels", "/LL2", "/LL3", "/E2L" }.Select(e => After(o, 3)[e]));
		Assert.Equal(1, Count(o.Skip(3).Take(3), "ad: StartApp"));
		Assert.Equal("shown", After(o, 4)["/LoadingScreen"]);
		Assert.Equal("hidden", After(o, 5)["/LoadingScreen"]);
		Assert.Equal(new[] { "hidden", "hidden", "shown" }, new[] { "/EnvirnomentSelection", "/e1Levels", "/e2Levels" }.Select(e => After(o, 6)[e]));
		Assert.Equal(new[] { "shown", "hidden", "hidden" }, new[] { "/EnvirnomentSelection", "/e1Levels", "/e2Levels" }.Select(e => After(o, 7)[e]));
		Assert.Equal(new[] { "hidden", "shown", "hidden" }, new[] { "/EnvirnomentSelection", "/e1Levels", "/e2Levels" }.Select(e => After(o, 8)[e]));
		Assert.Equal("Level11Rev", After(o, 9)["scene"]);
		Assert.Equal("Level19", After(o, 11)["scene"]);
	}

	[Fact]
	public void LevelMenuActivatesSavedCarPausesOncePerOpeningAndNavigates()
	{
		string[] o = Play("load Level01", "click Pause", "click Pause", "click Resume", "click Pause", "click Resume", "click Ads", "click MoreGames", "click Restart", "click Back", "load Level01", "click NextLevel", "load Level01", "click MainMenu");
		Assert.Equal(new[] { "shown", "shown", "hidden", "hidden" }, new[] { "/Car0", "/Camera0", "/Car1", "/Camera1" }.Select(e => After(o, 1)[e]));
		Assert.StartsWith("CarTexture0", After(o, 1)["/Car0 Renderer"]);
		Assert.Equal(new[] { "shown", "0" }, new[] { "/Canvas/LevelPausedPanel", "timeScale" }.Select(e => After(o, 2)[e]));
		Assert.Equal(new[] { 1, 0, 0, 1, 0, 1 }, Enumerable.Range(2, 6).Select(i => Count(new[] { o[i] }, "ad: Heyzap interstitial")));
		Assert.Equal(new[] { "hidden", "1" }, new[] { "/Canvas/LevelPausedPanel", "timeScale" }.Select(e => After(o, 4)[e]));
		Assert.StartsWith("https://play.google.com/store/apps/developer?id=", After(o, 8)["OpenURL"]);
		Assert.Equal(new[] { "Level01", "hidden", "1" }, new[] { "scene", "/Canvas/LevelPausedPanel", "timeScale" }.Select(e => After(o, 9)[e]));
		Assert.Equal("EnvironmentSelection", After(o, 10)["scene"]);
		Assert.Equal("CarSelection", After(o, 12)["scene"]);
		Assert.Equal("MainMenu", After(o, 14)["scene"]);
	}

	[Fact]
	public void PointsAddForTrafficSubtractForConesAndShowTheTotal()
	{
		string[] o = Play("load Level01", "drive TrafficCar", "wait 5", "drive Cone", "drive Finish");
		Assert.Equal(new[] { "10", "on" }, new[] { "/RCCCanvas/Points Text", "/RCCCanvas/PointsAddImage Image" }.Select(e => After(o, 2)[e]));
		Assert.Equal("off", After(o, 3)["/RCCCanvas/PointsAddImage Image"]);
		Assert.Equal(new[] { "9", "on" }, new[] { "/RCCCanvas/Points Text", "/RCCCanvas/PointsSubtractImage Image" }.Select(e => After(o, 4)[e]));
		Assert.Equal("0", After(o, 4)["/RCCCanvas/TotalPoints Text"]);
		Assert.Equal("9", After(o, 5)["/RCCCanvas/TotalPoints Text"]);
	}

	[Fact]
	public void FinishSavesPointsAndKeyAndTheTriggerCompletesAfterFiveSeconds()
	{
		string[] o = Play("load Level01", "drive TrafficCar", "drive Finish", "load Level12", "drive Finish", "click Resume", "wait 4.9", "wait 0.2");
		Assert.Equal(new[] { "10", "1", "shown", "0", "shown", "on" },
			new[] { "PlayerPrefs TotalPoints", "PlayerPrefs Level01", "/RCCCanvas/LevelCompletePanel", "timeScale", "/Party", "/Complete AudioSource" }.Select(e => After(o, 3)[e]));
		Assert.False(After(o, 7).ContainsKey("PlayerPrefs Level12"));
		Assert.Equal(new[] { "1", "shown", "0" }, new[] { "PlayerPrefs Level12", "/Canvas/LevelCompletePanel", "timeScale" }.Select(e => After(o, 8)[e]));
	}

	[Fact]
	public void FallOrbitsTheCarThenLevelOverAndTimeTrialEndsAtZero()
	{
		string[] o = Play("load Level01", "drive FallTrigger", "wait 3.9", "wait 0.2", "load Level01", "wait 59.9", "wait 0.2");
		Assert.Equal(new[] { "off", "off" }, new[] { "/Camera0 RCCCarCamera", "/Camera0 RCCCamManager" }.Select(e => After(o, 2)[e]));
		Assert.Equal("hidden", After(o, 3)["/Canvas/LevelOverPanel"]);
		Assert.Equal(new[] { "shown", "0", "on", "on" }, new[] { "/Canvas/LevelOverPanel", "timeScale", "/Camera0 RCCCarCamera", "/Camera0 RCCCamManager" }.Select(e => After(o, 4)[e]));
		Assert.False(After(o, 4)["/Camera0 at"].StartsWith("(0.0, 2.0, -6.0)"));
		Assert.Equal("59", After(o, 5)["/RCCCanvas/Timer Text"]);
		Assert.Equal(new[] { "0", "hidden" }, new[] { "/RCCCanvas/Timer Text", "/RCCCanvas/LevelOverPanel" }.Select(e => After(o, 6)[e]));
		Assert.Equal(new[] { "shown", "0" }, new[] { "/RCCCanvas/LevelOverPanel", "timeScale" }.Select(e => After(o, 7)[e]));
	}

	[Fact]
	public void RespawnReturnsToTheLastCheckpointAndSpawningPointsMoveTheCar()
	{
		string[] o = Play("load Level01", "drive CheckPoint2", "drive FallTrigger", "wait 4.1", "click Respawner.Respawn",
			"drive SetSpawningPoint", "click GetSpawningPoint.Respawn", "click SetSpawningPoint.Respawn", "drive GetSpawningPoint");
		Assert.Equal(new[] { "1", "hidden" }, new[] { "timeScale", "/Canvas/LevelOverPanel" }.Select(e => After(o, 5)[e]));
		Assert.StartsWith("(0.0, 0.0, 100.0)", After(o, 5)["/Car0 at"]);
		Assert.Contains("\nad: ", o[5]);
		Assert.StartsWith("(0.0, 0.0, 110.0)", After(o, 6)["/Car0 at"]);
		Assert.StartsWith("(0.0, 0.0, 210.0)", After(o, 7)["/Car0 at"]);
		Assert.StartsWith("(0.0, 0.0, 110.0)", After(o, 8)["/Car0 at"]);
		Assert.StartsWith("(0.0, 0.0, 210.0)", After(o, 9)["/Car0 at"]);
	}

	[Fact]
	public void CameraTurnSwitchesCameraScriptsOffAndDriftsLookingAtTheCar()
	{
		string[] o = Play("load Level01", "drive CameraTurn", "wait 1");
		Assert.Equal(new[] { "off", "off" }, new[] { "/Camera0 RCCCarCamera", "/Camera0 RCCCamManager" }.Select(e => After(o, 2)[e]));
		Assert.StartsWith("(1.0, 2.0, -6.0)", After(o, 3)["/Camera0 at"]);
	}

	[Fact]
	public void EffectsScrollAndBlinkAndFreezeWhileTimeStops()
	{
		string[] o = Play("load Level01", "wait 1.5", "click Pause", "wait 3");
		Assert.Equal(new[] { "no texture offset (1.0, 0.0)", "4" }, new[] { "/BlinkTexture Renderer", "/PointLight Light" }.Select(e => After(o, 1)[e]));
		Assert.Equal(new[] { "no texture offset (0.2, 0.0)", "no texture offset (0.0, -0.2)", "no texture offset (0.0, 0.0)", "0" },
			new[] { "/AnimateTexture Renderer", "/AnimateTexturePlanes Renderer", "/BlinkTexture Renderer", "/PointLight Light" }.Select(e => After(o, 2)[e]));
		Assert.Equal("wait 3\n", o[4]);
	}

	[Fact]
	public void CarsUnlockAt300And600PointsAndTheSavedCarDrives()
	{
		string[] o = Play(Repeat(1, "load Level01", "drive TrafficCar").Concat(Repeat(29, "drive Finish"))
			.Concat(new[] { "load CarSelection", "click NextButton", "load Level01", "drive TrafficCar", "drive Finish", "load CarSelection", "click NextButton", "click NextButton", "load Level01", "drive TrafficCar" })
			.Concat(Repeat(30, "drive Finish")).Concat(new[] { "load CarSelection", "click PreviousButton", "click SelectButton", "click Level01" }).ToArray());
		Assert.Equal(new[] { "290", "hidden", "shown" }, new[] { "PlayerPrefs TotalPoints", "/Select", "/C1Locked" }.Select(e => After(o, 33)[e]));
		Assert.Equal(new[] { "300", "shown", "hidden" }, new[] { "PlayerPrefs TotalPoints", "/Select", "/C1Locked" }.Select(e => After(o, 38)[e]));
		Assert.Equal(new[] { "hidden", "shown" }, new[] { "/Select", "/C2Locked" }.Select(e => After(o, 39)[e]));
		Assert.Equal(new[] { "600", "shown", "hidden" }, new[] { "PlayerPrefs TotalPoints", "/Select", "/C2Locked" }.Select(e => After(o, 74)[e]));
		Assert.Equal(new[] { "hidden", "shown", "shown" }, new[] { "/Car0", "/Car2", "/Camera2" }.Select(e => After(o, 76)[e]));
	}

	[Fact]
	public void ReverseScenesSaveTheSecondSetKeys()
	{
		string[] o = Play("load Level04Rev", "drive Finish", "load LevelSelection");
		Assert.Equal("1", After(o, 2)["PlayerPrefs Level08"]);
		Assert.False(After(o, 2).ContainsKey("PlayerPrefs Level04"));
		Assert.Equal(new[] { "on", "hidden", "off" }, new[] { "/L9 Image", "/LL9", "/L5 Image" }.Select(e => After(o, 3)[e]));
	}

	[Fact]
	public void LockOverlaysFromLL13FollowTheRevKeys()
	{
		string[] o = Play("load Level11Rev", "drive Finish", "click Resume", "wait 5.1", "load EnvironmentSelection");
		Assert.Equal(new[] { "1", "hidden", "shown", "shown" }, new[] { "PlayerPrefs Level11Rev", "/LL13", "/LL12", "/LL14" }.Select(e => After(o, 5)[e]));
	}

	[Fact]
	public void ExitConfirmationNoResumesTimeAndYesQuits()
	{
		string[] o = Play("load Level01", "key Escape", "click No", "key Escape", "click Yes", "wait 1");
		Assert.Equal(new[] { "shown", "0" }, new[] { "/Canvas/Exit", "timeScale" }.Select(e => After(o, 2)[e]));
		Assert.Equal(1, Count(o.Skip(2), "ad: AdBuddiz"));
		Assert.Equal(new[] { "hidden", "1", "on" }, new[] { "/Canvas/Exit", "timeScale", "audio" }.Select(e => After(o, 3)[e]));
		Assert.Equal(new[] { "shown", "0" }, new[] { "/Canvas/Exit", "timeScale" }.Select(e => After(o, 4)[e]));
		Assert.EndsWith("Quit\n", o[5]);
		Assert.Equal(6, o.Length);
	}

	[Fact]
	public void EachPointsObjectCountsOnceAndOtherContactsChangeNothing()
	{
		string[] o = Play("load Level01", "drive TrafficCar", "drive TrafficCar", "drive Cone", "drive Cone", "drive FallTrigger");
		Assert.Equal(new[] { "9", "hidden", "1" }, new[] { "/RCCCanvas/Points Text", "/RCCCanvas/LevelCompletePanel", "timeScale" }.Select(e => After(o, 5)[e]));
		Assert.DoesNotContain(After(o, 6).Keys, key => key.StartsWith("PlayerPrefs"));
	}
}
