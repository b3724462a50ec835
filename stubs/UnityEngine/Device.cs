// Stand-in for what Unity hands on to the phone (Unity and Android can't run here): each call
// prints one line of what the device does; PlayerPrefs keeps its values in a file beside the
// program and Resources reads Resources/<name>.png from there.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Application
	{
		// The level is loaded at the end of the frame.
		public static void LoadLevel(int level)
		{
			Console.WriteLine("Application: LoadLevel(" + level + ")");
			Engine.level = level;
		}

		public static void OpenURL(string url) { Console.WriteLine("Application: OpenURL " + url); }

		public static void Quit()
		{
			Console.WriteLine("Application: Quit");
			Engine.quit = true;
		}
	}

	public static class PlayerPrefs
	{
		static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values()
		{
			if (values == null)
				values = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
			return values;
		}

		public static string GetString(string key) { return Values().TryGetValue(key, out string v) ? v : ""; }
		public static void SetString(string key, string value) { Values()[key] = value; }
		public static void Save() { File.WriteAllLines(file, Values().Select(p => p.Key + "=" + p.Value)); }
		public static void DeleteAll() { values = new Dictionary<string, string>(); }
	}

	public static class Resources
	{
		public static Object Load(string name)
		{
			return File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", name + ".png")) ? new Texture2D { name = name } : null;
		}

		public static Object Load(string name, Type type) { return Load(name); }
	}

	public enum AndroidActivityIndicatorStyle { Large }

	public static class Handheld
	{
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { Console.WriteLine("Handheld: activity indicator style " + style); }
		public static void StartActivityIndicator() { Console.WriteLine("Handheld: activity indicator started"); }
	}

	// The device's Java side: each call prints its class, method and arguments; what Java returns
	// is an AndroidJavaObject standing for it.
	public class AndroidJavaObject : IDisposable
	{
		readonly string javaName;

		internal AndroidJavaObject(string javaName, bool quiet) { this.javaName = javaName; }

		public AndroidJavaObject(string className, params object[] args) : this(className, true)
		{
			Console.WriteLine("Android: new " + className + "(" + string.Join(", ", args) + ")");
		}

		public void Call(string method, params object[] args)
		{
			Console.WriteLine("Android: " + javaName + "." + method + "(" + string.Join(", ", args) + ")");
		}

		public T CallStatic<T>(string method, params object[] args)
		{
			Call(method, args);
			return (T)(object)new AndroidJavaObject(javaName + "." + method + "()", true);
		}

		public T GetStatic<T>(string field)
		{
			Console.WriteLine("Android: " + javaName + "." + field);
			return (T)(object)new AndroidJavaObject(javaName + "." + field, true);
		}

		public void Dispose() { Console.WriteLine("Android: " + javaName + " released"); }

		public override string ToString() { return javaName; }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className, true) { }
	}
}
