using UnityEngine;
using System.Collections;

public class woodcol : MonoBehaviour
{
	Camera cam;
	bool adShown;
	// Use this for initialization
	void Start ()
	{
		cam = GameObject.FindWithTag ("MainCamera").camera;
		adShown = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnCollisionEnter (Collision col)
	{
		// Every ground contact starts another coroutine; the first to end its wait stops the rest.
		if (col.collider.tag == "ground") { 
			StartCoroutine ("anim");
		}
	}

	IEnumerator anim ()
	{
		yield return new WaitForSeconds (0.5f);
		StopCoroutine ("anim");
		// WaitForSeconds waits on scaled time, so the half-second delay must finish before the
		// game is paused here.
		Time.timeScale = 0.0f;
		Debug.Log ("level failed");
		cam.GetComponent<GameDialogs>().Dia_Failed();
		// adShown limits the advert to once per object, even if the ground is hit again.
		if(!adShown)
    	{
			AdNetwork.showChartboost("Default");
     		adShown=true;
    	}

}

}
