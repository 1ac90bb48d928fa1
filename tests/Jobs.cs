// One short test a job of ../shared/DESIGN.md, each a fresh run of the start fed the commands a player types.
using System;
using System.Diagnostics;
using System.Linq;
using Xunit;

public class Jobs
{
	const string Level1 = "click Play\nclick Level1\nclick Go";
	const string Pick = "hold HookLever -1\nwait 1.5\nrelease HookLever\nwait 0.5";
	const string Raise = "hold HookLever 1\nwait 1.5\nrelease HookLever";
	const string Right = "drag 300 120\nwait 1.6\nrelease Knob\nwait 0.5";
	const string Lower = "hold HookLever -1\nwait 2\nrelease HookLever\nwait 0.5";
	const string Deliver = Pick + "\n" + Raise + "\n" + Right + "\n" + Lower;

	// What the start printed, cut at each shown screen: [0] comes before the first.
	static string[] Play(params string[] commands)
	{
		var start = new ProcessStartInfo("dotnet", "Game.dll") { WorkingDirectory = AppContext.BaseDirectory, RedirectStandardInput = true, RedirectStandardOutput = true };
		using var game = Process.Start(start);
		game.StandardInput.Write(string.Join("\n", commands.Append("show")));
		game.StandardInput.Close();
		return ("\n" + game.StandardOutput.ReadToEnd()).Split("\nscreen at ");
	}

	// The shown line of the object at this path, after its path; null when it is not shown.
	static string Line(string screen, string path) => screen.Split('\n').FirstOrDefault(l => l.StartsWith(path + " "))?.Substring(path.Length);

	[Fact]
	public void MenuOpensOnStartPanelAndPlayOpensLevelSelect()
	{
		var s = Play("show", "wave", "click Nothing", "click Play");
		Assert.NotNull(Line(s[1], "Canvas/Start/Play"));
		Assert.Null(Line(s[1], "Canvas/LevelSelect"));
		Assert.Single(s[1].Split('\n'), l => l.StartsWith("Ads "));
		Assert.EndsWith("unknown command: wave\nunknown object: Nothing", s[1]);
		Assert.Null(Line(s[2], "Canvas/Start"));
	}

	[Fact]
	public void LockedLevelDoesNothingAndPassedLevelOpensTheNext()
	{
		var s = Play("click Play", "click Level5", "show", "click Level1", "click Go", Deliver, "click Menu", "click Play", "show", "click Level2");
		Assert.EndsWith("button locked image plain", Line(s[1], "Canvas/LevelSelect/Level5"));
		Assert.EndsWith(" button image passed", Line(s[2], "Canvas/LevelSelect/Level1"));
		Assert.EndsWith("image passed", Line(s[2], "Canvas/LevelSelect/Level1/Stars"));
		Assert.EndsWith("button locked image plain", Line(s[2], "Canvas/LevelSelect/Level3"));
		Assert.StartsWith(" (200.00, 0.00, 0.00)", Line(s[3], "Crane"));
	}

	[Fact]
	public void LevelOpensWithItsTutorialTimeStoppedAndOnlyItsObjects()
	{
		var s = Play("click Play", "click Level1");
		Assert.StartsWith("0.00 s, time x0", s[1]);
		Assert.NotNull(Line(s[1], "Canvas/Tutorial1/Go"));
		Assert.StartsWith(" (100.00, 0.00, 0.00)", Line(s[1], "Crane"));
		Assert.NotNull(Line(s[1], "Level1/Container"));
		Assert.Null(Line(s[1], "Level2"));
	}

	[Fact]
	public void PauseHidesTutorialThenSwapsGuis()
	{
		var s = Play(Level1, "show", "click Pause", "show", "click Resume");
		Assert.StartsWith("0.00 s, time x1", s[1]);
		Assert.Null(Line(s[1], "Canvas/Tutorial1"));
		Assert.Contains("time x0", s[2]);
		Assert.NotNull(Line(s[2], "Canvas/PauseGUI/Resume"));
		Assert.Null(Line(s[2], "Canvas/Gameplay"));
		Assert.NotNull(Line(s[3], "Canvas/Gameplay/Pause"));
		Assert.Contains("time x1", s[3]);
	}

