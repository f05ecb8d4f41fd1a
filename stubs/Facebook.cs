// Stand-in for the Facebook SDK, a sign-in service: logs in at once and prints each post.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
	public interface ILoginResult
	{
	}

	public interface IShareResult
	{
		bool Cancelled { get; }
		string Error { get; }
	}

	record Result(bool Cancelled, string Error) : ILoginResult, IShareResult;

	public static class FB
	{
		public static bool IsLoggedIn;
		public static bool Cancel;

		public static void LogInWithPublishPermissions(IEnumerable<string> permissions, Action<ILoginResult> callback)
		{
			IsLoggedIn = true;
			callback(new Result(false, null));
		}

		public static void FeedShare(string toId, Uri link, string linkName, string linkCaption, string linkDescription, Uri picture, string mediaSource, Action<IShareResult> callback)
		{
			Debug.Log(Cancel ? "Facebook: share cancelled" : "Facebook: " + linkName + " " + link + " " + linkDescription + " " + picture);
			// Error is always null here; the real share result gives a message when sharing fails.
			callback(new Result(Cancel, null));
		}
	}
}
