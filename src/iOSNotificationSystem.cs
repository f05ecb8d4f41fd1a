using UnityEngine;
using System.Runtime.InteropServices;
using System;

public class iOSNotificationSystem : MonoBehaviour 
{
	#if UNITY_STANDALONE_OSX || UNITY_IOS
	#if UNITY_IOS
	const string plugin = "__Internal";
	#else
	const string plugin = "MyPlugin";
	#endif
	
	[DllImport (plugin)]
	private static extern IntPtr _ScheduleNotification (string text, int hours,int minutes, int seconds,int day,int month,int year);
	[DllImport (plugin)]
	private static extern void _CancelAllNotifications();
	[DllImport (plugin)]
	private static extern void _RegisterForNotification();
		
		#endif
	
    public static void SendNotification(string text, DateTime fireDate)
    {
		#if UNITY_STANDALONE_OSX || UNITY_IOS
		_ScheduleNotification(text, fireDate.Hour, fireDate.Minute, fireDate.Second, fireDate.Day, fireDate.Month, fireDate.Year);
		#endif
    }
	
	public static void RegisterForNotif()
	{
		#if UNITY_STANDALONE_OSX || UNITY_IOS
			_RegisterForNotification();
		#endif
	}
	
	public static void CancelAllNotifications()
	{
		#if UNITY_STANDALONE_OSX || UNITY_IOS
			_CancelAllNotifications();
		#endif
	}
	
	void OnClick()
	{
		if(!GetComponents<UIToggle>()[0].value)
		{
			PlayerPrefs.SetInt("noteStatus", 0);
			CancelAllNotifications();
			SendNotification(Localization.Get("Notice_"+UnityEngine.Random.Range(1,4)), DateTime.Now.AddDays(1));
			
			print("Уведомление ИОС отправлено");
		}
		else
		{
			PlayerPrefs.SetInt("noteStatus", 1);
			CancelAllNotifications();
			
			print("Уведомление ИОС отменено");
		}
	}
}
