/*
 * Wraps an AdvertisementHandler component found in the scene, plus the Heyzap static classes,
 * behind static methods that show, hide, move and rotate ads. InitiateAds must run first: it finds
 * the handler on the "Controller" object, stores it in the shared static ads field, configures it
 * with the ID strings and enables it. Most static methods then route through that field. OnEnable
 * starts Heyzap on its own, and ShowAd steps a static counter through five ad formats, one per
 * call.
 */
using UnityEngine;


public class AdsManager{
	

	/// <summary>
	/// Created by GetInstance on first use; the object carries no state of its own, since ads and
	/// every ID are static.
	/// </summary>
	private static AdsManager instance;
	/// <summary>
	/// Assigned only in InitiateAds, so the static methods that use it depend on InitiateAds having
	/// run earlier.
	/// </summary>
	private static AdvertisementHandler ads;
	
	//variables to be used
	private static string ADMOB_ID_BANNER  =  "YOUR_ADMOB_BANNER_ID";
	private static string ADMOB_ID_INTERSTITIAL  =  "YOUR_ADMOB_INTERSTITIAL_ID";
	private static string STARTAPP_DEV_ID = "YOUR_STARTAPP_DEV_ID";
	private static string STARTAPP_APP_ID  = "YOUR_STARTAPP_APP_ID";
	private static string LEADBOLT_ALERT_ID = "YOUR_LEADBOLT_ALERT_ID";
	private static string LEADBOLT_INTERSTITIAL_ID  = "YOUR_LEADBOLT_INTERSTITIAL_ID";
	private static string LEADBOLT_OFFERWALL_ID  = "YOUR_LEADBOLT_OFFERWALL_ID";
	private static string LEADBOLT_AUDIO_ID  = "YOUR_LEADBOLT_AUDIO_ID";
	private static string HEYZAP_ID = "YOUR_HEYZAP_PUBLISHER_ID";
	
	/// <summary>
	/// Private so that GetInstance is the only way to get an object.
	/// </summary>
	private AdsManager()
	{
	}
	public static AdsManager GetInstance()
	{
		if(instance == null)
		{
			instance = new AdsManager();
		}
		return instance;
	}
	
	/// <summary>
	/// AdsManager is not a MonoBehaviour, so Unity does not call this itself; a caller has to
	/// invoke it, and it is the only place here that starts HeyzapAds.
	/// </summary>
	public static void OnEnable()
	{
		HeyzapAds.start(HEYZAP_ID, HeyzapAds.FLAG_NO_OPTIONS);
	}
	//gets the controller instance and load the ads
	public void InitiateAds()
	{
		//find the Controller Gameobject
		GameObject g = GameObject.Find ("Controller");
		
		//load the AdvertisementHandler Instance
		ads = (AdvertisementHandler) g.GetComponent ("AdvertisementHandler");
		
		Debug.Log ("AdSize= " + AdvertisementHandler.AdvSize.BANNER);
		
		// Sets up the AdMob banner and interstitial IDs with a top, horizontally centred banner
		// that slides in from the left and fades out.
		ads.Instantiate (ADMOB_ID_BANNER, ADMOB_ID_INTERSTITIAL, AdvertisementHandler.AdvSize.BANNER, 
		                 AdvertisementHandler.AdvOrientation.HORIZONTAL, AdvertisementHandler.Position.TOP, 
		                 AdvertisementHandler.Position.CENTER_HORIZONTAL, false, 
		                 AdvertisementHandler.AnimationInType.SLIDE_IN_LEFT, 
		                 AdvertisementHandler.AnimationOutType.FADE_OUT, 
		                 AdvertisementHandler.LevelOfDebug.LOW);
		
		ads.EnableAds ();
		// Runs after the handler has been set up and enabled, with both StartApp IDs passed
		// together.
		ads.InitStartApp(STARTAPP_DEV_ID, STARTAPP_APP_ID);

	}

	
	// Show/Hide Banner
	public static void ShowBannerAd()
	{ 
		ads.ShowBanner();		
		
	}
	public static void HideBannerAd()
	{	
		ads.HideBanner();
	}

