// The start: a console program that does the engine's part and no more. It loads a scene, then
// reads one command a line and runs frames.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

namespace Play
{
	/// <summary>
	/// Turns one text line at a time into engine calls. Run splits the line into words, Command
	/// acts on the first word, and Command then runs frames where the verb needs them. Run reports
	/// errors and changed data files after each command.
	/// </summary>
	public class Player
	{
		/// <summary>
		/// Every line this class prints goes through this. The constructor also hands it to
		/// Engine.Output, so engine messages and command replies come out in the same stream.
		/// </summary>
		readonly Action<string> mOut;
		public bool Quit { get; private set; }

		public Player(Action<string> output)
		{
			mOut = output;
			Engine.Output = output;
			// RegisterAll runs only while no scene named MainMenu is known. A later Player that
			// finds MainMenu already registered skips the call.
			if (!Engine.HasScene("MainMenu")) Scenes.RegisterAll();
		}

		public static int Main(string[] args)
		{
			Player p = new Player(Console.WriteLine);
			// The start scene goes through Run like any typed line, so a bad name given on the
			// command line prints an error instead of throwing. Reading stops on quit or at the
			// end of input.
			p.Run("load " + (args.Length > 0 ? args[0] : "MainMenu"));
			string line;
			while (!p.Quit && (line = Console.ReadLine()) != null) p.Run(line);
			return 0;
		}

		/// <summary>Runs one command line; a wrong one prints why and changes nothing.</summary>
		public void Run(string line)
		{
			// Splits on spaces with empty entries dropped: "  click  a b " gives click, a and b. A
			// blank line gives no words and returns before any snapshot is taken.
			string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) return;
			// Takes the snapshot before the command and compares it after. A file that is new, or
			// whose write time changed, is printed, even when the command failed.
			Dictionary<string, DateTime> files = DataFiles();
			// A CommandError prints only its message. Any other exception also prints its type
			// name, so a fault in a game script shows which exception it was.
			try { Command(w[0], w.Skip(1).ToArray()); }
			catch (CommandError e) { mOut("error: " + e.Message); }
			catch (Exception e) { mOut("error: " + e.GetType().Name + ": " + e.Message); }
			foreach (KeyValuePair<string, DateTime> f in DataFiles())
				if (!files.TryGetValue(f.Key, out DateTime t) || t != f.Value) mOut("file " + f.Key);
		}

		/// <summary>The files in persistentDataPath but the PlayerPrefs file, with their write times, so that
		/// a file the command wrote is printed as `file <path>`.</summary>
		static Dictionary<string, DateTime> DataFiles()
		{
			// Both the prefs path and each listed file go through GetFullPath, so a relative and
			// an absolute form of the same file compare equal.
			string dir = Application.persistentDataPath, prefs = System.IO.Path.GetFullPath(PlayerPrefs.FilePath);
			// A missing directory gives an empty map, so every file that exists by the end of the
			// command counts as new.
			if (!System.IO.Directory.Exists(dir)) return new Dictionary<string, DateTime>();
			return System.IO.Directory.GetFiles(dir).Where(f => System.IO.Path.GetFullPath(f) != prefs).ToDictionary(f => f, System.IO.File.GetLastWriteTimeUtc);
		}

		/// <summary>
		/// Marks a mistake in the command itself. Run prints it without an exception type name.
		/// </summary>
		class CommandError : Exception { public CommandError(string m) : base(m) { } }

