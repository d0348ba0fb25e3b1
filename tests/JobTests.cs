/*
 * Runs the game scripts through the stub's Host in xUnit facts. Each fact first loads a level,
 * which clears the scene, coroutines, invokes and time scale, and then builds only the objects it
 * needs. Timings are checked just before and just after a due moment, for example at 10.6 s and
 * again 0.2 s later. Parallel runs are turned off because Host, Time.timeScale,
 * CarController.apply_brakes and the console writer are static and shared by all the tests.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class JobTests
{
	static GameObject Make (string name, string tag = "Untagged", bool active = true)
	{
		var g = new GameObject (name) { tag = tag };
		g.SetActive (active);
		return g;
	}

	[Fact]
	public void TyresTurnFourDegreesAFrameUnlessBraking ()
	{
		Host.LoadLevel (3);
		var tyre = Make ("tyre").transform;
		tyre.gameObject.AddComponent<tyrerotate> ();
		// 10/60 s at 60 fps rounds to 10 frames, so 40° means 4° per frame.
		Host.Run (10 / 60f);
		Assert.Equal (40, tyre.eulerAngles.x, 3);
		// The flag is cleared after the braking run so later tests start unbraked; the angle must
		// not move during those 10 frames.
		CarController.apply_brakes = true;
		Host.Run (10 / 60f);
		CarController.apply_brakes = false;
		Assert.Equal (40, tyre.eulerAngles.x, 3);
	}

	[Fact]
	public void TargetMarkerTurnsHalfADegreeAFixedStepAtAnyFrameRate ()
	{
		Host.LoadLevel (3);
		var marker = Make ("marker").transform;
		marker.gameObject.AddComponent<targetrotate> ();
		// One second gives 50 fixed steps of 0.02 s at either frame rate, so 25° means 0.5° per
		// step and the second run reaches 50°.
		Host.Run (1, 60);
		Assert.Equal (25, marker.eulerAngles.y, 3);
		Host.Run (1, 30);
		Assert.Equal (50, marker.eulerAngles.y, 3);
	}

	[Fact]
	public void ClickTurnsTheWaterfallOnForGood ()
	{
		Host.LoadLevel (3);
		var sw = Make ("switch").AddComponent<WaterfallSwitch> ();
		sw.water = Make ("water");
		sw.waterfall = Make ("waterfall", active: false);
		// The short run lets Start happen before the clicks.
		Host.Run (0.1f);
		sw.gameObject.SendMessage ("OnMouseDown");
		// A second click must leave the waterfall on rather than toggling it off.
		sw.gameObject.SendMessage ("OnMouseDown");
		Assert.True (sw.waterfall.activeSelf);
	}

	[Fact]
	public void PizzaCutsceneSwapsTheBoxThenEnds ()
	{
		Host.LoadLevel (3);
		var cutscene = Make ("pizzaboy", "cutscene").AddComponent<pizzaboy1> ();
		cutscene.pizzaboyBox = Make ("box");
		cutscene.pizza = Make ("pizza", active: false);
		cutscene.animationBaba = Make ("baba");
		var baba = cutscene.animationBaba.AddComponent<Animation> ();
		// The box-to-pizza swap must fall between 10.6 and 10.8 s, and the object tagged cutscene
		// must disappear between 21.3 and 21.5 s.
		Host.Run (10.6f);
		Assert.True (cutscene.pizzaboyBox.activeSelf && !cutscene.pizza.activeSelf);
		Host.Run (0.2f);
		Assert.True (!cutscene.pizzaboyBox.activeSelf && cutscene.pizza.activeSelf && baba.IsPlaying ("idlebaba"));
		Host.Run (10.5f);
		Assert.NotNull (GameObject.FindWithTag ("cutscene"));
		Host.Run (0.2f);
		Assert.Null (GameObject.FindWithTag ("cutscene"));
	}

	[Fact]
	public void WoodOnTheGroundFailsTheLevelWithOneAd ()
	{
		Host.LoadLevel (3);
		var camera = Make ("camera", "MainCamera");
		camera.AddComponent<Camera> ();
		var dialogs = camera.AddComponent<GameDialogs> ();
		dialogs.failedDialog = Make ("failed", active: false);
		var wood = Make ("wood");
		wood.AddComponent<woodcol> ();
		var ground = new Collision { collider = Make ("ground", "ground").AddComponent<Collider> () };
		var log = new StringWriter ();
		// Console output is captured, so the log text includes what the stub's Debug.Log and
		// AdNetwork print.
		Console.SetOut (log);
		Host.Run (0.1f);
		// A collider whose object is not tagged ground must cause nothing, including no log
		// output, for a whole second.
		wood.SendMessage ("OnCollisionEnter", new Collision { collider = Make ("rock").AddComponent<Collider> () });
		Host.Run (1);
		Assert.Equal ("", log.ToString ());
		wood.SendMessage ("OnCollisionEnter", ground);
		// After the ground hit, the time scale is still 1 at 0.4 s and 0 at 0.6 s.
		Host.Run (0.4f);
		Assert.Equal (1, Time.timeScale);
		Host.Run (0.2f);
		Assert.True (Time.timeScale == 0 && dialogs.failedDialog.activeSelf);
		Assert.Contains ("level failed", log.ToString ());
		// The time scale is reset so frames advance again; a second ground hit must not ask for
		// another ad.
		Time.timeScale = 1;
		wood.SendMessage ("OnCollisionEnter", ground);
		Host.Run (1);
		Assert.Single (Regex.Matches (log.ToString (), "ad asked for"));
	}

	[Fact]
	public void IntroHandsControlToThePlayer ()
	{
		// On level 3, control passes between 7.9 and 8.1 s; on level 4, it must pass within the
		// first 0.2 s.
		foreach (var level in new[] { 3, 4 }) {
			Host.LoadLevel (level);
			var player = Make ("player", "Player");
			var rotation = player.AddComponent<Rotation> ();
			rotation.enabled = false;
			var camera = Make ("camera", "MainCamera").AddComponent<CameraFollow> ();
			camera.target2 = player.transform;
			var intro = Make ("intro", "intro").AddComponent<pizaboywalk> ();
			intro.gamecontrols = Make ("controls", active: false);
			if (level == 3) {
				Host.Run (7.9f);
				Assert.True (GameObject.FindWithTag ("intro") != null && camera.transform.parent == null && !rotation.enabled && !intro.gamecontrols.activeSelf);
			}
			Host.Run (0.2f);
			Assert.True (GameObject.FindWithTag ("intro") == null && camera.transform.parent == player.transform && rotation.enabled && intro.gamecontrols.activeSelf);
		}
	}

	/// <summary>
	/// Builds a label holding every reference that Missions uses.
	/// </summary>
	static Missions Label ()
	{
		var label = Make ("label");
		var missions = label.AddComponent<Missions> ();
		missions.missionTextMesh = label.AddComponent<TextMesh> ();
		missions.audioSource = label.AddComponent<AudioSource> ();
		missions.clip = new AudioClip ();
		return missions;
	}

	[Fact]
	public void MissionsTypeTheirMessagesAndHideTheLabel ()
	{
		const string mission = "Our mission is to transport angry Lion \nfrom jungle to Zoo.", second = "Criminal is Breaking Out his Gang Members";
		Host.LoadLevel (3);
		var missions = Label ();
		var label = missions.gameObject;
		// The text is typed one character per 0.1 s with one sound per character; the extra 0.05 s
		// is a margin.
		Host.Run (mission.Length * 0.1f + 0.05f);
		Assert.Equal (mission, missions.missionTextMesh.text);
		Assert.Equal (mission.Length, missions.audioSource.oneShotsPlayed);
		// The label stays up 2 s after the typing ends and is hidden by 2.1 s.
		Host.Run (2);
		Assert.True (label.activeSelf);
		Host.Run (0.1f);
		Assert.False (label.activeSelf);

		missions.StartMissionMessage (0.1f, "Own words");
		Host.Run (0.45f);
		Assert.Equal ("Own ", missions.missionTextMesh.text);
		// The call without arguments restarts with the second message in place of the custom one.
		missions.StartMissionMessage ();
		Host.Run (second.Length * 0.1f + 0.05f);
		Assert.Equal (second, missions.missionTextMesh.text);
		Host.Run (5);
		Assert.True (label.activeSelf);
		Host.Run (0.1f);
		Assert.False (label.activeSelf);

		// On level 2, no message starts by itself, and a repeated custom message must leave the
		// label shown.
		Host.LoadLevel (2);
		missions = Label ();
		Host.Run (3);
		Assert.True (missions.missionTextMesh.text == "" && missions.audioSource.oneShotsPlayed == 0);
		missions.StartMissionMessage (0.1f, "Own words");
		Host.Run (1);
		Assert.Equal ("Own words", missions.missionTextMesh.text);
		Host.Run (1.5f);
		missions.StartMissionMessage (0.1f, "Own words");
		Host.Run (1);
		Assert.True (missions.gameObject.activeSelf);
	}
}
