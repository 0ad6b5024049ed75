/*
 * Handles aiming and firing from the castle crossbow at an enemy and tracks that enemy's shared
 * health. Start finds scene objects by their absolute hierarchy paths and records their offsets
 * from the camera. It then reads saved upgrades (firing rate, strength, multi-arrow count,
 * crossbow choice) from binary files in persistentDataPath and applies them. In Update, touch
 * input rotates the crossbows and the arrow toward the pointer, while a looping coroutine flies
 * the arrow from its start point to the pointer. Hits from clicks and the fire area lower the
 * static smhb2.stonemhealth, and this object is destroyed once that reaches zero. Static flags
 * such as movemouse and batdestroy let other code switch these behaviours off.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
public class battrigger : MonoBehaviour {

	public GameObject arrowsource;

	private GameObject maincastlehealthbar;
	private GameObject firebutton;
	private GameObject coins;

	private Vector3 startoffset1;
	private Vector3 startoffset2;
	private Vector3 startoffset3;
	private Vector3 startoffset4;
	private Vector3 startoffset5;
	private Vector3 startoffset6;
	public int savecrossbow;
	public int mavalue;
	private GameObject thirdarrow;
	private GameObject fortharrow;
	private GameObject fiftharrow;
	/// <summary>
	/// This is static, so one switch turns destruction on or off for every instance at once.
	/// </summary>
	public static bool batdestroy=true;
	public static bool movemouse=true;
	public static bool movearrow = true;
	public static bool checkmu = true;
	private GameObject crossbow;
	private GameObject crossbow2;

	private Vector3 crossbowpointposition2;
	private Vector3 crossbowpointposition3;
	private Vector3 monsterposition;
	private Touch mytouch;
	private Transform mainhelthbar;

	//Arrows Values
	private GameObject arrow1;
	public  float arrowfiringrate;
	public  float arrowstrength;
	private GameObject firearea;
	private GameObject childfirearea;

	//Coins Values
	public static int count;
	private GameObject coinscount;

	//Mini Castle Health Values
	private GameObject castletext;

	private Vector3 mouseposition;
	private Vector3 shootpointposition;
	private Vector3 shootpointposition2;
	private Vector3 startoffset;
	/// <summary>
	/// Holds the running firing loop so Dragonmonsters starts it only once. It is never set back to
	/// null.
	/// </summary>
	private IEnumerator begin;
	// Use this for initialization
	void Start () {

		// Every path must exist in the scene. A missing object leaves a null reference that fails
		// later, in Update or when the upgrades are applied.
		arrow1 = GameObject.Find ("/castle1_vectorized/maincrossbow1/multiarrows");
		crossbow = GameObject.Find("/castle1_vectorized/maincrossbow1/crossbow1/crossbow1_root");
		crossbow2 = GameObject.Find("/castle1_vectorized/maincrossbow1/crossbow1/crossbow2");
		coinscount = GameObject.Find ("/coins/coincount");
		castletext = GameObject.Find("/castle1_vectorized/castle health/castle health2/castletext");
		firearea = GameObject.Find("/circle area/mainfirearea");
		childfirearea = GameObject.Find("/circle area/mainchildfirearea");
		thirdarrow = GameObject.Find("/castle1_vectorized/maincrossbow1/multiarrows/windarrow7_vectorized (2)");
		fortharrow = GameObject.Find("/castle1_vectorized/maincrossbow1/multiarrows/windarrow7_vectorized (3)");
		fiftharrow = GameObject.Find("/castle1_vectorized/maincrossbow1/multiarrows/windarrow7_vectorized (4)");
		maincastlehealthbar = GameObject.Find ("/castle1_vectorized/castle health");
		firebutton = GameObject.Find ("/circle area/fire1");
		coins = GameObject.Find ("/coins");
		mainhelthbar = transform.Find("batmhb");
		// Arrows Values
		arrow1.transform.gameObject.SetActive(false);
		// Captured while the arrow still sits at its scene position, before Update starts moving
		// it.
		startoffset = Camera.main.transform.position - arrow1.transform.position;

		//Offset from Camera to Coins, Health Bar , Arrows
		startoffset1 = Camera.main.transform.position - maincastlehealthbar.transform.position;
		startoffset2 = Camera.main.transform.position - coins.transform.position;
		startoffset3 = Camera.main.transform.position - firebutton.transform.position;

		// Arrow Firing Rate
		if (File.Exists (Application.persistentDataPath + "/savegamedata14.dat")) {
			BinaryFormatter bf = new BinaryFormatter ();
			FileStream file = File.Open (Application.persistentDataPath + "/savegamedata14.dat", FileMode.Open);
			playerdata data = (playerdata)bf.Deserialize (file);
			file.Close ();
			arrowfiringrate = data.arrowfiringrate;
		} else {
			// When no save exists, firing rate 4 gives an arrow flight of 0.75 seconds (see
			// MoveObject).
			arrowfiringrate = 4;
		}
		// Arrow Strength
		if (File.Exists (Application.persistentDataPath + "/savearrowstrength.dat")) {
			BinaryFormatter bf = new BinaryFormatter ();
			FileStream file = File.Open (Application.persistentDataPath + "/savearrowstrength.dat", FileMode.Open);
			playerdata data = (playerdata)bf.Deserialize (file);
			file.Close ();
			arrowstrength =data.arrowstrength;
		} else {
			arrowstrength =0.5f;
		}
		// Arrow Multiplicity
		if (File.Exists (Application.persistentDataPath + "/savemultiarrowsvalue.dat")) {
			BinaryFormatter bf = new BinaryFormatter ();
			FileStream file = File.Open (Application.persistentDataPath + "/savemultiarrowsvalue.dat", FileMode.Open);
			playerdata data = (playerdata)bf.Deserialize (file);
			file.Close ();
			// With no save file, mavalue keeps whatever value the inspector gave it.
			mavalue = data.mavalue;
		}
		// The multi-arrow level shows extra arrows cumulatively: 1 shows the third, 2 adds the
		// fourth, 3 adds the fifth. Any other value hides all three.
		if (mavalue == 1) {
			thirdarrow.SetActive (true);
			fortharrow.SetActive(false);
			fiftharrow.SetActive(false);
		} else if (mavalue == 2) {
			thirdarrow.SetActive (true);
			fortharrow.SetActive(true);
			fiftharrow.SetActive(false);
		} else if (mavalue == 3) {
			thirdarrow.SetActive (true);
			fortharrow.SetActive(true);
			fiftharrow.SetActive(true);
		} else {
			thirdarrow.SetActive (false);
			fortharrow.SetActive(false);
			fiftharrow.SetActive(false);
		}




		if (File.Exists (Application.persistentDataPath + "/savegamedata13.dat")) {
			BinaryFormatter bf = new BinaryFormatter ();
			FileStream file = File.Open (Application.persistentDataPath + "/savegamedata13.dat", FileMode.Open);
			playerdata data = (playerdata)bf.Deserialize (file);
			file.Close ();
			savecrossbow = data.savecrossbow;
		}
		// Only a value of 2 selects crossbow2. Every other value, including no save, uses the
		// first crossbow.
		if (savecrossbow == 1 ) {
			crossbow.gameObject.SetActive (true);
			crossbow2.gameObject.SetActive (false);
			}else if (savecrossbow == 2 ) {
			crossbow.gameObject.SetActive (false);
			crossbow2.gameObject.SetActive (true);
		}else{
			crossbow.gameObject.SetActive (true);
			crossbow2.gameObject.SetActive (false);
		}
		// Circle Area
				firearea.transform.gameObject.SetActive (false);
				childfirearea.transform.gameObject.SetActive (false);
		// Castle Text
				castletext.GetComponent<TextMesh> ().text = castlehealth3.castle1health.ToString ("0");
	}

	void  Update(){
		// Arrow Fire Animation Look At
		if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) {
			if (movemouse) {
			
				arrow1.transform.gameObject.SetActive (true);
				Dragonmonsters ();
				arrowsource.GetComponent<AudioSource>().PlayOneShot (arrowsource.GetComponent<AudioSource>().clip);
			}
		
		}
// Mouse position using camera
		mouseposition = new Vector3 ((Camera.main.ScreenToWorldPoint (Input.mousePosition)).x, (Camera.main.ScreenToWorldPoint (Input.mousePosition)).y, (Camera.main.ScreenToWorldPoint (Input.mousePosition)).z);

// Arrow, bat and crossbow positions
		shootpointposition = new Vector3 (arrow1.transform.position.x, arrow1.transform.position.y, arrow1.transform.position.z);
		monsterposition = transform.position;
		crossbowpointposition2 = new Vector3 (crossbow.transform.position.x, crossbow.transform.position.y, crossbow.transform.position.z);
		crossbowpointposition3 = new Vector3 (crossbow2.transform.position.x, crossbow2.transform.position.y, crossbow2.transform.position.z);

// Keep health bar, coins and fire button at their camera offsets
				maincastlehealthbar.transform.position = Camera.main.transform.position - startoffset1;
				coins.transform.position = Camera.main.transform.position - startoffset2;
				firebutton.transform.position = Camera.main.transform.position - startoffset3;
				// The arrow is snapped back to the crossbow each frame. The firing coroutine
				// resumes after Update, so on frames when it is running its lerped position is the
				// one that ends up rendered.
				arrow1.transform.position = crossbow.transform.position;

// Using Raycast hit the point by clicking the mouse
		RaycastHit rch2;
				// Clicking any collider tagged monster2 costs the shared health one arrowstrength,
				// for example 0.5 with no save.
				if (Input.GetMouseButtonDown (0) && Physics.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out rch2)) {
            if (rch2.transform.gameObject.CompareTag ("monster2")) {
						smhb2.stonemhealth -= arrowstrength;
				}
			}
// Health Bar of monster 
		if (smhb2.stonemhealth <= 0) {
			if (batdestroy) {
				Destroy (gameObject);
			}

			stonemonstermoving.count ++;
			coinscount.GetComponent<Text> ().text = stonemonstermoving.count.ToString ();
		}
					}

	private void Dragonmonsters() {
		if (movemouse) {
            // Arrow Speed
			if (movearrow && begin == null) {
				StartCoroutine (begin = Begin ());
			}

			arrow1.gameObject.SetActive (true);
			Camera.main.transform.Translate(Vector3.zero *  Time.timeScale);
			// Mouse position using camera
			mouseposition = new Vector3 ((Camera.main.ScreenToWorldPoint (Input.mousePosition)).x, (Camera.main.ScreenToWorldPoint (Input.mousePosition)).y, (Camera.main.ScreenToWorldPoint (Input.mousePosition)).z);

			// Rotation of Arrows
			shootpointposition = new Vector3 (arrow1.transform.position.x, arrow1.transform.position.y, arrow1.transform.position.z);
			crossbowpointposition2 = new Vector3 (crossbow.transform.position.x, crossbow.transform.position.y, crossbow.transform.position.z);
			crossbowpointposition3 = new Vector3 (crossbow2.transform.position.x, crossbow2.transform.position.y, crossbow2.transform.position.z);
			Vector3 rotationpoint1 = mouseposition - crossbowpointposition3;
			Vector3 rotationpoint = mouseposition - crossbowpointposition2;


			// Crossbow Arrow With Point to Mouse Rotation 
			crossbow.transform.rotation = Quaternion.FromToRotation (Vector3.right, rotationpoint);
			crossbow2.transform.rotation = Quaternion.FromToRotation (Vector3.right, rotationpoint1);

			// arrows Rotaion looked At
			Quaternion newRotation = Quaternion.LookRotation (mouseposition - shootpointposition);
			// Lerp clamps its factor to 1, so whenever timeScale is at least 0.2 the arrow snaps
			// straight to face the pointer.
			arrow1.transform.rotation = Quaternion.Lerp (arrow1.transform.rotation, newRotation, 5*Time.timeScale );
		}
	}
	IEnumerator Begin() {
		// The start point is captured once, so every flight starts from where the arrow was when
		// the loop began.
		Vector3 pointA = arrow1.transform.position;

		while (true) {
			// The pointer position is passed by value, so each flight aims where the pointer was
			// when that flight began.
			yield return StartCoroutine(MoveObject(arrow1.transform, pointA, mouseposition, 3f));
		}
	}

	IEnumerator MoveObject(Transform transform, Vector3 pointc,Vector3 pointB, float v) {
		float i = 0.0f;
		// Progress grows by rate per second. With firing rate 4 and v of 3, rate is about 1.33, so
		// i reaches 1 after about 0.75 seconds.
		float rate = arrowfiringrate/ v;
		while (i < 1.0f) {
			i += rate * Time.deltaTime;
			// On the last step i may pass 1, but Vector3.Lerp clamps it, so the arrow ends exactly
			// on pointB.
			transform.position = Vector3.Lerp(pointc, pointB, i);
			yield return null;
		}
	}

	void  OnTriggerStay(Collider other){
		if (other.gameObject.CompareTag ("firearea")) {
			// While this object stays inside the fire area, the shared health loses 0.01 every
			// physics step.
			smhb2.stonemhealth-= 0.01f;
		} 
		if (smhb2.stonemhealth <= 0 && batdestroy ){

				Destroy (gameObject);

		}
	}
	void OnMouseDown(){

		if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) {
			if  (movemouse) {
				
				arrow1.transform.gameObject.SetActive (true);
				Dragonmonsters ();
				// This clears the static movemouse flag on the directions class, not this class's
				// own flag.
				directions.movemouse = false;
			}
		}

	}
	void OnMouseDrag(){
		// Aiming continues only while the first touch is actually moving.
		if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Moved) {
			if (movemouse) {
				arrow1.transform.gameObject.SetActive (true);
				Dragonmonsters ();
				directions.movemouse = false;
			}
		}
	}
	void OnMouseUp(){
		arrow1.gameObject.SetActive(false);
		if (checkmu) {
			// The camera jumps so its x and y match the world point under the pointer, and keeps
			// its own depth.
			Camera.main.transform.position = new Vector3 ((Camera.main.ScreenToWorldPoint (Input.mousePosition)).x, (Camera.main.ScreenToWorldPoint (Input.mousePosition)).y, Camera.main.transform.position.z);
		}

	}
}
