// Stand-in for the AdMob ad service (not rebuilt): it records each request and shows no ad.
using System.Collections.Generic;

public class AdMobManager
{
	private static AdMobManager mInstance;
	public static AdMobManager Instance { get { return mInstance ?? (mInstance = new AdMobManager()); } }

	public readonly List<string> Requests = new List<string>();

	public void LoadBanner(bool fullScreen) { Requests.Add("banner" + (fullScreen ? " (full screen)" : "")); }
	public void LoadInterstitial(int id) { Requests.Add("interstitial " + id); }
}
