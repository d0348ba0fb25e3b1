using UnityEngine;

public class CameraFollow : MonoBehaviour
{
	public Transform target2;

	// Sent when the intro ends: from then on the camera follows its second target, the player.
	void SetTar2 ()
	{
		transform.parent = target2;
	}
}
