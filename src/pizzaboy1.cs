/*
 * Hides pizzaboyBox, shows pizza and plays "idlebaba" 10.7 s after start, then destroys itself
 * after another 10.7 s, about 21.4 s in total.
 */
using UnityEngine;
using System.Collections;

public class pizzaboy1 : MonoBehaviour
{
	public GameObject pizzaboyBox;
	public GameObject pizza;
	public GameObject animationBaba;
	// Use this for initialization
	void Start ()
	{
		StartCoroutine ("pizzaboy");
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}


	IEnumerator pizzaboy ()
	{
		yield return new WaitForSeconds (10.7f);
		pizzaboyBox.SetActive (false);
		pizza.SetActive (true);
		animationBaba.animation.Play ("idlebaba");
		yield return new WaitForSeconds (10.7f);
		Destroy (this.transform.gameObject);
	}
}
