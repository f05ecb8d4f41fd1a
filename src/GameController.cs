/*
 * Holds window, winter and share settings set by the loader; Start registers for notifications.
 */
using UnityEngine;

public class GameController : MonoBehaviour
{
	public GameObject[] windows;
	public bool winter;
	public string url;
	public string title;
	public string description;
	public string imageUrl;

	void Start()
	{
		iOSNotificationSystem.RegisterForNotif();
	}
}
