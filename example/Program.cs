/*
 * Every RunFrame advances engine time by 0.02 s and builds a requested scene only at its end.
 * State describes each object by name. After a click, 100 frames (2 s) run, and then only entries
 * that are new or changed since the last snapshot are printed, plus the clipboard if the click
 * changed it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Plays Unity's part: loads the splash scene, runs frames of 0.02 s until GameSplash loads GamePlayScene,
// then hands each click read from standard input (Object Method args) to that object's script.
Scenes.Register();
SceneManager.LoadSceneAsync(Scenes.Splash);
MonoBehaviour.RunFrame(0.02f);
// The Text is kept across the scene switch. Loading GamePlayScene empties the object list, but
// this component still holds what the splash last wrote.
Text splashText = GameObject.Find("GameSplash/text").GetComponent<Text>();
while (GameObject.Find("GamePlayPanel") == null) {
	MonoBehaviour.RunFrame(0.02f);
}
Debug.Log("GameSplash text: " + splashText.text);
Debug.Log("GamePlayScene loaded, the play panel:");
Dictionary<string, string> state = State();
foreach (var entry in state.Where(entry => entry.Key.StartsWith("GamePlayPanel/"))) {
	Debug.Log(entry.Key + ": " + entry.Value);
}

string line;
while ((line = Console.ReadLine()) != null) {
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length < 2) {
		continue;
	}
	Debug.Log("> " + line);
	string clipBoard = GUIUtility.systemCopyBuffer;
	object[] clickArgs = words.Skip(2).Select(Parse).ToArray();
	MonoBehaviour script = GameObject.Find(words[0])?.GetComponent<MonoBehaviour>();
	// Only the name and the argument count pick the method, and the first match wins.
	MethodInfo method = script?.GetType().GetMethods().FirstOrDefault(m => m.Name == words[1] && m.GetParameters().Length == clickArgs.Length);
	if (method == null) {
		Debug.LogError("no script on " + words[0] + " has " + words[1] + " with " + clickArgs.Length + " args");
		continue;
	}
	try {
		// Convert.ChangeType fits parsed values to parameter types, e.g. int 7 to float 7. A value
		// it can't convert throws into the catch below.
		method.Invoke(script, clickArgs.Select((arg, i) => Convert.ChangeType(arg, method.GetParameters()[i].ParameterType)).ToArray());
	}
	catch (Exception e) {
		// Invoke wraps the script's own exception, so its inner message is printed. Conversion
		// errors arrive unwrapped.
		Debug.LogError((e.InnerException ?? e).Message);
	}
	for (int frame = 0; frame < 100; frame++) {
		MonoBehaviour.RunFrame(0.02f);
	}
	Dictionary<string, string> now = State();
	foreach (var entry in now.Where(entry => !state.TryGetValue(entry.Key, out string before) || before != entry.Value)) {
		Debug.Log(entry.Key + ": " + entry.Value);
	}
	if (GUIUtility.systemCopyBuffer != clipBoard) {
		Debug.Log("clipboard: " + GUIUtility.systemCopyBuffer);
	}
	state = now;
}

static object Parse(string word) {
	// Forms are tried in order: "icon:40x40" becomes a 40x40 Sprite named icon, "7" an int, "0.5"
	// a float, and anything else a string.
	Match sprite = Regex.Match(word, @"^(.+):(\d+)x(\d+)$");
	if (sprite.Success) {
		return new Sprite(sprite.Groups[1].Value, int.Parse(sprite.Groups[2].Value), int.Parse(sprite.Groups[3].Value));
	}
	if (int.TryParse(word, out int i)) {
		return i;
	}
	if (float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out float f)) {
		return f;
	}
	return word;
}

static Dictionary<string, string> State() {
	return GameObject.all.ToDictionary(o => o.name, o => {
		Image image = o.GetComponent<Image>();
		Text text = o.GetComponent<Text>();
		Vector2 position = o.transform.anchoredPosition;
		string s = (o.activeSelf ? "shown" : "hidden") + FormattableString.Invariant($", at ({position.x:0.##}, {position.y:0.##})");
		if (image != null) {
			s += FormattableString.Invariant($", sprite {image.sprite?.name ?? "none"}, size {o.transform.sizeDelta.x}x{o.transform.sizeDelta.y}, alpha {image.color.a:0.##}");
		}
		if (text != null) {
			s += ", text \"" + text.text + "\"";
		}
		return s;
	});
}
