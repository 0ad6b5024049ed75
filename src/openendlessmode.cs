/*
 * Starts loading the EndlessMode scene asynchronously and plays the click clip.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class openendlessmode : MonoBehaviour {
	public AudioClip AC;
	public AudioSource AS;
	public void openendless()
	{
		SceneManager.LoadSceneAsync ("EndlessMode");
		AS.PlayOneShot (AC);
	}
}
