// The start: registers the scenes, loads Menu and runs the game from typed commands, one a line.
using System;
using System.Globalization;
using UnityEngine;

namespace Host
{
	public static class Program
	{
		public static void Main()
		{
			Start();
			string line;
			// Ends at end of input, when ReadLine gives null, or once a frame has run
			// Application.Quit.
			while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
				Run(line);
		}

		/// <summary>Registers the scenes, loads the first one and draws its first frame.</summary>
		public static void Start()
		{
			// Reset first so a repeated Start drops the earlier run's objects, coroutines, input
			// and clock.
			Engine.Reset();
			Scenes.Register();
			Engine.Load("Menu");
			Engine.Frame();
		}

		static void Frames(int n)
		{
			// Stops as soon as a frame asks to quit; a count of zero or less runs no frame.
			for (int i = 0; i < n && !Engine.QuitRequested; i++) Engine.Frame();
		}

		static float Number(string[] words, int index, float otherwise)
		{
			// Invariant culture keeps the decimal point fixed; a missing word gives the default, a
			// malformed one throws FormatException, which Run reports.
			return words.Length > index ? float.Parse(words[index], CultureInfo.InvariantCulture) : otherwise;
		}

		/// <summary>Screen points are given with y down from the top, as `show` prints rects.</summary>
		static Vector2 Point(float x, float y)
		{
			// For example, with a screen 720 high, (100, 20) becomes (100, 700).
			return new Vector2(x, Screen.height - y);
		}

		/// <summary>Runs one command line; see the README for the commands.</summary>
		public static void Run(string line)
		{
			string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) return;
			try
			{
				switch (w[0])
				{
					case "frames":
						Frames((int)Number(w, 1, 1));
						break;
					case "key":
						// Matched without case; the key is released right after the given frames.
						KeyCode key = Enum.Parse<KeyCode>(w[1], true);
						Input.SetKey(key, true);
						Frames((int)Number(w, 2, 1));
						Input.SetKey(key, false);
						break;
					case "click":
						// Down and up fall in separate frames, so press and release each reach the
						// engine's mouse handling.
						Input.SetMouse(Point(Number(w, 1, 0), Number(w, 2, 0)), true);
						Frames(1);
						Input.SetMouse(Input.mousePosition, false);
						Frames(1);
						break;
					case "drag":
						Vector2 from = Point(Number(w, 1, 0), Number(w, 2, 0)), to = Point(Number(w, 3, 0), Number(w, 4, 0));
						int steps = (int)Number(w, 5, 10);
						Input.SetMouse(from, true);
						Frames(1);
						// From (0,0) to (100,0) in 4 steps moves x to 25, 50, 75, 100; zero steps
						// skips straight to the release.
						for (int i = 1; i <= steps; i++)
						{
							Input.SetMouse(new Vector2(from.x + (to.x - from.x) * i / steps, from.y + (to.y - from.y) * i / steps), true);
							Frames(1);
						}
						Input.SetMouse(to, false);
						Frames(1);
						break;
					case "type":
						// Read from the raw line so inner spaces survive; Substring(4) drops the
						// command word and a written \n becomes a newline.
						GUI.Type(line.Trim().Substring(4).TrimStart().Replace("\\n", "\n"));
						Frames(1);
						break;
					case "stick":
						EasyJoystick stick = UnityEngine.Object.FindObjectOfType<EasyJoystick>();
						if (stick == null) throw new InvalidOperationException("no joystick in this scene");
						stick.JoystickAxis = new Vector2(Number(w, 1, 0), Number(w, 2, 0));
						Frames((int)Number(w, 3, 1));
						stick.JoystickAxis = new Vector2(0, 0);
						break;
					case "fire":
						EasyButton fire = UnityEngine.Object.FindObjectOfType<EasyButton>();
						if (fire == null) throw new InvalidOperationException("no fire button in this scene");
						fire.buttonState = EasyButton.ButtonState.Press;
						Frames((int)Number(w, 1, 1));
						fire.buttonState = EasyButton.ButtonState.None;
						break;
					case "show":
						Engine.Output.Write(Engine.Show());
						break;
					case "quit":
						Application.Quit();
						break;
					default:
						Engine.Output.WriteLine("unknown command: " + w[0] + " (frames, key, click, drag, type, stick, fire, show, quit)");
						break;
				}
			}
			catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException || e is InvalidOperationException)
			{
				Engine.Output.WriteLine("bad command: " + line.Trim() + " (" + e.Message + ")");
			}
		}
	}
}
