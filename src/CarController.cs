using UnityEngine;

public class CarController : MonoBehaviour
{
	// Set while the car brakes; the tyres stop turning.
	public static bool apply_brakes;
}
