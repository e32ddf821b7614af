/*
 * Tests the shared services directly rather than through typed commands. These are the saved-data
 * store with its typed and prefix-keyed values, the time, digit and enum helpers, the internet
 * check, the installed-app check and the screen fades. The saved-data test reads the file named by
 * PLAYERPREFS_FILE, which HostTest points at a temporary file for the process. The internet test
 * answers through a local listener set as the HTTP proxy, and the fade tests step time with the
 * host's wait command.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

public class ServiceTests : HostTest
{
	[Fact]
	public void SavedDataKeepsEachTypeUntilCleared ()
	{
		AEDatabase.SetBool ("bool", true);
		AEDatabase.SetInt ("int", 7);
		AEDatabase.SetFloat ("float", 1.5f);
		AEDatabase.SetString ("string", "text");
		AEDatabase.SetVector3 ("vector", new Vector3 (1, 2, 3));
		AEDatabase.SetColor ("color", new Color (0.1f, 0.2f, 0.3f, 0.4f));
		AEDatabase.SetIntArray ("ints", new [] { 4, 5 });
		AEDatabase.SetBoolArray ("bools", new [] { true, false });
		AEDatabase.SetStringArray ("strings", new [] { "a,b", "c" });
		AEDatabase._PrefixVar<int> stars = AEDatabase._PrefixVarInt ("lvl_aztec_small_");
		stars ["3"] = 2;
		AEDatabase._PrefixVar<Vector3> places = AEDatabase._PrefixVarVector3 ("place_");
		places ["home"] = new Vector3 (4, 5, 6);

		Assert.Equal ((true, 7, 1.5f, "text"), (AEDatabase.GetBool ("bool"), AEDatabase.GetInt ("int"), AEDatabase.GetFloat ("float"), AEDatabase.GetString ("string")));
		Assert.Equal (new Vector3 (1, 2, 3), AEDatabase.GetVector3 ("vector", new Vector3 ()));
		Assert.Equal (new Color (0.1f, 0.2f, 0.3f, 0.4f), AEDatabase.GetColor ("color", new Color ()));
		Assert.Equal (new [] { 4, 5 }, AEDatabase.GetIntArray ("ints"));
		Assert.Equal (new [] { true, false }, AEDatabase.GetBoolArray ("bools"));
		Assert.Equal (new [] { "a,b", "c" }, AEDatabase.GetStringArray ("strings"));
		// A prefix key never set reads as 0, and Exists is false for it.
		Assert.Equal ((2, 0, true, false), (stars ["3"], stars ["4"], stars.Exists ("3"), stars.Exists ("4")));
		Assert.Equal ((new Vector3 (4, 5, 6), true), (places ["home"], places.Exists ("home")));
		// HasKey does not see a Vector3 under its plain name; only HasVector3 finds it.
		Assert.Equal ((false, true, true), (AEDatabase.HasKey ("vector"), AEDatabase.HasVector3 ("vector"), AEDatabase.HasColor ("color")));
		// Prefix values reach the prefs file under a key that joins the value type, the prefix and
		// the name.
		Assert.Contains ("db-System.Int32-strlvl_aztec_small_3", File.ReadAllText (Environment.GetEnvironmentVariable ("PLAYERPREFS_FILE")));

		AEDatabase.ClearDatabase ();
		// After clearing, GetInt returns the given default of 9.
		Assert.Equal ((false, false, 9), (AEDatabase.HasKey ("int"), AEDatabase.HasColor ("color"), AEDatabase.GetInt ("int", 9)));
		Assert.Empty (AEDatabase.GetIntArray ("ints"));
	}

	[Fact]
	public void TheHelpersFormatTimeTakeTheFirstDigitAndCountAnEnum ()
	{
		// Timer drops the fraction, so 125.7 s is 2 min 5 s; a small negative time shows 00:00.
		Assert.Equal (("02:05", "00:00"), (Functions.Timer (125.7f), Functions.Timer (-0.2f)));
		// The sign is kept, so -5 gives -5.
		Assert.Equal ((4, 7, -5), (Functions.FirstDigitOfInt (4721), Functions.FirstDigitOfInt (7), Functions.FirstDigitOfInt (-5)));
		// EnumCount gives 4 on Difficulty and -1 on a plain int.
		Assert.Equal ((4, -1), (Difficulty.hard.EnumCount (), 3.EnumCount ()));
	}

	[Theory]
	[InlineData (true)]
	[InlineData (false)]
	public void TheInternetCheckAsksTheNetwork (bool listening)
	{
		var listener = new TcpListener (IPAddress.Loopback, 0);
		listener.Start ();
		// Routing HttpClient's default proxy to the listener lets the test decide the answer the
		// check gets; port 0 picked a free port.
		HttpClient.DefaultProxy = new WebProxy ("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
		if (listening)
			Task.Run (() => {
				using TcpClient client = listener.AcceptTcpClient ();
				// One read takes the request before a minimal 200 reply is sent.
				client.GetStream ().Read (new byte [4096]);
				client.GetStream ().Write (Encoding.ASCII.GetBytes ("HTTP/1.1 200 OK\r\nContent-Length: 2\r\n\r\nok"));
			});
		else
			listener.Stop ();
		bool? online = null;

		Find<Fade> ().StartCoroutine (Functions.CheckInternetConnection (ok => online = ok));
		// The coroutine advances only on engine frames, so frames are pumped for up to about five
		// seconds until the callback sets online.
		for (int frame = 0; frame < 500 && online == null; frame++) {
			Engine.Frame ();
			Thread.Sleep (10);
		}
		listener.Stop ();

		Assert.Equal (listening, online);
	}

	[Fact]
	public void AnAppCountsAsInstalledWhenTheDeviceListsIt ()
	{
		// The device's installed apps are read from this comma-separated variable.
		Environment.SetEnvironmentVariable ("ANDROID_INSTALLED_APPS", "com.example.maps,com.example.mail");

		Assert.True (Functions.IsAppInstalled ("com.example.mail"));
		Assert.False (Functions.IsAppInstalled ("com.example.chess"));
	}

	[Fact]
	public void AFadedScreenTakesNoInput ()
	{
		CanvasGroup screen = Find<CanvasGroup> ();
		Fade.Instance.StartCoroutine (Fade.Instance.FadeOut ());
		// After the fade-out the screen is opaque and a click is refused.
		Assert.Contains ("input blocked", Run ("wait 0.6", "click Play Button.Click"));
		Assert.Equal (1, screen.alpha);

		Fade.Instance.StartCoroutine (Fade.Instance.FadeIn ());
		// A click is taken as soon as the fade-in starts, before it has finished.
		Assert.Contains ("sound: button", Run ("click Play Button.Click"));
		Run ("wait 0.6");
		Assert.Equal (0, screen.alpha);
	}

	[Fact]
	public void TheRealTimeFadesRunWhileTimeStands ()
	{
		CanvasGroup screen = Find<CanvasGroup> ();
		// With timeScale at 0, the real-time fades still finish within 0.6 s and also toggle
		// raycast blocking.
		Time.timeScale = 0;
		Fade.Instance.StartCoroutine (Fade.Instance.RealTimeFadeOut ());
		Run ("wait 0.6");
		Assert.Equal ((1, true), (screen.alpha, screen.blocksRaycasts));

		Fade.Instance.StartCoroutine (Fade.Instance.RealTimeFadeIn ());
		Run ("wait 0.6");
		Assert.Equal ((0, false), (screen.alpha, screen.blocksRaycasts));
		// The plain FadeOut does not move while time stands, so alpha stays 0.
		Fade.Instance.StartCoroutine (Fade.Instance.FadeOut ());
		Run ("wait 0.6");
		Assert.Equal (0, screen.alpha);
	}
}
