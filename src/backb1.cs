using UnityEngine;
using UnityEngine.SceneManagement;

public class backb1 : MonoBehaviour {

	// Update is called once per frame
	void Update ()
    {   //going back to startmenue with esc (phone)
        // This is checked every frame. Single mode unloads the current scene.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("startmenue", LoadSceneMode.Single);
        }
        
    }
}
