// Stand-in for the ConsoliAds ad SDK: shows no ad, only prints what it would show.
using UnityEngine;

public class ConsoliAds
{
	public static readonly ConsoliAds Instance = new ConsoliAds();

	public void initialize(bool userConsent) => Host.Say("ConsoliAds initialized");
	public void ShowBanner(int sceneIndex) => Host.Say("banner " + sceneIndex + " shown");
	public void HideBanner() => Host.Say("banner hidden");
	public void ShowInterstitial(int sceneIndex) => Host.Say("interstitial " + sceneIndex + " shown");
}
