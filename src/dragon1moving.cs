/*
 * Moves an enemy toward a target at a speed set by whichever stage scene is loaded. Its health is
 * the x scale of a bar image: it drops on tagged trigger hits and while the enemy stays in a fire
 * area, and when health reaches zero the enemy awards coins once. Start loads the shared coin
 * total and arrow strength from binary save files, hides the bar and the fire areas, and shows
 * castle health read from castlehealth3. Because health starts from the image's scale, a bar scale
 * of 1 with the default strength of 0.5 dies on the second hit.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class dragon1moving : MonoBehaviour
{
	private bool aimpoint = true;

	public static bool stopcoincount = true;

	public static bool stonecheck = true;

	public static bool movetotarget = true;

	public static bool monstercheck = true;

	public static int stonemonscount;

	public float arrowstrength;

	private bool animationpass = true;

	private bool guicheck = true;

	private bool coincheck = true;

	public Transform mainsmhb;

	public Image smhb;

	/// <summary>
	/// Current health. It always equals the bar's x scale and is taken from the image in Start.
	/// </summary>
	public float stonemh;

	public float maxstonemh;

	public Transform monstertarget2;

	public Transform allmonsters;

	public Transform firearea;

	public Transform childfirearea;

	public Transform coins;

	public static int count;

	public static int count2;

	public Text coinscount;

	public GUIStyle guis11;

	public GUIStyle guis22;

	public Transform castle1;

	public Transform maincastlehealthbar;

	public Image castlehealthbar;

	public TextMesh castletext;

	public float castle1health;

	public float maxcastle1health;

	private float hitpoint;

	private float maxhitpoint;

	public Image currenthealthbar;

	public Text text;

	public Transform monsters;

	public Text monsterkillcount;

	public static int monstercount;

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

	/// <summary>
	/// While true, Update pushes the slider handle toward slidertarget; endpos clears it after 90
	/// s.
	/// </summary>
	private bool moving = true;

	private void Start()
	{
		// The loaded coin total goes into stonemonstermoving.count, which other scripts share, but
		// the label shows chaptergui.count2.
		if (File.Exists(Application.persistentDataPath + "/savegamedata10.dat"))
		{
			BinaryFormatter bf = new BinaryFormatter();
			FileStream file = File.Open(Application.persistentDataPath + "/savegamedata10.dat", FileMode.Open);
			playerdata data = (playerdata)bf.Deserialize(file);
			file.Close();
			stonemonstermoving.count = data.coinscount;
		}
		if (File.Exists(Application.persistentDataPath + "/savearrowstrength.dat"))
		{
			BinaryFormatter bf = new BinaryFormatter();
			FileStream file = File.Open(Application.persistentDataPath + "/savearrowstrength.dat", FileMode.Open);
			playerdata data = (playerdata)bf.Deserialize(file);
			file.Close();
			arrowstrength = data.arrowstrength;
		}
		else
		{
			arrowstrength = 0.5f;
		}
		// Counts the monsters parent's children, refreshed every Update as monsters are destroyed.
		monstercount = monsters.transform.childCount;
		coinscount.text = chaptergui.count2.ToString();
		mainsmhb.gameObject.SetActive(false);
		stonemh = smhb.rectTransform.localScale.x;
		firearea.transform.gameObject.SetActive(false);
		childfirearea.transform.gameObject.SetActive(false);
		anim = GetComponent<Animation>();
		anim2 = GetComponent<Animation>();
		castletext.text = castlehealth3.castle1health.ToString("0");
	}

	private void Update()
	{
		monstercount = monsters.transform.childCount;
		// Re-disabled every frame so the user cannot drag the slider; the handle moves only
		// through its Rigidbody.
		slider.enabled = false;
		if (moving)
		{
			// MoveTowards caps each step at speed × deltaTime and never overshoots the target.
			Vector3 position = Vector3.MoveTowards(slider.handleRect.transform.position, slidertarget.position, 13000f * Time.deltaTime);
			slider.handleRect.gameObject.GetComponent<Rigidbody>().MovePosition(position);
		}
		// The first loaded scene in this chain decides the speed. Day1 and Day2 use stage20's
		// speed, and if none of these scenes is loaded the enemy does not move.
		if (SceneManager.GetSceneByName("stage11").isLoaded)
		{
			Vector3 position = Vector3.MoveTowards(transform.position, target.position, 120000f * Time.deltaTime);
			transform.GetComponent<Rigidbody>().MovePosition(position);
		}
		else if (SceneManager.GetSceneByName("stage12").isLoaded)
		{
			Vector3 position = Vector3.MoveTowards(transform.position, target.position, 130000f * Time.deltaTime);
			transform.GetComponent<Rigidbody>().MovePosition(position);
		}
		else if (SceneManager.GetSceneByName("stage13").isLoaded)
		{
			Vector3 position = Vector3.MoveTowards(transform.position, target.position, 140000f * Time.deltaTime);
			transform.GetComponent<Rigidbody>().MovePosition(position);
		}
		else if (SceneManager.GetSceneByName("stage14").isLoaded)
		{
			Vector3 position = Vector3.MoveTowards(transform.position, target.position, 160000f * Time.deltaTime);
			transform.GetComponent<Rigidbody>().MovePosition(position);
		}
		else if (SceneManager.GetSceneByName("stage15").isLoaded)
		{
			Vector3 position = Vector3.MoveTowards(transform.position, target.position, 190000f * Time.deltaTime);
			transform.GetComponent<Rigidbody>().MovePosition(position);
		}
		else if (SceneManager.GetSceneByName("stage16").isLoaded)
		{
			Vector3 position = Vector3.MoveTowards(transform.position, target.position, 200000f * Time.deltaTime);
			transform.GetComponent<Rigidbody>().MovePosition(position);
		}
		else if (SceneManager.GetSceneByName("stage17").isLoaded)
		{
			Vector3 position = Vector3.MoveTowards(transform.position, target.position, 205000f * Time.deltaTime);
			transform.GetComponent<Rigidbody>().MovePosition(position);
		}
		else if (SceneManager.GetSceneByName("stage18").isLoaded)
		{
			Vector3 position = Vector3.MoveTowards(transform.position, target.position, 206000f * Time.deltaTime);
			transform.GetComponent<Rigidbody>().MovePosition(position);
		}
		else if (SceneManager.GetSceneByName("stage19").isLoaded)
		{
			Vector3 position = Vector3.MoveTowards(transform.position, target.position, 210000f * Time.deltaTime);
			transform.GetComponent<Rigidbody>().MovePosition(position);
		}
		else if (SceneManager.GetSceneByName("stage20").isLoaded)
		{
			Vector3 position = Vector3.MoveTowards(transform.position, target.position, 215000f * Time.deltaTime);
			transform.GetComponent<Rigidbody>().MovePosition(position);
		}
		else if (SceneManager.GetSceneByName("Day1").isLoaded)
		{
			Vector3 position = Vector3.MoveTowards(transform.position, target.position, 215000f * Time.deltaTime);
			transform.GetComponent<Rigidbody>().MovePosition(position);
		}
		else if (SceneManager.GetSceneByName("Day2").isLoaded)
		{
			Vector3 position = Vector3.MoveTowards(transform.position, target.position, 215000f * Time.deltaTime);
			transform.GetComponent<Rigidbody>().MovePosition(position);
		}
	}

	private IEnumerator endpos()
	{
		yield return new WaitForSeconds(90f);
		moving = false;
	}

	private void OnTriggerEnter(Collider other)
	{
		// Plays the clip on every trigger entry, whatever the other collider's tag.
		GetComponent<AudioSource>().PlayOneShot(GetComponent<AudioSource>().clip);
		if (other.gameObject.CompareTag("player") || other.gameObject.CompareTag("crymagic"))
		{
			// Each hit subtracts arrowstrength, shows the bar and knocks the enemy back 2000 ×
			// timeScale along its local back.
			stonemh -= arrowstrength;
			smhb.rectTransform.localScale = new Vector3(stonemh, smhb.rectTransform.localScale.y, smhb.rectTransform.localScale.z);
			mainsmhb.gameObject.SetActive(true);
			transform.Translate(Vector3.back * 2000f * Time.timeScale);
		}
		// Checked on every entry. coincheck grants the 4 coins only once, even if more triggers
		// arrive during the 1 s before destruction.
		if (stonemh <= 0f)
		{
			stonemh = 0f;
			smhb.rectTransform.localScale = new Vector3(stonemh, smhb.rectTransform.localScale.y, smhb.rectTransform.localScale.z);
			Destroy(gameObject, 1f);
			if (coincheck)
			{
				stonemonstermoving.count += 4;
			}
			coincheck = false;
			coinscount.text = stonemonstermoving.count.ToString();
		}
	}

	private void OnTriggerExit(Collider other)
	{
		// Hides the bar when any collider leaves.
		mainsmhb.gameObject.SetActive(false);
	}

	private void OnTriggerStay(Collider other)
	{
		// Runs every physics step while the enemy is in the fire area, costing 0.01 health per
		// step with a small knockback. A death here awards no coins.
		if (other.gameObject.CompareTag("firearea"))
		{
			stonemh -= 0.01f;
			smhb.rectTransform.localScale = new Vector3(stonemh, smhb.rectTransform.localScale.y, smhb.rectTransform.localScale.z);
			mainsmhb.gameObject.SetActive(true);
			transform.Translate(Vector3.back * 70f * Time.timeScale);
		}
		if (stonemh <= 0f)
		{
			stonemh = 0f;
			smhb.rectTransform.localScale = new Vector3(stonemh, smhb.rectTransform.localScale.y, smhb.rectTransform.localScale.z);
			Destroy(gameObject, 1f);
		}
	}

	private IEnumerator destroyobj()
	{
		yield return new WaitForSeconds(3f);
	}

	/// <summary>
	/// Subtracts damage and clamps at 0; at 0 it plays death1 and destroys the enemy after 3 s.
	/// e.g. 50 of 100 scales the bar to 0.5 and shows "15".
	/// </summary>
	private void takedamage(float damage)
	{
		hitpoint -= damage;
		if (hitpoint <= 0f)
		{
			hitpoint = 0f;
			anim.Play("death1");
			DestroyObject(gameObject, 3f);
		}
		float calc_health = hitpoint / maxhitpoint;
		currenthealthbar.rectTransform.localScale = new Vector3(calc_health, 1f, 1f);
		text.text = (calc_health * 30f).ToString("0");
	}

	/// <summary>
	/// Clamps at maxhitpoint. e.g. a fraction of 0.5 shows "500", because this label scales by 1000
	/// rather than 30.
	/// </summary>
	private void healdamage(float heal)
	{
		hitpoint += heal;
		if (hitpoint > maxhitpoint)
		{
			hitpoint = maxhitpoint;
		}
		float calc_health = hitpoint / maxhitpoint;
		currenthealthbar.rectTransform.localScale = new Vector3(calc_health, 1f, 1f);
		text.text = (calc_health * 1000f).ToString("0");
	}
}
