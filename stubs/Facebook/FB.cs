// Stand-in for the Facebook SDK: Init always succeeds, and a share after Init succeeds and is logged.
using System;
using UnityEngine;

namespace Facebook.Unity
{
	public delegate void InitDelegate();

	public delegate void FacebookDelegate<T>(T result) where T : IResult;

	public interface IResult
	{
		string Error { get; }
		bool Cancelled { get; }
	}

	public interface IShareResult : IResult
	{
		string PostId { get; }
	}

	public static class FB
	{
		private static int posts;

		static FB()
		{
			Engine.Unloaded += Reset;
		}

		private static void Reset()
		{
			IsInitialized = false;
		}

		public static bool IsInitialized { get; private set; }

		public static void Init(InitDelegate onInitComplete = null)
		{
			// Immediate here; the real SDK initializes asynchronously and calls back later.
			IsInitialized = true;
			if (onInitComplete != null)
			{
				onInitComplete();
			}
		}

		public static void ShareLink(Uri contentURL = null, string contentTitle = "", string contentDescription = "", Uri photoURL = null, FacebookDelegate<IShareResult> callback = null)
		{
			ShareResult result;
			if (IsInitialized)
			{
				posts++;
				Debug.Log("Facebook: shared " + contentURL);
				result = new ShareResult(null, "post" + posts);
			}
			else
			{
				result = new ShareResult("FB is not initialized", null);
			}
			if (callback != null)
			{
				callback(result);
			}
		}

		private class ShareResult : IShareResult
		{
			public ShareResult(string error, string postId)
			{
				Error = error;
				PostId = postId;
			}

			public string Error { get; private set; }
			/// <summary>
			/// Always false, unlike the real share dialog, which reports a user's cancel.
			/// </summary>
			public bool Cancelled { get { return false; } }
			public string PostId { get; private set; }
		}
	}
}
