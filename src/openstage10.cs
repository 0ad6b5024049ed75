/*
 * Dragging on this object loads stage10 only when the saved progress shows stage 9 finished, then
 * shows a slider advanced by LoadAsynchronously. Each drag event reloads the save file until the
 * load starts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine.UI;

public class openstage10 : MonoBehaviour {

	public Transform loadingscreen1;
	public Slider slider;
	public Text progresstext;
	public float progress;
	public bool updateloading=true;
	public int i;
	public Transform maincoins;
	public AudioClip AC;
	public AudioSource AS;

	AsyncOperation operation;

	public void Openstage111()
	{
		AS.PlayOneShot (AC);
	}

	public void OnMouseDrag()
	{
		if (!updateloading) return;

		if (File.Exists (Application.persistentDataPath + "/savegamedata8.dat")) 
		{
			BinaryFormatter bf1= new BinaryFormatter();
			FileStream file1 = File.Open (Application.persistentDataPath + "/savegamedata8.dat",FileMode.Open);
			playerdata data1 = (playerdata)bf1.Deserialize (file1);
			file1.Close ();

			// cdcm.stage9end is static; the value from savegamedata8.dat overwrites it, and with
			// no file its current value is used.
			cdcm.stage9end = data1.stage9end;
		}


		// mgm.check is cleared on every drag that gets past the first check, even when the stage
		// stays locked.
		mgm.check = false;

		if (cdcm.stage9end == 9) {
			
			// updateloading is cleared only here, so drags on a locked stage can keep retrying.
			updateloading = false;
			AS.PlayOneShot (AC);
			slider.gameObject.SetActive (true);
			
			StartCoroutine (LoadAsynchronously ("stage10"));

		}
	}
	public IEnumerator LoadAsynchronously(string scenename)
	{
		operation = SceneManager.LoadSceneAsync (scenename);

		// Wait until the asynchronous scene fully loads
		while (!operation.isDone && progress <= 1f)
		{
			progress +=0.003f;
			slider.value = progress;

			progresstext.text = (progress * 100.0f).ToString ("0") + "%";
			yield return null;

		}
	}

	void LoadAsynchronously2()
	{

		while(true)
		{
			progress+=0.03f;
			slider.value=progress;
			if(slider.value==1f)
			{
				progress=1f;
				slider.value=progress;
			}
			progresstext.text = (progress * 100.0f).ToString ("0") + "%";


		}

	}


}
