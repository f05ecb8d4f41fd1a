/*
 * Drives the game through Program's commands and checks labels, buttons, prefs and printed output.
 * The constructor clears the fake payment and share flags and every pref, then Start empties the
 * object list, points the console at a new writer and reloads the scene; tests call Start again to
 * reload with changed prefs, which also drops earlier output. Shown, Text and Enabled go through
 * GameObject.Find, so they see only active objects, and Text and Enabled throw on a hidden one.
 */
using System;
using System.IO;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

// One class: the engine's state is static.
public class GameTests
{
	StringWriter output;
	string Output => output.ToString();

	public GameTests()
	{
		FB.Cancel = UnityPurchasing.Paid = false;
		PlayerPrefs.DeleteAll();
		Start();
	}

	void Start()
	{
		GameObject.all.Clear();
		Console.SetOut(output = new StringWriter());
		Program.Load();
	}

	static void Run(params string[] lines)
	{
		Array.ForEach(lines, Program.Run);
	}

	static bool Shown(string name) => GameObject.Find(name) != null;
	static string Text(string name) => GameObject.Find(name).GetComponent<UILabel>().text;
	static bool Enabled(string name) => GameObject.Find(name).GetComponent<UIButton>().isEnabled;

	[Fact]
	public void StepOpensItsLevel()
	{
		// The map is opened first because Run sends messages only to active objects.
		Run("open MapWnd", "7 OnClick");
		Assert.False(Shown("MapWnd"));
		Assert.Equal("Level: 7", Text("LevelNumber"));
	}

	[Fact]
	public void SnowShowsOnlyInWinter()
	{
		Assert.True(Shown("Snow"));
		GameObject.Find("GameController").GetComponent<GameController>().winter = false;
		Run("Snow Start");
		Assert.False(Shown("Snow"));
	}

	[Fact]
	public void PackScreenOpensPack2AfterPack1()
	{
		PlayerPrefs.SetInt("win_level", 24);
		PlayerPrefs.SetInt("win_level3", 3);
		Run("open PacksWnd");
		// win_level feeds pack 1 and win_level3 feeds pack 3; pack 2 has no pref set, so it shows
		// 0/25.
		Assert.Equal("24/25 0/25 3/25", Text("Score1") + " " + Text("Score2") + " " + Text("Score3"));
		Assert.False(Enabled("ButtonPack2") || Shown("IconPack2") || Shown("LightPack2"));
		Run("close PacksWnd");
		PlayerPrefs.SetInt("win_level", 25);
		Run("open PacksWnd");
		Assert.True(Enabled("ButtonPack2") && Shown("IconPack2") && Shown("LightPack2"));
		Run("close PacksWnd");
		Assert.Equal(1, PlayerPrefs.GetInt("level2_light"));
	}

	[Fact]
	public void OpenPack3ShowsTheMap()
	{
		PlayerPrefs.SetInt("pack3_open", 1);
		Run("open PacksWnd", "PacksWnd GetPack3");
		Assert.True(Shown("MapWnd") && !Shown("PacksWnd"));
	}

	[Fact]
	public void BannerShowsUnlessAdsAreRemoved()
	{
		Assert.Contains("banner shown", Output);
		PlayerPrefs.SetInt("ad_delete", 1);
		// Reloads with ad_delete set; the new writer holds only this load's output.
		Start();
		Assert.DoesNotContain("banner shown", Output);
	}

	[Fact]
	public void ShopShowsHintsTutorialAndButtons()
	{
		Run("open ShopWnd", "show");
		// TutorialShare has no label, button or toggle, so its line is its name and a space; the
		// lines follow the order the objects were created.
		Assert.Contains("TutorialShare \nCountPromptShop 0\nButtonShare True\nButtonVideo True", Output);
		Start();
		PlayerPrefs.SetInt("CountPrompt", -1);
		// A share 3000 seconds ago counts as recent, so the share button is expected to be
		// disabled.
		PlayerPrefs.SetInt("dateShare", AdManager.Instance.GetCurrentDate() - 3000);
		// LevelWnd is opened first so Mechanism, its child, is active and the shop can hide it.
		Run("open LevelWnd", "open ShopWnd");
		Assert.Equal("", Text("CountPromptShop"));
		Assert.False(Shown("TutorialShare") || Enabled("ButtonShare") || Shown("Mechanism"));
		PlayerPrefs.SetInt("CountPrompt", 4);
		Run("close ShopWnd");
		Assert.True(Shown("Mechanism"));
		Assert.Equal("4", Text("CountPrompt"));
	}

