/*
 * Drives one enemy that advances on a target and can be knocked back and killed. Each frame Update
 * slides a slider handle toward its anchor and moves the enemy's Rigidbody toward target, at a
 * speed chosen by whichever stage scene is loaded. Trigger callbacks lower goblinmh on hits, and
 * goblinmh is also the x scale of the enemy's health bar. When it reaches zero the enemy is
 * destroyed after a second, and coins are added to the shared stonemonstermoving.count. Start must
 * run first, because it loads arrowstrength and seeds goblinmh from the bar's starting width.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
public class batmoving : MonoBehaviour {

	public static bool stopcoincount = true;

	private bool aimpoint = true;
	private bool animationpass = true;
	private bool guicheck = true;

	private  bool moving = true; 
	private bool monstercheck = true;
	private bool coincheck = true;
	public       float arrowstrength;

	public static int goblinmcount;
	private int monstercount;
	public Transform maingmhb;
	public Image gmhb;
	public float  goblinmh;

	public Transform monstertarget2;
	public static bool goblincheck = true;
	public Transform allmonsters;
	public Transform firearea;
	public Transform childfirearea;

	// Coins Values
	public Transform coins;
	public static int count;
 	public static int count2;
	public Text coinscount;
	public GUIStyle guis11;
	public GUIStyle guis22;

	//Mini Castle Health Values
	public Transform maincastlehealthbar;
	public Image castlehealthbar;
	public TextMesh castletext;
	public static bool movetotarget = true;
	public float castle1health;
	public float maxcastle1health;

	// Goblin Values
	private float hitpoint;
	private float maxhitpoint;
	public Image currenthealthbar;
	public Text text;

	public Transform monsters;
	public Text monsterkillcount;

	//Monster Big Health Bar
	public Image monsterhealth;

	private Animation anim;

	private Animation anim2;
	private Vector3 startoffset;
	public Transform maincamera;
	public Transform target;
	public Slider slider;
	public Transform slidertarget;


	public Transform arrow1;
	public Transform arrow2;

	void Start () {
		// The saved coin total goes into stonemonstermoving.count, the static counter that kills
		// add to, so every enemy in the scene shares it.
		if (File.Exists (Application.persistentDataPath + "/savegamedata10.dat")) {
			BinaryFormatter bf = new BinaryFormatter ();
			FileStream file = File.Open (Application.persistentDataPath + "/savegamedata10.dat", FileMode.Open);
			playerdata data = (playerdata)bf.Deserialize (file);
			file.Close ();
			stonemonstermoving.count = data.coinscount;
		}
		if (File.Exists (Application.persistentDataPath + "/savearrowstrength.dat")) {
			BinaryFormatter bf = new BinaryFormatter ();
			FileStream file = File.Open (Application.persistentDataPath + "/savearrowstrength.dat", FileMode.Open);
			playerdata data = (playerdata)bf.Deserialize (file);
			file.Close ();
			arrowstrength = data.arrowstrength;
		} else {
			// When no save exists each hit removes 1, so a bar that starts at scale 1 dies from a
			// single hit.
			arrowstrength = 1f;
		}
		coinscount.text = chaptergui.count2.ToString();
		maingmhb.gameObject.SetActive(false);
		// Health starts equal to the bar's width as set in the editor. Each hit shrinks that width
		// directly.
		goblinmh = this.gmhb.rectTransform.localScale.x;
		firearea.transform.gameObject.SetActive (false);
		childfirearea.transform.gameObject.SetActive (false);
		anim = GetComponent<Animation> ();
		// anim and anim2 both hold the same Animation component.
		anim2 =GetComponent<Animation> ();

		castletext.text = castlehealth3.castle1health.ToString ("0");
	}

	void  Update(){
		// The handle step is scaled by deltaTime, so it moves up to 13000 units per second.
		Vector3 position2 = Vector3.MoveTowards (slider.handleRect.transform.position, slidertarget.transform.position, 13000 * Time.deltaTime);
		slider.handleRect.gameObject.GetComponent<Rigidbody> ().MovePosition (position2);
		// Only the first loaded stage in this chain sets the speed, because each branch returns.
		// The step is multiplied by Time.timeScale, not deltaTime, so it is a distance per frame:
		// in stage25 at timeScale 1 the body moves up to 10500 units each frame. MoveTowards never
		// overshoots target.
		if (movetotarget) {
			if (SceneManager.GetSceneByName ("stage23").isLoaded) {
				Vector3 position = Vector3.MoveTowards (transform.position, target.position, 9000 * Time.timeScale);
				GetComponent<Rigidbody> ().MovePosition (position);
				return;
			}
		}
		if (movetotarget) {
			if (SceneManager.GetSceneByName ("stage24").isLoaded) {
				Vector3 position = Vector3.MoveTowards (transform.position, target.position, 10000 * Time.timeScale);
				GetComponent<Rigidbody> ().MovePosition (position);
				return;
			}
		}
		if (movetotarget) {
			if (SceneManager.GetSceneByName ("stage25").isLoaded) {
				Vector3 position = Vector3.MoveTowards (transform.position, target.position, 10500 * Time.timeScale);
				GetComponent<Rigidbody> ().MovePosition (position);
				return;
			}
		}
		if (movetotarget) {
			if (SceneManager.GetSceneByName ("stage26").isLoaded) {
				Vector3 position = Vector3.MoveTowards (transform.position, target.position, 11000 * Time.timeScale);
				GetComponent<Rigidbody> ().MovePosition (position);
				return;
			}
		}
		if (movetotarget) {
			if (SceneManager.GetSceneByName ("stage27").isLoaded) {
				Vector3 position = Vector3.MoveTowards (transform.position, target.position, 11500 * Time.timeScale);
				GetComponent<Rigidbody> ().MovePosition (position);
				return;
			}
		}
		if (movetotarget) {
			if (SceneManager.GetSceneByName ("stage28").isLoaded) {
				Vector3 position = Vector3.MoveTowards (transform.position, target.position, 12000 * Time.timeScale);
				GetComponent<Rigidbody> ().MovePosition (position);
				return;
			}
		}
		if (movetotarget) {
			if (SceneManager.GetSceneByName ("stage29").isLoaded) {
				Vector3 position = Vector3.MoveTowards (transform.position, target.position, 14000 * Time.timeScale);
				GetComponent<Rigidbody> ().MovePosition (position);
				return;
			}
		}
		if (movetotarget) {
			if (SceneManager.GetSceneByName ("stage30").isLoaded) {
				Vector3 position = Vector3.MoveTowards (transform.position, target.position, 17000 * Time.timeScale);
				GetComponent<Rigidbody> ().MovePosition (position);
				return;
			}

		}

		// Used when none of stage23 to stage30 is loaded.
		if (movetotarget) {
			Vector3 position = Vector3.MoveTowards (transform.position, target.position, 7000 * Time.timeScale);
		GetComponent<Rigidbody> ().MovePosition (position);
	}
	}

	IEnumerator enablegoblin(){
		yield return new WaitForSeconds (30f);
		Vector3 position2 = Vector3.MoveTowards (transform.position, target.position, 8000);
		GetComponent<Rigidbody> ().MovePosition (position2);

	}
	IEnumerator endpos(){
		yield return new WaitForSeconds (90f);
		moving = false;

	}
	void OnTriggerEnter(Collider other){
		// The sound plays for any trigger, even one that does no damage.
		GetComponent<AudioSource> ().PlayOneShot (GetComponent<AudioSource> ().clip);
		if (other.gameObject.CompareTag ("player")) {
          goblinmh -= arrowstrength;
			this.gmhb.rectTransform.localScale = new Vector3(goblinmh,
				this.gmhb.rectTransform.localScale.y, this.gmhb.rectTransform.localScale.z );
			maingmhb.gameObject.SetActive (true);
			// Pushes the enemy 2000 units along its local back axis, away from its advance.
			transform.Translate (Vector3.back * 2000 * Time.timeScale);
		}else if(other.gameObject.CompareTag ("crymagic")){
			goblinmh -= arrowstrength;
			this.gmhb.rectTransform.localScale = new Vector3(goblinmh,
				this.gmhb.rectTransform.localScale.y, this.gmhb.rectTransform.localScale.z );
			maingmhb.gameObject.SetActive (true);
			transform.Translate (Vector3.back * 2000 * Time.timeScale);
		}
      // This check runs after any trigger contact, not only a damaging one. The value is clamped
      // to 0 so the bar never gets a negative scale.
      if (goblinmh <= 0) {
			goblinmh = 0;
			this.gmhb.rectTransform.localScale = new Vector3 (goblinmh,
				this.gmhb.rectTransform.localScale.y, this.gmhb.rectTransform.localScale.z);
			animationpass=false;
			Destroy (gameObject, 1f);
			// coincheck makes the 3 coins count once. Further hits during the one-second delay
			// before Destroy add nothing.
			if (coincheck)
				stonemonstermoving.count +=3;
			coincheck = false;
			coinscount.text = stonemonstermoving.count.ToString ();
		}
	}
	private  void OnTriggerExit(Collider other){
		maingmhb.gameObject.SetActive (false);
	}
	void  OnTriggerStay(Collider other){

		// Drains 0.01 every physics step while the enemy stays inside the fire area, and pushes it
		// back 70 units per step at timeScale 1.
		if (other.gameObject.CompareTag ("firearea")) {
			goblinmh -= 0.01f;
			this.gmhb.rectTransform.localScale = new Vector3(goblinmh,
				this.gmhb.rectTransform.localScale.y, this.gmhb.rectTransform.localScale.z );
			maingmhb.gameObject.SetActive (true);
			transform.Translate (Vector3.back * 70 * Time.timeScale);
		}
      // A death caused only by the fire area destroys the enemy but adds no coins here.
      if (goblinmh <= 0) {
			goblinmh = 0;
			this.gmhb.rectTransform.localScale = new Vector3 (goblinmh,
				this.gmhb.rectTransform.localScale.y, this.gmhb.rectTransform.localScale.z);
			animationpass=false;
			Destroy (gameObject, 1f);
		}
	}
	IEnumerator destroyobj(){
		
		yield return new WaitForSeconds (3);

		}
	/// <summary>
	/// Health is clamped at 0. The death animation then has 3 seconds to play before the object is
	/// removed.
	/// </summary>
	void takedamage(float damage){
		hitpoint -= damage;
		if (hitpoint <= 0) {
			hitpoint = 0;
			anim.Play ("death1");

			DestroyObject (gameObject, 3f);

		}

		// The bar's x scale is the fraction of health left, so half health gives 0.5.
		float calc_health = hitpoint / maxhitpoint; 
		currenthealthbar.rectTransform.localScale = new Vector3 (calc_health, 1f, 1f);

		// The label shows that fraction times 30, so 0.5 displays as 15.
		text.text = (calc_health*30).ToString("0");
	}
	void healdamage(float heal){
		hitpoint += heal;
		// Healing is capped at maxhitpoint, so the ratio never goes above 1.
		if (hitpoint > maxhitpoint) {
			hitpoint = maxhitpoint;
		}

		float calc_health = hitpoint / maxhitpoint; 
		currenthealthbar.rectTransform.localScale = new Vector3 (calc_health, 1f, 1f);

		// This label scales the fraction by 1000, so full health shows 1000.
		text.text = (calc_health*1000).ToString("0");
	}
}
