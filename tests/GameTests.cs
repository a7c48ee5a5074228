using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The scripts keep static instances and the stand-in one frame loop: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
	static void Frames(float seconds) {
		for (float time = 0; time < seconds; time += 0.02f) {
			MonoBehaviour.RunFrame(0.02f);
		}
	}

	static void LoadSplash() {
		Scenes.Register();
		SceneManager.LoadSceneAsync(Scenes.Splash);
		MonoBehaviour.RunFrame(0.02f);
	}

	static bool Shown(string name) {
		return GameObject.Find(name).activeSelf;
	}

	static string Printed(Action action) {
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter();
		Console.SetOut(printed);
		try {
			action();
		}
		finally {
			Console.SetOut(console);
		}
		return printed.ToString();
	}

	[Fact]
	public void StartShowsTheSplashThenStartsThePlayPanel() {
		LoadSplash();
		Text text = GameObject.Find("GameSplash/text").GetComponent<Text>();
		Frames(1.4f);
		Assert.Null(GameObject.Find("GamePlayPanel"));
		Frames(0.2f);
		Assert.Equal("불러오는 중..", text.text);
		foreach (string hidden in new[] { "imgPaletteHair", "imgPaletteBody", "imgPaletteEye", "btnPalette", "imgOrdinaryCategory", "imgShoppingCategory", "btnOpenCloseOrdinary", "btnOpenCloseShopping" }) {
			Assert.False(Shown("GamePlayPanel/" + hidden), hidden);
		}
		Assert.True(Shown("GamePlayPanel/btnCapture"));
	}

	[Fact]
	public void ASceneMissingFromTheBuildSettingsLogsAnErrorAndLoadsNothing() {
		LoadSplash();
		SceneManager.buildSettings.Remove("GamePlayScene");
		string printed = Printed(() => Frames(1.6f));
		Assert.Contains("Error: Scene 'GamePlayScene' couldn't be loaded", printed);
		Assert.NotNull(GameObject.Find("GameSplash"));
		Assert.Null(GameObject.Find("GamePlayPanel"));
	}
}
