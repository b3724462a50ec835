/*
 * Calls Android Java classes through Unity's JNI bridge. share invokes ShareOnClick on a plugin
 * object, and each leadBolt method builds a wrapper around the current activity to load one ad.
 */
using UnityEngine;


	public class Share : MonoBehaviour
	{
		
		// Use this for initialization
		void Start ()
		{

		}
	
		// Update is called once per frame
		void Update ()
		{

		}

	
	public static void share(){
		AndroidJavaClass Plugins = new AndroidJavaClass ("com.drasadex.commandostrike.Plugins");
		// The plugin object comes from a static Java method named instance, not from a
		// constructor.
		AndroidJavaObject plugin = Plugins.CallStatic<AndroidJavaObject> ("instance");
		plugin.Call ("ShareOnClick");

	}
	public static void leadBolt(){
		AndroidJavaClass UnityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		// The current activity from UnityPlayer is passed to the wrapper's constructor.
		AndroidJavaObject currentActivity = UnityPlayer.GetStatic <AndroidJavaObject> ("currentActivity");
		// A new wrapper is created on each call and disposed when the using block ends, right
		// after loadAd.
		using (AndroidJavaObject leadBolt = new AndroidJavaObject("com.unity.wrapper.LeadBoltUnity", currentActivity)) 
			{
				leadBolt.Call("loadAd", "YOUR_LEADBOLT_AD_ID");
			}
		
	
	}
	public static void leadBoltWall(){

		AndroidJavaClass UnityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = UnityPlayer.GetStatic <AndroidJavaObject> ("currentActivity");
		// Same steps as leadBolt, differing only in the ID string passed to loadAd.
		using (AndroidJavaObject leadBolt = new AndroidJavaObject("com.unity.wrapper.LeadBoltUnity", currentActivity)) 
			{
				leadBolt.Call("loadAd", "YOUR_LEADBOLT_WALL_ID");
			}
	}

	}