	[Fact]
	public void ControlsMoveTheCraneWithinItsLimits()
	{
		var s = Play(Level1, "hold AnchorLever 1", "wait 3", "show", "hold AnchorLever -1", "wait 3", "release AnchorLever", "hold HookLever -1", "wait 3",
			"show", "hold HookLever 1", "wait 3", "release HookLever", "drag 300 120", "wait 0.5", "show", "release Knob", "wait 1");
		Assert.StartsWith(" (100.00, 7.00, 6.50)", Line(s[1], "Crane/Body/Anchor"));
		Assert.EndsWith("sound 1.20 on", Line(s[1], "Crane"));
		Assert.StartsWith(" (100.00, 0.50, 0.70)", Line(s[2], "Crane/Body/Anchor/Hook"));
		Assert.Contains(", 6.60, ", Line(s[3], "Crane/Body/Anchor/Hook"));
		Assert.EndsWith("(0.00, 25.60, 0.00)", Line(s[3], "Crane/Body"));
		Assert.StartsWith(" (120.00, 120.00, 0.00)", Line(s[4], "Canvas/Gameplay/Joystick/Knob"));
		Assert.EndsWith("slider 0.00", Line(s[4], "Canvas/Gameplay/HookLever"));
		Assert.EndsWith("sound 1.00 on", Line(s[4], "Crane"));
	}

	[Fact]
	public void AnchorLineCameraViewsAndLabels()
	{
		var s = Play(Level1, "wait 0.1", "show", "click Camera", "wait 0.1", "show", "click Camera", "click Camera", "wait 0.1", "show", "click Camera", "wait 0.1");
		Assert.EndsWith("line (0.00, 0.00, 0.00) to (0.00, 0.00, -2.00)", Line(s[1], "Crane/Body/Anchor"));
		Assert.Equal(" (109.00, 9.00, 0.00) (30.00, 270.00, 0.00)", Line(s[2], "Crane/Camera"));
		Assert.EndsWith("(30.00, 270.00, 0.00)", Line(s[2], "Level1/Truck/Label"));
		Assert.Equal(" (99.50, 7.00, 2.00) (90.00, 0.00, 0.00)", Line(s[3], "Crane/Camera"));
		Assert.EndsWith("(90.00, 0.00, 0.00)", Line(s[3], "Level1/UnloadZone/Label"));
		Assert.Equal(Line(s[1], "Crane/Camera"), Line(s[4], "Crane/Camera"));
	}

	[Fact]
	public void HookTakesCargoOnlyAtRest()
	{
		var s = Play(Level1, "drag 122 120", Pick, "show", "release Knob", Raise, Pick);
		Assert.NotNull(Line(s[1], "Level1/Container"));
		Assert.NotNull(Line(s[2], "Crane/Body/Anchor/Hook/Container"));
		Assert.Null(Line(s[2], "Crane/Body/Anchor/Hook/Container/Label"));
	}

	[Fact]
	public void ContainerLoweredIntoZoneWins()
	{
		var s = Play(Level1, Deliver);
		Assert.NotNull(Line(s[1], "Container"));
		Assert.Contains("time x0", s[1]);
		Assert.NotNull(Line(s[1], "Canvas/WinScreen/Next"));
		Assert.Null(Line(s[1], "Canvas/Gameplay"));
		Assert.EndsWith("off", Line(s[1], "Crane"));
	}

	[Fact]
	public void PanelsGoOnlyIntoSlotsOfTheirOrientation()
	{
		const string Out = "hold AnchorLever 1\nwait 0.4\nrelease AnchorLever\nwait 0.5";
		var s = Play(Level1, "hold AnchorLever 1", "wait 0.76", "release AnchorLever", "wait 0.5", Pick, "show", Raise, Right, Out, Lower, "show",
			Raise, "hold AnchorLever -1", "wait 0.4", "release AnchorLever", "wait 0.5", Lower, "show",
			Raise, "drag 0 120", "wait 1.6", "release Knob", "wait 0.5", "hold AnchorLever 1", "wait 0.2", "release AnchorLever", Pick, "show", Raise, Right, Out, Lower);
		Assert.StartsWith(" (100.00, 1.60, 4.70)", Line(s[1], "Crane/Body/Anchor/Hook/FenceV"));
		Assert.NotNull(Line(s[1], "Level1/Truck/Label"));
		Assert.EndsWith("(0.00, 0.00, 0.00)", Line(s[2], "Crane/Body/Anchor/Hook/FenceV"));
		Assert.StartsWith(" (104.00, 0.90, 0.00)", Line(s[3], "FenceV"));
		Assert.Null(Line(s[3], "Level1/SlotV"));
		Assert.Contains("time x1", s[3]);
		Assert.Null(Line(s[4], "Level1/Truck/Label"));
		Assert.StartsWith(" (106.00, 0.90, 0.00) (0.00, 90.00, 0.00)", Line(s[5], "FenceH"));
		Assert.NotNull(Line(s[5], "Canvas/WinScreen"));
	}

