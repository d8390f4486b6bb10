/*
 * Drives the game's scripts from standard input. BuildScene wires a race object (LapTimer plus a
 * GUI_Script with fresh labels and a panel) and an AdManager object, then sends OnEnable to both
 * before Start. Main reads one command per line and applies it to the static Input, Time, LapTimer
 * or PlayerPrefs state. It then runs exactly one frame and prints that frame's GUI calls, the HUD
 * labels while the panel is enabled, and a closing "--".
 */
using System;
using System.Reflection;
using UnityEngine;

// Plays Unity's part: builds the race scene, then runs a frame for each line of standard input.
public class Program {

	public static GameObject[] BuildScene(){
		GameObject race = new GameObject();
		race.AddComponent<LapTimer>();
		GUI_Script gui = race.AddComponent<GUI_Script>();
		gui.bike = new GameObject();
		gui.time = new UILabel();
		gui.bikeSpeed = new UILabel();
		gui.playerPos = new UILabel();
		gui.rank1 = new UILabel();
		gui.rank2 = new UILabel();
		gui.rank3 = new UILabel();
		gui.rank4 = new UILabel();
		gui.panel = new UIPanel();
		GameObject ads = new GameObject();
		ads.AddComponent<AdManager>();
		GameObject[] scene = { race, ads };
		Send(scene, "OnEnable");
		Send(scene, "Start");
		return scene;
	}

	public static void Send(GameObject[] scene, string methodName){
		foreach (GameObject gameObject in scene)
			gameObject.SendMessage(methodName);
	}

	public static void RunFrame(GameObject[] scene){
		// Cleared first, so the lines printed after RunFrame are only this frame's GUI calls.
		GUI.drawn.Clear();
		Send(scene, "Update");
		Send(scene, "OnGUI");
		// Key and click last one frame, and the frame length falls back to 1/60 s, so a wait
		// stretches only the next frame.
		Input.keyDown = KeyCode.None;
		Input.mouseDown = false;
		Time.unscaledDeltaTime = 1 / 60f;
	}

	static void Main(){
		GameObject[] scene = BuildScene();
		GUI_Script gui = scene[0].GetComponent<GUI_Script>();
		string line;
		while ((line = Console.ReadLine()) != null) {
			// At most three parts, so a set or pref value may hold spaces.
			string[] word = line.Split(new char[] { ' ' }, 3);
			// An unknown command or an empty word still runs a frame below.
			switch (word[0]) {
			case "click":
				Input.mouseDown = true;
				Input.mousePosition = new Vector2(float.Parse(word[1]), float.Parse(word[2]));
				break;
			case "key":
				Input.keyDown = (KeyCode)Enum.Parse(typeof(KeyCode), word[1]);
				break;
			case "speed":
				gui.bike.rigidbody.velocity = new Vector3(float.Parse(word[1]), 0, 0);
				break;
			case "wait":
				Time.unscaledDeltaTime = float.Parse(word[1]);
				break;
			case "set":
				// A public field of LapTimer found by name; SetValue with null reaches the static
				// value, so set myPos 3 stores the int 3.
				FieldInfo field = typeof(LapTimer).GetField(word[1]);
				field.SetValue(null, Convert.ChangeType(word[2], field.FieldType));
				break;
			case "pref":
				int number;
				// pref time 70 stores an int, while pref rank-1 Ann stores a string.
				if (int.TryParse(word[2], out number))
					PlayerPrefs.SetInt(word[1], number);
				else
					PlayerPrefs.SetString(word[1], word[2]);
				break;
			}
			RunFrame(scene);
			foreach (string drawn in GUI.drawn)
				Console.WriteLine(drawn);
			if (gui.panel.enabled)
				foreach (UILabel label in new UILabel[] { gui.time, gui.bikeSpeed, gui.playerPos, gui.rank1, gui.rank2, gui.rank3, gui.rank4 })
					Console.WriteLine("UILabel " + label.text + " " + label.color);
			Console.WriteLine("--");
		}
	}
}
