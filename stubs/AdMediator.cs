// Stand-in for AdMediator (an ad service): no network; it prints what it is asked and counts the interstitials.
using System;

public static class AdMediator
{
	public enum AD_PROVIDERS { AD_PROVIDER_TEST }

	public static int interstitials;

	public static void initAdNetworksWithKey(AD_PROVIDERS provider, bool testing)
	{
		Console.WriteLine("AdMediator: init " + provider + (testing ? " (testing)" : ""));
	}

	public static void showInterstitial()
	{
		interstitials++;
		Console.WriteLine("AdMediator: interstitial shown (" + interstitials + ")");
	}
}
