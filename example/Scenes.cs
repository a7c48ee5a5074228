/*
 * Each object made while building a scene is named owner/field after the field that needs it, so
 * fields become objects such as "PlayManager/couponPopup". GamePlayScene gets one object per
 * MonoBehaviour type of the game, named after the type and carrying an Image. Wire then fills each
 * non-public instance [SerializeField] reference field through Value. Value finds script-typed
 * fields by looking up the object named after their type.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Plays the scene files' part: registers the splash scene and GamePlayScene in the build settings, each
/// script on an object of its own with every [SerializeField] field wired, blank placeholder sprites and clip.
/// </summary>
public static class Scenes {
	public const string Splash = "GameSplashScene";

	public static void Register() {
		SceneManager.buildSettings[Splash] = () => Wire(Make("GameSplash", typeof(GameSplash), typeof(SpriteRenderer)));
		SceneManager.buildSettings["GamePlayScene"] = BuildGamePlayScene;
	}

	static void BuildGamePlayScene() {
		Type[] scripts = typeof(GamePlayPanel).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(MonoBehaviour))
			&& t != typeof(GameSplash) && t != typeof(BtnOpenCloseCategory) && t != typeof(BtnGachaItem)).ToArray();
		// Every object is made before any is wired, since Value finds script fields with
		// GameObject.Find(type name).
		GameObject[] objects = scripts.Select(t => Make(t.Name, t, typeof(Image))).ToArray();
		foreach (GameObject gameObject in objects) {
			Wire(gameObject);
		}
		GameObject.Find("ImgCategoryBar").transform.anchoredPosition = new Vector2(87, 0);
		foreach (GameObject popup in GameObject.all.Where(o => o.name.EndsWith("Popup"))) {
			popup.SetActive(false);
		}
	}

	static GameObject Make(string name, params Type[] components) {
		GameObject gameObject = new GameObject(name);
		foreach (Type type in components) {
			gameObject.AddComponent(type);
		}
		return gameObject;
	}

	static void Wire(GameObject gameObject) {
		MonoBehaviour script = gameObject.GetComponent<MonoBehaviour>();
		foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)) {
			if (field.IsDefined(typeof(SerializeField)) && !field.FieldType.IsValueType) {
				field.SetValue(script, Value(field.FieldType, gameObject.name + "/" + field.Name));
			}
		}
	}

	static object Value(Type type, string name) {
		if (type.IsArray) {
			// Arrays always get two elements, named name0 and name1, e.g.
			// GamePlayPanel/sprBtnCategory0 and GamePlayPanel/sprBtnCategory1.
			Array array = Array.CreateInstance(type.GetElementType(), 2);
			for (int i = 0; i < array.Length; i++) {
				array.SetValue(Value(type.GetElementType(), name + i), i);
			}
			return array;
		}
		if (type == typeof(Sprite)) {
			return new Sprite(name, 64, 64);
		}
		if (type == typeof(AudioClip)) {
			return new AudioClip(name);
		}
		if (type == typeof(GameObject)) {
			return Make(name);
		}
		if (type.IsSubclassOf(typeof(MonoBehaviour))) {
			return GameObject.Find(type.Name).GetComponent<MonoBehaviour>();
		}
		GameObject gameObject = Make(name, type);
		if (type == typeof(Button)) {
			gameObject.AddComponent(typeof(Image));
			// A Button whose field name holds btnGachaItem gets a wired BtnGachaItem, giving
			// nested names like ImgGachaItemBg/btnGachaItem1/imgGachaItemIcon.
			Type script = name.Contains("btnOpenClose") ? typeof(BtnOpenCloseCategory) : name.Contains("btnGachaItem") ? typeof(BtnGachaItem) : null;
			if (script != null) {
				gameObject.AddComponent(script);
				Wire(gameObject);
			}
		}
		// The first component is the one of the field's type, since it is added before the Image.
		return gameObject.GetComponent<Component>();
	}
}
