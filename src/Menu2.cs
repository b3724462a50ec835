/*
 * Runs the main menu with immediate-mode GUI. Each OnGUI pass draws views chosen by isQuit,
 * isAbout and isAboutPress: the main buttons, a quit dialog or a full-screen about page. Escape in
 * Update closes the about page or toggles the quit dialog. The SoundOn preference, stored in
 * PlayerPrefs as True or False, decides whether both AudioSources play. The play button sets the
 * static isPlay flag and loads the scene at build index 1.
 */
using UnityEngine;
using System.Collections;

public class Menu2 : MonoBehaviour
{
	
	bool isPause = false;
	public GUIStyle missionBtn,aboutStyle,aboutHeading,aboutButton,texShare,texApp,texSoundOn,texSoundOff;
	Texture texTitle,about,texBG,texQuitBG;
	public GUIStyle texQuit,texNo;
	
	/// <summary>
	/// EnemyRotation checks this static flag before turning enemies, so they stay still until the
	/// play button is pressed.
	/// </summary>
	public static bool isPlay=false;
	public static bool isQuit=false;
	public bool isAbout=false;
	public bool isAboutPress=false;
	public GUISkin mySkin;
	/// <summary>
	/// Screen size is captured once when the component is created, and every rectangle is a
	/// fraction of it; with SW 800, the sound button sits at x 632 and is 144 wide.
	/// </summary>
	float SW = Screen.width;
	float SH = Screen.height;
	
	public Share shareClass;	
	public int playerHealth;
	
	public AudioSource audio1;
	public AudioSource audio2;
	
	// Use this for initialization
	public virtual void Start ()
	{
		LoadMyResources();
		
		// Needs at least two AudioSource components on this object, or the indexing fails.
		audio1 = GetComponents<AudioSource>()[0];
		audio2 = GetComponents<AudioSource>()[1];
		
		
		// With no preference stored yet, sound starts on and True is saved.
		if(PlayerPrefs.GetString("SoundOn")==string.Empty || PlayerPrefs.GetString("SoundOn")==null)
		{
			audio1.Play();
			audio2.Play();
			
			PlayerPrefs.SetString("SoundOn","True");
			PlayerPrefs.Save();
		}
		
		
		// Any value other than False, including a True just saved above, starts both sources and
		// saves True again; that branch also resets AboutOn to False.
		if(PlayerPrefs.GetString("SoundOn")=="False")
		{
			audio1.Stop();
			audio2.Stop();
			
			PlayerPrefs.SetString("SoundOn","False");
			PlayerPrefs.Save();
		}
		else
		{
			audio1.Play();
			audio2.Play();
			
			PlayerPrefs.SetString("SoundOn","True");
			PlayerPrefs.Save();
			
			PlayerPrefs.SetString("AboutOn","False");
			PlayerPrefs.Save();			
		}		
		
		isQuit=false;
		isAbout=false;
	}
	
	public virtual void OnEnable ()
	{
		AdsManager.GetInstance().InitiateAds();
		AdsManager.ShowBannerAd();
		AdsManager.ShowBannerBC();
		AdsManager.OnEnable();
		AdsManager.ShowAd();
	}
	
