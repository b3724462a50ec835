using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Starts the game at level 0 and plays it from standard input, one command a line, each followed
/// by one frame: tap X Y (screen pixels, top-left origin), key Escape (the Back key), wait N (N
/// frames) and look (what the last frame drew, and each object of the scene).
/// </summary>
public static class Program
{
	public static void Main()
	{
		Engine.builder = Scenes.Build;
		Engine.Start(0);
		Engine.Frame();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			int frames = 1;
			switch (word.FirstOrDefault())
			{
				case "tap": Engine.Tap(float.Parse(word[1]), float.Parse(word[2])); break;
				case "key": Engine.Press(Enum.Parse<KeyCode>(word[1])); break;
				case "wait": frames = int.Parse(word[1]); break;
				case "look": Look(); break;
				default: Console.WriteLine("commands: tap X Y, key Escape, wait N, look"); continue;
			}
			for (int i = 0; i < frames && !Engine.quit; i++)
				Engine.Frame();
		}
	}

	static void Look()
	{
		Engine.drawn.ForEach(d => Console.WriteLine("drawn: " + d));
		foreach (GameObject g in Engine.objects)
		{
			Animation a = g.GetComponent<Animation>();
			string clips = a ? string.Join(" ", a.Cast<AnimationState>().Where(s => a.IsPlaying(s.name)).Select(s => s.name)) : "";
			Console.WriteLine(g.name + (g.activeSelf ? "" : " (inactive)") + " at " + g.transform.position + ", rotation " + g.transform.eulerAngles + (clips == "" ? "" : ", playing " + clips));
		}
	}
}
