// The example's commands, one a line (see README). A wrong command or a name that is not in the
// scene is reported on one line, and the example goes on.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Plays one text command: the line is split into words, the first picks a case, and the rest are
/// the arguments. Each case does one thing: a Host call (load, wait, trigger stay), a PlayerPrefs
/// read, a message to an active object, a velocity set, or a member read by reflection. Any
/// exception, such as a missing word or a failed parse, is caught and printed as one skipped line,
/// so Play returns false only after quit.
/// </summary>
public static class Commands
{
	/// <summary>Plays one command line; false once the game has quit.</summary>
	public static bool Play(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try
		{
			switch (words.Length == 0 ? "" : words[0])
			{
				case "":
					break;
				case "quit":
					Host.Quit();
					return false;
				case "scene":
					Host.Load(int.Parse(words[1]));
					break;
				case "wait":
					Host.Run(Number(words[1]));
					break;
				case "pref":
					Console.WriteLine(words[1] + " = " + PlayerPrefs.GetInt(words[1]));
					break;
				case "click":
					// Find skips inactive objects, unlike Named below, so a hidden button cannot
					// be clicked.
					GameObject button = GameObject.Find(words[1]);
					if (button == null)
						throw new ArgumentException("no active " + words[1] + " in the scene");
					// A fourth word, such as true, is parsed as the message's only argument; words
					// past it are ignored.
					object[] value = words.Length > 3 ? new object[] { bool.Parse(words[3]) } : new object[0];
					if (!button.SendMessage(words[2], value))
						throw new ArgumentException("no method " + words[2] + " on " + words[1]);
					break;
				case "speed":
					// Only z is set: speed Van 5 gives a velocity of (0, 0, 5).
					Named(words[1]).rigidbody.velocity = new Vector3(0, 0, Number(words[2]));
					break;
				case "stay":
					Host.Stay(Named(words[1]), Named(words[2]));
					break;
				case "leave":
					Host.Leave(Named(words[1]), Named(words[2]));
					break;
				case "get":
					// Join reads words 1 to 3, so a get with fewer words throws and is skipped.
					Console.WriteLine(string.Join(" ", words, 1, 3) + " = " + Get(Named(words[1]), words[2], words[3]));
					break;
				default:
					throw new ArgumentException("unknown command");
			}
		}
		catch (Exception e)
		{
			Console.WriteLine("skipped '" + line + "': " + e.Message);
		}
		return true;
	}

	static float Number(string word)
	{
		// With the invariant culture, 0.5 parses the same in any locale.
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	static GameObject Named(string name)
	{
		GameObject go = Host.Named(name);
		if (go == null)
			throw new ArgumentException("no " + name + " in the scene");
		return go;
	}

	static object Get(GameObject go, string component, string member)
	{
		// The first component whose class name matches exactly is used; GameObject picks the
		// object itself.
		object target = component == "GameObject" ? go : Array.Find(go.GetComponents<Component>(), c => c.GetType().Name == component);
		if (target == null)
			throw new ArgumentException("no " + component + " on " + go.name);
		FieldInfo field = target.GetType().GetField(member);
		PropertyInfo property = target.GetType().GetProperty(member);
		if (field == null && property == null)
			throw new ArgumentException("no " + member + " on " + component);
		return field != null ? field.GetValue(target) : property.GetValue(target);
	}
}
