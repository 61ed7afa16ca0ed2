/*
 * Gives every game test a shared setup and a way to drive the game by text. The constructor swaps
 * the console for buffers, points persistent data at a new temp folder and fixes culture and
 * random seed. Tests start with Launch, Mission or Free, then use Do, whose result is only the
 * text its commands printed. Dispose restores the console, deletes the folder and fails on any
 * error output.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test plays the example's game afresh, with PlayerPrefs and screenshots in a
/// temporary folder, and fails on any exception that a script logs.</summary>
public abstract class Play : IDisposable {
	/// <summary>
	/// The real writers are kept so that Dispose can restore them. The console is global, which is
	/// why parallel runs are turned off.
	/// </summary>
	readonly TextWriter stdout = Console.Out, stderr = Console.Error;
	readonly StringWriter output = new StringWriter(), errors = new StringWriter();
	protected readonly string folder = Directory.CreateTempSubdirectory().FullName;

	protected Play() {
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Console.SetOut(output);
		Console.SetError(errors);
		Application.persistentDataPath = folder;
		Scenes.Register();
		// A fixed seed lets random choices repeat between runs.
		UnityEngine.Random.seed = 7;
	}

	public void Dispose() {
		Console.SetOut(stdout);
		Console.SetError(stderr);
		Directory.Delete(folder, true);
		// This runs last, so the console is restored and the folder removed even when the
		// assertion fails; the captured errors become the failure message.
		Assert.True(errors.ToString() == "", errors.ToString());
	}

	protected void Launch() {
		PlayerLoop.StartGame();
		PlayerLoop.RunFrames(2);
	}

	/// <summary>Runs typed commands and returns what they printed.</summary>
	protected string Do(params string[] lines) {
		// Only text added after this point is returned; if 40 characters were already buffered,
		// the result starts at index 40.
		int start = output.GetStringBuilder().Length;
		foreach (string line in lines) Commands.Run(line);
		return output.ToString().Substring(start);
	}

	protected void Mission(int number) {
		PlayerPrefs.SetInt("lastMission", number);
		Launch();
		// Mission(3), for example, sends displayMission twice before loading.
		for (int i = 1; i < number; i++) Do("send mainMenu displayMission 1");
		Do("send mainMenu loadMission", "frames 3");
	}

	protected void Free(string aircraft, int hour, string weather, int location) {
		Launch();
		Do("send mainMenu setFreeAircraft " + aircraft, "send mainMenu setFreeTime " + hour, "send mainMenu setFreeWeather " + weather, "send mainMenu setFreeLocation " + location, "frames 3");
	}

	/// <summary>An object by name, inactive ones too.</summary>
	protected static GameObject Find(string name) { return PlayerLoop.Objects.First(g => g.name == name); }
	protected static T Get<T>(string name) where T : Component { return Find(name).GetComponent<T>(); }
	/// <summary>
	/// Unlike Find, which throws when no name matches, Active returns false.
	/// </summary>
	protected static bool Active(string name) { return PlayerLoop.Objects.Any(g => g.name == name && g.activeInHierarchy); }
	/// <summary>
	/// The plane is looked up again on each access, so it follows the aircraft that replaces it
	/// after the next mission loads.
	/// </summary>
	protected static myAircraft Plane { get { return GameObject.FindGameObjectWithTag("Player").GetComponent<myAircraft>(); } }
	protected static gameplayControl Control { get { return Get<gameplayControl>("GENERAL"); } }
	protected static DATA Data { get { return Get<DATA>("DATA"); } }
	protected static string Objective { get { return Get<UnityEngine.UI.Text>("Text_Objective").text; } }
}
