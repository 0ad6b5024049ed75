/*
 * Exposes back2 for a UI button; it replaces the current scene with "startmenue".
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class backtostartmenue2 : MonoBehaviour {

	public void back2()
    {
        SceneManager.LoadScene("startmenue", LoadSceneMode.Single);

    }
	
}