		/// <summary>
		/// Verbs that return leave the frame count alone, apart from load, frames and wait, which
		/// run their own frames. Verbs that break (click, press, type, slide, check, drag, move and
		/// send) fall through to one frame after they act.
		/// </summary>
		void Command(string verb, string[] a)
		{
			switch (verb)
			{
				case "quit": Quit = true; return;
				case "load":
					// Takes exactly one word, so a scene name that contains a space cannot be
					// loaded.
					if (a.Length != 1 || !Engine.HasScene(a[0])) throw new CommandError("no scene " + string.Join(" ", a));
					Engine.LoadScene(a[0]);
					// Passing one less than the current count makes the first check in FirstFrames
					// differ, so at least one frame always runs after a load.
					FirstFrames(Engine.Loads - 1);
					return;
				case "frames": Engine.Frames(Int(a, 0)); return;
				// Seconds divided by the frame step, then rounded: with a step of 0.02, "wait 1.5"
				// runs 75 frames. A value that rounds to zero runs none.
				case "wait": Engine.Frames((int)Math.Round(Num(a, 0) / Engine.Step)); return;
				case "click":
				{
					GameObject go = Active(Resolve(a, 0));
					Collider c = go.GetComponent<Collider>();
					// Only a collider that is present and disabled blocks the click. An object
					// with no collider is still clicked.
					if (c != null && !c.enabled) throw new CommandError(Path(go) + " is disabled");
					go.SendMessage("OnSelect", true, SendMessageOptions.DontRequireReceiver); // a tap selects what it touches
					go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
					break;
				}
				// The path is every word but the last. A last word of "1" sends pressed; any other
				// word sends released.
				case "press": Active(Resolve(a, 1)).SendMessage("OnPress", a[a.Length - 1] == "1", SendMessageOptions.DontRequireReceiver); break;
				case "type":
				{
					int n;
					// The longest leading words that name an object form the path, and the rest is
					// the text. For "type UI/Input hello world", the path is UI/Input and the text
					// is "hello world". If all the words name an object, the text is empty.
					GameObject go = Active(Longest(a, out n));
					string text = string.Join(" ", a.Skip(n));
					UILabel label = go.GetComponentInChildren<UILabel>();
					go.SendMessage("OnSelect", true, SendMessageOptions.DontRequireReceiver); // the tap that selects the input
					// The label is set before OnSubmit, so the receiver already finds the new text
					// in the label.
					if (label != null) label.text = text;
					go.SendMessage("OnSubmit", text, SendMessageOptions.DontRequireReceiver);
					break;
				}
				case "slide": Need<UISlider>(Active(Resolve(a, 1))).sliderValue = Num(a, a.Length - 1); break;
				// Plain SendMessage requires a receiver, so a checkbox object with no OnClick
				// handler fails here.
				case "check": Need<UICheckbox>(Active(Resolve(a, 0))).SendMessage("OnClick"); break;
				case "stick":
					// Sets both axes on each joystick found and runs no frame. The values stay
					// until the next stick command.
					foreach (VCAnalogJoystickBase j in UnityEngine.Object.FindObjectsOfType(typeof(VCAnalogJoystickBase)))
					{
						j.AxisX = Num(a, 0);
						j.AxisY = Num(a, 1);
					}
					return;
				case "drag":
				{
					// The finger's first frame, then the frame it has moved on: a touch's motion shows between frames.
					Vector2 from = new Vector2(Screen.width * 0.75f, Screen.height * 0.5f), by = new Vector2(Num(a, 0), Num(a, 1));
					// The first touch has no delta and stands at three quarters of the width and
					// half the height: (600, 300) on an 800 by 600 screen. After one frame, the
					// second touch moves by the given amount, and the frame at the end of Command
					// takes it in.
					UnityEngine.Input.Touches.Add(new Touch { phase = TouchPhase.Moved, position = from, deltaTime = Engine.Step });
					Engine.Frame();
					UnityEngine.Input.Touches.Add(new Touch { phase = TouchPhase.Moved, position = from + by, deltaPosition = by, deltaTime = Engine.Step });
					break;
				}
				case "move":
					// The path is every word but the last three, which give x, y and z. Unlike the
					// other verbs, move does not require the object to be active.
					Need<CharacterController>(Resolve(a, 3)).Move(new Vector3(Num(a, a.Length - 3), Num(a, a.Length - 2), Num(a, a.Length - 1)));
					break;
				case "send":
				{
					int n;
					// Keeping one word back leaves room for the method name. "send A/B Fire 2 3"
					// resolves A/B, calls Fire and passes "2 3".
					GameObject go = Longest(a, out n, 1);
					if (n >= a.Length) throw new CommandError("send <path> <method> [arg]");
					// With no words after the method, the argument is null. RequireReceiver makes
					// a method that nothing handles an error.
					object arg = n + 1 < a.Length ? string.Join(" ", a.Skip(n + 1)) : null;
					go.SendMessage(a[n], arg, SendMessageOptions.RequireReceiver);
					break;
				}
				case "show": Show(a.Length == 0 ? null : Resolve(a, 0)); return;
				case "find":
				{
					GameObject go = Resolve(a, 0);
					// Does not require the object to be active. It prints the active state, the
					// position and each component type name except Transform.
					mOut(Path(go) + ": " + (go.activeInHierarchy ? "active" : "inactive") + " at " + go.transform.position + " ["
						+ string.Join(", ", go.GetComponents<Component>().Where(c => !(c is Transform)).Select(c => c.GetType().Name)) + "]");
					return;
				}
				case "prefs":
					foreach (KeyValuePair<string, object> kv in PlayerPrefs.All) mOut(kv.Key + " = " + PlayerPrefs.Format(kv.Value));
					return;
				default: throw new CommandError("unknown command " + verb);
			}
			// The count is taken before the frame, so a scene that this frame loads also gets its
			// first frames.
			int loads = Engine.Loads;
			Engine.Frame();
			FirstFrames(loads);
		}

