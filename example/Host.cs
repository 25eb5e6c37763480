using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Does what the engine's player does: registers the build's scenes, loads the first, and turns
/// typed commands into frames, presses, messages and contacts.
/// </summary>
public class Host
{
	public const float FrameLength = 1f / 30;

	public Host(bool dino)
	{
		Engine.Reset();
		if (dino) DinoScenes.Register(); else SniperScenes.Register();
	}

	public void Start()
	{
		Application.LoadLevel(0);
		Engine.Frame(FrameLength);
	}

	public void Run(string line)
	{
		// Splitting on null splits on any whitespace. rest is the line after the first word with
		// its inner spaces kept, so load and click NAME accept names such as Main Camera.
		string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		string rest = words.Length > 1 ? line.Trim().Substring(words[0].Length).Trim() : "";
		switch (words[0])
		{
			case "load":
				Application.LoadLevel(rest);
				Engine.Frame(FrameLength);
				break;
			case "wait":
				// Seconds become whole frames, rounded up: 0.05 s is 1.5 frames, so 2. The 0.001
				// stops a count that float division leaves a hair above a whole number, for
				// example 30.000002 for 1 s, from adding a frame.
				int frames = (int)Math.Ceiling(float.Parse(rest, CultureInfo.InvariantCulture) / FrameLength - 0.001);
				for (int i = 0; i < frames; i++) Engine.Frame(FrameLength);
				break;
			case "click":
				float x, y;
				if (words.Length == 3 && float.TryParse(words[1], out x) && float.TryParse(words[2], out y)) Click(x, y);
				else Click(rest);
				break;
			case "send":
				GameObject target = Find(words[1]);
				if (target == null) break;
				// A fourth word is sent as an int argument, so send healthBar CheckForHelath 30
				// takes 30 from the player's health.
				if (words.Length > 3) target.SendMessage(words[2], int.Parse(words[3]));
				else target.SendMessage(words[2]);
				Engine.Frame(FrameLength);
				break;
			case "touch":
				Touch(Find(words[1]), Find(words[2]));
				break;
			case "pref":
				int number;
				// A value that parses as an int is stored as one, so GetString on that key gives
				// its default.
				if (int.TryParse(words[2], out number)) PlayerPrefs.SetInt(words[1], number);
				else PlayerPrefs.SetString(words[1], words[2]);
				break;
			case "set":
				FieldInfo setField = Field(words[1]);
				// Sets the field without running a frame, so scripts see the value only at the
				// next command that runs one.
				if (setField != null) setField.SetValue(null, Convert.ChangeType(words[2], setField.FieldType, CultureInfo.InvariantCulture));
				break;
			case "get":
				FieldInfo getField = Field(words[1]);
				if (getField != null) Console.WriteLine(words[1] + " = " + getField.GetValue(null));
				break;
			case "show":
				Show();
				break;
			default:
				Console.WriteLine("commands: load SCENE, wait SECONDS, click NAME, click X Y, send OBJECT MESSAGE [N], touch OBJECT OTHER, pref KEY VALUE, set CLASS.FIELD VALUE, get CLASS.FIELD, show");
				break;
		}
	}

	static GameObject Find(string name)
	{
		GameObject found = GameObject.Find(name);
		if (found == null) Console.WriteLine("no active object " + name);
		return found;
	}

	static void Click(float x, float y)
	{
		Engine.Press(x, y);
		Engine.Frame(FrameLength);
	}

	/// <summary>A GUITexture at the centre of its screen rect, anything else at its place through Camera.main.</summary>
	static void Click(string name)
	{
		GameObject target = Find(name);
		if (target == null) return;
		Vector2 point = target.guiTexture != null ? target.guiTexture.GetScreenRect().center
			: (Vector2)Camera.main.WorldToScreenPoint(target.transform.position);
		Click(point.x, point.y);
	}

	/// <summary>The contact the engine's physics would report to the first object.</summary>
	static void Touch(GameObject receiver, GameObject other)
	{
		if (receiver == null || other == null) return;
		Collider mine = receiver.GetComponent<Collider>(), theirs = other.GetComponent<Collider>();
		// A trigger on either side makes it a trigger contact. Only receiver gets the message,
		// with the other's collider or a Collision around it.
		if (mine.isTrigger || theirs.isTrigger) receiver.SendMessage("OnTriggerEnter", theirs, SendMessageOptions.DontRequireReceiver);
		else receiver.SendMessage("OnCollisionEnter", new Collision(theirs), SendMessageOptions.DontRequireReceiver);
		Engine.Frame(FrameLength);
	}

	/// <summary>A static field of a class of the game.</summary>
	static FieldInfo Field(string path)
	{
		string[] parts = path.Split('.');
		// The path needs exactly one dot, as in timerClass.timeRemaining; the type is looked up in
		// the assembly that holds levelScript.
		Type type = parts.Length == 2 ? typeof(levelScript).Assembly.GetType(parts[0]) : null;
		FieldInfo field = type == null ? null : type.GetField(parts[1], BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
		if (field == null) Console.WriteLine("no static field " + path);
		return field;
	}

	static void Show()
	{
		Console.WriteLine("scene " + Application.loadedLevelName + ", timeScale " + Time.timeScale);
		// Only objects active in the hierarchy are listed; assets taken out by Engine.Asset are
		// not in Objects at all.
		List<GameObject> active = Engine.Objects.Where(go => go.activeInHierarchy).ToList();
		Console.WriteLine("objects: " + string.Join(", ", active.Select(Describe)));
		foreach (GameObject go in active)
			if (go.guiText != null && go.guiText.enabled) Console.WriteLine("text " + go.name + ": " + go.guiText.text);
		foreach (string label in Engine.Labels) Console.WriteLine("label: " + label);
		Console.WriteLine("prefs: " + string.Join(", ", Engine.Prefs.Select(p => p.Key + "=" + p.Value)));
	}

	/// <summary>The name, with what a player would see or hear of the object.</summary>
	static string Describe(GameObject go)
	{
		List<string> notes = new List<string>();
		GUITexture picture = go.guiTexture;
		// A GUITexture shows its place, or hidden; an object with a GUIText, or one at the origin,
		// shows no position.
		if (picture != null) notes.Add(picture.enabled ? "at " + picture.GetScreenRect().center : "hidden");
		else if (go.guiText == null && go.transform.position.magnitude > 0) notes.Add("at " + go.transform.position);
		AudioSource sound = go.GetComponent<AudioSource>();
		if (sound != null) notes.Add((sound.isPlaying ? "playing " : "stopped ") + (sound.clip != null ? sound.clip.name : "no clip") + " volume " + sound.volume);
		Light light = go.GetComponent<Light>();
		if (light != null) notes.Add("light " + light.intensity.ToString("0.00"));
		Animation animation = go.animation;
		if (animation != null && animation.playing != null) notes.Add("animation " + animation.playing);
		if (go.renderer != null && !go.renderer.enabled) notes.Add("not drawn");
		// The child scripts are filtered back to this object's own, so each disabled script is
		// reported on its own object.
		foreach (MonoBehaviour script in go.GetComponentsInChildren<MonoBehaviour>())
			if (script.gameObject == go && !script.enabled) notes.Add(script.GetType().Name + " off");
		return notes.Count == 0 ? go.name : go.name + " (" + string.Join(", ", notes) + ")";
	}
}
