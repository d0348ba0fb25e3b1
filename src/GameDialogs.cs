/*
 * Activates the assigned failed-dialog object whenever Dia_Failed is called.
 */
using UnityEngine;

public class GameDialogs : MonoBehaviour
{
	public GameObject failedDialog;

	public void Dia_Failed ()
	{
		failedDialog.SetActive (true);
	}
}
