// Stand-in for the display-ad SDK: no ad is loaded, each call prints one line.
using System;

public static class AdController {
	public const int TYPE_DISPLAY = 1;
	static string section;

	public static void initAdWithSectionId(string sectionId, int type)
	{
		section = sectionId;
		Console.WriteLine("AdController: section " + sectionId + " set up for type " + type);
	}

	public static void loadAd() { Console.WriteLine("AdController: display ad loaded for section " + section); }
}
