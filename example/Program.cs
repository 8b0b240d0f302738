// The engine's part for this example: starts the game in MainMenu and turns typed commands, one a
// line, into taps, keys and frames.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Game
{
	/// <summary>
	/// Set by the quit command or by Application.quitting; it ends the read loop in Main and cuts
	/// short a running frames command.
	/// </summary>
	static bool over;

	public static void Main()
	{
		Start();
		string line;
		// Reads until end of input (ReadLine gives null) or until the game is over, and prints
		// whatever each command returns.
		while (!over && (line = Console.ReadLine()) != null)
			Console.Write(Run(line));
	}

	/// <summary>Starts the program: the scenes in build order, then MainMenu.</summary>
	public static void Start()
	{
		// The scene count is 0 only before Scenes.Register has run, so a second Start (a restart)
		// neither adds the scenes again nor adds a second quitting handler.
		if (SceneManager.sceneCountInBuildSettings == 0)
		{
			Scenes.Register();
			Application.quitting += () => over = true;
		}
		over = false;
		// LoadLevel only records index 0 as the next level, and the engine builds it at the end of
		// a frame, so without this Frame call Find and Show would see no MainMenu objects.
		Input.Clear();
		Application.LoadLevel(0);
		Engine.Frame();
	}

	/// <summary>The active object of that name, or its clone.</summary>
	public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.activeInHierarchy && (o.name == name || o.name == name + "(Clone)"));

	/// <summary>Runs one typed command and returns what it prints.</summary>
	public static string Run(string line)
	{
		// RemoveEmptyEntries makes repeated spaces harmless; a blank line gives no words, so
		// FirstOrDefault is null and the command prints nothing.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try
		{
			switch (words.FirstOrDefault())
			{
				case null:
					return "";
				case "click":
					return Click(words[1]);
				case "press":
				case "release":
					// The input state counts a press or release from the next frame on, so "press
					// Attack" has no effect until a following "frames 1".
					Input.SetButton(words[1], words[0] == "press");
					return "";
				case "axis":
					Input.SetAxis(words[1], float.Parse(words[2], CultureInfo.InvariantCulture));
					return "";
				case "frames":
					// A count of 0 or less runs no frame; the loop also stops as soon as a frame
					// ends the game, for example through Application.Quit.
					for (int i = int.Parse(words[1]); i > 0 && !over; i--)
						Engine.Frame();
					return "";
				case "goto":
					// The distance is optional and defaults to 1.
					return Goto(words[1], words.Length > 2 ? float.Parse(words[2], CultureInfo.InvariantCulture) : 1f);
				case "show":
					return Show();
				case "quit":
					over = true;
					return "";
				default:
					return "unknown command: " + words[0] + " (click, press, release, axis, frames, goto, show, quit)\n";
			}
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException)
		{
			// A missing word (IndexOutOfRangeException) or a word that is not a number
			// (FormatException) gives this line; any other exception leaves Run.
			return "usage: click Type.Method | press NAME | release NAME | axis NAME VALUE | frames N | goto NAME [DISTANCE] | show | quit\n";
		}
	}

	static string Click(string target)
	{
		string[] parts = target.Split('.');
		// Searches every object, active or not, and takes the first component whose type's short
		// name matches the part before the dot.
		Component component = Engine.Objects.SelectMany(o => o.GetComponents<Component>()).FirstOrDefault(c => c.GetType().Name == parts[0]);
		// Only a public instance method with no parameters matches; a target without a dot throws
		// IndexOutOfRangeException here and gets the usage line.
		MethodInfo method = component?.GetType().GetMethod(parts[1], BindingFlags.Public | BindingFlags.Instance, Type.EmptyTypes);
		if (method == null)
			return "no " + target + " in this scene\n";
		try
		{
			method.Invoke(component, null);
		}
		catch (TargetInvocationException e)
		{
			// An exception thrown by the game's method is printed like one from a frame, and the
			// command still prints nothing.
			Debug.LogException(e.InnerException);
		}
		return "";
	}

	static string Goto(string name, float distance)
	{
		GameObject target = Find(name);
		GameObject player = Find("Player");
		if (target == null || player == null)
			return "no " + (target == null ? name : "Player") + " in this scene\n";
		Vector3 direction = target.transform.position - player.transform.position;
		// Only the horizontal direction counts, so the player stays level; when the target is
		// straight above, below or on the player, the player's own forward is used instead of a
		// zero vector.
		direction.y = 0f;
		direction = direction.magnitude > 0.001f ? direction.normalized : player.transform.forward;
		// Example: player at (0,10,0), target at (10,10,0), distance 1 gives direction (1,0,0), so
		// the player stands at (9,10,0) facing +x.
		player.transform.position = target.transform.position - direction * distance;
		player.transform.rotation = Quaternion.LookRotation(direction);
		return "";
	}

	static string Show()
	{
		// The first line is the loaded scene's name, then one line per active object with its
		// position and any text or image state.
		StringBuilder text = new StringBuilder(Application.loadedLevelName + "\n");
		foreach (GameObject obj in Engine.Objects.Where(o => o.activeInHierarchy))
		{
			text.Append("  " + obj.name + " " + obj.transform.position);
			Text label = obj.GetComponent<Text>();
			Image image = obj.GetComponent<Image>();
			if (label != null)
				text.Append(" text=\"" + label.text + "\"");
			if (image != null)
				text.Append(string.Format(CultureInfo.InvariantCulture, " image={0} fill={1:F3}", image.enabled ? "on" : "off", image.fillAmount));
			text.Append("\n");
		}
		return text.ToString();
	}
}
