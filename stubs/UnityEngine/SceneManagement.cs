// Stand-in for Unity's scene loading (UnityEngine.SceneManagement): the host registers a builder for each
// scene name in buildSettings; a load asked for runs at the end of the frame, as Unity loads asynchronously.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		public static readonly Dictionary<string, Action> buildSettings = new Dictionary<string, Action>();
		static string askedScene;

		public static void LoadSceneAsync(string sceneName) {
			if (buildSettings.ContainsKey(sceneName)) {
				askedScene = sceneName;
			}
			else {
				Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
			}
		}

		internal static void LoadAskedScene() {
			if (askedScene == null) {
				return;
			}
			Action build = buildSettings[askedScene];
			askedScene = null;
			MonoBehaviour.routines.Clear();
			MonoBehaviour.invokes.Clear();
			GameObject.all.Clear();
			build();
			List<MonoBehaviour> scripts = GameObject.all.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
			scripts.ForEach(script => script.Send("Awake"));
			scripts.ForEach(script => script.Send("Start"));
		}
	}
}
