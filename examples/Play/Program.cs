// The host: loads "Menu", reads one command a line from standard input and prints what the game shows.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	static void Main(string[] args)
	{
		// Set before Scenes.Register, whose first use of Config runs Config's static constructor
		// and its PlayerPrefs reads, so those settings come from Play.prefs in the working
		// directory.
		PlayerPrefs.FilePath = Path.Combine(Directory.GetCurrentDirectory(), "Play.prefs");
		// The flag may appear anywhere among the arguments; without it the host runs as a mobile
		// platform.
		Scenes.Register(args.Contains("--desktop"));
		Player.LoadScene("Menu");
		Player.Frame();
		string line;
		// The loop ends at end of input, on a quit line, or once the game has asked to quit; all
		// three paths reach Player.Quit.
		while (!Player.QuitRequested && (line = Console.ReadLine()) != null)
		{
			// Runs of spaces collapse, so a blank or all-space line yields no words.
			string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0 || w[0].StartsWith("#"))
			{
				continue;
			}
			if (w[0] == "quit")
			{
				break;
			}
			// Each accepted command is echoed after > so the output reads as a command followed by
			// its result.
			Console.WriteLine("> " + line.Trim());
			// Taken before the command runs. Afterwards, a reference that is set but tests false
			// under Unity's overloaded check means the camera was destroyed, as a scene load does,
			// so one more frame runs to let the new scene start before the next command; the
			// object cast keeps a camera that was never found from counting.
			GameObject marker = GameObject.Find("Main Camera");
			try
			{
				Run(w);
				if ((object)marker != null && !marker)
				{
					Player.Frame();
				}
			}
			catch (Exception e)
			{
				// Bad numbers, missing words, unknown enum names and missing objects all end up
				// here as one ? line, and reading goes on.
				Console.WriteLine("? " + e.Message);
			}
		}
		Player.Quit();
	}

	/// <summary>
	/// Missing words throw IndexOutOfRangeException, which Main reports. Commands that queue an
	/// input or a click then run one frame so the game reads it; axis, tilt, slide, toggle, pause,
	/// focus and the collision commands change state without advancing time.
	/// </summary>
	static void Run(string[] w)
	{
		switch (w[0])
		{
		case "step":
			// With no count one frame runs; step 5 runs five.
			Player.Frames(w.Length > 1 ? int.Parse(w[1]) : 1);
			break;
		case "wait":
			Player.RunFor(F(w[1]));
			break;
		case "click":
			Find(w[1]).SendMessage(w[2]);
			Player.Frame();
			break;
		case "toggle":
			Toggle toggle = Find(w[1]).GetComponent<Toggle>();
			toggle.isOn = !toggle.isOn;
			Console.WriteLine(w[1] + " is " + (toggle.isOn ? "on" : "off"));
			break;
		case "slide":
			Find(w[1]).GetComponent<Slider>().value = F(w[2]);
			break;
		case "key":
			// The name must match a KeyCode member exactly, case included, such as Space.
			Input.SetKeyDown((KeyCode)Enum.Parse(typeof(KeyCode), w[1]));
			Player.Frame();
			break;
		case "axis":
			Input.SetAxis(w[1], F(w[2]));
			break;
		case "button":
			Input.SetButtonDown(w[1]);
			Player.Frame();
			break;
		case "mouse":
			// A missing fourth word passes null; down passes true and any other word false.
			Input.SetMouse(new Vector3(F(w[1]), F(w[2]), 0f), w.Length < 4 ? (bool?)null : w[3] == "down");
			Player.Frame();
			break;
		case "touch":
			Input.SetTouch(int.Parse(w[1]), new Vector2(F(w[2]), F(w[3])));
			Player.Frame();
			break;
		case "release":
			Input.ReleaseTouch(int.Parse(w[1]));
			Player.Frame();
			break;
		case "tilt":
			Input.SetAcceleration(new Vector3(F(w[1]), F(w[2]), F(w[3])));
			break;
		case "tap":
			GUI.QueueClick(new Vector2(F(w[1]), F(w[2])));
			Player.Frame();
			break;
		case "trigger":
			Player.Trigger(Find(w[1]), Find(w[2]));
			break;
		case "leave":
			Player.Leave(Find(w[1]), Find(w[2]));
			break;
		case "collide":
			Player.Collide(Find(w[1]), Find(w[2]), F(w[3]));
			break;
		case "pause":
			Player.ApplicationPause(w[1] == "on");
			break;
		case "focus":
			Player.ApplicationFocus(w[1] == "on");
			break;
		case "show":
			Show();
			break;
		case "prefs":
			Console.Write(File.Exists(PlayerPrefs.FilePath) ? File.ReadAllText(PlayerPrefs.FilePath) : "(nothing saved)\n");
			break;
		default:
			Console.WriteLine("? unknown command " + w[0]);
			break;
		}
	}

	static void Show()
	{
		Console.WriteLine("scene " + Application.loadedLevelName + ", Step " + Config.Step + ", MissionStep " + Config.MissionStep + ", mission " + (Config.currentMISSION == null ? "none" : Config.currentMISSION.Id + " " + Config.currentMISSION.line1));
		Console.WriteLine("texts: " + string.Join(" | ", UnityEngine.Object.FindObjectsOfType<Text>().Where(t => t.text != "").Select(t => t.text)));
		Console.WriteLine("gui: " + string.Join(" | ", GUI.Shown));
		foreach (string name in new[] { "Canvas", "DialogCanvas" })
		{
			GameObject go = GameObject.Find(name);
			// GameObject.Find returns only active objects, so DialogCanvas, built inactive, is
			// listed only once shown; only direct children whose own active flag is set are
			// printed.
			if (go != null)
			{
				Console.WriteLine(name + ": " + string.Join(", ", go.transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.name)));
			}
		}
		GameObject player = GameObject.Find("Player");
		if (player != null)
		{
			Vector3 p = player.transform.position;
			// Invariant culture keeps a period as the decimal mark; this speed is raw metres per
			// second, not CarPhysics' km/h.
			Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "player at {0:0.0}, {1:0.0}, {2:0.0}, speed {3:0.0} m/s", p.x, p.y, p.z, player.GetComponent<Rigidbody>().velocity.magnitude));
		}
	}

	static GameObject Find(string name)
	{
		// Inactive objects are not found, so commands aimed at a hidden panel fail with this
		// message.
		GameObject go = GameObject.Find(name);
		if (go == null)
		{
			throw new Exception("no active object " + name);
		}
		return go;
	}

	static float F(string s)
	{
		// Invariant culture makes 0.5 parse the same whatever the machine's locale.
		return float.Parse(s, CultureInfo.InvariantCulture);
	}
}
