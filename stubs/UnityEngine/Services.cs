// Stand-in for Unity's PlayerPrefs (in memory; the host loads and saves a file), Debug and
// Application (into Engine.Log), WWW (file:// from disk, http(s) over the network), Social, and
// the Android bridge as the phone's package manager with a settable list of installed packages.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	/// <summary>
	/// PlayerPrefs holds only ints, in memory, and Debug and Application write into Engine.Log
	/// instead of the console or the operating system.
	/// </summary>
	public static class PlayerPrefs
	{
		internal static SortedDictionary<string, int> values = new SortedDictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			int value;
			return values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Log.Add("" + message); }
		public static void LogError(object message) { Engine.Log.Add("ERROR " + message); }
	}

	public static class Application
	{
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }

		public static void Quit()
		{
			Debug.Log("Quit");
			Engine.QuitRequested = true;
		}
	}

	public class WWW : IDisposable
	{
		static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		Task<byte[]> task;
		string _error;

		public WWW(string url)
		{
			task = url.StartsWith("file://") ? Task.Run(() => File.ReadAllBytes(new Uri(url).LocalPath)) : http.GetByteArrayAsync(url);
		}

		public bool isDone { get { return task.IsCompleted; } }

		/// <summary>Waits for the download: a coroutine that yields it resumes on the next frame.</summary>
		internal void Finish()
		{
			task.ContinueWith(t => { }).Wait();
		}

		public string error
		{
			get
			{
				Finish();
				if (task.IsFaulted)
					_error = task.Exception.GetBaseException().Message;
				else if (task.IsCanceled)
					_error = "timeout";
				return _error;
			}
		}

		public byte[] bytes { get { return error == null ? task.Result : new byte[0]; } }
		public string text { get { return Encoding.UTF8.GetString(bytes); } }

		public Texture2D texture
		{
			get
			{
				Texture2D t = new Texture2D();
				t.data = bytes;
				return t;
			}
		}

		public void Dispose() { }
	}

	public static class Social
	{
		/// <summary>
		/// Null until assigned, so localUser and ReportScore throw until a platform is set, whereas
		/// Unity supplies a default platform.
		/// </summary>
		public static ISocialPlatform Active { get; set; }
		public static ILocalUser localUser { get { return Active.localUser; } }

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Active.ReportScore(score, board, callback);
		}
	}

	public class AndroidJavaObject : IDisposable
	{
		protected string className;
		string package;

		public AndroidJavaObject(string className, params object[] args)
		{
			// The constructor arguments are ignored.
			this.className = className;
		}

		AndroidJavaObject(string className, string package) : this(className)
		{
			this.package = package;
		}

		public T GetStatic<T>(string fieldName)
		{
			if (className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity")
				return (T)(object)new AndroidJavaObject("android.app.Activity");
			throw new Exception("java.lang.NoSuchFieldError: " + fieldName);
		}

		public T Call<T>(string methodName, params object[] args)
		{
			if (methodName == "getPackageManager")
				return (T)(object)new AndroidJavaObject("android.content.pm.PackageManager");
			if (methodName == "getLaunchIntentForPackage")
				return (T)(object)(Engine.InstalledPackages.Contains((string)args[0]) ? new AndroidJavaObject("android.content.Intent", (string)args[0]) : null);
			// An unknown name throws a plain Exception with Java-style text, where Unity raises
			// AndroidJavaException.
			throw new Exception("java.lang.NoSuchMethodError: " + methodName);
		}

		public void Call(string methodName, params object[] args)
		{
			if (methodName != "startActivity")
				throw new Exception("java.lang.NoSuchMethodError: " + methodName);
			// Only logs the package instead of launching anything.
			Debug.Log("startActivity " + ((AndroidJavaObject)args[0]).package);
		}

		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
	}
}

// These two namespaces only need to exist for the scripts' using lines.
namespace UnityEngine.UI
{
	public class Button : Behaviour
	{
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
	}
}
