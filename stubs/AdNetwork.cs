// Stand-in for the ad network's SDK: no ads are served here. An interstitial prints that it
// showed; a rewarded video prints that it played and reports back that it was watched.
using System;

public static class AdNetwork
{
	public static void ShowInterstitial (string placement)
	{
		Console.WriteLine ("[ads] interstitial shown: " + placement);
	}

	public static void ShowRewardedVideo (string placement, Action<bool> onFinished)
	{
		Console.WriteLine ("[ads] rewarded video watched: " + placement);
		onFinished (true);
	}
}
