using UnityEngine;

public class WaterfallSwitch : MonoBehaviour
{
	public GameObject water;
	public GameObject waterfall;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	void OnMouseDown ()
	{
		// Only ever enables the waterfall; clicking again leaves it on.
		waterfall.SetActive (true);
	}
}
