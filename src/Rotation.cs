using UnityEngine;

// The player's control script, off until the intro hands control over.
public class Rotation : MonoBehaviour
{
}
