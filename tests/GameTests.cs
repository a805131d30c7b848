/*
 * Plays the parking game end to end through text commands and checks both the rendered screen text
 * and the saved progress. Program.Run feeds each command to the scene, and Program.Show returns
 * the current screen as lines. The constructor resets the static state: Application flags, the ad
 * manager's readiness, input axes, the console writer and the scene. Parallel runs are disabled
 * because all tests share that static state and the DataManager singleton. Some tests swap flags
 * midway, such as ad readiness or the platform, and then re-render with "wait 0" to see the
 * effect.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays a fresh game with its own save, through the example's scene and commands.
/// </summary>
public class GameTests {
	/// <summary>
	/// Captures everything written to the console, so tests can look for the OpenURL, ExternalEval
	/// and LoadScene lines.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	public GameTests() {
		// A new temporary folder per test means every test starts from an empty save file.
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
		Application.isMobilePlatform = true;
		Application.isWebPlayer = false;
		GlobalAdManager.Instance.ready = true;
		Input.axes.Clear();
		Console.SetOut(output);
		// Builds the scene after the platform flags and the console redirect are set. It runs one
		// frame with zero elapsed time before the first command.
		Scene.Build();
		Engine.Frame(0);
	}

	/// <summary>
	/// Runs the commands in order and returns only the screen after the last one.
	/// </summary>
	static string Do(params string[] commands) {
		foreach (string command in commands)
			Program.Run(command);
		return Program.Show();
	}

	/// <summary>From the title screen into the first level's race, then the commands.</summary>
	static string Race(params string[] commands) {
		// The race clock stays at 01:30:00 until "drive 1" applies throttle (see the countdown
		// test), so the returned race is already running.
		return Do(new[] { "click Play", "click Pack", "click Level", "click Start", "drive 1" }.Concat(commands).ToArray());
	}

	/// <summary>
	/// Matches only at the start of a trimmed line, so text in the middle of a line is not counted.
	/// </summary>
	static int Count(string screen, string text) {
		return screen.Split('\n').Count(line => line.Trim().StartsWith(text));
	}

	/// <summary>
	/// Read through the getter each time, so tests see whatever object DataManager holds after
	/// Scene.Build rebuilds it.
	/// </summary>
	static PersistentObject Save { get { return DataManager.Instance.persistentObject; } }

	[Fact]
	public void LevelSelectShowsPacksLevelsLocksAndStars() {
		// Two stars on the first level leave two of the packs locked. In the first pack, levels 0
		// and 1 are open and the other seven are locked.
		Save.starsLevels[0] = 2;
		string packs = Do("click Play");
		Assert.Contains("Title: Pack 01", packs);
		Assert.Equal(2, Count(packs, "Lock: Locked"));
		string levels = Do("click Pack#2", "click Pack");
		Assert.Equal(2, Count(levels, "Star x1"));
		Assert.Contains("Title: 02", levels);
		Assert.Equal(7, Count(levels, "Lock: Locked"));
	}

	[Fact]
	public void LockedLevelUnlocksOnlyForAWatchedVideo() {
		GlobalAdManager.Instance.ready = false;
		// Level 2 is locked, and with no video ready the click leaves it locked. "wait 0"
		// re-renders after readiness changes.
		Do("click Play", "click Pack", "click Level#2");
		Assert.False(DataManager.Instance.isLevelActive(0, 1));
		GlobalAdManager.Instance.ready = true;
		Assert.Contains("Unlock: Watch a video to unlock", Do("wait 0"));
		Assert.Contains("[Pack]", Do("click Level#2"));
		Assert.True(DataManager.Instance.isLevelActive(0, 1));
		Assert.Equal(1, Count(Do("click Pack", "wait 0"), "Unlock: Watch"));
	}

	[Fact]
	public void GarageShowsEachCarWithItsButtonsPriceAndStats() {
		string first = Do("click Play", "click Pack", "click Level");
		Assert.Contains("Car1 <White>", first);
		Assert.DoesNotContain("[Left]", first);
		Assert.DoesNotContain("[Buy]", first);
		// Diamonds start at 10, and the second car costs 10, which is why the purchase in the next
		// test leaves 0.
		string second = Do("click Right");
		Assert.Contains("BuyLabel: Buy for 10", second);
		Assert.Contains("Speed x20", second);
		Assert.DoesNotContain("[Start]", second);
		// Two more steps reach the fourth car, the last of the four entries in boughtCars, so no
		// Right button is shown.
		Assert.DoesNotContain("[Right]", Do("click Right", "click Right"));
		Application.isMobilePlatform = false;
		Assert.Contains("[Start]", Do("click Left"));
	}

	[Fact]
	public void BuyingACarTakesItsPriceAndTooFewDiamondsOpenTheStore() {
		string bought = Do("click Play", "click Pack", "click Level", "click Right", "click Buy");
		Assert.Contains("Diamonds: 0", bought);
		Assert.Contains("[Start]", bought);
		// With 0 diamonds left, Buy on the next car opens the store (its 100 item) instead of
		// buying.
		string store = Do("click Right", "click Buy");
		Assert.Contains("Amount: 100", store);
		Assert.Equal(new[] { false, true, false, false }, Save.boughtCars);
	}

	[Fact]
	public void PaintWrapsToTheFirstAndIsKeptPerCar() {
		Do("click Play", "click Pack", "click Level", "click Colour", "click Right");
		// The second car gets three Colour clicks and comes back to White, while the first car
		// keeps the Red it got from one click.
		Assert.Contains("Car2 <White>", Do("click Colour", "click Colour", "click Colour"));
		Assert.Contains("Car1 <Red>", Do("click Left"));
		Assert.Equal(new[] { 1, 0, 0, 0 }, Save.carColor);
	}

	[Fact]
	public void RaceWaitsForThrottleCountsDownLosesStarsAndPausesUnderTheStore() {
		string waiting = Do("click Play", "click Pack", "click Level", "click Start", "wait 5");
		Assert.Contains("Time: 01:30:00", waiting);
		Assert.Equal(3, Count(waiting, "HudStar"));
		// After 31 seconds of driving, one HUD star is gone. The assertion checks only the minutes
		// and seconds of the remaining time.
		string twoStars = Do("drive 1", "wait 31");
		Assert.Equal(2, Count(twoStars, "HudStar"));
		Assert.Contains("Time: 00:58", twoStars);
		// While the store is open, ten seconds pass without the clock moving. After Close, it
		// counts on from 00:58 to 00:48.
		Assert.Contains("Time: 00:58", Do("click Shop", "wait 10"));
		Assert.Contains("Time: 00:48", Do("click Close", "wait 10.5"));
	}

	[Fact]
	public void ParkingLongEnoughWinsWithStarsAndTheRewardOnce() {
		Assert.Contains("Progress = 0.50", Race("move PlayerCar 0 25"));
		// After 2.5 seconds parked, the level is not yet won. One more second completes it.
		Assert.DoesNotContain("[Next]", Do("move PlayerCar 0 30", "wait 2.5"));
		string won = Do("wait 1");
		Assert.Contains("Target: Target time 00:30:00", won);
		Assert.Contains("Mission: Your time 00:00:00", won);
		Assert.Equal(3, Count(won, "WinStar x1"));
		Assert.Contains("RewardLabel: Reward 5", won);
		Do("click Next");
		DataManager.Instance.currentLevel = 0;
		// Replaying the won level with a lost star gives no reward. Diamonds stay at 10 + 5 = 15,
		// and the stored 3 stars are not lowered to 2.
		Assert.DoesNotContain("RewardLabel", Do("click Start", "drive 1", "wait 31", "move PlayerCar 0 30", "wait 4"));
		Assert.Equal(15, Save.diamonds);
		Assert.Equal(new[] { 3, 0 }, Save.starsLevels.Take(2));
		Assert.Contains("[Start]", Do("click Next"));
		Assert.Equal(1, DataManager.Instance.currentLevel);
	}

	[Fact]
	public void ThreeHitsCrashAndADiamondContinuesWithTenSecondsOffAndTwoStarsAtMost() {
		// 15.5 seconds pass first, so the continue check below can be traced. Each collision
		// removes one of three hearts.
		Assert.Equal(2, Count(Race("wait 15.5", "collide PlayerCar"), "Heart"));
		Assert.Contains("Title: You crashed!", Do("collide PlayerCar", "collide PlayerCar"));
		string back = Do("click ContinueDiamond");
		Assert.Equal(9, Save.diamonds);
		Assert.Equal(3, Count(back, "Heart"));
		// Continuing takes 10 seconds off the elapsed time: 15.5 − 10 = 5.5 seconds elapsed, or
		// 84.5 seconds left, which shows as 01:24.
		Assert.Contains("Time: 01:24", back);
		Do("move PlayerCar 0 30", "wait 4");
		Assert.Equal(2, Save.starsLevels[0]);
	}

	[Fact]
	public void TimeOverContinuesForAVideoFromAFullClockAndForNoDiamondsOpensTheStore() {
		Save.diamonds = 0;
		Assert.Contains("Title: Time over!", Race("wait 91"));
		Assert.Contains("Amount: 100", Do("click ContinueDiamond"));
		// A video continue after a time over restores the full 90-second clock.
		Assert.Contains("Time: 01:30:00", Do("click Close", "click ContinueVideo"));
	}

	[Fact]
	public void AnEarlyCrashContinuesFromZeroAndHitsPastTheLastHeartCountNothing() {
		Race("wait 5", "collide PlayerCar", "collide PlayerCar", "collide PlayerCar", "collide PlayerCar");
		// Here 5 − 10 seconds floors at 0 elapsed, so the clock shows the full 01:30:00.
		Assert.Contains("Time: 01:30:00", Do("click ContinueVideo"));
	}

	[Fact]
	public void SkippingAFailedLevelForAVideoGivesOneStarAndTheGarage() {
		Race("collide PlayerCar", "collide PlayerCar", "collide PlayerCar");
		GlobalAdManager.Instance.ready = false;
		// The Skip button appears only while a video is ready.
		Assert.DoesNotContain("[Skip]", Do("wait 0"));
		GlobalAdManager.Instance.ready = true;
		Assert.Contains("[Start]", Do("wait 0", "click Skip"));
		Assert.Equal(1, Save.starsLevels[0]);
	}

	[Fact]
	public void AbandoningShowsTheFailPanelInsteadOfTheHud() {
		string screen = Race("click Abandon");
		Assert.Contains("[ContinueVideo]", screen);
		Assert.DoesNotContain("[Restart]", screen);
	}

	[Fact]
	public void TheLastLevelEndsTheGameWithoutANextLevel() {
		Do("click Play", "click Pack", "click Level");
		// Jumps to the final pack and level index directly, after the garage is open.
		DataManager.Instance.currentPack = 2;
		DataManager.Instance.currentLevel = 8;
		string end = Do("click Start", "drive 1", "move PlayerCar 0 30", "wait 4");
		Assert.Contains("Target: Congratulation, you finished the game!", end);
		Assert.DoesNotContain("[Next]", end);
	}

	[Fact]
	public void HudButtonsRestartAndLeaveTheRace() {
		Assert.Contains("Time: 01:30:00", Race("wait 5", "click Restart"));
		Assert.Contains("[Play]", Do("click Menu"));
		Assert.Contains("[Start]", Race("click Garage"));
		Assert.Contains("Title: Pack 01", Do("click Start", "click Levels"));
	}

	[Fact]
	public void ResetClearsTheProgressAndTheSaveOutlivesARestart() {
		// Wins the first level for 3 stars and 5 diamonds, then buys the second car for 10.
		Race("move PlayerCar 0 30", "wait 4", "click Next", "click Right", "click Buy");
		// Quitting and rebuilding the scene stands in for a restart, so the asserts read the save
		// from the temporary folder.
		Engine.Quit();
		Scene.Build();
		Assert.Equal(new[] { false, true, false, false }, Save.boughtCars);
		Assert.Equal(3, Save.starsLevels[0]);
		Race("click Reset");
		Scene.Build();
		Assert.Equal(0, Save.starsLevels[0]);
		Assert.Equal(10, Save.diamonds);
	}

	[Fact]
	public void StoreItemKeepsItsLabelsForEmptyText() {
		Do("click Shop");
		// Empty amount text leaves the item's existing "Amount: 100" label unchanged, while the
		// price is still set.
		Program.Find("Item").GetComponent<ItemButtonStore>().setButton("", "0.99", 0);
		string store = Program.Show();
		Assert.Contains("Amount: 100", store);
		Assert.Contains("Price: 0.99", store);
	}

	[Fact]
	public void WebsiteOpensItsUrlUnlessDisabledAndEscapesQuotesForTheWebPlayer() {
		Do("click Website");
		Assert.Contains("OpenURL https://example.com/games", output.ToString());
		ButtonSimpleUrl button = Program.Find("Website").GetComponent<ButtonSimpleUrl>();
		button.url = "x'y";
		Application.isWebPlayer = true;
		Do("click Website");
		// For the web player, the single quote in the URL is escaped with a backslash inside the
		// evaluated JavaScript.
		Assert.Contains(@"ExternalEval window.location='x\'y';", output.ToString());
		button.enabled = false;
		int written = output.ToString().Length;
		Do("click Website");
		// A disabled button writes nothing at all, so the output length is unchanged.
		Assert.Equal(written, output.ToString().Length);
	}

	[Fact]
	public void NextCarCyclesTheCarsAndGoesToTheCity() {
		Scene.BuildNextCar();
		Assert.Contains("Car2", Do("click ChangeCar"));
		string wrapped = Do("click ChangeCar", "click ChangeCar");
		Assert.Contains("Car1", wrapped);
		Assert.DoesNotContain("Car3", wrapped);
		Do("click Go to City");
		Assert.Contains("LoadScene MafiaCity", output.ToString());
	}

	[Fact]
	public void UtilParkingNormalizesAnglesAndFormatsTime() {
		// Angles fold into a half-turn either side of zero, so 270 becomes −90. The short
		// difference of 350 and 10 is 340, which wraps to −20. Time formats as
		// minutes:seconds:hundredths, so 75.5 becomes 01:15:50.
		Assert.Equal(-90, UtilParking.NormalizeAngleDeg(270), 3);
		Assert.Equal(-20, UtilParking.ShortAngleDifDeg(350, 10), 3);
		Assert.Equal("01:15:50", UtilParking.FormatSeconds(75.5f));
	}

	[Fact]
	public void LevelsOpenInOrderOrUnlockedAndNoneIsPastTheLast() {
		DataManager data = DataManager.Instance;
		// Stars on index 8, the first pack's last level, open pack 1. Index 20 is pack 2's level 2
		// (2 × 9 + 2).
		Save.starsLevels[8] = 1;
		Save.unlockedLevels[20] = true;
		Assert.True(data.isPackActive(1));
		Assert.False(data.isLevelActive(1, 1));
		Assert.True(data.isLevelActive(2, 2));
		Assert.False(data.isLevelActive(2, 9));
		data.currentLevel = 8;
		// From the first pack's last level, the next level is the first level of pack 1.
		data.setNextLevel();
		Assert.Equal((1, 0), (data.currentPack, data.currentLevel));
	}
}