	//Location of Banners
	public static void ShowBannerBC(){		
		// Each ShowBanner variant passes a vertical position and then a horizontal one to
		// RepositionAds.
		ads.RepositionAds(AdvertisementHandler.Position.BOTTOM, AdvertisementHandler.Position.CENTER_HORIZONTAL);	
	}
	
	public static void ShowBannerBL(){		
		ads.RepositionAds(AdvertisementHandler.Position.BOTTOM, AdvertisementHandler.Position.LEFT);		
	}
	
	public static void ShowBannerBR(){		
		ads.RepositionAds(AdvertisementHandler.Position.BOTTOM, AdvertisementHandler.Position.RIGHT);		
	}
	
	public static void ShowBannerTC(){		
		ads.RepositionAds(AdvertisementHandler.Position.TOP, AdvertisementHandler.Position.CENTER_HORIZONTAL);		
	}
	
	public static void ShowBannerTL(){		
		ads.RepositionAds(AdvertisementHandler.Position.TOP, AdvertisementHandler.Position.LEFT);		
	}
	
	public static void ShowBannerTR(){		
		ads.RepositionAds(AdvertisementHandler.Position.TOP, AdvertisementHandler.Position.RIGHT);		
	}
	//Ads Functions
	//-------------
	
	//admob interstitials
	public static void ShowAdMobInterstitialAds(){
		ads.ShowAdMobInterstitialAds ();	
	}
	//airpush Smart Wall ads
	public static void ShowAirPushSmartWallAd(){
		ads.ShowAirPushSmartWallAd ();	
	}

	//Start App Ads
	public static void ShowStartAppAds(){
		ads.ShowStartAppAds ();	
	}
	
	//Lead bolt Ads alert, offer Wall, Audio and Interstitial
	public static void ShowLeadBoltAds(){
		// Passes all four LeadBolt IDs in one call, while ShowAd uses them in pairs through
		// separate handler calls.
		ads.ShowLeadBoltAds (LEADBOLT_ALERT_ID, LEADBOLT_OFFERWALL_ID, LEADBOLT_INTERSTITIAL_ID, LEADBOLT_AUDIO_ID);
	}
	
	//HeyZap Ads
	public static void ShowHZInterstitialAd(){
		// Shown without an availability check, unlike the video and incentivized methods below.
		HZInterstitialAd.show("default");
	}
	
	public static void ShowHZVideoAd() { 
		// When no video is available for "default", nothing is shown or fetched; after a show,
		// fetch requests the next one for the same tag.
		if (HZVideoAd.isAvailable("default")) {
			HZVideoAd.show("default");
			HZVideoAd.fetch("default");
		}
	}
	
	public static void ShowHZIncentivizedAd() {
		// Same show-then-fetch pattern as ShowHZVideoAd, for the incentivized format.
		if (HZIncentivizedAd.isAvailable("default")) {
			HZIncentivizedAd.show("default");
			HZIncentivizedAd.fetch("default");
		}
	}
	
	//rate the app
	public static void ShowRate(){
		ads.Rate();
	}
	
	//Ad Button Implementation
	private static int nextAd;
	
	/// <summary>
	/// Starting from 0, calls one to five show cases 0 to 4 and leave nextAd at 5; the sixth call
	/// resets it and shows case 0 again.
	/// </summary>
	public static void ShowAd(){
		
		// nextAd only ever grows by one per call, so this resets it after case 4 and the sequence
		// restarts at 0.
		if (nextAd > 4) {
			nextAd = 0;
		}
		
		switch(nextAd){
			
		case 0:
			HZInterstitialAd.show("default");
			break;
			
		case 1:
			// Cases 1 and 3 each fire two LeadBolt formats in the same call.
			ads.ShowAlertAd(LEADBOLT_ALERT_ID);
			ads.PlayInterstitialAd(LEADBOLT_INTERSTITIAL_ID);
			break;

		case 2:
			ads.ShowAdMobInterstitialAds();
			break;
			
		case 3:
			ads.ShowOfferWallAd(LEADBOLT_OFFERWALL_ID);
			ads.PlayAudioAd (LEADBOLT_AUDIO_ID);
			break;
			
		case 4:ads.ShowStartAppAds();
			break;
		}

		nextAd ++;
	}
}
