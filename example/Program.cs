/*
 * Builds a scene like the game's and drives it with text commands. Load creates named objects with
 * parents and active flags, attaches and wires their scripts, then runs one Frame. Run applies a
 * show, open, close or "object method" command and runs another Frame. Main runs commands until
 * input ends or a line reads quit, then sends OnApplicationQuit to every object.
 */
using System;
using CompleteProject;
using UnityEngine;

// The engine's part: builds the scene, then runs the player's commands.
public static class Program
{
	public static void Load()
	{
		// The windows start inactive, so scripts added under them get no Awake or OnEnable until
		// the window is opened.
		GameObject level = Child("LevelWnd", null, false);
		GameObject map = Child("MapWnd", null, false);
		GameObject packs = Child("PacksWnd", null, false);
		GameObject shop = Child("ShopWnd", null, false);
		GameObject controller = new GameObject("GameController");
		GameController game = controller.AddComponent<GameController>();
		game.windows = new[] { new GameObject("MenuWnd"), level, map, packs };
		game.winter = true;
		game.url = "https://example.com/puzzle";
		game.title = "Puzzle";
		game.description = "Three packs of puzzles.";
		game.imageUrl = "https://example.com/puzzle.png";
		controller.AddComponent<Purchaser>();
		controller.AddComponent<AdManager>().appKey = "example-key";
		GameObject ga = new GameObject("GAv4");
		ga.AddComponent<SetGoogleAnalytics>().googleAnalytics = ga.AddComponent<GoogleAnalyticsV4>();
		new GameObject("Snow").AddComponent<Winter>();
		GameObject toggle = new GameObject("NoticeToggle");
		toggle.AddComponent<UIToggle>();
		toggle.AddComponent<iOSNotificationSystem>();
		level.AddComponent<Level>();
		GameObject number = Add<UILabel>("LevelNumber", level);
		number.AddComponent<UILocalize>();
		number.AddComponent<UpdateNumberLevel>();
		Add<UILabel>("CountPrompt", level);
		// Steps are named 1 to 25, so a command such as "7 OnClick" reaches the seventh.
		for (int i = 1; i <= 25; i++)
		{
			Add<Step>(i.ToString(), map);
		}
		map.AddComponent<Map>().wndLevel = level;
		UpdateScore score = packs.AddComponent<UpdateScore>();
		score.score = new[] { Add<UILabel>("Score1", packs), Add<UILabel>("Score2", packs), Add<UILabel>("Score3", packs) };
		score.buttons = new[] { Add<UIButton>("ButtonPack2", packs), Add<UIButton>("ButtonPack1", packs), Add<UIButton>("ButtonPack3", packs) };
		score.icons = new[] { Child("IconPack2", packs), Child("LockPack2", packs) };
		score.lights = new[] { Child("LightPack2", packs, false) };
		Shop shopScript = shop.AddComponent<Shop>();
		shopScript.wndLevel = level;
		shopScript.wndMechanism = Child("Mechanism", level);
		shopScript.tutorial_share = Child("TutorialShare", shop, false);
		Add<UILabel>("CountPromptShop", shop);
		Add<UIButton>("ButtonShare", shop);
		Add<UIButton>("ButtonVideo", shop);
		GameObject.Frame();
	}

	static GameObject Child(string name, GameObject parent, bool active = true)
	{
		return new GameObject(name) { parent = parent, activeSelf = active };
	}

	static GameObject Add<T>(string name, GameObject parent) where T : MonoBehaviour, new()
	{
		return Child(name, parent).AddComponent<T>().gameObject;
	}

	public static void Run(string line)
	{
		// The added space keeps a second word: "show" splits into "show" and "", so words[1] never
		// goes out of range.
		string[] words = (line + " ").Split(' ');
		if (words[0] == "show")
		{
			foreach (GameObject o in GameObject.all.FindAll(o => o.activeInHierarchy))
			{
				// The cast to object lets the ?? chain mix text and booleans; an object with none
				// of the three components prints its name and a space.
				Console.WriteLine(o.name + " " + ((object)o.GetComponent<UILabel>()?.text ?? o.GetComponent<UIButton>()?.isEnabled ?? o.GetComponent<UIToggle>()?.value));
			}
		}
		else if (words[0] == "open" || words[0] == "close")
		{
			// Searches all objects rather than using Find, which skips inactive ones, so a closed
			// window can still be opened.
			GameObject.all.Find(o => o.name == words[1])?.SetActive(words[0] == "open");
		}
		else
		{
			GameObject.Find(words[0])?.SendMessage(words[1]);
		}
		GameObject.Frame();
	}

	public static void Main()
	{
		Load();
		string line;
		while ((line = Console.ReadLine()) != null && line != "quit")
		{
			Run(line);
		}
		foreach (GameObject o in GameObject.all)
		{
			o.SendMessage("OnApplicationQuit");
		}
	}
}
