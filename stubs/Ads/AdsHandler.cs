// Stand-in for the ad networks behind AdsHandler: each request prints what it asks for and shows nothing.
using UnityEngine;

public class AdsHandler
{
	public static readonly AdsHandler Instance = new AdsHandler();

	public void ShowIntestitial() => Engine.Out.WriteLine("ad interstitial");
	public void ShowChartbost() => Engine.Out.WriteLine("ad chartboost");
	public void ShowUnityAd() => Engine.Out.WriteLine("ad video");
}
