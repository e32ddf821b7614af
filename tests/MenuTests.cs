/*
 * Checks menu behaviour through typed commands: music and its mute state, the rate window's
 * two-step prompt, the auto-scrolling credits, and a button's click feedback. Mute is checked
 * within one process across scene loads. It is also checked across two separate host processes
 * that share one saved-data file, which shows the state is stored and not only kept in memory.
 */
using System.Diagnostics;
using System.IO;
using UnityEngine.UI;
using Xunit;

public class MenuTests : HostTest
{
	[Fact]
	public void MusicPlaysInTheGameAndMuteHoldsAcrossScenes ()
	{
		Assert.Contains ("sound: music, volume 1, looping\n", Run ("load Game"));
		string muted = Run ("click MuteButton ButtonMute.Mute", "show");
		Assert.Contains ("sound: music muted", muted);
		// The muted state shows as half alpha on the button image.
		Assert.Contains ("MuteButton image=mute_button alpha=0.5\n", muted);
		string next = Run ("load Game", "show");
		// The comma matters: a bare "sound: music" would also match the "music muted" line, so the
		// check looks only for the line printed when music starts.
		Assert.DoesNotContain ("sound: music,", next);
		Assert.Contains ("MuteButton image=mute_button alpha=0.5\n", next);

		string unmuted = Run ("click MuteButton ButtonMute.Mute", "show");
		Assert.Contains ("sound: music unmuted", unmuted);
		Assert.Contains ("MuteButton image=mute_button\n", unmuted);
	}

	[Fact]
	public void MuteHoldsAcrossRestarts ()
	{
		// A fresh path keeps the child processes' saved data apart from the file HostTest's module
		// initializer set for this process.
		string prefs = Path.Combine (Path.GetTempPath (), Path.GetRandomFileName ());
		string Host (string commands)
		{
			// Runs the same program assembly as a child process, with its commands fed on standard
			// input, one per line.
			var start = new ProcessStartInfo ("dotnet", typeof (Program).Assembly.Location) { RedirectStandardInput = true, RedirectStandardOutput = true };
			start.Environment ["PLAYERPREFS_FILE"] = prefs;
			using Process host = Process.Start (start);
			host.StandardInput.Write (commands);
			host.StandardInput.Close ();
			// ReadToEnd waits until the child closes its output.
			return host.StandardOutput.ReadToEnd ();
		}

		Host ("click MuteButton ButtonMute.Mute\n");
		// The second run reads what the first one saved: the button shows muted before any load,
		// and the music starts already muted.
		string restarted = Host ("show\nload Game\n");
		File.Delete (prefs);

		Assert.Contains ("MuteButton image=mute_button alpha=0.5\n", restarted);
		Assert.Contains ("sound: music, volume 1, looping, muted\n", restarted);
	}

	[Fact]
	public void TheRateWindowAsksTwiceOpensTheStoreAndStartsOverWhenReopened ()
	{
		Assert.Contains ("Header text=\"Enjoying \\nSudoku?\"", Run ("click RateWindow GameObject.SetActive true", "show"));
		// The first positive answer only moves the window to its second question.
		Assert.Contains ("Header text=\"How about a rating on the google store?\"", Run ("click RateWindow RateWindow.PositiveButton", "show"));
		// The second positive answer opens the store link.
		Assert.Contains ("open url: market://details?id=com.example.puzzlegame", Run ("click RateWindow RateWindow.PositiveButton"));
		// The window leaves the tree only once its animation end is signalled.
		Assert.DoesNotContain ("RateWindow", Run ("animend RateWindow", "show"));

		Run ("click RateWindow GameObject.SetActive true");
		// After reopening, a single positive tap brings back the second step's button label, so
		// the window started again from the first step.
		Assert.Contains ("PositiveButton text=\"Sure!\"", Run ("click RateWindow RateWindow.PositiveButton", "show"));
		// CloseWindow clears the animator's show flag while the window stays in the tree.
		Assert.Contains ("RateWindow animator(show=False)", Run ("click RateWindow RateWindow.CloseWindow", "show"));
	}

	[Fact]
	public void CreditsScrollAfterTwoSecondsPauseAfterADragAndStartAgainFromTheTop ()
	{
		// At 1.9 seconds the scroll has not begun; 1 is the top of the vertical normalized
		// position.
		Run ("click Credits GameObject.SetActive true", "wait 1.9");
		ScrollRect credits = Find<ScrollRect> ();
		Assert.Equal (1, credits.normalizedPosition.y);
		Run ("wait 1");
		float scrolled = credits.normalizedPosition.y;
		Assert.True (scrolled < 1);

		// A drag pauses the scroll: 1.4 s later it has not moved, and 0.5 s after that it has
		// moved on.
		Run ("drag Credits 0 50", "wait 1.4");
		Assert.Equal (scrolled, credits.normalizedPosition.y);
		Run ("wait 0.5");
		Assert.True (credits.normalizedPosition.y < scrolled);

		// Hiding and showing the credits again resets them to the top.
		Run ("click Credits GameObject.SetActive false", "click Credits GameObject.SetActive true");
		Assert.Equal (1, credits.normalizedPosition.y);
	}

	[Fact]
	public void AButtonPressAnimatesAndPlaysTheClick ()
	{
		// One Click both plays the button sound at 0.8 volume and sets the pressed trigger.
		string pressed = Run ("click Play Button.Click", "show");

		Assert.Contains ("sound: button, volume 0.8\n", pressed);
		Assert.Contains ("Play image=play_button animator(pressed=set)", pressed);
	}
}
