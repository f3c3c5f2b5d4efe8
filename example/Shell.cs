using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The player's commands: load, wait, click, touch, mouse, gui and show, one a line.
/// </summary>
public static class Shell
{
	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	public static void Run(string line)
	{
		string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#")) return;
		EngineHost.Print("> " + line.Trim());
		string rest = string.Join(" ", words.Skip(1));
		switch (words[0])
		{
			case "load":
				EngineHost.LoadScene(rest);
				break;
			case "wait": EngineHost.Run(Number(words[1])); break;
			case "touch": EngineHost.Touch(Number(words[1]), Number(words[2]), Number(words[3])); break;
			case "mouse": EngineHost.Mouse((int)Number(words[1]), Number(words[2]), Number(words[3])); break;
			case "gui": EngineHost.ClickGui(rest); break;
			case "click": Click(words); break;
			case "show": Show(rest); break;
			default: EngineHost.Print("Unknown command: " + words[0]); break;
		}
	}

	static GameObject Named(string name)
	{
		return EngineHost.All.OrderBy(g => g.activeInHierarchy ? 0 : 1).FirstOrDefault(g => g.name == name);
	}

	// A press on a UI button: refused when the object is missing, inactive or disabled; else the
	// method runs on the component of that type on the object, or else anywhere in the scene.
	static void Click(string[] words)
	{
		EngineHost.StartScripts();
		int at = Array.FindLastIndex(words, w => w.Contains('.'));
		if (at < 2) { EngineHost.Print("Usage: click <object> <Type.Method> [int]"); return; }
		string name = string.Join(" ", words.Skip(1).Take(at - 1));
		string[] member = words[at].Split('.');
		GameObject target = Named(name);
		if (target == null) { EngineHost.Print("Refused: no object named " + name); return; }
		if (!target.activeInHierarchy) { EngineHost.Print("Refused: " + name + " is not active"); return; }
		UIButton button = target.GetComponent<UIButton>();
		if ((target.collider != null && !target.collider.enabled) || (button != null && !button.isEnabled))
		{
			EngineHost.Print("Refused: " + name + " is disabled");
			return;
		}
		Type type = typeof(GameController).Assembly.GetType(member[0]) ?? typeof(UILabel).Assembly.GetType(member[0]);
		if (type == null) { EngineHost.Print("No type named " + member[0]); return; }
		Component component = target.GetComponent(type)
			?? EngineHost.Roots.SelectMany(r => r.GetComponentsInChildren<Component>()).FirstOrDefault(c => type.IsInstanceOfType(c));
		if (component == null) { EngineHost.Print("No active " + member[0] + " in the scene"); return; }
		int? argument = words.Length > at + 1 ? (int?)int.Parse(words[at + 1]) : null;

		MethodInfo method = type.GetMethods().FirstOrDefault(m => m.Name == member[1] && m.GetParameters().Length == (argument.HasValue ? 1 : 0));
		if (method != null)
		{
			object[] args = argument.HasValue ? new[] { Convert(argument.Value, method.GetParameters()[0].ParameterType) } : new object[0];
			EngineHost.Call((MonoBehaviour)component, member[1], args);
			return;
		}
		// An inspector switch such as TerrainModHelper.DeleteData.
		FieldInfo field = type.GetField(member[1]);
		if (field == null) { EngineHost.Print("No member " + words[at]); return; }
		field.SetValue(component, Convert(argument ?? 1, field.FieldType));
	}

	static object Convert(int value, Type type)
	{
		if (type == typeof(bool)) return value != 0;
		if (type.IsEnum) return Enum.ToObject(type, value);
		return value;
	}

	static void Show(string name)
	{
		if (name.Length > 0)
		{
			GameObject target = Named(name);
			if (target == null) EngineHost.Print("No object named " + name);
			else ShowTree(target, target.transform.parent == null ? "" : Path(target.transform.parent) + "/");
			return;
		}
		foreach (GameObject root in EngineHost.Roots) ShowTree(root, "");
		if (EngineHost.GuiLabels.Count > 0) EngineHost.Print("GUI: " + string.Join(" | ", EngineHost.GuiLabels));
	}

	static string Path(Transform t) { return t.parent == null ? t.name : Path(t.parent) + "/" + t.name; }

	static void ShowTree(GameObject go, string prefix)
	{
		if (!go.activeInHierarchy) return;
		string line = prefix + go.name + " " + go.transform.position;
		if (Quaternion.Angle(go.transform.rotation, Quaternion.identity) > 0.05f) line += " rotation=" + go.transform.rotation.eulerAngles;
		if (go.transform.localScale != Vector3.one) line += " scale=" + go.transform.localScale;
		UILabel label = go.GetComponent<UILabel>();
		if (label != null) line += " label=\"" + label.text + "\"" + (label.color != Color.white ? " color=" + label.color : "");
		UISprite sprite = go.GetComponent<UISprite>();
		if (sprite != null) line += " sprite=" + sprite.spriteName;
		tk2dSprite sprite2d = go.GetComponent<tk2dSprite>();
		if (sprite2d != null && sprite2d.spriteId >= 0 && sprite2d.spriteId < sprite2d.spriteNames.Length) line += " sprite=" + sprite2d.spriteNames[sprite2d.spriteId];
		UIToggle toggle = go.GetComponent<UIToggle>();
		if (toggle != null) line += " toggle=" + (toggle.value ? "on" : "off");
		if (go.collider != null && !go.collider.enabled) line += " disabled";
		EngineHost.Print(line);
		foreach (Transform child in go.transform) ShowTree(child.gameObject, prefix + go.name + "/");
	}
}
