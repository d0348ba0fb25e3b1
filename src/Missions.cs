/*
 * Types a mission message into a TextMesh one character per step and plays a clip each step, then
 * hides the text after a delay. Start picks a message by Application.loadedLevel and types it; the
 * parameterless overload types a fixed second message that stays up longer. Every start stops
 * earlier coroutines, cancels a pending hide and resets charIndex, isMissionTyping and the text. A
 * coroutine then waits, calls missionOne or missionTwo to append one character, and launches a
 * fresh copy of itself until isMissionTyping turns true.
 */
using UnityEngine;
using System.Collections;

public class Missions : MonoBehaviour
{
	public AudioClip clip ;
	/// <summary>
	/// Index of the next character to append.
	/// </summary>
	private int charIndex;
	private string mission1 =string.Empty;
	private string mission2 ="Criminal is Breaking Out his Gang Members";
	public  TextMesh missionTextMesh;
	public AudioSource audioSource;
	/// <summary>
	/// Set true once the string is exhausted; a coroutine that finds it true ends without
	/// relaunching.
	/// </summary>
	public bool isMissionTyping;
	void Start ()
	{
		// Levels outside 3 to 17 start no message, and mission1 stays empty.
		if (Application.loadedLevel ==3) {
			mission1 = "Our mission is to transport angry Lion \nfrom jungle to Zoo.";
			StartMissionMessage (0.1f, mission1);
		} else if (Application.loadedLevel ==4) {
			mission1 = "Our mission is to transport charming \nElephant from jungle to Zoo.";
			StartMissionMessage (0.1f, mission1);
		} else if (Application.loadedLevel ==5) {
			mission1 = "Our mission is to transport wild Rhinoceros\n from jungle to Zoo.";
			StartMissionMessage (0.1f, mission1);
		}else if (Application.loadedLevel ==6) {
			mission1 = "Our mission is to transport precarious \nLeopard from jungle to Zoo.";
			StartMissionMessage (0.1f, mission1);
		}else if (Application.loadedLevel ==7) {
			mission1 = "Our mission is to transport big \nHippopotamus from jungle to Zoo.";
			StartMissionMessage (0.1f, mission1);
		}else if (Application.loadedLevel ==8) {
			mission1 = "Our mission is to transport wild Rhinoceros \nfrom jungle to Zoo.";
			StartMissionMessage (0.1f, mission1);
		}else if (Application.loadedLevel ==9) {
			mission1 = "Our mission is to transport charming \nElephant from jungle to Zoo.";
			StartMissionMessage (0.1f, mission1);
		}else if (Application.loadedLevel ==10) {
			mission1 = "Our mission is to transport big \nHippopotamus from jungle to Zoo.";
			StartMissionMessage (0.1f, mission1);
		}else if (Application.loadedLevel ==11) {
			mission1 = "Our mission is to transport angry Lion \nfrom jungle to Zoo.";
			StartMissionMessage (0.1f, mission1);
		}else if (Application.loadedLevel ==12) {
			mission1 = "Our mission is to transport precarious \nLeopard from jungle to Zoo.";
			StartMissionMessage (0.1f, mission1);
		}else if (Application.loadedLevel ==13) {
			mission1 = "Our mission is to transport wild Elephant\n from jungle to Zoo.";
			StartMissionMessage (0.1F, mission1);
		}

		else if (Application.loadedLevel ==14) {
			mission1 = "Our mission is to transport precarious \nLeopard from jungle to Zoo.";
			StartMissionMessage (0.1f, mission1);
		}else if (Application.loadedLevel ==15) {
			mission1 = "Our mission is to transport big \nHippopotamus from jungle to Zoo.";
			StartMissionMessage (0.1f, mission1);
		}else if (Application.loadedLevel ==16) {
			mission1 = "Our mission is to transport wild Elephant\n from jungle to Zoo.";
			StartMissionMessage (0.1f, mission1);
		}else if (Application.loadedLevel ==17) {
			mission1 = "Our mission is to transport angry Lion \nfrom jungle to Zoo.";
			StartMissionMessage (0.1f, mission1);
		}
	}
	void Update ()
	{
		
	}
	public void StartMissionMessage (float showtime, string str)
	{
		// Stopping old coroutines keeps two chains from appending to one text, and cancelling the
		// invoke keeps an earlier hide from hiding this message.
		StopAllCoroutines ();
		CancelInvoke ("DeActiveUIlable");
		missionTextMesh.gameObject.SetActive (true);
		// Must be false before the coroutine starts, or the first check fails and nothing is
		// typed.
		isMissionTyping = false;
		charIndex = 0;
		missionTextMesh.text = string.Empty;
		StartCoroutine (MissionCorutine (showtime, str));
	}
	/// <summary>
	/// Like the other overload, stops any running typing first and starts the message from scratch.
	/// </summary>
	public void StartMissionMessage ()
	{
		StopAllCoroutines ();
		CancelInvoke ("DeActiveUIlable");
		missionTextMesh.gameObject.SetActive (true);
		isMissionTyping = false;
		charIndex = 0;
		missionTextMesh.text = string.Empty;
		StartCoroutine (MissionCorutine2 (mission2));
	}
	/// <summary>
	/// Each instance handles one step and then starts a new instance. With t = 0.1 and an
	/// n-character string there are n appending passes and one finishing pass, so typing ends after
	/// about (n + 1) × 0.1 s.
	/// </summary>
	IEnumerator MissionCorutine (float t, string str)
	{
		if (!isMissionTyping) {
			yield return new WaitForSeconds (t);
			// The clip also plays on the finishing pass, which adds no character.
			audioSource.audio.PlayOneShot (clip);
			missionOne (str);
			StartCoroutine (MissionCorutine (t, str));
		}
	}

	/// <summary>
	/// Same chain as MissionCorutine, but with a fixed 0.1 s step.
	/// </summary>
	IEnumerator MissionCorutine2 (string str)
	{
		if (!isMissionTyping) {
			yield return new WaitForSeconds (0.1f);
			audioSource.audio.PlayOneShot (clip);
			missionTwo (str);
			StartCoroutine (MissionCorutine2 (str));
		}
	}
	
	public void missionOne (string st)
	{
		// charIndex is shared with missionTwo; each StartMissionMessage resets it.
		if (charIndex < st.Length) {
			missionTextMesh.text += st [charIndex];
			charIndex++;
            
		} else {
			isMissionTyping = true;
			Invoke ("DeActiveUIlable", 2);
		}
	}

	/// <summary>
	/// Same stepping as missionOne, but the text stays up for 5 s instead of 2 s.
	/// </summary>
	public void missionTwo (string st)
	{
		if (charIndex < st.Length) {
			missionTextMesh.text += st [charIndex];
			charIndex++;
			
		} else {
			isMissionTyping = true;
			Invoke ("DeActiveUIlable", 5);

		}
	}

	/// <summary>
	/// Invoked by name, so the strings in Invoke and CancelInvoke must match this method name.
	/// </summary>
	private void  DeActiveUIlable ()
	{
		missionTextMesh.gameObject.SetActive (false);
	}
}
