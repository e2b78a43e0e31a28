/*
 * Runs the console player as a child process for each test, writes every typed line to its input
 * at once, and splits what it prints into one part per command at the "> " echo it writes when
 * input is redirected. After replays the "entry: value" lines up to a chosen part to rebuild the
 * state a user would read, Shows asserts entries against that state, and Count tallies exact lines
 * such as ad lines over a range of parts. Any stderr line containing "Exception" fails the test,
 * because scripts that throw are only logged there and play goes on. Saved values live only in
 * that process, so each test starts with none.
 */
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
		// The player's build output is expected next to the test assembly.
		ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "player.dll"))
		{
			RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true,
		};
		using Process player = Process.Start(start);
		bool thrown = false;
		// The handler runs on another thread as stderr lines arrive; it only ever sets the flag,
		// so one logged exception anywhere fails the test.
		player.ErrorDataReceived += (sender, log) => thrown |= log.Data?.Contains("Exception") == true;
		// Reading stderr asynchronously keeps a full error pipe from blocking the player while
		// stdout is read below.
		player.BeginErrorReadLine();
		// All input is sent up front and then closed; the end of input stops the player even
		// without "quit".
		player.StandardInput.Write(string.Join("\n", lines) + "\n");
		// Closing input matters: without it the player would wait for more lines and never exit.
		player.StandardInput.Close();
		// Output is read to the end before waiting for exit, so a full stdout pipe cannot stall
		// the player.
		string output = player.StandardOutput.ReadToEnd();
		player.WaitForExit();
		Assert.False(thrown, "a script threw; its exception is in the player's log");
		// Part 0 is everything printed before the first echo, which is the MainMenu load; part i
		// begins with the i-th typed line, so a command that changed nothing leaves just its own
		// text, e.g. "wait 3\n".
		return output.Replace("\r", "").Split("\n> ");
	}

	/// <summary>The last value printed for each entry up to the given typed line: the state a user reads.</summary>
	static Dictionary<string, string> After(string[] output, int line)
	{
		Dictionary<string, string> state = new Dictionary<string, string>();
		// Lines without ": ", such as the echoed commands, are skipped; later values overwrite
		// earlier ones, so an entry keeps its last printed value even after its scene is gone.
		// Lines like "scene: X", "ad: X" and "OpenURL: ..." become entries too.
		foreach (string printed in output.Take(line + 1).SelectMany(part => part.Split('\n')).Where(l => l.Contains(": ")))
		{
			// Splitting at the first ": " keeps values that themselves contain ": ".
			state[printed.Substring(0, printed.IndexOf(": "))] = printed.Substring(printed.IndexOf(": ") + 2);
		}
		return state;
	}

	/// <summary>Asserts that each "entry: value" holds after the given typed line.</summary>
	static void Shows(string[] output, int line, params string[] entries)
	{
		Dictionary<string, string> state = After(output, line);
		foreach (string entry in entries)
		{
			string name = entry.Substring(0, entry.IndexOf(": "));
			// A missing entry reads null and compares as "name: ", so the failure shows the
			// expected and the actual text side by side.
			Assert.Equal(entry, name + ": " + state.GetValueOrDefault(name));
		}
	}

	/// <summary>
	/// Counts whole lines only, so "ad: X" does not match a longer line that contains it.
	/// </summary>
	static int Count(IEnumerable<string> parts, string line) => parts.Sum(part => part.Split('\n').Count(l => l == line));

	static IEnumerable<string> Repeat(int times, string line) => Enumerable.Repeat(line, times);

	[Fact]
	public void MainMenuHidesLoadingMutesOpensStoreAndQuits()
	{
		// Waits of 7.9 and then 0.2 seconds bracket the point, between them, where the loading
		// screen goes away.
		string[] o = Play("wait 7.9", "wait 0.2", "click Sound", "click Sound", "click RateUs", "click MoreGames", "click Play", "load MainMenu", "key Escape", "wait 1");
		Shows(o, 1, "/LoadingScreen: shown");
		Shows(o, 2, "/LoadingScreen: hidden");
		Shows(o, 3, "audio: paused", "/SoundOffButton: shown", "/SoundOnButton: hidden");
		Shows(o, 4, "audio: on", "/SoundOffButton: hidden", "/SoundOnButton: shown");
		// The key is "OpenURL", so only the last address opened up to that part is compared.
		Shows(o, 5, "OpenURL: https://play.google.com/store/apps/details?id=com.example.city.jump.race.crazy.apps");
		Shows(o, 6, "OpenURL: https://play.google.com/store/apps/developer?id=Example+Studio");
		// Exactly one interstitial line over the start and the first six commands.
		Assert.Equal(1, Count(o.Take(7), "ad: AdMob interstitial"));
		Shows(o, 7, "scene: CarSelection");
		// Escape on the main menu quits during part 9, so the final "wait 1" is never echoed and
		// there are 10 parts, not 11.
		Assert.EndsWith("Quit\n", o[9]);
		Assert.Equal(10, o.Length);
	}

	[Fact]
	public void CarSelectionBrowsesWithWrapEasesCameraAndSavesCar()
	{
		// Browsing goes from car 0 to 1, back to 0, then wraps to 2; the third command also ends
		// the wait and lets the camera move.
		string[] o = Play("load CarSelection", "click NextButton", "click PreviousButton", "click PreviousButton", "wait 1", "click NextButton", "click SelectButton");
		Shows(o, 1, "/Car1 RCCCarControllerV2: control off, engine off", "timeScale: 1", "/Select: shown");
		Shows(o, 2, "/Select: hidden", "/C1Locked: shown");
		Shows(o, 4, "/Select: hidden", "/C1Locked: hidden", "/C2Locked: shown");
		// The camera is expected at car 2's x of 20 after one second of easing.
		Assert.StartsWith("(20.0, 1.0, -15.0)", After(o, 5)["/MainCamera at"]);
		// The shown car is expected to have turned away from its starting direction.
		Assert.DoesNotContain("facing (0.0, 0.0, 1.0)", After(o, 5)["/Car2 at"]);
		Shows(o, 6, "/Select: shown");
		Shows(o, 7, "PlayerPrefs Car: 0", "scene: LevelSelection");
	}

	[Fact]
	public void ColorSelectionCyclesFinishesBehindTheirLevelsAndSavesTheChoice()
	{
		// Finishing Level05 first is what lets the later colours be checked against their locks.
		string[] o = Play("load Level05", "drive Finish", "load ColorSelection", "click Next", "click Next", "click Previous", "click Next", "click Next",
			"click Next", "click Previous", "click Next", "click Next", "click SelectColor", "click Level01");
		// Colour sequence: 0, Next 1, Next 2 (locked), Previous 1, Next 2, Next 3 (locked), Next
		// wraps to 0, Previous wraps to 3, then Next 0, Next 1, so the saved choice is 1.
		Shows(o, 3, "/PreviewCar Renderer: CarTexture0 offset (0.0, 0.0)");
		Shows(o, 4, "/PreviewCar Renderer: CarTexture1 offset (0.0, 0.0)", "/selectBtn: shown", "/unlockPanel1: hidden");
		Shows(o, 5, "/selectBtn: hidden", "/unlockPanel2: shown");
		Shows(o, 6, "/PreviewCar Renderer: CarTexture1 offset (0.0, 0.0)", "/selectBtn: shown", "/unlockPanel2: hidden");
		Shows(o, 8, "/selectBtn: hidden", "/unlockPanel3: shown");
		Shows(o, 9, "/PreviewCar Renderer: CarTexture0 offset (0.0, 0.0)", "/selectBtn: shown", "/unlockPanel3: hidden");
		Shows(o, 10, "/PreviewCar Renderer: CarTexture3 offset (0.0, 0.0)");
		Shows(o, 13, "PlayerPrefs TextureID: 1", "scene: EnvironmentSelection");
		// The saved colour is expected on the level's car, even though Car0 here is a separate
		// object from the preview car.
		Shows(o, 14, "/Car0 Renderer: CarTexture1 offset (0.0, 0.0)");
	}

	[Fact]
	public void LevelSelectionUnlocksByKeysLoadsLevelsAndShowsAdOnce()
	{
		// One finish of Level01 is the only key saved, so level 2 shows as open and level 3 as
		// locked.
		string[] o = Play("load Level01", "drive Finish", "click NextLevel", "click SelectButton", "wait 7.9", "wait 0.2", "click Level08", "load LevelSelection", "click Back", "load LevelSelection", "click Level03");
		Shows(o, 4, "/L2 Image: on", "/LL2: hidden", "/L3 Image: off", "/LL3 Image: on");
		// Parts 4 to 6 must hold exactly one interstitial line.
		Assert.Equal(1, Count(o.Skip(4).Take(3), "ad: AdMob interstitial"));
		Shows(o, 5, "/LoadingScreen: shown");
		Shows(o, 6, "/LoadingScreen: hidden");
		// The Level08 button is expected to open the scene Level04Rev.
		Shows(o, 7, "scene: Level04Rev");
		Shows(o, 9, "scene: CarSelection");
		Shows(o, 11, "scene: Level03");
	}

	[Fact]
	public void EnvironmentSelectionSwitchesAreasFollowsKeysAndLoadsLevels()
	{
		// Names such as Envirnomet02 and EnvirnomentSelection are matched exactly as the scene's
		// scripts spell them.
		string[] o = Play("load Level01", "drive Finish", "load EnvironmentSelection", "wait 7.9", "wait 0.2", "click Envirnomet02", "click Back", "click Envirnomet01", "click Level12", "load EnvironmentSelection", "click Level22");
		Shows(o, 3, "/LoadingScreen: shown", "/e1Levels: hidden", "/e2Levels: hidden", "/LL2: hidden", "/LL3: shown", "/E2L: shown");
		// Exactly one ad line over parts 3 to 5.
		Assert.Equal(1, Count(o.Skip(3).Take(3), "ad: StartApp"));
		Shows(o, 4, "/LoadingScreen: shown");
		Shows(o, 5, "/LoadingScreen: hidden");
		Shows(o, 6, "/EnvirnomentSelection: hidden", "/e1Levels: hidden", "/e2Levels: shown");
		Shows(o, 7, "/EnvirnomentSelection: shown", "/e1Levels: hidden", "/e2Levels: hidden");
		Shows(o, 8, "/EnvirnomentSelection: hidden", "/e1Levels: shown", "/e2Levels: hidden");
		// The Level12 button is expected to open Level11Rev, and Level22 to open Level19.
		Shows(o, 9, "scene: Level11Rev");
		Shows(o, 11, "scene: Level19");
	}

	[Fact]
	public void LevelMenuActivatesSavedCarPausesOncePerOpeningAndNavigates()
	{
		// The first click after the load also lets the saved car and its camera come on.
		string[] o = Play("load Level01", "click Pause", "click Pause", "click Resume", "click Pause", "click Resume", "click Ads", "click MoreGames", "click Restart", "click Back", "load Level01", "click NextLevel", "load Level01", "click MainMenu");
		Shows(o, 1, "/Car0: shown", "/Camera0: shown", "/Car1: hidden", "/Camera1: hidden", "/Car0 Renderer: CarTexture0 offset (0.0, 0.0)");
		Shows(o, 2, "/Canvas/LevelPausedPanel: shown", "timeScale: 0");
		// Parts 2 to 7 are Pause, Pause, Resume, Pause, Resume and Ads: an ad is expected on the
		// first Pause of each opening and on Ads, and none on a second Pause or on Resume.
		Assert.Equal(new[] { 1, 0, 0, 1, 0, 1 }, Enumerable.Range(2, 6).Select(i => Count(new[] { o[i] }, "ad: Heyzap interstitial")));
		Shows(o, 4, "/Canvas/LevelPausedPanel: hidden", "timeScale: 1");
		Shows(o, 8, "OpenURL: https://play.google.com/store/apps/developer?id=Example+Studio");
		// A restart reloads the same scene with the pause panel hidden and time running again.
		Shows(o, 9, "scene: Level01", "/Canvas/LevelPausedPanel: hidden", "timeScale: 1");
		Shows(o, 10, "scene: EnvironmentSelection");
		Shows(o, 12, "scene: CarSelection");
		Shows(o, 14, "scene: MainMenu");
	}

	[Fact]
	public void PointsAddForTrafficSubtractForConesAndShowTheTotal()
	{
		// Expected totals: the traffic car adds 10 and the cone takes 1, so 10 becomes 9; the
		// total is only written at the finish.
		string[] o = Play("load Level01", "drive TrafficCar", "wait 5", "drive Cone", "drive Finish");
		Shows(o, 2, "/RCCCanvas/Points Text: 10", "/RCCCanvas/PointsAddImage Image: on");
		// Five seconds is enough for the add image to switch off again.
		Shows(o, 3, "/RCCCanvas/PointsAddImage Image: off");
		Shows(o, 4, "/RCCCanvas/Points Text: 9", "/RCCCanvas/PointsSubtractImage Image: on", "/RCCCanvas/TotalPoints Text: 0");
		Shows(o, 5, "/RCCCanvas/TotalPoints Text: 9");
	}

	[Fact]
	public void FinishSavesPointsAndKeyAndTheTriggerCompletesAfterFiveSeconds()
	{
		// Level01 finishes at once, while Level12's key is expected only once about five seconds
		// of running time have passed after Resume.
		string[] o = Play("load Level01", "drive TrafficCar", "drive Finish", "load Level12", "drive Finish", "click Resume", "wait 4.9", "wait 0.2");
		Shows(o, 3, "PlayerPrefs TotalPoints: 10", "PlayerPrefs Level01: 1", "/RCCCanvas/LevelCompletePanel: shown", "timeScale: 0", "/Party: shown", "/Complete AudioSource: on");
		// After 4.9 seconds the key is still missing, and 0.2 seconds later it is there.
		Assert.False(After(o, 7).ContainsKey("PlayerPrefs Level12"));
		// In Level12 it is the panel under Canvas, not the one under RCCCanvas, that is expected
		// to show.
		Shows(o, 8, "PlayerPrefs Level12: 1", "/Canvas/LevelCompletePanel: shown", "timeScale: 0");
	}

	[Fact]
	public void FallOrbitsTheCarThenLevelOverAndTimeTrialEndsAtZero()
	{
		// The fall case is checked on each side of four seconds, and the timer on each side of
		// sixty.
		string[] o = Play("load Level01", "drive FallTrigger", "wait 3.9", "wait 0.2", "load Level01", "wait 59.9", "wait 0.2");
		Shows(o, 2, "/Camera0 RCCCarCamera: off", "/Camera0 RCCCamManager: off");
		Shows(o, 3, "/Canvas/LevelOverPanel: hidden");
		Shows(o, 4, "/Canvas/LevelOverPanel: shown", "timeScale: 0", "/Camera0 RCCCarCamera: on", "/Camera0 RCCCamManager: on");
		Assert.DoesNotContain("(0.0, 2.0, -6.0)", After(o, 4)["/Camera0 at"]);
		// Just after the load the timer already reads 59.
		Shows(o, 5, "/RCCCanvas/Timer Text: 59");
		Shows(o, 6, "/RCCCanvas/Timer Text: 0", "/RCCCanvas/LevelOverPanel: hidden");
		Shows(o, 7, "/RCCCanvas/LevelOverPanel: shown", "timeScale: 0");
	}

	[Fact]
	public void RespawnReturnsToTheLastCheckpointAndSpawningPointsMoveTheCar()
	{
		// Dotted clicks pick one object among several scripts that declare Respawn.
		string[] o = Play("load Level01", "drive CheckPoint2", "drive FallTrigger", "wait 4.1", "click Respawner.Respawn",
			"drive SetSpawningPoint", "click GetSpawningPoint.Respawn", "click SetSpawningPoint.Respawn", "drive GetSpawningPoint",
			"drive CheckPoint3", "wait 0.1", "drive Cone", "click Respawner.Respawn");
		// The last checkpoint reached was CheckPoint2 at z 100, so the respawn puts the car there,
		// facing straight ahead.
		Shows(o, 5, "timeScale: 1", "/Canvas/LevelOverPanel: hidden", "/Car0 at: (0.0, 0.0, 100.0) facing (0.0, 0.0, 1.0)");
		// Some ad line is expected with the respawn, from whichever network shows it.
		Assert.Contains("\nad: ", o[5]);
		// Touching the set point moves the car to its destination at z 110; the two clicks then
		// move it to 210 and back to 110.
		Shows(o, 6, "/Car0 at: (0.0, 0.0, 110.0) facing (0.0, 0.0, 1.0)");
		Shows(o, 7, "/Car0 at: (0.0, 0.0, 210.0) facing (0.0, 0.0, 1.0)");
		Shows(o, 8, "/Car0 at: (0.0, 0.0, 110.0) facing (0.0, 0.0, 1.0)");
		Shows(o, 9, "/Car0 at: (0.0, 0.0, 210.0) facing (0.0, 0.0, 1.0)");
		// After CheckPoint3 and a cone, the respawn returns the car to z 200.
		Shows(o, 13, "/Car0 at: (0.0, 0.0, 200.0) facing (0.0, 0.0, 1.0)");
	}

	[Fact]
	public void CameraTurnSwitchesCameraScriptsOffAndDriftsLookingAtTheCar()
	{
		string[] o = Play("load Level01", "drive CameraTurn", "wait 1");
		Shows(o, 2, "/Camera0 RCCCarCamera: off", "/Camera0 RCCCamManager: off");
		// One second after the turn trigger, the camera is expected to have drifted 1 along x from
		// its start at (0, 2, -6).
		Assert.StartsWith("(1.0, 2.0, -6.0)", After(o, 3)["/Camera0 at"]);
	}

	[Fact]
	public void EffectsScrollAndBlinkAndFreezeWhileTimeStops()
	{
		string[] o = Play("load Level01", "wait 1.5", "click Pause", "wait 3");
		// After 1.5 seconds the blink offset and light intensity are at their "on" values.
		Shows(o, 1, "/BlinkTexture Renderer: no texture offset (1.0, 0.0)", "/PointLight Light: 4");
		Shows(o, 2, "/AnimateTexture Renderer: no texture offset (0.2, 0.0)", "/AnimateTexturePlanes Renderer: no texture offset (0.0, -0.2)",
			"/BlinkTexture Renderer: no texture offset (0.0, 0.0)", "/PointLight Light: 0");
		// Nothing changes in three seconds of stopped time, so the part holds only its own echo.
		Assert.Equal("wait 3\n", o[4]);
	}

	[Fact]
	public void CarsUnlockAt300And600PointsAndTheSavedCarDrives()
	{
		// Parts: 1 load, 2 traffic, 3 to 31 are 29 finishes, 32 to 41 the middle run, 42 to 71 are
		// 30 finishes, 72 to 75 the final selection.
		string[] o = Play(new[] { "load Level01", "drive TrafficCar" }.Concat(Repeat(29, "drive Finish"))
			.Concat(new[] { "load CarSelection", "click NextButton", "load Level01", "drive TrafficCar", "drive Finish", "load CarSelection", "click NextButton", "click NextButton", "load Level01", "drive TrafficCar" })
			.Concat(Repeat(30, "drive Finish")).Concat(new[] { "load CarSelection", "click PreviousButton", "click SelectButton", "click Level01" }).ToArray());
		// 29 finishes of 10 points each are expected to give 290, still short of the first unlock
		// at 300.
		Shows(o, 33, "PlayerPrefs TotalPoints: 290", "/Select: hidden", "/C1Locked: shown");
		// One more level brings the total to 300 and unlocks car 1.
		Shows(o, 38, "PlayerPrefs TotalPoints: 300", "/Select: shown", "/C1Locked: hidden");
		Shows(o, 39, "/Select: hidden", "/C2Locked: shown");
		// Thirty more finishes reach 600, which unlocks car 2, reached here by wrapping backwards
		// from car 0.
		Shows(o, 74, "PlayerPrefs TotalPoints: 600", "/Select: shown", "/C2Locked: hidden");
		// The read reaches past the last part, so it is the final state: the saved car 2 and its
		// camera are active in the level.
		Shows(o, 76, "/Car0: hidden", "/Car2: shown", "/Camera2: shown");
	}

	[Fact]
	public void ReverseScenesSaveTheSecondSetKeys()
	{
		string[] o = Play("load Level04Rev", "drive Finish", "load LevelSelection");
		// A Rev scene is expected to save the key of a second-set level, which opens the next
		// level.
		Shows(o, 3, "PlayerPrefs Level08: 1", "/L9 Image: on", "/LL9: hidden", "/L5 Image: off");
		// It saves no key under its own scene name.
		Assert.False(After(o, 3).ContainsKey("PlayerPrefs Level04"));
	}

	[Fact]
	public void LockOverlaysFromLL13FollowTheRevKeys()
	{
		// Resume and five seconds of waiting let the Rev finish save its key before the scene
		// changes.
		string[] o = Play("load Level11Rev", "drive Finish", "click Resume", "wait 5.1", "load EnvironmentSelection");
		Shows(o, 5, "PlayerPrefs Level11Rev: 1", "/LL13: hidden", "/LL12: shown", "/LL14: shown");
	}

	[Fact]
	public void ExitConfirmationNoResumesTimeAndYesQuits()
	{
		// Escape in a level opens the exit confirmation and stops time.
		string[] o = Play("load Level01", "key Escape", "click No", "key Escape", "click Yes", "wait 1");
		Shows(o, 2, "/Canvas/Exit: shown", "timeScale: 0");
		// Exactly one ad line from the exit confirmation onward.
		Assert.Equal(1, Count(o.Skip(2), "ad: AdBuddiz"));
		Shows(o, 3, "/Canvas/Exit: hidden", "timeScale: 1", "audio: on");
		Shows(o, 4, "/Canvas/Exit: shown", "timeScale: 0");
		// Yes quits during part 5, so "wait 1" is never echoed and there are 6 parts.
		Assert.EndsWith("Quit\n", o[5]);
		Assert.Equal(6, o.Length);
	}

	[Fact]
	public void EachPointsObjectCountsOnceAndOtherContactsChangeNothing()
	{
		// The repeated touches and the fall trigger come before any finish.
		string[] o = Play("load Level01", "drive TrafficCar", "drive TrafficCar", "drive Cone", "drive Cone", "drive FallTrigger");
		// Only the first touch of each counts, 10 minus 1, and no touch completes the level or
		// stops time.
		Shows(o, 5, "/RCCCanvas/Points Text: 9", "/RCCCanvas/LevelCompletePanel: hidden", "timeScale: 1");
		// The fall trigger is expected to save nothing.
		Assert.DoesNotContain(After(o, 6).Keys, key => key.StartsWith("PlayerPrefs"));
	}
}
