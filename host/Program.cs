// The start: plays the Unity engine's part for the game's scripts. It registers the scenes and the
// resources (Scenes.cs), loads MainMenu, then runs one typed command a line, each followed by a frame.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	public static void Main ()
	{
		Start ();
		string line;
		// Reading stops at the end of input or at a line that is "quit" once trimmed; any other
		// line, even a blank one, goes to Command and so runs one frame.
		while ((line = Console.ReadLine ()) != null && line.Trim () != "quit")
			Command (line);
	}

	/// <summary>A new run: the scenes and resources registered, MainMenu loaded.</summary>
	public static void Start ()
	{
		// Invariant culture makes float.Parse in the commands, and the numbers that show prints,
		// use a dot as the decimal mark whatever the machine's settings.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Engine.Reset ();
		Scenes.Register ();
		// LoadScene only marks the scene as pending; this Frame builds it, runs Awake and OnEnable
		// on its objects, then their first Start and Update.
		SceneManager.LoadScene ("MainMenu");
		Engine.Frame ();
	}

	public static void Command (string line)
	{
		// Runs of spaces count as one, so a blank line gives no words and falls to case null,
		// which only runs the frame.
		string [] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			switch (words.FirstOrDefault ()) {
			case null:
				break;
			case "load":
				SceneManager.LoadScene (words [1]);
				break;
			case "click":
				Click (Find (words [1]), words [2], words.Skip (3).ToArray ());
				break;
			case "wait":
				// One frame per step until the given seconds pass, the half step absorbing float
				// rounding: with a step of 1/30, "wait 1" runs 30 frames here, plus the frame that
				// ends every command.
				for (float t = Engine.step; t <= float.Parse (words [1]) + Engine.step / 2; t += Engine.step)
					Engine.Frame ();
				break;
			case "drag":
				// The velocity is read only in the frame right after it is set, which is the frame
				// at the end of this command.
				if (Find (words [1])?.GetComponent<ScrollRect> () is ScrollRect scroll)
					scroll.velocity = new Vector2 (float.Parse (words [2]), float.Parse (words [3]));
				break;
			case "animend":
				if (Find (words [1])?.GetComponent<Animator> () is Animator animator)
					animator.ExitState ();
				break;
			case "show":
				foreach (GameObject root in Engine.roots.ToArray ())
					Show (root, 0);
				break;
			default:
				Console.WriteLine ("no command " + words [0] + "; the commands: load, click, wait, drag, animend, show, quit");
				break;
			}
		} catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException) {
			Console.WriteLine ("can't do: " + line);
		}
		Engine.Frame ();
	}

	/// <summary>The object of that name, an active one first.</summary>
	static GameObject Find (string name)
	{
		// Searches every root tree, inactive objects included; of several objects with the name,
		// the first active one in depth-first order wins, else the first of all.
		GameObject [] named = Engine.roots.SelectMany (All).Where (go => go.name == name).ToArray ();
		GameObject found = named.FirstOrDefault (go => go.activeInHierarchy) ?? named.FirstOrDefault ();
		if (found == null)
			Console.WriteLine ("no object named " + name);
		return found;
	}

	static IEnumerable<GameObject> All (GameObject go)
	{
		return new [] { go }.Concat (go.transform.Cast<Transform> ().SelectMany (child => All (child.gameObject)));
	}

	/// <summary>What a button's On Click does; a faded screen takes no input.</summary>
	static void Click (GameObject go, string call, string [] args)
	{
		if (go == null)
			return;
		// Any active, enabled CanvasGroup that blocks raycasts stops every click, such as a
		// scene's Fade while it covers the screen.
		if (Engine.Active ().Any (o => o.GetComponent<CanvasGroup> () is CanvasGroup g && g.enabled && g.blocksRaycasts)) {
			Console.WriteLine ("input blocked");
			return;
		}
		string [] parts = call.Split ('.');
		// The word before the dot is either GameObject, meaning the object itself, or a
		// component's class name without its namespace.
		object target = parts [0] == "GameObject" ? go : go.GetComponent (parts [0]);
		if (target == null) {
			Console.WriteLine ("no component " + parts [0] + " on " + go.name);
			return;
		}
		// Methods of components need the object active, while GameObject's own, such as SetActive,
		// also reach an inactive one.
		if (target is Component && !go.activeInHierarchy) {
			Console.WriteLine (go.name + " is not active");
			return;
		}
		// The method is picked by name and argument count alone; among overloads with that count
		// the first listed wins.
		MethodInfo method = target.GetType ().GetMethods ().FirstOrDefault (m => m.Name == parts [1] && m.GetParameters ().Length == args.Length);
		if (method == null) {
			Console.WriteLine ("no method " + call + " taking " + args.Length + " argument(s)");
			return;
		}
		try {
			// Each word is converted to its parameter's type, e.g. the word true for a bool
			// parameter.
			method.Invoke (target, method.GetParameters ().Select ((p, i) => Convert.ChangeType (args [i], p.ParameterType)).ToArray ());
		} catch (TargetInvocationException e) {
			Console.WriteLine (e.InnerException);
		}
	}

	static void Show (GameObject go, int depth)
	{
		if (!go.activeSelf)
			return;
		// Two spaces of indent per depth; an inactive object hides its whole subtree, since the
		// check above returns before the children.
		var line = new StringBuilder (new string (' ', 2 * depth) + go.name);
		Image image = go.GetComponent<Image> ();
		if (image)
			line.Append (" image=" + (image.sprite ? image.sprite.name : "none") + (image.color.a != 1 ? " alpha=" + image.color.a : "") + (image.enabled ? "" : " off"));
		Text text = go.GetComponent<Text> ();
		if (text)
			line.Append (" text=\"" + text.text?.Replace ("\n", "\\n") + "\"");
		CanvasGroup group = go.GetComponent<CanvasGroup> ();
		if (group)
			line.Append (" alpha=" + group.alpha.ToString ("0.##"));
		Animator animator = go.GetComponent<Animator> ();
		if (animator && animator.parameters.Count > 0)
			line.Append (" animator(" + string.Join (" ", animator.parameters.Select (p => p.Key + "=" + p.Value)) + ")");
		ScrollRect scroll = go.GetComponent<ScrollRect> ();
		if (scroll)
			line.Append (" scroll=" + scroll.normalizedPosition);
		Vector3 position = go.transform.position;
		if (position.x != 0 || position.y != 0 || position.z != 0)
			line.Append (" at " + position);
		Console.WriteLine (line);
		foreach (Transform child in go.transform)
			Show (child.gameObject, depth + 1);
	}
}
