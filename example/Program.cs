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
		for (int n = 1; n <= 10; n++)
			Engine.scenes[n] = Level;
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

	/// <summary>
	/// Every level has the same layout. The player stands at the origin facing +z; the enemy
	/// patrols across the player's line of sight 4.5 units ahead, between two movepoints, with a
	/// stone on its path; a third movepoint behind the player turns the enemy when it comes close.
	/// </summary>
	static void Level()
	{
		GameObject camera = new GameObject("NGUICamera");
		GamePlay play = camera.AddComponent<GamePlay>();
		camera.AddComponent<TimerScript>();
		camera.AddComponent<AudioSource>();
		Panels("PausePanel", "ButtonsPanel", "GaneOverPanel", "GameCompletePanel");
		play.EnemyesLabel = new GameObject("EnemyesLabel").AddComponent<UILabel>();
		play.HealthBar = new GameObject("HealthBar").AddComponent<UISprite>();
		play.ControlFreak = new GameObject("ControlFreak");
		play.Player = new GameObject("Player");
		play.Player.AddComponent<ray>().UIScriptcalling = camera;
		play.PlayerRagdoll = Prefab("PlayerRagdoll");
		GameObject enemy = Body("Enemy", -1, 0, 4.5f);
		enemy.transform.localEulerAngles = new Vector3(0, 270, 0);
		enemydead dead = enemy.AddComponent<enemydead>();
		dead.Player = play.Player.transform;
		dead.Fire = new AnimationClip { name = "Fire" };
		dead.Ragdolll = Prefab("Ragdoll");
		enemy.AddComponent<Animation>();
		enemy.AddComponent<Movesoldier>();
		enemy.AddComponent<collideWithEnemy>();
		Body("movepoint", -6, 1, 4.5f);
		Body("movepoint", 6, 1, 4.5f);
		Body("movepoint", 0, 1, -2).GetComponent<Collider>().radius = 1;
		Body("Stone", -2.2f, 0, 4.5f).tag = "Stone";
		Button("Pause", camera, "PauseButton");
		Button("Resume", camera, "ResumeButton");
		Button("Restart", camera, "RestartGame");
		Button("Next", camera, "NextButton");
		Button("Menu", camera, "MainMenu");
		Button("Rate", camera, "RateGameButton");
	}

	/// <summary>
	/// An object with a collider.
	/// </summary>
	static GameObject Body(string name, float x, float y, float z)
	{
		GameObject body = new GameObject(name);
		body.transform.position = new Vector3(x, y, z);
		body.AddComponent<Collider>();
		return body;
	}

	/// <summary>
	/// A prefab is kept outside the scene.
	/// </summary>
	static GameObject Prefab(string name)
	{
		GameObject prefab = new GameObject(name);
		Engine.objects.Remove(prefab);
		return prefab;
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
