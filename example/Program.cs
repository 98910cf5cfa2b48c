// The Unity player's part for these scripts: builds the lobby scene in code, runs Awake, Start and the
// frames, and takes typed lines as button clicks ("UserData.AddCoins 250 true 5", "wait 2").
using System;
using System.Linq;
using System.Reflection;
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	public static void Main ()
	{
		BuildLobby ();
		StartScene ();
		Console.WriteLine (Status ());
		string line;
		while ((line = Console.ReadLine ()) != null) {
			if (line.Trim () == "")
				continue;
			try {
				object result = Click (line);
				if (result != null)
					Console.WriteLine (result);
			} catch (Exception e) {
				Console.WriteLine ((e.InnerException ?? e).Message);
			}
			Console.WriteLine (Status ());
		}
	}

	// A new lobby scene, as the scripts expect it.
	public static void BuildLobby ()
	{
		GameObject.sceneObjects.Clear ();
		foreach (FieldInfo storeEvent in typeof (StoreEvents).GetFields ())
			storeEvent.SetValue (null, null);

		new GameObject ("CoinText").AddComponent<Text> ();

		// A prefab asset is not active in the scene.
		GameObject prefab = new GameObject ("UserData");
		UserData userData = prefab.AddComponent<UserData> ();
		prefab.AddComponent<AudioSource> ();
		userData.coinText = new GameObject ("CoinTextMesh").AddComponent<TextMesh> ();
		userData.levelText = new GameObject ("LevelText").AddComponent<TextMesh> ();
		userData.expText = new GameObject ("ExpText").AddComponent<TextMesh> ();
		userData.expBar = new GameObject ("ExpBar").AddComponent<SpriteRenderer> ();
		// A blank placeholder for the coin sound: one second of silence.
		userData.audioInfo = new AudioInfo[] { new AudioInfo { audioClip = new AudioClip { name = "Coin", length = 1 }, audioVolume = 1 } };
		prefab.SetActive (false);

		Lobby lobby = new GameObject ("Lobby").AddComponent<Lobby> ();
		lobby.userDataPrefab = prefab;
		lobby.menuSkin = new GUISkin ();
		lobby.hoursBetweenCollection = 2;

		Pause pause = new GameObject ("Pause").AddComponent<Pause> ();
		pause.panel = new GameObject ("PausePanel");
		pause.panel.SetActive (false);
		pause.sounds = new GameObject ("Sounds");
		pause.sounds.AddComponent<AudioListener> ();

		PheonixBilling billing = new GameObject ("Billing").AddComponent<PheonixBilling> ();
		billing.ShopObject = new GameObject ("Shop");
		billing.ShopObject.SetActive (false);
	}

	public static void StartScene ()
	{
		Send ("Awake");
		Send ("Start");
	}

	// Sends the message to every active object.
	static void Send (string message)
	{
		foreach (GameObject gameObject in GameObject.sceneObjects.Where (g => g.activeInHierarchy).ToList ())
			gameObject.SendMessage (message);
	}

	// Lets game time pass in frames of 0.02 s scaled by Time.timeScale.
	public static void Wait (float seconds)
	{
		for (int frame = 0; frame < Math.Round (seconds / 0.02f); frame++) {
			Time.deltaTime = 0.02f * Time.timeScale;
			Time.time += Time.deltaTime;
			Send ("Update");
			Send ("OnGUI");
		}
	}

	// "Component.Method arguments" clicks that method on the scene's active component of that type;
	// "wait SECONDS" runs the frames.
	public static object Click (string line)
	{
		string[] words = line.Trim ().Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words [0] == "wait" && words.Length == 2 && float.TryParse (words [1], out float seconds)) {
			Wait (seconds);
			return null;
		}
		string[] target = words [0].Split ('.');
		Component component = GameObject.sceneObjects.Where (g => g.activeInHierarchy).SelectMany (g => g.GetComponents<Component> ()).FirstOrDefault (c => c.GetType ().Name == target [0]);
		MethodInfo method = target.Length == 2 && component != null ? component.GetType ().GetMethod (target [1]) : null;
		if (method == null || method.GetParameters ().Length != words.Length - 1)
			return "No such component or method: " + line;
		object[] arguments = method.GetParameters ().Select ((p, i) => System.ComponentModel.TypeDescriptor.GetConverter (p.ParameterType).ConvertFromInvariantString (words [i + 1])).ToArray ();
		return method.Invoke (component, arguments);
	}

	// What the screen would show.
	public static string Status ()
	{
		UserData userData = GameObject.Find ("UserData(Clone)")?.GetComponent<UserData> ();
		return "coins " + GameObject.Find ("CoinText").GetComponent<Text> ().text
			+ " | level " + userData?.levelText.text + " | exp " + userData?.expText.text
			+ " | bar " + userData?.expBar.transform.localScale.x + " | coin sound " + (userData && userData.GetComponent<AudioSource> ().isPlaying ? "on" : "off")
			+ " | timeScale " + Time.timeScale + " | pause " + (GameObject.Find ("PausePanel") ? "shown" : "hidden")
			+ " | shop " + (GameObject.Find ("Shop") ? "shown" : "hidden") + " | saved coins " + PlayerPrefs.GetFloat ("Coins")
			+ " | level asked " + (Application.loadedLevelName ?? "none");
	}
}
