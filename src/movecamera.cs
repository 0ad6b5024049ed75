/*
 * Steps the main camera right while the mouse is pressed or dragged, and keeps MULTIARROW, HB, FB
 * and COINS at fixed offsets from the camera. MULTIARROW flies toward the cursor over and over.
 * Start captures the offsets and the firing rate, and Update samples the cursor and re-pins the
 * objects each frame. A single endless Begin coroutine drives the arrow flights through
 * MoveObject.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

public class movecamera : MonoBehaviour {

	public AudioSource AS;
	public GameObject MULTIARROW;
	public GameObject HB;
	public GameObject FB;
	public GameObject COINS;
	Vector3 startoffset1;
	Vector3 startoffset2;
	Vector3 startoffset3;
	Vector3 startoffset4;
	private Vector3 mouseposition;
	private Vector3 monsterposition;
	private Vector3 shootpointposition;
	private Vector3 shootpointposition2;
	public float arrowfiringrate;
	IEnumerator begin;
	// Use this for initialization
	void Start () {
		MULTIARROW.SetActive (false);
		// Each offset is camera minus object at start; Update subtracts it from the camera's
		// current position, so the object moves with the camera.
		startoffset1 = Camera.main.transform.position - MULTIARROW.transform.position;
		startoffset2 = Camera.main.transform.position - HB.transform.position;
		startoffset3 = Camera.main.transform.position - FB.transform.position;
		startoffset4 = Camera.main.transform.position - COINS.transform.position;

		if (File.Exists (Application.persistentDataPath + "/savegamedata14.dat")) 
		{
			BinaryFormatter bf1 = new BinaryFormatter ();
			FileStream file1 = File.Open (Application.persistentDataPath + "/savegamedata14.dat", FileMode.Open);
			playerdata data1 = (playerdata)bf1.Deserialize (file1);
			file1.Close ();
			arrowfiringrate = data1.arrowfiringrate;
		} 

	  else 
		{
			// With no save file the rate is 4, which with v = 3 in Begin gives a rate of 4/3 per
			// second, so one flight takes 0.75 seconds.
			arrowfiringrate = 4f;
		
		}


	}

	// Update is called once per frame
	void Update () {

		if (Input.GetMouseButtonDown (0) == true) 
		{
			MULTIARROW.SetActive (true);
			// begin is never cleared, so Begin starts only once and keeps running for the life of
			// this component.
			if (begin == null) {
				StartCoroutine (begin = Begin ());
			}
			AS.PlayOneShot (AS.clip);

			if (Camera.main.transform.position.x <= 2810294f) {
				// The step uses Time.timeScale rather than deltaTime, so it is 80000 units per
				// frame at a time scale of 1 and nothing when the time scale is 0.
				Camera.main.transform.Translate (Vector3.right * 8f * 10000f * Time.timeScale);

			}
		}

		mouseposition = new Vector3 (Camera.main.ScreenToWorldPoint (Input.mousePosition).x, Camera.main.ScreenToWorldPoint(
			                              Input.mousePosition).y, Camera.main.ScreenToWorldPoint (Input.mousePosition).z);

		shootpointposition = new Vector3 (MULTIARROW.transform.position.x, MULTIARROW.transform.position.y,MULTIARROW.transform.position.z);
		MULTIARROW.transform.position = Camera.main.transform.position - startoffset1;
		HB.transform.position=Camera.main.transform.position-startoffset2;
		FB.transform.position=Camera.main.transform.position-startoffset3;
		COINS.transform.position=Camera.main.transform.position-startoffset4;
	}

	IEnumerator Begin()
	{
		// pointA is read once, so every flight starts from where MULTIARROW was when Begin first
		// ran.
		Vector3 pointA = MULTIARROW.transform.position;
		while (true)
		{
			
			// mouseposition is a struct copied when each MoveObject call begins, so a flight aims
			// at the cursor as it was at launch.
			yield return StartCoroutine (MoveObject (MULTIARROW.transform, pointA, mouseposition, 3F));

		}
	}

	IEnumerator MoveObject(Transform transform,Vector3 pointc,Vector3 pointB,float v)
	{
		float i = 0.0f;
		float rate = arrowfiringrate  / v;


		while (i < 1.0f)
		{
			i += rate * Time.deltaTime;

			transform.position = Vector3.Lerp (pointc, pointB, i);

			yield return null;

		}
	}

	void OnMouseUp()
	{
		MULTIARROW.SetActive (false);
		// Moves the camera's x and y to the world point under the cursor and keeps its z.
		Camera.main.transform.position=new Vector3 (Camera.main.ScreenToWorldPoint (Input.mousePosition).x, Camera.main.ScreenToWorldPoint (Input.mousePosition).y, Camera.main.transform.position.z);
	}

	void OnMouseDrag()
	{
		MULTIARROW.SetActive (true);
		if (begin == null) {
			StartCoroutine (begin = Begin ());
		}
		AS.PlayOneShot (AS.clip);

		if ( Camera.main.transform.position.x<=2810294f )
		{
			Camera.main.transform.Translate (Vector3.right * 20000f * 10f * Time.timeScale);


		}
	}



}