	[Fact]
	public void WatchedVideoAddsAHint()
	{
		PlayerPrefs.SetInt("CountPrompt", 2);
		Run("open ShopWnd", "GameController ShowVideo");
		Assert.Equal("3", Text("CountPromptShop"));
		Assert.Contains("GA: event Buy/1 Hint/whatch 1 video", Output);
	}

	[Fact]
	public void ShareAddsTwoHintsUnlessCancelled()
	{
		FB.Cancel = true;
		Run("open ShopWnd", "ShopWnd PromptShare");
		Assert.True(Enabled("ButtonShare") && PlayerPrefs.GetInt("CountPrompt") == 0);
		FB.Cancel = false;
		Run("ShopWnd PromptShare");
		Assert.Contains("Facebook: Puzzle https://example.com/puzzle", Output);
		Assert.Equal("2", Text("CountPromptShop"));
		Assert.False(Enabled("ButtonShare"));
	}

	[Fact]
	public void UnpaidPurchasesGrantNothing()
	{
		// Four purchases are declined; splitting on the message yields one more piece than it
		// occurs, hence 5.
		Run("open ShopWnd", "ShopWnd Prompt10", "ShopWnd PromptUnlim", "ShopWnd AdDelete", "open PacksWnd", "PacksWnd GetPack3");
		Assert.Equal(5, Output.Split("Purchase failed").Length);
		Assert.Equal(0, PlayerPrefs.GetInt("CountPrompt") + PlayerPrefs.GetInt("pack3_open") + PlayerPrefs.GetInt("ad_delete"));
	}

	[Fact]
	public void PaidPurchasesGrantTheirGoods()
	{
		UnityPurchasing.Paid = true;
		Run("open ShopWnd", "ShopWnd Prompt10", "ShopWnd Prompt35", "ShopWnd Prompt55");
		// 10 + 35 + 55 hints from an empty start give 100.
		Assert.Equal("100", Text("CountPromptShop"));
		Run("ShopWnd PromptUnlim", "ShopWnd Prompt10", "ShopWnd AdDelete");
		Assert.Equal("", Text("CountPromptShop"));
		Assert.Contains("banner hidden", Output);
		Run("open PacksWnd", "PacksWnd GetPack3");
		Assert.Equal(2, PlayerPrefs.GetInt("pack3_open") + PlayerPrefs.GetInt("ad_delete"));
		// Seven purchases succeed in all (three hint packs, unlimited, prompt10 again, ad removal,
		// pack 3), so the split gives 8 pieces.
		Assert.Equal(8, Output.Split("GA: transaction").Length);
		Assert.Matches(@"GA: transaction \w+ prompt10 0\.99 0 0 USD", Output);
	}

	[Fact]
	public void SessionStartsWithTheGameAndEndsOnQuit()
	{
		Run("GAv4 OnApplicationQuit");
		Assert.Contains("GA: session start\nGA: screen Game\n", Output);
		Assert.EndsWith("GA: session end\nGA: disposed\n", Output);
	}

	[Fact]
	public void LevelEventsCarryPackAndLevel()
	{
		PlayerPrefs.SetInt("win_level", 7);
		Run("GAv4 SendWinLevel");
		PlayerPrefs.SetInt("pack_number", 2);
		Run("open MapWnd", "5 OnClick", "GAv4 SendRestartLevel", "GAv4 SendPromptLevel");
		Assert.Contains("Won/Level number: 1.7\nGA: event Level/Restarted/Level number: 2.5\nGA: event Level/Prompts/Level number: 2.5", Output);
	}

	[Fact]
	public void NoticeToggleCancelsOrSchedulesReminders()
	{
		Run("NoticeToggle OnClick");
		Assert.Equal(1, PlayerPrefs.GetInt("noteStatus"));
		Run("NoticeToggle OnClick");
		// The default of 1 makes the check fail unless 0 was actually stored by the second click.
		Assert.Equal(0, PlayerPrefs.GetInt("noteStatus", 1));
	}
}
