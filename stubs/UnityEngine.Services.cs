// Stand-in of Unity's UI, scene management, saved data and services: only the members that src/ calls. Each
// device or service prints one line for what it is asked to do. Not Unity's code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;
using UnityEngine;

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = new Color (1, 1, 1, 1);
	}

	public class Text : Behaviour
	{
		public string text;
	}

	/// <summary>Its normalizedPosition is the content's place: (0, 1) is the top.</summary>
	public class ScrollRect : Behaviour
	{
		public RectTransform content;
		Vector2 dragVelocity;
		int dragFrame = -1;

		/// <summary>A drag's velocity holds for the next frame only.</summary>
		public Vector2 velocity {
			get { return Time.frameCount == dragFrame ? dragVelocity : Vector2.zero; }
			set {
				dragVelocity = value;
				dragFrame = Time.frameCount + 1;
			}
		}

		public Vector2 normalizedPosition {
			get { return new Vector2 (content.localPosition.x / content.rect.width, 1 - content.localPosition.y / content.rect.height); }
			set { content.localPosition = new Vector3 (value.x * content.rect.width, (1 - value.y) * content.rect.height, content.localPosition.z); }
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>The scene loads before the next frame's scripts run.</summary>
		public static void LoadScene (string sceneName)
		{
			if (Engine.scenes.ContainsKey (sceneName))
				Engine.pending = sceneName;
			else
				Console.WriteLine ("scene: no scene named " + sceneName);
		}
	}
}

namespace UnityEngine.EventSystems { }

namespace UnityEngine.SocialPlatforms { }

namespace UnityEngine
{
	public static class Social
	{
		public static void ReportProgress (string achievementID, double progress, Action<bool> callback)
		{
			Console.WriteLine ("achievement: " + achievementID + " " + progress + "%");
			callback (true);
		}
	}

	/// <summary>
	/// Kept in memory; Save writes them to the file that PLAYERPREFS_FILE names (by default
	/// .sudoku-playerprefs.json in the user's home), and the first use reads them back from it.
	/// </summary>
	public static class PlayerPrefs
	{
		class Store
		{
			public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int> ();
			public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float> ();
			public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string> ();
		}

		static Store store;

		static string FileName {
			get { return Environment.GetEnvironmentVariable ("PLAYERPREFS_FILE") ?? Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.UserProfile), ".sudoku-playerprefs.json"); }
		}

		static Store Data {
			get { return store ??= File.Exists (FileName) ? JsonSerializer.Deserialize<Store> (File.ReadAllText (FileName)) : new Store (); }
		}

		public static void SetInt (string key, int value) { Data.ints [key] = value; }
		public static void SetFloat (string key, float value) { Data.floats [key] = value; }
		public static void SetString (string key, string value) { Data.strings [key] = value; }
		public static int GetInt (string key, int defaultValue = 0) { return Data.ints.GetValueOrDefault (key, defaultValue); }
		public static float GetFloat (string key, float defaultValue = 0) { return Data.floats.GetValueOrDefault (key, defaultValue); }
		public static string GetString (string key, string defaultValue = "") { return Data.strings.GetValueOrDefault (key, defaultValue); }

		public static bool HasKey (string key)
		{
			return Data.ints.ContainsKey (key) || Data.floats.ContainsKey (key) || Data.strings.ContainsKey (key);
		}

		public static void DeleteAll () { store = new Store (); }

		public static void Save () { File.WriteAllText (FileName, JsonSerializer.Serialize (Data)); }
	}

	public static class Application
	{
		public static void OpenURL (string url) { Console.WriteLine ("open url: " + url); }
	}

	/// <summary>A real HTTP GET; HttpClient takes its proxy from the http_proxy variable.</summary>
	public class WWW : IDisposable
	{
		readonly HttpClient client = new HttpClient ();
		readonly Task request;

		public WWW (string url) { request = client.GetStringAsync (url); }

		public bool isDone { get { return request.IsCompleted; } }

		public string error { get { return request.IsFaulted ? request.Exception.GetBaseException ().Message : null; } }

		public void Dispose () { client.Dispose (); }
	}

	/// <summary>The Android device: the apps that ANDROID_INSTALLED_APPS lists (comma separated) are installed.</summary>
	public class AndroidJavaObject
	{
		public T Call<T> (string methodName, params object [] args)
		{
			if (methodName == "getLaunchIntentForPackage" && !Array.Exists ((Environment.GetEnvironmentVariable ("ANDROID_INSTALLED_APPS") ?? "").Split (','), app => app == (string)args [0]))
				return default (T);
			return (T)(object)new AndroidJavaObject ();
		}

		public T GetStatic<T> (string fieldName) { return (T)(object)new AndroidJavaObject (); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) { }
	}
}
