// Stand-in for the ad plug-in's controller (AdMob, AirPush, StartApp, LeadBolt; no ad network can
// be reached here): each call prints one line naming the network, the ad kind and its id.
using System;
using UnityEngine;

public class AdvertisementHandler : MonoBehaviour
{
	public enum AdvSize { BANNER }
	public enum AdvOrientation { HORIZONTAL }
	public enum Position { TOP, BOTTOM, LEFT, RIGHT, CENTER_HORIZONTAL }
	public enum AnimationInType { SLIDE_IN_LEFT }
	public enum AnimationOutType { FADE_OUT }
	public enum LevelOfDebug { LOW }

	string bannerId, interstitialId;
	bool bannerShown;
	Position vertical, horizontal;

	public void Instantiate(string bannerId, string interstitialId, AdvSize size, AdvOrientation orientation, Position vertical, Position horizontal, bool test, AnimationInType animationIn, AnimationOutType animationOut, LevelOfDebug debug)
	{
		this.bannerId = bannerId;
		this.interstitialId = interstitialId;
		this.vertical = vertical;
		this.horizontal = horizontal;
		Console.WriteLine("AdMob: banner " + bannerId + " (" + size + ") and interstitial " + interstitialId + " set up");
	}

	public void EnableAds() { Console.WriteLine("Ads: enabled"); }
	public void InitStartApp(string devId, string appId) { Console.WriteLine("StartApp: started, developer " + devId + ", app " + appId); }

	public void ShowBanner()
	{
		bannerShown = true;
		Console.WriteLine("AdMob: banner " + bannerId + " shown at " + vertical + " " + horizontal);
	}

	public void HideBanner()
	{
		bannerShown = false;
		Console.WriteLine("AdMob: banner " + bannerId + " hidden");
	}

	public void RepositionAds(Position vertical, Position horizontal)
	{
		this.vertical = vertical;
		this.horizontal = horizontal;
		if (bannerShown)
			ShowBanner();
	}

	public void ShowAdMobInterstitialAds() { Console.WriteLine("AdMob: interstitial " + interstitialId + " shown"); }
	public void ShowAirPushSmartWallAd() { Console.WriteLine("AirPush: smart wall shown"); }
	public void ShowStartAppAds() { Console.WriteLine("StartApp: ad shown"); }

	public void ShowLeadBoltAds(string alertId, string offerWallId, string interstitialId, string audioId)
	{
		Console.WriteLine("LeadBolt: alert " + alertId + ", offer wall " + offerWallId + ", interstitial " + interstitialId + " and audio " + audioId + " shown");
	}

	public void Rate() { Console.WriteLine("Rate: the app's store page opened for a rating"); }
	public void ShowAlertAd(string id) { Console.WriteLine("LeadBolt: alert " + id + " shown"); }
	public void PlayInterstitialAd(string id) { Console.WriteLine("LeadBolt: interstitial " + id + " shown"); }
	public void ShowOfferWallAd(string id) { Console.WriteLine("LeadBolt: offer wall " + id + " shown"); }
	public void PlayAudioAd(string id) { Console.WriteLine("LeadBolt: audio " + id + " played"); }
}