		/// <summary>A scene loaded at the end of a frame gets its first frame, as a player sees it.</summary>
		static void FirstFrames(int loadsBefore)
		{
			// Runs a frame whenever the last one changed Loads, resetting the baseline each time.
			// The loop ends on the first frame that loads nothing.
			while (Engine.Loads != loadsBefore)
			{
				loadsBefore = Engine.Loads;
				Engine.Frame();
			}
		}

		static int Int(string[] a, int i)
		{
			// Uses the invariant culture, so "12" parses but "1,000" does not.
			if (i >= a.Length || !int.TryParse(a[i], NumberStyles.Integer, CultureInfo.InvariantCulture, out int v)) throw new CommandError("a whole number is missing");
			return v;
		}

		static float Num(string[] a, int i)
		{
			// Checks i < 0 because callers pass a.Length - 1 or - 3, which goes negative on short
			// input. The invariant Float style reads "0.5", "-2" and "1e3".
			if (i < 0 || i >= a.Length || !float.TryParse(a[i], NumberStyles.Float, CultureInfo.InvariantCulture, out float v)) throw new CommandError("a number is missing");
			return v;
		}

		static T Need<T>(GameObject go) where T : Component
		{
			T c = go.GetComponent<T>();
			if (c == null) throw new CommandError(Path(go) + " has no " + typeof(T).Name);
			return c;
		}

		static GameObject Active(GameObject go)
		{
			if (!go.activeInHierarchy) throw new CommandError(Path(go) + " is not active");
			return go;
		}

		/// <summary>The object whose path is all the words but the last <paramref name="after"/> ones.</summary>
		static GameObject Resolve(string[] a, int after)
		{
			// Take with a negative count gives an empty path. Words are rejoined with single
			// spaces, so a name that holds two spaces in a row cannot match.
			string path = string.Join(" ", a.Take(a.Length - after));
			GameObject go = Lookup(path);
			if (go == null) throw new CommandError("no object " + path);
			return go;
		}

		/// <summary>The longest run of leading words that names an object, leaving at least <paramref name="keep"/> words.</summary>
		static GameObject Longest(string[] a, out int used, int keep = 0)
		{
			// Tries the longest candidate first and steps down to one word. With keep 1, the words
			// A/B Fire x try "A/B Fire" and then "A/B".
			for (used = a.Length - keep; used > 0; used--)
			{
				GameObject go = Lookup(string.Join(" ", a.Take(used)));
				if (go != null) return go;
			}
			throw new CommandError("no object " + string.Join(" ", a));
		}

