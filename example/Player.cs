/*
 * Runs the game without a screen: it turns text commands into clicks, typing, key presses and held
 * touches, and prints what the screen holds as text. The constructor sizes the screen, rebuilds
 * Host's scene table and prefabs, and loads a scene. Line passes each ';'-separated command to Do
 * and lets virtual time run between them. It then appends Screen's listing, unless Host.quit was
 * set. Screen starts at each root object and Show recurses, folding plain childless children into
 * their parent's line. Inspect lists one object's public component fields by reflection, and Value
 * formats them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

// The Unity player's part: loads the first scene, turns commands into touches and keys, runs virtual time,
// and prints the screen (one line per active object with the texts and pictures that it and its leaves hold).
public class Player
{
	// The screen is the phone's, WIDTHxHEIGHT; the scripts were designed for 480x854.
	public Player(string scene, string screen = "480x854")
	{
		// A size with no 'x' leaves one part, so size[1] throws; "480x854" gives width 480 and
		// height 854.
		string[] size = screen.Split('x');
		UnityEngine.Screen.width = int.Parse(size[0]);
		UnityEngine.Screen.height = int.Parse(size[1]);
		// The order matters: the scene builders read prefab fields that Build fills, so Build must
		// run before Load runs a builder.
		Host.Reset();
		Scenes.Register();
		Host.Build(Scenes.Prefabs);
		Host.Load(scene);
	}

	// Runs the line's commands 0.2 s apart, then 10 s of virtual time, and returns what the player prints.
	public string Line(string line)
	{
		var output = new StringBuilder();
		string[] commands = line.Split(';');
		// A command or the game can set Host.quit, which skips the remaining commands. For "click
		// a; click b", a gets 0.2 s before b runs and b gets 10 s.
		for (int i = 0; i < commands.Length && !Host.quit; i++)
		{
			Do(commands[i].Trim(), output);
			Host.Run(i < commands.Length - 1 ? 0.2f : 10f);
		}
		output.Append(Host.quit ? "(the player has quit)\n" : Screen());
		return output.ToString();
	}

	void Do(string command, StringBuilder output)
	{
		string[] words = command.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		string rest = words.Length > 1 ? words[1].Trim() : "";
		// inspect takes the whole rest as the name, so a name with spaces works. Other commands
		// take only the first word: "type input_title My trip" gives name input_title and after
		// "My trip".
		string name = words[0] == "inspect" ? rest : rest.Split(' ')[0];
		string after = rest.Substring(name.Length).Trim();
		GameObject target = GameObject.Find(name);
		// Only these four commands act on an object and need one; key, pick, wait, show and quit
		// ignore target.
		if (new[] { "click", "type", "hold", "inspect" }.Contains(words[0]) && target == null)
		{
			output.Append("no active object " + name + "\n");
			return;
		}
		switch (words[0])
		{
			case "click": target.SendMessage("OnClick"); break;
			case "type": target.GetComponent<UIInput>().value = after; break;
			case "key": if (rest == "escape") Input.Press(KeyCode.Escape); break;
			case "hold":
				// The press is set at the object's world position, and the held seconds run with
				// it down. The release is then followed by one more frame, so scripts see it
				// before the next command's 0.2 s.
				if (!float.TryParse(after, out float held)) { output.Append("hold NAME SECONDS: SECONDS is a number\n"); break; }
				Input.mousePosition = target.transform.position;
				Input.mouseDown = true;
				Host.Run(held);
				Input.mouseUp = true;
				Host.Frame();
				break;
			case "pick":
				// The folder is created first, and an earlier copy is overwritten.
				Directory.CreateDirectory("/mnt/sdcard");
				File.Copy(rest, "/mnt/sdcard/temp.a", true);
				break;
			case "wait": if (float.TryParse(rest, out float waited)) Host.Run(waited); else output.Append("wait SECONDS: SECONDS is a number\n"); break;
			case "show": output.Append(Screen()); break;
			case "inspect": output.Append(Inspect(target)); break;
			case "quit": Host.quit = true; break;
			default: output.Append("unknown command " + words[0] + "\n"); break;
		}
	}

	public static string Screen()
	{
		var screen = new StringBuilder("== " + Application.loadedLevelName + " at " + Host.time.ToString("0.0") + " s ==\n");
		// Only roots start here; Show reaches the rest through their parents.
		foreach (GameObject root in Host.All().Where(g => g.transform.parent == null)) Show(root, screen);
		return screen.ToString();
	}

	// Parked off the screen: world |x| from 600.
	static bool Visible(GameObject g) { return g.activeSelf && Math.Abs(g.transform.position.x) < 600; }

	static void Show(GameObject g, StringBuilder screen)
	{
		if (!Visible(g)) return;
		List<GameObject> kids = Enumerable.Range(0, g.transform.childCount).Select(i => g.transform.GetChild(i).gameObject).Where(Visible).ToList();
		// A leaf is a visible child with no children and no button or input kind. Its texts join
		// this object's line, so a button's Label child yields "btn_yes <button>: Yes".
		List<GameObject> leaves = kids.Where(k => k.transform.childCount == 0 && Kind(k) == "").ToList();
		List<string> parts = Own(g).Concat(leaves.SelectMany(Own)).ToList();
		// An object with no texts and no kind prints nothing, but its other children still get
		// their own lines. An invisible object hides its whole subtree.
		if (parts.Count > 0 || Kind(g) != "") screen.Append(g.name + Kind(g) + ": " + string.Join(" | ", parts) + "\n");
		foreach (GameObject k in kids.Except(leaves)) Show(k, screen);
	}

	static string Kind(GameObject g)
	{
		UIButtonMessage button = g.GetComponent<UIButtonMessage>();
		if (button != null) return button.enabled ? " <button>" : " <button off>";
		return g.GetComponent<UIInput>() != null ? " <input>" : "";
	}

	static IEnumerable<string> Own(GameObject g)
	{
		UILabel label = g.GetComponent<UILabel>();
		if (label != null && label.text != "") yield return label.text;
		UITexture picture = g.GetComponent<UITexture>();
		if (picture != null && picture.mainTexture != null)
		{
			Texture t = picture.mainTexture;
			// The z angle is shown only when nonzero, in eulerAngles' degrees.
			float turned = g.transform.rotation.eulerAngles.z;
			yield return "[" + (string.IsNullOrEmpty(t.name) ? "" : t.name + " ") + t.width + "x" + t.height + (turned != 0 ? ", turned " + turned : "") + "]";
		}
		UIWidget widget = g.GetComponent<UIWidget>();
		// Only a bare UIWidget shows its colour. Labels and textures are subclasses and are shown
		// by their text or picture instead.
		if (widget != null && widget.GetType() == typeof(UIWidget)) yield return widget.color.ToString();
	}

	// The public fields of the object's components, as Unity's inspector shows them.
	static string Inspect(GameObject g)
	{
		Transform t = g.transform;
		var text = new StringBuilder(g.name + "\n  Transform: position " + t.localPosition + ", rotation " + t.rotation + ", scale " + t.localScale + "\n");
		foreach (Component c in g.GetComponents<Component>().Where(c => !(c is Transform)))
		{
			text.Append("  " + c.GetType().Name + "\n");
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
				text.Append("    " + f.Name + " = " + Value(f.GetValue(c)) + "\n");
		}
		return text.ToString();
	}

	static string Value(object v)
	{
		// Elements go through Value too, so arrays of objects list their names; null prints as
		// None.
		if (v is Array a) return "[" + string.Join(", ", a.Cast<object>().Select(Value)) + "]";
		if (v is Component c) return c.name + " (" + c.GetType().Name + ")";
		if (v is UnityEngine.Object o) return o.name;
		return v == null ? "None" : v.ToString();
	}
}
