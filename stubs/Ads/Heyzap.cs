// Stand-in for the Heyzap ad SDK (no ad network can be reached here): start loads one "default"
// video and incentivized ad, show uses it up and fetch loads the next; each call prints one line
// naming the ad kind and its tag.
using System;
using System.Collections.Generic;

public class HeyzapAds
{
	public const int FLAG_NO_OPTIONS = 1;
	internal static bool started;

	public static void start(string publisherId, int flags)
	{
		started = true;
		Console.WriteLine("Heyzap: started, publisher " + publisherId);
		HZVideoAd.fetch("default");
		HZIncentivizedAd.fetch("default");
	}

	internal static void Show(string kind, string tag, HashSet<string> loaded)
	{
		if (!started)
			Console.WriteLine("Heyzap: not started, " + kind + " " + tag + " not shown");
		else if (loaded == null || loaded.Remove(tag))
			Console.WriteLine("Heyzap: " + kind + " " + tag + " shown");
		else
			Console.WriteLine("Heyzap: no " + kind + " " + tag + " loaded");
	}

	internal static void Fetch(string kind, string tag, HashSet<string> loaded)
	{
		if (started && loaded.Add(tag))
			Console.WriteLine("Heyzap: " + kind + " " + tag + " fetched");
	}
}

// The SDK fetches the next interstitial itself after each show, so one is always there once
// started.
public class HZInterstitialAd
{
	public static void show(string tag) { HeyzapAds.Show("interstitial", tag, null); }
}

public class HZVideoAd
{
	static readonly HashSet<string> loaded = new HashSet<string>();
	public static bool isAvailable(string tag) { return loaded.Contains(tag); }
	public static void show(string tag) { HeyzapAds.Show("video", tag, loaded); }
	public static void fetch(string tag) { HeyzapAds.Fetch("video", tag, loaded); }
}

public class HZIncentivizedAd
{
	static readonly HashSet<string> loaded = new HashSet<string>();
	public static bool isAvailable(string tag) { return loaded.Contains(tag); }
	public static void show(string tag) { HeyzapAds.Show("incentivized", tag, loaded); }
	public static void fetch(string tag) { HeyzapAds.Fetch("incentivized", tag, loaded); }
}