		/// <summary>A full path from a root, inactive objects included; "name#n" is the n-th child of that name.</summary>
		public static GameObject Lookup(string path)
		{
			// The first part names a root, and the later parts name children. Roots that share a
			// name are tried in turn, and the first one whose whole path resolves wins.
			string[] parts = path.Trim('/').Split('/');
			foreach (GameObject root in Engine.Roots.Where(r => r.name == parts[0]))
			{
				Transform t = root.transform;
				foreach (string part in parts.Skip(1))
				{
					int k = part.LastIndexOf('#'), n;
					// A part without "#" followed by digits is matched whole as the first child of
					// that name. A name that really ends in "#" and digits is read as an index
					// instead.
					if (k < 0 || !int.TryParse(part.Substring(k + 1), out n)) { k = part.Length; n = 1; }
					// Once a step finds no child, t stays null, the remaining parts are skipped
					// and the next root is tried.
					if (t != null) t = t.Cast<Transform>().Where(c => c != null && c.name == part.Substring(0, k)).Skip(n - 1).FirstOrDefault();
				}
				if (t != null) return t.gameObject;
			}
			return null;
		}

		public static string Path(GameObject go)
		{
			string p = Name(go.transform);
			// Builds the path from the object up to its root, naming each level through Name, so
			// Lookup can walk it back down.
			for (Transform t = go.transform.parent; t != null; t = t.parent) p = Name(t) + "/" + p;
			return p;
		}

		/// <summary>The object's name, with "#n" when it is the n-th (n above 1) child of that name.</summary>
		static string Name(Transform t)
		{
			// Counts the earlier siblings with the same name: a third "Item" gives i = 2, so
			// "Item#3". A first child or a root gets its plain name.
			int i = t.parent == null ? 0 : t.parent.Cast<Transform>().TakeWhile(c => c != t).Count(c => c != null && c.name == t.name);
			return i == 0 ? t.name : t.name + "#" + (i + 1);
		}

		/// <summary>
		/// At most two decimals in the invariant culture: 0.333 gives "0.33" and 1 gives "1".
		/// </summary>
		static string F(float v) { return v.ToString("0.##", CultureInfo.InvariantCulture); }

		void Show(GameObject under)
		{
			IEnumerable<GameObject> all = under == null ? Engine.AllObjects()
				: Engine.AllObjects().Where(g => g == under || Path(g).StartsWith(Path(under) + "/"));
			foreach (GameObject go in all.Where(g => g.activeInHierarchy))
			{
				string p = Path(go);
				foreach (Component c in go.GetComponents<Component>())
				{
					UIWidget w = c as UIWidget;
					if (w != null)
					{
						float fa = w.finalAlpha;
						// Hides any widget that is disabled or fully faded. Alpha is printed only
						// below 1.
						if (fa <= 0 || !w.enabled) continue;
						string alpha = fa < 1 ? " alpha " + F(fa) : "";
						if (w is UILabel) mOut(p + ": label \"" + ((UILabel)w).text + "\"" + alpha);
						else if (w is UISprite)
						{
							UISprite s = (UISprite)w;
							mOut(p + ": sprite " + s.spriteName + (s.fillAmount < 1 ? " fill " + F(s.fillAmount) : "") + alpha);
						}
						else if (w is UITexture) mOut(p + ": texture " + (((UITexture)w).mainTexture == null ? "none" : ((UITexture)w).mainTexture.name) + alpha);
						// A widget never reaches the button, checkbox and slider checks below.
						continue;
					}
					// A GUITexture prints whatever the panel alpha is. The controls after the
					// alpha check print only inside a visible panel.
					if (c is GUITexture && ((GUITexture)c).enabled) mOut(p + ": texture " + (((GUITexture)c).texture == null ? "none" : ((GUITexture)c).texture.name));
					if (UIWidget.PanelAlpha(go.transform) <= 0) continue;
					if (c is UIImageButton) mOut(p + ": button " + (((UIImageButton)c).isEnabled ? "enabled" : "disabled"));
					else if (c is UICheckbox) mOut(p + ": checkbox " + (((UICheckbox)c).isChecked ? "on" : "off"));
					else if (c is UISlider) mOut(p + ": slider " + F(((UISlider)c).sliderValue));
				}
			}
			foreach (string g in Engine.GuiLines) mOut(g);
			foreach (KeyValuePair<string, string> s in Engine.Sounds) mOut("sound " + s.Key + " " + s.Value);
			// Clears the sounds after printing them, so each show lists only the sounds heard
			// since the last one.
			Engine.Sounds.Clear();
		}
	}
}
