/*
 * Plays the game's jobs through the engine stub and checks what they print, draw and do to the
 * scene. The constructor resets each static the tests touch (PlayerPrefs, the pause and play
 * flags, a private ad counter of AdsManager) and sends Console output into a buffer that Printed
 * reads. A test starts a level with StartMenu or StartMission, each running one frame so every
 * script has had Start, then feeds taps and Back presses of one frame each, or calls AdsManager
 * and the plug-ins directly. Time runs 0.02 s a frame, so a second is 50 frames.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job of the game, played as the example program plays it: its scene builders, the
/// engine stand-in's frames, taps and keys, and the calls a caller makes. The engine is static, so
/// the tests run one at a time, each from a fresh scene and empty PlayerPrefs.
/// </summary>
public class JobTests
{
	/// <summary>
	/// Collects everything printed since the constructor; only the ShowAd test clears it part-way.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	public JobTests()
	{
		PlayerPrefs.DeleteAll();
		PlayerRotation.isPause = false;
		Menu2.isPlay = false;
		// Written through reflection because the field is private and static, so it keeps its
		// value from earlier tests unless set back to 0 here.
		typeof(AdsManager).GetField("nextAd", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
		Engine.builder = Scenes.Build;
		// Redirected last, so lines printed while resetting stay out of Printed.
		Console.SetOut(output);
	}

	string Printed { get { return output.ToString(); } }

	static void Frames(int n)
	{
		for (int i = 0; i < n; i++)
			Engine.Frame();
	}

	/// <summary>
	/// The engine clears the tap at the end of each frame, so a tap counts for exactly the one
	/// frame run here.
	/// </summary>
	static void Tap(float x, float y)
	{
		Engine.Tap(x, y);
		Engine.Frame();
	}

	static void Back()
	{
		Engine.Press(KeyCode.Escape);
		Engine.Frame();
	}

	/// <summary>
	/// GameObject.Find skips inactive objects, so asking for an inactive one throws a
	/// NullReferenceException on .transform.
	/// </summary>
	static Transform Find(string name) { return GameObject.Find(name).transform; }
	static Menu2 Menu() { return GameObject.Find("Menu").GetComponent<Menu2>(); }
	/// <summary>
	/// Clones get their original's name plus "(Clone)", so this counts only copies made by
	/// Instantiate.
	/// </summary>
	static int Clones(string name) { return Engine.objects.Count(g => g.name == name + "(Clone)"); }

	static Menu2 StartMenu()
	{
		Engine.Start(0);
		Engine.Frame();
		return Menu();
	}

	static void StartMission()
	{
		Engine.Start(1);
		Engine.Frame();
	}

	/// <summary>
	/// Compass bearing in degrees, clockwise from +z, wrapped into 0..360 like eulerAngles.y: from
	/// the origin toward (1, 0, 0) gives 90, toward (-1, 0, 0) gives -90 + 360 = 270.
	/// </summary>
	static double Yaw(Vector3 from, Vector3 to) { return (Math.Atan2(to.x - from.x, to.z - from.z) * 180 / Math.PI + 360) % 360; }

	[Fact]
	public void MenuOpensWithAdsArtAndSoundOnAtTheFirstRun()
	{
		Menu2 menu = StartMenu();
		Assert.Contains("AdMob: banner YOUR_ADMOB_BANNER_ID shown at BOTTOM CENTER_HORIZONTAL", Printed);
		Assert.Contains("StartApp: started, developer YOUR_STARTAPP_DEV_ID, app YOUR_STARTAPP_APP_ID", Printed);
		Assert.Contains("Heyzap: started, publisher YOUR_HEYZAP_PUBLISHER_ID", Printed);
		// EndsWith, not Contains: the Heyzap interstitial is the last line the first menu frame
		// prints.
		Assert.EndsWith("Heyzap: interstitial default shown" + Environment.NewLine, Printed);
		Assert.Contains("DrawTexture texTitle (320, 14, 640, 144)", Engine.drawn);
		Assert.Equal("missionBtn1", menu.missionBtn.hover.background.name);
		Assert.True(menu.audio1.isPlaying && menu.audio2.isPlaying);
		// PlayerPrefs were emptied in the constructor, so this is the value the menu stores on a
		// first run.
		Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
	}

	[Fact]
	public void SoundButtonStoresTheChoiceThatTheNextStartHonours()
	{
		Menu2 menu = StartMenu();
		Tap(1100, 250);
		Assert.False(menu.audio1.isPlaying || menu.audio2.isPlaying);
		Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));
		// Engine.Start rebuilds the scene but leaves PlayerPrefs alone, so the stored "False"
		// carries over as it would to a later launch.
		menu = StartMenu();
		Assert.False(menu.audio1.isPlaying || menu.audio2.isPlaying);
		Assert.Contains(Engine.drawn, d => d.StartsWith("Button texSoundOff"));
		Tap(1100, 250);
		Assert.True(menu.audio1.isPlaying && menu.audio2.isPlaying);
		Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
	}

	[Fact]
	public void MissionButtonShowsTheIndicatorAndLoadsLevel1()
	{
		StartMenu();
		// LoadLevel only records the level; the engine loads it at the end of this same frame, so
		// after one tap the menu is gone and the mission exists.
		Tap(640, 550);
		// The indicator line must come directly before the LoadLevel line.
		Assert.Contains("Handheld: activity indicator started" + Environment.NewLine + "Application: LoadLevel(1)", Printed);
		Assert.True(Menu2.isPlay);
		Assert.Null(GameObject.Find("Menu"));
		Assert.NotNull(GameObject.Find("Main Camera"));
	}

	[Fact]
	public void AboutPageShowsAfterAnAdAndBackClosesItBeforeTheQuitDialog()
	{
		Menu2 menu = StartMenu();
		Tap(1100, 470);
		Assert.Contains("LeadBolt: alert YOUR_LEADBOLT_ALERT_ID shown", Printed);
		Assert.Contains("Label aboutHeading \"ABOUT\" (621, 24, 1280, 200)", Engine.drawn);
		Assert.Contains(Engine.drawn, d => d.StartsWith("Label aboutStyle \"Dalterio is a new start-up"));
		Assert.Equal(64, menu.aboutHeading.fontSize);
		Assert.Equal(34, menu.aboutStyle.fontSize);
		// One Back only closes the about page; the quit dialog must stay shut.
		Back();
		Assert.False(menu.isAbout || Menu2.isQuit);
		Assert.DoesNotContain(Engine.drawn, d => d.Contains("ABOUT"));
		Assert.Contains(Engine.drawn, d => d.StartsWith("Button missionBtn"));
	}

	[Fact]
	public void MoreAppsAndShareShowAnAdThenTheirStorePage()
	{
		StartMenu();
		Tap(100, 470);
		Assert.EndsWith("LeadBolt: interstitial YOUR_LEADBOLT_INTERSTITIAL_ID shown" + Environment.NewLine + "Application: OpenURL https://play.google.com/store/apps/developer?id=Dalterio+-+Free+Apps+Games" + Environment.NewLine, Printed);
		Tap(100, 250);
		Assert.Contains("AdMob: interstitial YOUR_ADMOB_INTERSTITIAL_ID shown" + Environment.NewLine + "Application: OpenURL https://play.google.com/store/apps/details?id=", Printed);
	}

	[Fact]
	public void BackOpensTheQuitDialogWhichBackOrNoClosesAndExitQuits()
	{
		StartMenu();
		// From the plain menu, Back opens the quit dialog, which hides the menu buttons.
		Back();
		Assert.True(Menu2.isQuit);
		Assert.Contains("DrawTexture texQuit (256, 144, 768, 432)", Engine.drawn);
		Assert.DoesNotContain(Engine.drawn, d => d.StartsWith("Button missionBtn"));
		Back();
		Assert.False(Menu2.isQuit);
		Back();
		// A tap at (800, 440) closes the dialog without quitting; the one at (480, 440) below
		// quits.
		Tap(800, 440);
		Assert.False(Menu2.isQuit);
		Back();
		Tap(480, 440);
		Assert.Contains("Application: Quit", Printed);
		// Application.Quit in the stub sets Engine.quit, which ends the example program's loop.
		Assert.True(Engine.quit);
	}

	[Fact]
	public void BannerShowsHidesAndTakesEachOfItsSixPlaces()
	{
		StartMenu();
		AdsManager.HideBannerAd();
		AdsManager.ShowBannerAd();
		Assert.Contains("AdMob: banner YOUR_ADMOB_BANNER_ID hidden" + Environment.NewLine + "AdMob: banner YOUR_ADMOB_BANNER_ID shown at BOTTOM CENTER_HORIZONTAL", Printed);
		var places = new (Action show, string place)[] {
			(AdsManager.ShowBannerBL, "BOTTOM LEFT"), (AdsManager.ShowBannerBR, "BOTTOM RIGHT"), (AdsManager.ShowBannerTC, "TOP CENTER_HORIZONTAL"),
			(AdsManager.ShowBannerTL, "TOP LEFT"), (AdsManager.ShowBannerTR, "TOP RIGHT"), (AdsManager.ShowBannerBC, "BOTTOM CENTER_HORIZONTAL") };
		// Each place is checked by the last line printed; the list ends at bottom centre, where
		// the banner began.
		foreach (var p in places)
		{
			p.show();
			Assert.EndsWith("shown at " + p.place + Environment.NewLine, Printed);
		}
	}

	[Fact]
	public void EachAdCallShowsItsAd()
	{
		StartMenu();
		AdsManager.ShowAdMobInterstitialAds();
		AdsManager.ShowAirPushSmartWallAd();
		AdsManager.ShowStartAppAds();
		AdsManager.ShowLeadBoltAds();
		AdsManager.ShowHZInterstitialAd();
		AdsManager.ShowHZVideoAd();
		AdsManager.ShowHZIncentivizedAd();
		AdsManager.ShowRate();
		// Video and incentivized each print a fetched line after their shown line, since the start
		// already fetched one "default" of each and showing it uses it up.
		Assert.EndsWith(string.Join(Environment.NewLine, "AdMob: interstitial YOUR_ADMOB_INTERSTITIAL_ID shown", "AirPush: smart wall shown", "StartApp: ad shown",
			"LeadBolt: alert YOUR_LEADBOLT_ALERT_ID, offer wall YOUR_LEADBOLT_OFFERWALL_ID, interstitial YOUR_LEADBOLT_INTERSTITIAL_ID and audio YOUR_LEADBOLT_AUDIO_ID shown",
			"Heyzap: interstitial default shown", "Heyzap: video default shown", "Heyzap: video default fetched",
			"Heyzap: incentivized default shown", "Heyzap: incentivized default fetched", "Rate: the app's store page opened for a rating", ""), Printed);
	}

	[Fact]
	public void HeyzapVideoAndIncentivizedShowOnlyWhenOneIsLoaded()
	{
		StartMenu();
		// Shown straight through the plug-in, these use up the two ads loaded at start.
		HZVideoAd.show("default");
		HZIncentivizedAd.show("default");
		int before = Printed.Length;
		AdsManager.ShowHZVideoAd();
		AdsManager.ShowHZIncentivizedAd();
		// With none loaded, the two AdsManager calls must print nothing at all, neither a show nor
		// a fetch.
		Assert.Equal(before, Printed.Length);
	}

	[Fact]
	public void ShowAdShowsTheFiveKindsInTurnThenStartsOver()
	{
		StartMenu();
		// Cleared so that only the lines of the six ShowAd calls are compared.
		output.GetStringBuilder().Clear();
		for (int i = 0; i < 6; i++)
			AdsManager.ShowAd();
		// Each line is cut to its first two words with a trailing comma dropped; six calls give
		// nine lines, and the sixth call prints the same two lines as the first, so the turn has
		// come back to its start.
		Assert.Equal(new[] { "LeadBolt: alert", "LeadBolt: interstitial", "AdMob: interstitial", "LeadBolt: offer", "LeadBolt: audio", "StartApp: ad", "Heyzap: interstitial", "LeadBolt: alert", "LeadBolt: interstitial" },
			Printed.Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries).Select(l => string.Join(" ", l.Split(' ').Take(2)).TrimEnd(',')));
	}

	[Fact]
	public void ShareCallsThePluginAndLeadBoltLoadsItsAdAndOfferWall()
	{
		// Needs no scene: Share's calls go straight to the Android stub, which prints each one.
		Share.share();
		Assert.Contains(".instance().ShareOnClick()", Printed);
		Share.leadBolt();
		Share.leadBoltWall();
		// The constructor's line must come directly before the loadAd call on the same wrapper
		// class.
		string wrapper = "Android: new com.unity.wrapper.LeadBoltUnity(com.unity3d.player.UnityPlayer.currentActivity)" + Environment.NewLine + "Android: com.unity.wrapper.LeadBoltUnity.loadAd(";
		Assert.Contains(wrapper + "YOUR_LEADBOLT_AD_ID)", Printed);
		Assert.Contains(wrapper + "YOUR_LEADBOLT_WALL_ID)", Printed);
	}

	[Fact]
	public void JavaVMReturnsTheNativeStatusAndGetEnvNeedsAnAttachedThread()
	{
		// In JNI's codes 0 is JNI_OK, -2 JNI_EDETACHED and -3 JNI_EVERSION; 0x00010006 and
		// 0x00010004 are JNI_VERSION_1_6 and JNI_VERSION_1_4, and 0x00010003 is no JNI version.
		// Detaching a thread that is not attached still gives 0.
		Assert.Equal(0, JavaVM.DetachCurrentThread());
		Assert.Equal(-2, JavaVM.GetEnv(0x00010006));
		Assert.Equal(0, JavaVM.AttachCurrentThread());
		Assert.Equal(0, JavaVM.GetEnv(0x00010006));
		// While attached, an unknown version gives -3 rather than -2.
		Assert.Equal(-3, JavaVM.GetEnv(0x00010003));
		JavaVM.DetachCurrentThread();
		// A daemon attach counts as attached for GetEnv just as a plain attach does.
		Assert.Equal(0, JavaVM.AttachCurrentThreadAsDaemon());
		Assert.Equal(0, JavaVM.GetEnv(0x00010004));
		JavaVM.DetachCurrentThread();
		Assert.Equal(0, JavaVM.DestroyJavaVM());
	}

	[Fact]
	public void MoveCameraButtonMovesTheCameraToTheSecondWaypointAtItsSpeed()
	{
		StartMission();
		// Without a tap the camera stays at its start for 20 frames.
		Frames(20);
		Assert.Equal(-20, Find("Main Camera").position.z);
		Tap(190, 90);
		Frames(50);
		// Worked: 50 frames × 0.02 s × speed 2 = 2 units, so z is near -20 + 2 = -18.
		Assert.Equal(-18, Find("Main Camera").position.z, 0.05);
		Frames(300);
		// 300 more frames are 6 s, enough for the rest of the 10 units to waypoint 2 at z -10;
		// comparing ToString checks it to two decimals.
		Assert.Equal(Find("CameraWaypoint2").position.ToString(), Find("Main Camera").position.ToString());
	}

	[Fact]
	public void GunnerWalksToPoint1WithEffectsOffThenTurnsAndAttacksFrozen()
	{
		StartMission();
		Frames(10);
		Transform gunner = Find("Gunner");
		Assert.True(gunner.animation.IsPlaying("Walk") && !gunner.animation.IsPlaying("Shoot"));
		Assert.False(gunner.Find("Flame").gameObject.activeSelf || gunner.Find("Sparks").gameObject.activeSelf);
		// The gunner starts 8 units from GunnerPoint; after 11 frames it must be closer than 7.9
		// yet still more than 1 away.
		Assert.InRange(Vector3.Distance(gunner.position, Find("GunnerPoint").position), 1, 7.9);
		Frames(100);
		Vector3 stop = gunner.position;
		Assert.True(Vector3.Distance(stop, Find("GunnerPoint").position) <= 1);
		// The engine moves no Rigidbody set to FreezeAll, so the position taken here must still
		// hold 20 frames later.
		Assert.Equal(RigidbodyConstraints.FreezeAll, gunner.rigidbody.constraints);
		Assert.True(gunner.animation.IsPlaying("Shoot"));
		Assert.Equal(Yaw(stop, Find("EnemyFirePos").position), gunner.eulerAngles.y, 0.5);
		Frames(20);
		Assert.Equal(stop.ToString(), gunner.position.ToString());
	}

	[Fact]
	public void RiflemanWalksTowardPlayerAndAttacksWithinAttackDist()
	{
		StartMission();
		Frames(10);
		Transform rifleman = Find("Rifleman"), player = Find("Player");
		// The rifleman starts √(10² + 20²) ≈ 22.36 from the player, so an upper bound of 22.3
		// shows it has moved.
		Assert.InRange(Vector3.Distance(rifleman.position, player.position), 5, 22.3);
		Assert.True(rifleman.animation.IsPlaying("Walk") && !rifleman.animation.IsPlaying("Shoot"));
		Frames(200);
		Vector3 stop = rifleman.position;
		Assert.True(Vector3.Distance(stop, player.position) <= 5);
		Assert.True(rifleman.animation.IsPlaying("Shoot"));
		Assert.Equal(Yaw(stop, player.position), rifleman.eulerAngles.y, 0.5);
	}

	[Fact]
	public void TurretTurnsYawOnlyTowardTheCameraOncePlayHasStarted()
	{
		StartMission();
		Transform turret = Find("Turret");
		Frames(20);
		// Before isPlay is set the turret must not turn at all.
		Assert.Equal(Vector3.zero.ToString(), turret.eulerAngles.ToString());
		Menu2.isPlay = true;
		Frames(300);
		Assert.Equal(Yaw(turret.position, Find("Main Camera").position), turret.eulerAngles.y, 0.5);
		// eulerAngles lie in 0..360, so a sum of 0 means both x and z are exactly 0.
		Assert.Equal(0, turret.eulerAngles.x + turret.eulerAngles.z);
	}

	[Fact]
	public void TankFiresBurstsOf15ThenPausesWithItsSound()
	{
		// Set before the mission is built, so its scripts read sound as on from their first frame.
		PlayerPrefs.SetString("SoundOn", "True");
		StartMission();
		Transform tank = Find("MiniTank");
		var seen = new HashSet<GameObject>();
		var times = new List<float>();
		for (int i = 0; i < 400; i++)
		{
			// seen keeps each bullet clone counted once, at the frame it first appears, with that
			// frame's time.
			foreach (GameObject b in Engine.objects.Where(g => g.name == "TankBullet(Clone)" && seen.Add(g)).ToList())
			{
				times.Add(Time.time);
				Assert.Equal(70, b.GetComponent<Rigidbody>().velocity.magnitude, 0.01);
			}
			Assert.True(Clones("TankBullet") <= 3);
			Engine.Frame();
		}
		// The tank's yaw plus 180 points at the fire position: its forward axis faces away from
		// it, and x of 270 is -90 wrapped into 0..360.
		Assert.Equal(Yaw(tank.position, Find("EnemyFirePos").position), (tank.eulerAngles.y + 180) % 360, 0.5);
		Assert.Equal(270, tank.eulerAngles.x, 0.01);
		// Over 400 frames (8 s), shots 1 to 15 come about 0.2 s apart (10 to 12 frames), then the
		// 16th follows only after a pause of 2 to 3.05 s.
		Assert.All(Enumerable.Range(1, 14), i => Assert.InRange(times[i] - times[i - 1], 0.19, 0.25));
		Assert.InRange(times[15] - times[14], 2, 3.05);
		Assert.True(tank.audio.isPlaying);
		Assert.Equal("tankFire", tank.audio.clip.name);
	}

	[Fact]
	public void TankDoesNothingWithoutAPlayerSpawn()
	{
		StartMission();
		// Inactive objects are skipped by GameObject.Find, so the spawn point can no longer be
		// looked up by name.
		Find("PlayerSpawn").gameObject.SetActive(false);
		// Taken after the first frame, so any turn made at Start is in it; the tank must not turn
		// afterwards.
		string turned = Find("MiniTank").eulerAngles.ToString();
		Frames(100);
		Assert.Equal(0, Clones("TankBullet"));
		Assert.Equal(turned, Find("MiniTank").eulerAngles.ToString());
	}

	[Fact]
	public void PauseStopsTheGunnerAndTheTank()
	{
		StartMission();
		Frames(100);
		Transform gunner = Find("Gunner");
		PlayerRotation.isPause = true;
		Frames(50);
		Assert.False(gunner.animation.IsPlaying("Walk") || gunner.animation.IsPlaying("Shoot"));
		// Within the 50 paused frames no bullet clone may be left in the scene.
		Assert.Equal(0, Clones("TankBullet"));
	}

	[Fact]
	public void ApacheSpawnsAfter5sAtAStartPointAndAgain180sAfterItIsGone()
	{
		StartMission();
		// With the start frame, 249 frames cover times 0 to 4.96 s, just short of 5 s; five more
		// reach 5.06 s.
		Frames(248);
		Assert.Equal(0, Clones("Apache"));
		Frames(5);
		Transform apache = Find("Apache(Clone)");
		Assert.Contains(Enumerable.Range(1, 7), i => Find("HeliStart" + i).position.ToString() == apache.position.ToString());
		// A delay of 0 removes the clone at the end of the next frame.
		UnityEngine.Object.Destroy(apache.gameObject, 0);
		Engine.Frame();
		// 179 / 0.02 = 8950 frames: no new helicopter may come before 179 s; 100 more frames, 2 s,
		// take it past 180 s.
		Frames((int)(179 / Time.deltaTime));
		Assert.Equal(0, Clones("Apache"));
		Frames(100);
		Assert.Equal(1, Clones("Apache"));
	}

	[Fact]
	public void ApacheSpinsTailRotorOnXAndMainRotorOnZ()
	{
		StartMission();
		while (Clones("Apache") == 0)
			Engine.Frame();
		// BackFan and TopFan are found by name because activity here is per object, so
		// deactivating the Apache left them active.
		Frames(2);
		Assert.Equal(new Vector3(40, 0, 0).ToString(), Find("BackFan").eulerAngles.ToString());
		Assert.Equal(new Vector3(0, 0, 40).ToString(), Find("TopFan").eulerAngles.ToString());
	}

	[Fact]
	public void RunnerRunsStraightToTarget1AndStopsOnIt()
	{
		StartMission();
		Transform runner = Find("Runner");
		// One frame has moved the runner 0.2 along z, which is 10 units a second at 0.02 s a
		// frame.
		Assert.Equal(new Vector3(-20, 0, 0.2f).ToString(), runner.position.ToString());
		Assert.True(runner.animation.IsPlaying("Running"));
		Frames(200);
		// At 10 a second the 20 units to the target take 2 s, well inside the 4 s of 200 frames.
		Assert.Equal(Find("RunnerTarget").position.ToString(), runner.position.ToString());
	}

	[Fact]
	public void ShellKeepsAcceleratingAlongItsForwardAxis()
	{
		StartMission();
		Frames(49);
		Rigidbody shell = Find("Shell").rigidbody;
		// After 50 frames, 1 s, the forward speed is 5, and after 100 it is 10: it gains 0.1 a
		// frame, which is the bulletspeed of 5 a second set in Scenes.
		Assert.Equal(5, shell.velocity.z, 0.01);
		Frames(50);
		Assert.Equal(10, shell.velocity.z, 0.01);
	}
}
