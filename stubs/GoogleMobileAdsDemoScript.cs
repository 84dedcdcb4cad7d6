// Stand-in for the Google Mobile Ads plug-in's demo script, an ad service that can't be had here:
// it shows no ad and prints the one it would show.
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour {

	public void ShowInterstitial()
	{
		Debug.Log("ad interstitial");
	}
	
	public void ShowAds()
	{
		Debug.Log("ad banner");
	}
}