	[Fact]
	public void CargoSwungIntoBuildingLoses()
	{
		var s = Play(Level1, Pick, "drag 0 120", "wait 1.5");
		Assert.NotNull(Line(s[1], "Canvas/LoseScreen/Replay"));
		Assert.Contains("time x0", s[1]);
		Assert.EndsWith("off", Line(s[1], "Crane"));
	}

	[Fact]
	public void NextLevelAfterEachWinAndMenuAfterTheLast()
	{
		var s = Play(Level1, Deliver, "click Next", "show", string.Concat(Enumerable.Repeat("click Go\n" + Deliver + "\nclick Next\n", 9)), "click Play");
		Assert.StartsWith(" (200.00, 0.00, 0.00)", Line(s[1], "Crane"));
		Assert.EndsWith(" button image passed", Line(s[2], "Canvas/LevelSelect/Level10"));
	}

	[Fact]
	public void ReplayRestartsTheLevelAndMenuLeavesIt()
	{
		var s = Play(Level1, "hold AnchorLever 1", "wait 1", "click Pause", "click Replay", "show", "click Go", "click Pause", "click Menu");
		Assert.StartsWith(" (100.00, 7.00, 2.00)", Line(s[1], "Crane/Body/Anchor"));
		Assert.NotNull(Line(s[1], "Canvas/Tutorial1/Go"));
		Assert.NotNull(Line(s[2], "Canvas/Start/Play"));
	}

	[Fact]
	public void CarsDriveBrakeStopAndWaitWhilePaused()
	{
		var s = Play(Level1, "wait 0.5", "show", "wait 1", "click Pause", "wait 1", "show", "click Resume", "wait 4");
		Assert.StartsWith(" (97.75, 0.50, -10.00)", Line(s[1], "Level1/Car1"));
		Assert.StartsWith(" (99.73, 0.50, -10.00)", Line(s[2], "Level1/Car1"));
		Assert.StartsWith(" (104.00, 0.50, -14.00)", Line(s[2], "Level1/Car2"));
		Assert.DoesNotContain("(104.00, 0.50, -10.00)", Line(s[3], "Level1/Car1"));
	}

	[Fact]
	public void WaypointsDrawGreenArrowsToTheirLinks()
	{
		var arrows = Play(Level1)[1].Split('\n').Where(l => l.StartsWith("gizmo Color { r = 0, g = 1, b = 0, a = 1 }")).ToList();
		Assert.Equal(12, arrows.Count);
		Assert.EndsWith(" (96.00, 0.50, -14.00) -> (96.00, 0.50, -10.00)", arrows[9]);
	}

	[Fact]
	public void AdsShowOnFirstMenuEvery180sAndOnLevelLoads()
	{
		static int Shown(string output) => output.Split("interstitial YOUR_INTERSTITIAL_AD_UNIT_ID shown").Length - 1;
		var s = Play("wait 180", "show", "click Play", "click Level1", "show", "click Go", "click Pause", "click Menu");
		Assert.Contains("AdMobPlugin: AdLoaded\nAdMobPlugin: banner YOUR_BANNER_AD_UNIT_ID (SmartBanner, top) shown", s[0]);
		Assert.Equal(new[] { 2, 1, 0, 0 }, s.Select(Shown));
	}

	[Fact]
	public void FramePassesThroughSepiaTwirlAndVortex()
	{
		Assert.Contains("\nimage: frame > Sepia Tone > Twirl _Angle=50 _Center=(0.50, 0.50) _Radius=(0.30, 0.30) > Vortex _Angle=50 _Center=(0.50, 0.50) _Radius=(0.40, 0.40)", Play(Level1)[1]);
	}
}