	public virtual void Update ()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// Escape closes the about page first and toggles the quit dialog only when no about
			// page is open.
			if(isAbout)
			{isAbout=false;
				isAboutPress=false;
			}
			else
			isQuit=!isQuit;
		}
	}
	
	
	public virtual void OnGUI ()
	{
		
		GUI.skin=mySkin;
		
		if(!isQuit && !isAbout)
		{
			GUI.DrawTexture (new Rect (SW*0.25f,SH*0.02f,SW*0.5f,SH*0.2f), texTitle);		
			
			// The press only sets isAboutPress; the about block at the end of this same pass then
			// draws the page and sets isAbout.
			if(GUI.Button (new Rect(SW-SW*0.21f,SH*0.60f,SW*0.18f,SH*0.11f),string.Empty,aboutButton))
			{
				AdsManager.ShowAd();
				isAboutPress=true;				
			}
			
			
			// One button shows the current sound state and flips both sources and the stored
			// preference.
			if(PlayerPrefs.GetString("SoundOn")=="True")
			{
				if(GUI.Button (new Rect(SW-SW*0.21f,SH*0.30f,SW*0.18f,SH*0.11f),string.Empty,texSoundOn))
				{
					audio1.Stop();
					audio2.Stop();
					
					PlayerPrefs.SetString("SoundOn","False");
					PlayerPrefs.Save();			
				}				
			}
			else
			{
				if(GUI.Button (new Rect(SW-SW*0.21f,SH*0.30f,SW*0.18f,SH*0.11f),string.Empty,texSoundOff))
				{
					audio1.Play();
					audio2.Play();
					
					PlayerPrefs.SetString("SoundOn","True");
					PlayerPrefs.Save();			
				}
			}
			if(GUI.Button (new Rect(SW*0.355f,SH*0.70f,SW*0.28f,SH*0.13f),string.Empty,missionBtn))
			{				
				
				// The coroutine shows the device's activity indicator before the scene load is
				// requested.
				StartCoroutine(Load());
				
				Application.LoadLevel(1);
				
				
				
				isPlay = true;
			}
			
			if(GUI.Button (new Rect(SW-SW*0.97f,SH*0.60f,SW*0.18f,SH*0.11f),string.Empty,texApp))
			{
				AdsManager.ShowAd();
				
				Application.OpenURL("https://play.google.com/store/apps/developer?id=Dalterio+-+Free+Apps+Games");
			}
			
			if(GUI.Button (new Rect(SW-SW*0.97f,SH*0.30f,SW*0.18f,SH*0.11f),string.Empty,texShare))
			{
				AdsManager.ShowAd();
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.dalterio.commandoAttack");  
			}
		}
		
		
		// Drawn in place of the main buttons, because the main block requires isQuit to be false.
		if(isQuit)
		{
			
			GUI.DrawTexture (new Rect (SW*0.2f,SH*0.2f,SW*0.6f,SH*0.6f), texQuitBG);
			if(GUI.Button(new Rect(SW*0.3f,SH*0.25f+SH*0.30f,SW*0.15f,SH*0.13f),string.Empty,texQuit))
			{
				Application.Quit();
			}
			if(GUI.Button(new Rect(SW*0.55f,SH*0.25f+SH*0.30f,SW*0.15f,SH*0.13f),string.Empty,texNo))
			{
				isQuit = false;
			}
		}		
		
		
		if(isAboutPress)
		{
			isAbout=true;
			GUI.DrawTexture (new Rect (0,0,SW,SH),about);
			// Font sizes scale with width: SW 800 gives a 40 pixel heading and a 21 pixel body.
			aboutHeading.fontSize=(int)(SW*5/100);
			// The measured width centres the heading around SW/2.
			var size = GUILayoutUtility.GetRect(new GUIContent ("ABOUT"), "label");
			GUI.Label (new Rect ((SW/2)- size.width/2,24,SW,200),"ABOUT",aboutHeading);
			
			aboutStyle.fontSize=(int)(SW*2.7f/100);
			GUI.Label (new Rect (12,96,SW-24,SH), "Dalterio is a new start-up company established in 2014,so please support us by downloading our apps.\n\nDalterio provides advanced services to meet this growing demand created by mobile technology through innovative and custom built mobile application development services.\n"+
			           "Dalterio is gaining recognition for rendering quality Android App Development Solutions for enterprises across the globe. Our developers have a good understanding of the Android SDK platform and Android Development tools – We are developing many Android Mobile applications in varying fields such as Tools, Business and for the Gaming industry.\n\nFor suggestions and comments you can e-mail us at \ncontact@mobilestudio.example.",aboutStyle);
		}
	   
    }
	
		/// <summary>
		/// Fills the GUI styles and textures from Resources by name, and hover and active share the
		/// same pressed image.
		/// </summary>
		public virtual void LoadMyResources()
		{
			about=Resources.Load("about-bg") as Texture;			
		missionBtn.normal.background=Resources.Load("missionBtn") as Texture2D;
		missionBtn.hover.background=Resources.Load("missionBtn1") as Texture2D;
		missionBtn.active.background=Resources.Load("missionBtn1") as Texture2D;
		
		texShare.normal.background=Resources.Load("texShare") as Texture2D;
		texShare.hover.background=Resources.Load("texShare1") as Texture2D;
		texShare.active.background=Resources.Load("texShare1") as Texture2D;
		
		texSoundOn.normal.background=Resources.Load("texSoundOn",typeof(Texture)) as Texture2D;
		texSoundOff.normal.background=Resources.Load("texSoundOff",typeof(Texture)) as Texture2D;
		            
		texTitle = Resources.Load("texTitle",typeof(Texture)) as Texture;
		texBG= Resources.Load("texBG",typeof(Texture)) as Texture;
		
		
		
		texQuitBG= Resources.Load("texQuit",typeof(Texture)) as Texture;
		texQuit.normal.background = Resources.Load("exit") as Texture2D;
		texQuit.hover.background = Resources.Load("exit-selector") as Texture2D;
		texQuit.active.background = Resources.Load("exit-selector") as Texture2D;
		
		
		texNo.normal.background = Resources.Load("no") as Texture2D;
		texNo.hover.background = Resources.Load("no-selector") as Texture2D;
		texNo.active.background = Resources.Load("no-selector") as Texture2D;
    }
	
	
	/// <summary>
	/// Shows the large Android activity indicator, then ends after a zero-length wait.
	/// </summary>
	public virtual IEnumerator Load()
	{
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
		yield return new WaitForSeconds(0);
    }
}
