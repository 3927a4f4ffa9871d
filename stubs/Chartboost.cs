// Stand-in for the Chartboost ad SDK: no ads are cached or shown, each call prints one line.
using System;

namespace ChartboostSDK {

public class CBLocation {
	public static readonly CBLocation Default = new CBLocation("Default");
	public static readonly CBLocation MainMenu = new CBLocation("Main Menu");
	readonly string name;
	CBLocation(string name) { this.name = name; }
	public override string ToString() { return name; }
}

public static class Chartboost {
	public static void cacheMoreApps(CBLocation location) { Say("More Apps cached", location); }
	public static void showMoreApps(CBLocation location) { Say("More Apps shown", location); }
	public static void cacheInterstitial(CBLocation location) { Say("interstitial cached", location); }
	public static void showInterstitial(CBLocation location) { Say("interstitial shown", location); }
	static void Say(string what, CBLocation location) { Console.WriteLine("Chartboost: " + what + " at " + location); }
}

}
