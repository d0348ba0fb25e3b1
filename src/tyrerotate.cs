using UnityEngine;

public class tyrerotate : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Spins 4 degrees per rendered frame, so wheel speed follows frame rate; it stops while
		// brakes are applied.
		if (!CarController.apply_brakes)
		transform.Rotate (4, 0, 0);
	}
}
