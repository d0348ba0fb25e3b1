/*
 * After a level-dependent wait, removes this object, sends SetTar2 up from the main camera,
 * enables the player's Rotation component and shows the game controls.
 */
using UnityEngine;
using System.Collections;

public class pizaboywalk : MonoBehaviour
{
	public GameObject gamecontrols;
	// Use this for initialization
	void Start ()
	{
		StartCoroutine ("abc");
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}


	IEnumerator abc ()
	{
		// Levels 4, 7, 11, 14 and 17 go on almost at once; every other level waits 8 s.
		if (Application.loadedLevel ==4 || Application.loadedLevel ==7 || Application.loadedLevel ==11 || Application.loadedLevel ==14 || Application.loadedLevel ==17) {
			yield return new WaitForSeconds (0.001f);
		} else {
			yield return new WaitForSeconds (8f);
		}

		// Destroy takes effect at the end of the frame, so the following lines still run.
		Destroy (this.transform.gameObject);
		GameObject.FindWithTag ("MainCamera").SendMessageUpwards ("SetTar2");
		GameObject.FindWithTag ("Player").GetComponent<Rotation> ().enabled = true;
		gamecontrols.SetActive (true);

	}
}
