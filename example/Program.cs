// The host's part, as Unity would play it: loads the level named on the command line (3 if none),
// builds that level's scene in code and runs its frames, printing what a player would see.
using System;
using UnityEngine;

static class Program
{
	/// <summary>
	/// Creates a named, tagged object and sets its active state before any frame runs, so an object
	/// made inactive here gets no Start or Update until something activates it.
	/// </summary>
	static GameObject Make (string name, string tag = "Untagged", bool active = true)
	{
		var g = new GameObject (name) { tag = tag };
		g.SetActive (active);
		return g;
	}

	static string Shown (GameObject g)
	{
		return g.activeSelf ? "shown" : "hidden";
	}

	static void Main (string[] args)
	{
		// The level comes from the first argument, or is 3 when there is none; a non-numeric
		// argument makes int.Parse throw before anything is built.
		Host.LoadLevel (args.Length > 0 ? int.Parse (args [0]) : 3);
		var label = Make ("mission label");
		// The label's Missions script gets its text mesh, audio source and clip here, before the
		// first Host.Run, because its Start runs only on the first frame.
		var missions = label.AddComponent<Missions> ();
		missions.missionTextMesh = label.AddComponent<TextMesh> ();
		missions.audioSource = label.AddComponent<AudioSource> ();
		missions.clip = new AudioClip ();
		var player = Make ("player", "Player");
		// Player control starts disabled; the intro test asserts that the intro enables it.
		player.AddComponent<Rotation> ().enabled = false;
		var tyre = Make ("tyre").AddComponent<tyrerotate> ().transform;
		tyre.parent = player.transform;
		var camera = Make ("main camera", "MainCamera");
		camera.AddComponent<Camera> ();
		var dialogs = camera.AddComponent<GameDialogs> ();
		dialogs.failedDialog = Make ("failed dialog", active: false);
		// Once SetTar2 reaches the camera, the camera is parented to the player, which the printed
		// "camera follows player" value reports.
		camera.AddComponent<CameraFollow> ().target2 = player.transform;
		var controls = Make ("gamecontrols", active: false);
		Make ("intro").AddComponent<pizaboywalk> ().gamecontrols = controls;
		var cutscene = Make ("pizza boy").AddComponent<pizzaboy1> ();
		cutscene.pizzaboyBox = Make ("box");
		cutscene.pizza = Make ("pizza", active: false);
		cutscene.animationBaba = Make ("baba");
		var baba = cutscene.animationBaba.AddComponent<Animation> ();
		var marker = Make ("target marker").AddComponent<targetrotate> ().transform;
		var waterSwitch = Make ("waterfall switch").AddComponent<WaterfallSwitch> ();
		waterSwitch.water = Make ("water");
		waterSwitch.waterfall = Make ("waterfall", active: false);
		var wood = Make ("wood").AddComponent<woodcol> ();
		var ground = Make ("ground", "ground").AddComponent<Collider> ();

		// Eleven reports, at 2, 4 and so on up to 22 s; each Host.Run (2) runs 120 frames at the
		// default 60 per second.
		for (int second = 2; second <= 22; second += 2) {
			Host.Run (2);
			// Newlines in the mission text become spaces, so each report stays on one console
			// line.
			Console.WriteLine ($"{second,2} s: label {Shown (label)} \"{missions.missionTextMesh.text.Replace ('\n', ' ')}\"; controls {Shown (controls)}, camera follows player {camera.transform.parent == player.transform}; "
				+ $"box {Shown (cutscene.pizzaboyBox)}, pizza {Shown (cutscene.pizza)}, idlebaba {baba.IsPlaying ("idlebaba")}; tyre {tyre.eulerAngles.x:0}°, marker {marker.eulerAngles.y:0}°");
		}
		// SendMessage calls the handlers at once, acting as a click on the switch and as the wood
		// landing on the collider of a ground-tagged object.
		waterSwitch.gameObject.SendMessage ("OnMouseDown");
		wood.gameObject.SendMessage ("OnCollisionEnter", new Collision { collider = ground });
		// One more second lets the delayed failure happen; the wood test shows the time scale
		// dropping to 0 between 0.4 and 0.6 s after the ground hit.
		Host.Run (1);
		Console.WriteLine ($"waterfall {Shown (waterSwitch.waterfall)}; timeScale {Time.timeScale}; failed dialog {Shown (dialogs.failedDialog)}");
	}
}
