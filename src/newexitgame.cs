/*
 * Exit closes the running application when called, for example from a UI button.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class newexitgame : MonoBehaviour {

	Touch mytouch;

	public void Exit()
	{
		Application.Quit ();

	}
}
