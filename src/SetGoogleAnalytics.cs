/*
 * Sends game analytics through a GoogleAnalyticsV4 component that is assigned in the inspector.
 * The session opens and the "Game" screen is logged at Start, and the session is closed when the
 * application quits. In between, the public methods log Level events, purchases and transactions.
 * Level labels take the form "pack.level", with the pack read from PlayerPrefs "pack_number"
 * (default 1).
 */
using UnityEngine;

public class SetGoogleAnalytics : MonoBehaviour {

	public GoogleAnalyticsV4 googleAnalytics;

	// Use this for initialization
	void Start () {
		googleAnalytics.StartSession();
		googleAnalytics.LogScreen("Game");
	}
	
	
	public void SendWinLevel()
	{
		// Stays empty when pack_number is not 1 to 3, so the label then ends in a bare dot.
		string currentPackLevel = string.Empty;
		
		// The pack number picks which stored win counter goes into the label. For example,
		// pack_number 2 with win_level2 = 7 gives "Level number: 2.7".
		switch (PlayerPrefs.GetInt("pack_number", 1))
		{
			case 1:
				currentPackLevel = PlayerPrefs.GetInt("win_level").ToString();
				break;
			case 2:
				currentPackLevel = PlayerPrefs.GetInt("win_level2").ToString();
				break;
			case 3:
				currentPackLevel = PlayerPrefs.GetInt("win_level3").ToString();
				break;
			
		}
		
		googleAnalytics.LogEvent(new EventHitBuilder()
			   .SetEventCategory("Level")
			   .SetEventAction("Won")
			   .SetEventLabel("Level number: " + PlayerPrefs.GetInt("pack_number", 1) + "." + currentPackLevel));		
	}
	
	/// <summary>
	/// Unlike SendWinLevel, the level part here comes from CellManager.current_level, not from a
	/// stored win counter.
	/// </summary>
	public void SendRestartLevel()
	{
		googleAnalytics.LogEvent(new EventHitBuilder()
			   .SetEventCategory("Level")
			   .SetEventAction("Restarted")
			   .SetEventLabel("Level number: " + PlayerPrefs.GetInt("pack_number", 1) + "." + CellManager.current_level));		
	}
	
	public void SendPromptLevel()
	{
		googleAnalytics.LogEvent(new EventHitBuilder()
			   .SetEventCategory("Level")
			   .SetEventAction("Prompts")
			   .SetEventLabel("Level number: " + PlayerPrefs.GetInt("pack_number", 1) + "." + CellManager.current_level));		
	}
	
	/// <summary>
	/// The session is stopped before Dispose, so the stop goes through the component while it is
	/// still usable.
	/// </summary>
	void OnApplicationQuit()
	{
		googleAnalytics.StopSession();
		googleAnalytics.Dispose();
	}
	
	public void SendPurchase(string goods, string price)
	{
		googleAnalytics.LogEvent(new EventHitBuilder()
			.SetEventCategory("Buy")
			.SetEventAction(goods)
			.SetEventLabel(price));
	} 
	
	public void SendTransaction(string transactionID, string title, decimal price, string currency)
	{
		// The decimal price is converted to double for the call, so very precise amounts can lose
		// digits.
		googleAnalytics.LogTransaction(transactionID, title, (double)price, 0, 0, currency);
	} 
	
}
