// Stand-in for the Google Analytics plugin: each hit is printed.
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
	public void StartSession() => Debug.Log("GA: session start");
	public void StopSession() => Debug.Log("GA: session end");
	public void Dispose() => Debug.Log("GA: disposed");
	public void LogScreen(string title) => Debug.Log("GA: screen " + title);
	public void LogEvent(EventHitBuilder hit) => Debug.Log("GA: event " + hit.category + "/" + hit.action + "/" + hit.label);

	public void LogTransaction(string transID, string affiliation, double revenue, double tax, double shipping, string currencyCode)
	{
		Debug.Log("GA: transaction " + string.Join(" ", transID, affiliation, revenue, tax, shipping, currencyCode));
	}
}

public class EventHitBuilder
{
	public string category, action, label;

	public EventHitBuilder SetEventCategory(string value)
	{
		category = value;
		return this;
	}

	public EventHitBuilder SetEventAction(string value)
	{
		action = value;
		return this;
	}

	public EventHitBuilder SetEventLabel(string value)
	{
		label = value;
		return this;
	}
}
