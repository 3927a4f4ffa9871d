// The start: does the engine's part for the game. It builds each scene's objects in code, as the
// engine would load them from the scene files, opens the menu and plays the commands typed on
// standard input, one a line, printing a status line after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Program {
	/// <summary>
	/// One frame is a thirtieth of a second.
	/// </summary>
	public const float Step = 1f / 30f;

	public static void Main(string[] args)
	{
		PlayerPrefs.Open(args.Length > 0 ? args[0] : "playerprefs.txt");
		Start();
		Console.WriteLine(Status());
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
			Console.WriteLine(Command(line));
	}

	/// <summary>
	/// Puts the scenes in the build, loads the menu and runs its first frame.
	/// </summary>
	public static void Start()
	{
		Engine.scenes[0] = Menu;
		Engine.Load(0);
		Engine.Frame(Step);
	}

	/// <summary>
	/// "wait S" plays S seconds; "NAME" clicks the button NAME; "NAME METHOD" sends METHOD to the
	/// object NAME. A click or message is followed by one frame, and by a second one when the first
	/// loaded a scene, so that the new scene has started.
	/// </summary>
	public static string Command(string line)
	{
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 2 && words[0] == "wait")
		{
			for (int i = (int)MathF.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / Step); i > 0; i--)
				Engine.Frame(Step);
			return Status();
		}
		GameObject target = words.Length > 0 ? GameObject.Find(words[0]) : null;
		if (target == null)
			return "no object named " + line.Trim();
		target.SendMessage(words.Length > 1 ? words[1] : "OnClick");
		if (Engine.Frame(Step))
			Engine.Frame(Step);
		return Status();
	}

	/// <summary>
	/// The level, the panels shown, each label, the health bar, the player, and on the menu the open
	/// level buttons and the locks shown.
	/// </summary>
	public static string Status()
	{
		var parts = new List<string> { "level " + Application.loadedLevel };
		parts.Add("shown: " + Names(Object.FindObjectsOfType(typeof(UIPanel)).Cast<UIPanel>().Where(p => p.alpha == 1)));
		foreach (UILabel label in Object.FindObjectsOfType(typeof(UILabel)))
			parts.Add(label.name + ": " + label.text);
		GameObject bar = GameObject.Find("HealthBar");
		if (bar != null)
			parts.Add("health: " + bar.GetComponent<UISprite>().fillAmount.ToString("0.00", CultureInfo.InvariantCulture));
		GameObject player = Engine.objects.Find(o => o.name == "Player");
		if (player != null)
			parts.Add(player.activeSelf ? "player active" : "player inactive");
		MainMenu menu = GameObject.Find("MainMenu")?.GetComponent<MainMenu>();
		if (menu != null)
		{
			parts.Add("open: " + Names(menu.NightLevels.Where(b => b.isEnabled)));
			parts.Add("locks: " + Names(menu.NLock.Where(s => s.enabled)));
		}
		return string.Join(" | ", parts);
	}

	static string Names(IEnumerable<Component> components)
	{
		return string.Join(" ", components.Select(c => c.name));
	}

	static void Menu()
	{
		Panels("MAinMenuPanel", "LevelSelectionPanel", "LoadingPanel");
		MainMenu menu = new GameObject("MainMenu").AddComponent<MainMenu>();
		GameObject o = menu.gameObject;
		Button("Play", o, "PlayGameButton");
		Button("MoreGames", o, "MoreGameButton");
		Button("Rate", o, "RateGameButton");
		Button("Back", o, "LevelSBackButton");
		menu.NightLevels = Enumerable.Range(1, 10).Select(n => Button("Level" + n, o, "Level" + n)).ToArray();
		menu.NLock = Enumerable.Range(2, 9).Select(n => new GameObject("Lock" + n).AddComponent<UISprite>()).ToArray();
	}

	static void Panels(params string[] names)
	{
		foreach (string name in names)
			new GameObject(name).AddComponent<UIPanel>();
	}

	static UIButton Button(string name, GameObject target, string method)
	{
		UIButton button = new GameObject(name).AddComponent<UIButton>();
		button.target = target;
		button.functionName = method;
		return button;
	}
}
