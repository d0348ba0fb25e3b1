using UnityEngine;

public class targetrotate : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		
	}
	
	void FixedUpdate ()
	{
		// Runs at the fixed physics rate, so the spin speed does not depend on frame rate.
		transform.Rotate (0, 0.5f, 0);
	}
}
