/*
 * Switches to the 2ndscreen scene and plays the click clip on the given audio source.
 */
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine.SceneManagement;

public class openchaptermenue : MonoBehaviour {

	public AudioClip AC;
	public AudioSource AS;

	public void openmainchaptermenue() 
	{
		SceneManager.LoadScene ("2ndscreen");
		AS.PlayOneShot (AC);
	}

}
