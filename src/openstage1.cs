/*
 * Dragging on this object starts a one-time asynchronous load of stage1, clears mgm.check and
 * shows a progress slider fed by LoadAsynchronously.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class openstage1 : MonoBehaviour {

	public int i;
	public Transform loadingscreen1;
	public Transform maincoins;
	AsyncOperation operation;
	public AudioClip AC;
	public AudioSource AS;
	public Slider slider;
	public Text progresstext;
	public float progress;
	public bool updateloading=true;

	public void Openstage111()
	{
		AS.PlayOneShot (AC);
	}

	public void OnMouseDrag()
	{
		if (!updateloading) return;
		// Cleared before loading, so later drag events return at once and the load starts only
		// once.
		updateloading = false;
		mgm.check = false;
		AS.PlayOneShot (AC);
		slider.gameObject.SetActive (true);
		StartCoroutine (LoadAsynchronously ("stage1"));
	}
	IEnumerator waitforloading()
	{
		yield return new WaitForSeconds (8f);
		SceneManager.LoadSceneAsync ("stage1");
	}

	public IEnumerator LoadAsynchronously(string scenename)
	{
		operation = SceneManager.LoadSceneAsync (scenename);

		// Wait until the asynchronous scene fully loads
		while (!operation.isDone  && progress <= 1f)
		{
			// The bar moves a fixed 0.003 per frame rather than by the load's real progress: from
			// 0 it passes 1 after about 334 frames, or it stops earlier if the scene finishes.
			progress +=0.003f;
			slider.value = progress;
			progresstext.text = (progress * 100.0f).ToString ("0") + "%";
			yield return null;

		}
	}

	void LoadAsynchronously2()
	{
		progress=0.0f;
		while (progress <= 1.0f) 
		{
			slider.value = progress;
			progresstext.text = (progress * 100.0f).ToString ("0") + "%";
			progress += 0.03f;
		}
	}
}
