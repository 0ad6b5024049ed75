/*
 * Runs a stage scene's boss movement and its stage-clear screen. Awake stores the instance in the
 * static control field. Start restores castle health from a binary save, picks up the boss
 * animation components for stage10 and stage20, and makes a first movement step. Each Update
 * pushes the bosses toward their targets while the monsters container holds the set child count,
 * starts timed coroutine chains whose boolean latches switch movement and animation, and rewrites
 * a coin-count save file. OnGUI watches the same container and, once it is empty, plays the win
 * sound once, sets the time scale to zero and draws a cleared overlay; on a click it appends
 * progress as JSON and loads the matching menu scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class cdcm : MonoBehaviour 
{
	/// <summary>
	/// Filled in Start with an object found by the "Untagged" tag. Its Rigidbody is switched to
	/// discrete collision detection there.
	/// </summary>
	GameObject objs;
	public GameObject yourhand;
	/// <summary>
	/// Progress record written with JsonUtility. Each clear block sets only the field for its own
	/// scene, such as savestage3 = "3" or saveDay1 = "Day1". Every other field is written with
	/// whatever value this instance already holds.
	/// </summary>
	public Gamedata maingamedata;
	public string[] savestage11;
	public bool guisselected1 = true;
	/// <summary>
	/// While true, Update starts a beginmove coroutine on every frame. It becomes false once Update
	/// sees firstutorial.selected true after at least 50 Update calls, and from then on no more
	/// beginmove coroutines start.
	/// </summary>
	public bool movecamera = true;
	public bool warningcheck = true;
	public bool mousep= true;
	public bool stagecheck = true;
	Touch mytouch;
	/// <summary>
	/// Assigned in Awake, so other scripts can reach this component through the class without a
	/// scene lookup. If two instances are awake in loaded scenes, the one that woke last is the one
	/// held here.
	/// </summary>
	public static cdcm control;
	public playerdatabase itemdb;
	string path;
	int jsonint;
	public int i;
	/// <summary>
	/// Set to 0 in Start and raised by one on each OnGUI call. Unity calls OnGUI once per GUI
	/// event, so y can grow by more than one per frame.
	/// </summary>
	public int y = 0;
	public Transform monstertarget2;
	public Transform castle1;
	public TextMesh castletext;
	GameObject newmonsters;
	/// <summary>
	/// Its child count drives the whole script. Zero children means the stage is cleared and OnGUI
	/// shows the overlay. One child in stage10 or stage20, or two in Day1 or Day2, starts the boss
	/// movement in Start and Update.
	/// </summary>
	public Transform monsters;
	public Transform arrow1;
	public Button fireball;
	Animation blued1;
	Animation blued2;
	/// <summary>
	/// Moved and animated only when stage10 is loaded. Start sets it to null when none of stage10,
	/// stage20, Day1 or Day2 is loaded.
	/// </summary>
	public Transform finalbossstage10;
	public Transform finalbosstarget;
	public Transform bluedragonstage20;
	/// <summary>
	/// Moved together with bluedragonstage20. The stage20 and Day branches both dereference both
	/// dragons, so each of these two fields must be assigned in any of those scenes.
	/// </summary>
	public Transform bluedragonday1;
	public Transform bluedragontarget;
	Animation finalboosstage10anim;
	/// <summary>
	/// One-way latches. The coroutines set animationpass, animpass2, animpass3 and animpass4 to
	/// false after their waits, and nothing here sets them back to true, so each phase runs once
	/// per scene load. animpass5 is only read in this class.
	/// </summary>
	public bool animationpass = true;
	public bool animpass2 = true;
	public bool animpass3 = true;
	public bool animpass4 = true;
	public bool animpass5 = true;
	Animator bluedragonstage20anim;
	/// <summary>
	/// Played once per scene, on the first OnGUI call that finds the monsters container empty.
	/// winsoundpass then blocks any replay.
	/// </summary>
	public AudioSource winsound;
	/// <summary>
	/// guis1 styles the "Stage Cleared" label and guis2 styles the continue button in every clear
	/// block.
	/// </summary>
	public GUIStyle guis1;
	public GUIStyle guis2;
	public GUIStyle guis11;
	public GUIStyle guis22;
	public GUIStyle guis111;
	public GUIStyle guis222;
	/// <summary>
	/// Counts Update calls. Clearing the camera flag waits until this reaches 50.
	/// </summary>
	int x = 0;
	/// <summary>
	/// Starts true and is cleared right after the win sound plays, so the sound fires once per
	/// scene load.
	/// </summary>
	bool winsoundpass = true;
	public static string stage1end;
	public static string stage2end;
	public static int stage3end;
	public static int stage4end;
	public static int stage5end;
	public static int stage6end;
	public static int stage7end;
	public static int stage8end;
	public static int stage9end;
	public static int stage10end;
	public static int stage11end;
	public static int stage12end;
	public static int stage13end;
	public static int stage14end;
	public static int stage15end;
	public static int stage16end;
	public static int stage17end;
	public static int stage18end;
	public static int stage19end;
	public static int stage20end;
	public static int stage21end;
	public static int stage22end;
	public static int stage23end;
	public static int stage24end;
	public static int stage25end;
	public static int stage26end;
	public static int stage27end;
	public static int stage28end;
	public static int stage29end;
	public static int stage30end;
	public static int count2;
	public static int coinscount;
	public static int coinscount2;
	Vector3 mouseposition;
	public Text maincoinscount;
	public Transform slider;
	public Transform maincastlehealthbar;
	public Transform coins;
	public Transform firearea;
	public float maincastlehealth;
	/// <summary>
	/// Offset from the monsters container to this object, taken at the end of Start.
	/// </summary>
	public Vector3 startoffset3;

	// Use this for initialization
	void Start ()
	{
		// The found object must carry a Rigidbody. If GetComponent returns null, the next line
		// throws and the rest of Start is skipped, including the save load and the boss setup.
		objs = GameObject.FindGameObjectWithTag ("Untagged");
		objs.GetComponent<Rigidbody> ().collisionDetectionMode = CollisionDetectionMode.Discrete;
		y = 0;

		// The animation handles are fetched only in their own boss scene, so finalboosstage10anim
		// stays null in other scenes. The branches that play clips must therefore keep the same
		// scene checks.
		if (SceneManager.GetSceneByName ("stage10").isLoaded) 
		{
			finalboosstage10anim = finalbossstage10.GetComponent<Animation> ();

		}
		if (SceneManager.GetSceneByName ("stage20").isLoaded) 
		{
			bluedragonstage20anim = bluedragonstage20.GetComponent<Animator> ();
		}

		// Castle health is restored only when the binary save exists. With no file,
		// castlehealth3.castle1health keeps whatever value it already had.
		if (File.Exists (Application.persistentDataPath + "/savegamedata11.dat")) 
		{
			BinaryFormatter bf = new BinaryFormatter ();
			FileStream file = File.Open (Application.persistentDataPath + "/savegamedata11.dat", FileMode.Open);
			// The cast requires that the file holds a serialized playerdata object. Only its
			// castlehelth field is used here.
			playerdata data = (playerdata)bf.Deserialize (file);
			file.Close ();
			castlehealth3.castle1health = data.castlehelth;

		}

		// This repeats Update's stage10 branch so the boss takes its first step on the opening
		// frame. MoveTowards never passes the target. At a deltaTime of 0.02 the step limit is
		// 400000 × 0.02 = 8000 units, so any target nearer than that is reached in one call.
		if (monsters.transform.childCount == 1 && SceneManager.GetSceneByName ("stage10").isLoaded) {
			Vector3 scalb1 = Vector3.MoveTowards (finalbossstage10.transform.position, finalbosstarget.transform.position, 400000f * Time.deltaTime);
			finalbossstage10.transform.GetComponent<Rigidbody> ().MovePosition (scalb1);
			if (animationpass == true) {
				finalboosstage10anim.Play ("Walk");
			}
			// Starts the two-stage animation chain: 30 seconds to "Fly Forward", then 30 more to
			// "Fly Flame Attack". Update starts another chain on every frame the condition holds,
			// and each chain keeps its own timers.
			StartCoroutine (changeanim ());
		} else if (monsters.transform.childCount == 1 && SceneManager.GetSceneByName ("stage20").isLoaded ||
			monsters.transform.childCount == 2 && SceneManager.GetSceneByName ("Day1").isLoaded ||
			monsters.transform.childCount == 2 && SceneManager.GetSceneByName ("Day2").isLoaded) {
			// These are the legacy Animation components that changeanim44 later plays clips on, so
			// both dragons need one.
			blued1 = bluedragonstage20.GetComponent<Animation> ();
			blued2 = bluedragonday1.GetComponent<Animation> ();
			// changeanim3 clears animpass3 25 scaled seconds after the first chain starts. That
			// ends this approach step here and in Update.
			if (animpass3 == true) {
				Vector3 scalb2 = Vector3.MoveTowards (bluedragonstage20.transform.position, bluedragontarget.transform.position, 500000f * Time.deltaTime);
				bluedragonstage20.transform.GetComponent<Rigidbody> ().MovePosition (scalb2);

				// The Day1 dragon uses a smaller step limit than the stage20 one. At a deltaTime
				// of 0.02 the limits are 6000 and 10000 units.
				Vector3 scalb3 = Vector3.MoveTowards (bluedragonday1.transform.position, bluedragontarget.transform.position, 300000f * Time.deltaTime);
				bluedragonday1.transform.GetComponent<Rigidbody> ().MovePosition (scalb3);
			}
			// Starts the chain that moves the dragons after 25 seconds, moves them again after 15
			// more, and after a last 15 plays the closing clips.
			StartCoroutine (changeanim3 ());
		} else if (!SceneManager.GetSceneByName ("stage10").isLoaded && !SceneManager.GetSceneByName ("stage20").isLoaded &&
			!SceneManager.GetSceneByName ("Day1").isLoaded && !SceneManager.GetSceneByName ("Day2").isLoaded) {
			// Reached only when none of the four boss scenes is loaded, so the boss fields are
			// null in every other scene.
			finalbossstage10 = null;
			bluedragonstage20 = null;
			bluedragonday1 = null;
		}
		// Holds the object with the "monster2" tag, or null if the scene has none. Update repeats
		// this lookup on every frame.
		newmonsters = GameObject.FindGameObjectWithTag ("monster2");
		// Computed once here and not updated when either object moves later.
		startoffset3 = transform.position - monsters.transform.position;


	}

	/// <summary>
	/// Waits a zero-second interval and then starts endmove, so the 0.3 second delay begins after
	/// that resume.
	/// </summary>
	IEnumerator beginmove()
	{
		yield return new WaitForSeconds (0f);
		StartCoroutine (endmove ());

	}
	/// <summary>
	/// Sets firstutorial.selected 0.3 seconds of scaled time later. Update holds the time scale at
	/// 2, so this is about 0.15 seconds of real time.
	/// </summary>
	IEnumerator endmove()
	{
		yield return new WaitForSeconds (.3f);
		firstutorial.selected = true;



	}
	/// <summary>
	/// Sets firstutorial.selected after 4 seconds of scaled time.
	/// </summary>
	IEnumerator fightmesaage()
	{
		yield return new WaitForSeconds (4f);
		firstutorial.selected = true;

	}
	/// <summary>
	/// Clears firstutorial.selected2 after 5 seconds of scaled time.
	/// </summary>
	IEnumerator stopgui()
	{
		yield return new WaitForSeconds (5f);
		firstutorial.selected2 = false;

	}
	/// <summary>
	/// Clears guisselected1 after 10 seconds of scaled time.
	/// </summary>
	IEnumerator startguis()
	{
		yield return new WaitForSeconds (10f);
		guisselected1 = false;

	}


	/// <summary>
	/// Each call checks every stage block in turn. A block acts only when its scene is loaded and
	/// the monsters container has no children, so at most one block draws unless several of these
	/// scenes are loaded together.
	/// </summary>
	private void OnGUI()
	{
		y += 1;
		// Scene names must match exactly, so i = 1 tests "stage1" and not "stage10". The first
		// match plays the sound and clears winsoundpass, which makes every later check in this
		// loop and in the Day blocks fail.
		for (int i = 1; i <= 30; i++) {
			if (monsters.transform.childCount == 0 && winsoundpass) {
				if (SceneManager.GetSceneByName ("stage" + i).isLoaded) {
					winsound.PlayOneShot (winsound.clip);
					winsoundpass = false;

				}
			}
		}
		// The loop covers only stage1 through stage30, so the two Day scenes get their own
		// one-shot checks.
		if (monsters.transform.childCount == 0 && winsoundpass) {
			if (SceneManager.GetSceneByName ("Day1").isLoaded) {
				winsound.PlayOneShot (winsound.clip);
				winsoundpass = false;

			}
		}
		if (monsters.transform.childCount == 0 && winsoundpass) {
			if (SceneManager.GetSceneByName ("Day2").isLoaded) {
				winsound.PlayOneShot (winsound.clip);
				winsoundpass = false;

			}
		}

		// This is the pattern every clear block repeats: stop time and sound, draw the overlay,
		// and on a click save and leave.
		if (monsters.transform.childCount == 0)
		{
			if (SceneManager.GetSceneByName ("stage1").isLoaded) 
			{
				// Setting the time scale to zero stops scaled motion and delays, and this object's
				// AudioSource is stopped at the same moment the overlay appears.
				Time.timeScale = 0f;
				GetComponent<AudioSource> ().Stop ();
				// The box covers the whole screen. On a 1920×1080 screen the label sits at (860,
				// 440) at 100×100 and the button at (860, 539) at 200×150.
				GUI.Box(new Rect(0, 1, Screen.width - 1, Screen.height + 1), "");
				GUI.Label (new Rect (Screen.width / 2 - 100, Screen.height / 2- 100, 100, 100), "Stage Cleared", guis1);
				// The block proceeds either when the GUI button is pressed or on any left mouse
				// press or first touch anywhere on screen during this call.
				if (GUI.Button (new Rect(Screen.width / 2  - 100, Screen.height / 2 - 1, 200, 150), "touch screen to continue" , guis2)|| Input.GetMouseButtonDown(0))
				{
					path = Application.persistentDataPath + "/savegame.json";
					// The true argument opens savegame.json in append mode. Each clear adds one
					// more JSON line, so the file holds one object per line with the latest last.
					StreamWriter streamwriter = new StreamWriter (path, true);
					maingamedata.savestage1 = "1";
					string finished3 = JsonUtility.ToJson (maingamedata);
					streamwriter.WriteLine (finished3);
					streamwriter.Close ();
					// The scene change finishes on a later frame, so the static chaptergui flags
					// below are still reset during this call.
					SceneManager.LoadScene ("ChaptersMenue1");
					chaptergui.selected = false;
					chaptergui.selected2 = false;
				}

			}
		}
		if (monsters.transform.childCount == 0)
		{
			if (SceneManager.GetSceneByName ("stage2").isLoaded) 
			{
				Time.timeScale = 0f;
				GetComponent<AudioSource> ().Stop ();
				GUI.Box (new Rect (0, 1, Screen.width - 1, Screen.height + 1), "");
				GUI.Label (new Rect (Screen.width / 2 - 100, Screen.height / 2 - 100, 100, 100), "Stage Cleared", guis1);
				if (GUI.Button (new Rect (Screen.width / 2 - 100, Screen.height / 2 - 1, 200, 150), "touch scrren to continue", guis2) || Input.GetMouseButtonDown (0)) 
				{
					path = Application.persistentDataPath + "/savegame.json";
					StreamWriter streamwriter = new StreamWriter (path, true);
					maingamedata.savestage2 = "2";
					string finished3 = JsonUtility.ToJson (maingamedata);
					streamwriter.WriteLine (finished3);
					streamwriter.Close ();
					SceneManager.LoadScene ("ChaptersMenue1");
					chaptergui.selected = false;
					chaptergui.selected2 = false;
				}

			}
		}

		if (monsters.transform.childCount == 0) 
		{
			if (SceneManager.GetSceneByName ("stage3").isLoaded) 
			{
				Time.timeScale = 0f;
				GetComponent<AudioSource> ().Stop ();
				GUI.Box(new Rect(0, 1, Screen.width - 1, Screen.height + 1), "");
				GUI.Label (new Rect (Screen.width / 2 - 100, Screen.height / 2- 100, 100, 100), "Stage Cleared", guis1);
				if (GUI.Button(new Rect(Screen.width / 2 - 100, Screen.height / 2 - 1, 200, 150), "touch scrren to continue" , guis2)|| Input.GetMouseButtonDown(0))
				{
					path = Application.persistentDataPath + "/savegame.json";
					StreamWriter streamwriter = new StreamWriter (path, true);
					maingamedata.savestage3 = "3";
					string finished3 = JsonUtility.ToJson (maingamedata);
					streamwriter.WriteLine (finished3);
					streamwriter.Close ();
					SceneManager.LoadScene ("ChaptersMenue1");
					chaptergui.selected = false;
					chaptergui.selected2 = false;
				}

			}
		}
		if (monsters.transform.childCount == 0) 
		{
			if (SceneManager.GetSceneByName ("stage4").isLoaded) 
			{
				Time.timeScale = 0f;
				GetComponent<AudioSource> ().Stop ();
				GUI.Box(new Rect(0, 1, Screen.width - 1, Screen.height + 1), "");
				GUI.Label (new Rect (Screen.width / 2 - 100, Screen.height / 2- 100, 100, 100), "Stage Cleared", guis1);
				if (GUI.Button(new Rect(Screen.width / 2 - 100, Screen.height / 2 - 1, 200, 150), "touch scrren to continue" , guis2)|| Input.GetMouseButtonDown(0))
				{
					path = Application.persistentDataPath + "/savegame.json";
					StreamWriter streamwriter = new StreamWriter (path, true);
					maingamedata.savestage4 = "4";
					string finished3 = JsonUtility.ToJson (maingamedata);
					streamwriter.WriteLine (finished3);
					streamwriter.Close ();
					SceneManager.LoadScene ("ChaptersMenue1");
					chaptergui.selected = false;
					chaptergui.selected2 = false;
				}

			}
		}

		if (monsters.transform.childCount == 0) 
		{
			if (SceneManager.GetSceneByName ("stage5").isLoaded) 
			{
				Time.timeScale = 0f;
				GetComponent<AudioSource> ().Stop ();
				GUI.Box(new Rect(0, 1, Screen.width - 1, Screen.height + 1), "");
				GUI.Label (new Rect (Screen.width / 2 - 100, Screen.height / 2- 100, 100, 100), "Stage Cleared", guis1);
				if (GUI.Button (new Rect(Screen.width / 2  - 100, Screen.height / 2 - 1, 200, 150), "touch scrren to continue" , guis2)|| Input.GetMouseButtonDown(0))
				{
					path = Application.persistentDataPath + "/savegame.json";
					StreamWriter streamwriter = new StreamWriter (path, true);
					maingamedata.savestage5 = "5";
					string finished3 = JsonUtility.ToJson (maingamedata);
					streamwriter.WriteLine (finished3);
					streamwriter.Close ();
					SceneManager.LoadScene ("ChaptersMenue1");
					chaptergui.selected = false;
					chaptergui.selected2 = false;
				}

			}
		}



		if (monsters.transform.childCount == 0)
		{
			if (SceneManager.GetSceneByName ("stage6").isLoaded) 
			{
				Time.timeScale = 0f;
				GetComponent<AudioSource> ().Stop ();
				GUI.Box(new Rect(0, 1, Screen.width - 1, Screen.height + 1), "");
				GUI.Label (new Rect (Screen.width / 2 - 100, Screen.height / 2- 100, 100, 100), "Stage Cleared", guis1);
				if (GUI.Button(new Rect(Screen.width / 2 - 100, Screen.height / 2 - 1, 200, 150), "touch scrren to continue" , guis2)|| Input.GetMouseButtonDown(0))
				{
					path = Application.persistentDataPath + "/savegame.json";
					StreamWriter streamwriter = new StreamWriter (path, true);
					maingamedata.savestage6 = "6";
					string finished3 = JsonUtility.ToJson (maingamedata);
					streamwriter.WriteLine (finished3);
					streamwriter.Close ();
					SceneManager.LoadScene ("ChaptersMenue1");
					chaptergui.selected = false;
					chaptergui.selected2 = false;
				}

			}
		}

		if (monsters.transform.childCount == 0) 
		{
			if (SceneManager.GetSceneByName ("stage7").isLoaded) 
			{
				Time.timeScale = 0f;
				GetComponent<AudioSource> ().Stop ();
				GUI.Box(new Rect(0, 1, Screen.width - 1, Screen.height + 1), "");
				GUI.Label (new Rect (Screen.width / 2 - 100, Screen.height / 2- 100, 100, 100), "Stage Cleared", guis1);
				if (GUI.Button(new Rect(Screen.width / 2 - 100, Screen.height / 2 - 1, 200, 150), "touch scrren to continue" , guis2)|| Input.GetMouseButtonDown(0))
				{
					path = Application.persistentDataPath + "/savegame.json";
					StreamWriter streamwriter = new StreamWriter (path, true);
					maingamedata.savestage7 = "7";
					string finished3 = JsonUtility.ToJson (maingamedata);
					streamwriter.WriteLine (finished3);
					streamwriter.Close ();
					SceneManager.LoadScene ("ChaptersMenue1");
					chaptergui.selected = false;
					chaptergui.selected2 = false;
				}

			}
		}
		if (monsters.transform.childCount == 0)
		{
			if (SceneManager.GetSceneByName ("stage8").isLoaded) 
			{
				Time.timeScale = 0f;
				GetComponent<AudioSource> ().Stop ();
				GUI.Box(new Rect(0, 1, Screen.width - 1, Screen.height + 1), "");
				GUI.Label (new Rect (Screen.width / 2 - 100, Screen.height / 2- 100, 100, 100), "Stage Cleared", guis1);
				if (GUI.Button(new Rect(Screen.width / 2  - 100, Screen.height / 2 - 1, 200, 150), "touch scrren to continue", guis2)|| Input.GetMouseButtonDown(0)) 
				{
					path = Application.persistentDataPath + "/savegame.json";
					StreamWriter streamwriter = new StreamWriter (path, true);
					maingamedata.savestage8 = "8";
					string finished3 = JsonUtility.ToJson (maingamedata);
					streamwriter.WriteLine (finished3);
					streamwriter.Close ();
					SceneManager.LoadScene ("ChaptersMenue1");
					chaptergui.selected = false;
					chaptergui.selected2 = false;
				}

			}
		}
		if (monsters.transform.childCount == 0) 
		{
			if (SceneManager.GetSceneByName ("stage9").isLoaded) 
			{
				Time.timeScale = 0f;
				GetComponent<AudioSource> ().Stop ();
				GUI.Box(new Rect(0, 1, Screen.width - 1, Screen.height + 1), "");
				GUI.Label (new Rect (Screen.width / 2 - 100, Screen.height / 2- 100, 100, 100), "Stage Cleared", guis1);
				if (GUI.Button (new Rect(Screen.width / 2 - 100, Screen.height / 2 - 1, 200, 150), "touch scrren to continue" , guis2)|| Input.GetMouseButtonDown(0))
				{
					path = Application.persistentDataPath + "/savegame.json";
					StreamWriter streamwriter = new StreamWriter (path, true);
					maingamedata.savestage9 = "9";
					string finished3 = JsonUtility.ToJson (maingamedata);
					streamwriter.WriteLine (finished3);
					streamwriter.Close ();
					// Stage9 also replaces savegamedata8.dat with a fresh playerdata in which only
					// stage9end is set to 9. File.Create truncates any earlier file, so every
					// other field in it returns to its default.
					BinaryFormatter bf = new BinaryFormatter ();
					FileStream file = File.Create (Application.persistentDataPath + "/savegamedata8.dat");
					playerdata data = new playerdata ();
					data.stage9end = 9;
					bf.Serialize (file, data);
					file.Close ();
					SceneManager.LoadScene ("ChaptersMenue1");
					chaptergui.selected = false;
					chaptergui.selected2 = false;
				}

			}
		}
		if (monsters.transform.childCount == 0) 
		{
			if (SceneManager.GetSceneByName ("stage10").isLoaded) 
			{
				Time.timeScale = 0f;
				GetComponent<AudioSource> ().Stop ();
				GUI.Box(new Rect(0, 1, Screen.width - 1, Screen.height + 1), "");
				GUI.Label (new Rect (Screen.width / 2 - 100, Screen.height / 2- 100, 100, 100), "Stage Cleared", guis1);
				if (GUI.Button(new Rect(Screen.width / 2 - 100, Screen.height / 2 - 1, 200, 150), "touch scrren to continue", guis2)|| Input.GetMouseButtonDown(0)) 
				{
					path = Application.persistentDataPath + "/savegame.json";
					StreamWriter streamwriter = new StreamWriter (path, true);
					maingamedata.savestage10 = "10";
					string finished3 = JsonUtility.ToJson (maingamedata);
					streamwriter.WriteLine (finished3);
					streamwriter.Close ();
					BinaryFormatter bf = new BinaryFormatter ();
					// Stage10 does the same with savegamedata9.dat and sets only stage10end to 10.
					FileStream file = File.Create (Application.persistentDataPath + "/savegamedata9.dat");
					playerdata data = new playerdata ();
					data.stage10end = 10;
					bf.Serialize (file, data);
					file.Close ();
					// Stages 1 through 10 all return to ChaptersMenue1.
					SceneManager.LoadScene ("ChaptersMenue1");
					chaptergui.selected = false;
					chaptergui.selected2 = false;
				}

			}
		}
		if (monsters.transform.childCount == 0) 
		{
			if (SceneManager.GetSceneByName ("stage11").isLoaded) 
			{
				Time.timeScale = 0f;
				GetComponent<AudioSource> ().Stop ();
				GUI.Box(new Rect(0, 1, Screen.width - 1, Screen.height + 1), "");
				GUI.Label (new Rect (Screen.width / 2 - 100, Screen.height / 2- 100, 100, 100), "Stage Cleared", guis1);
				if (GUI.Button (new Rect(Screen.width / 2 - 100, Screen.height / 2 - 1, 200, 150), "touch scrren to continue",guis2  )|| Input.GetMouseButtonDown(0))
				{
					path = Application.persistentDataPath + "/savegame.json";
					StreamWriter streamwriter = new StreamWriter (path, true);
					maingamedata.savestage11 = "11";
					string finished3 = JsonUtility.ToJson (maingamedata);
					streamwriter.WriteLine (finished3);
					streamwriter.Close ();
					// Stages 11 through 20 return to ChaptersMenue2 instead.
					SceneManager.LoadScene ("ChaptersMenue2");
					chaptergui.selected = false;
					chaptergui.selected2 = false;
				}

			}
		}

		if (monsters.transform.childCount == 0) 
		{
			if (SceneManager.GetSceneByName ("stage12").isLoaded) 
			{
				Time.timeScale = 0f;
				GetComponent<AudioSource> ().Stop ();
				GUI.Box(new Rect(0, 1, Screen.width - 1, Screen.height + 1), "");
				GUI.Label (new Rect (Screen.width / 2 - 100, Screen.height / 2- 100, 100, 100), "Stage Cleared", guis1);
				if (GUI.Button(new Rect(Screen.width / 2 - 100, Screen.height / 2 - 1, 200, 150), "touch scrren to continue", guis2)|| Input.GetMouseButtonDown(0)) 
				{
					path = Application.persistentDataPath + "/savegame.json";
					StreamWriter streamwriter = new StreamWriter (path, true);
					maingamedata.savestage12 = "12";
					string finished3 = JsonUtility.ToJson (maingamedata);
					streamwriter.WriteLine (finished3);
					streamwriter.Close ();
					SceneManager.LoadScene ("ChaptersMenue2");
					chaptergui.selected = false;
					chaptergui.selected2 = false;
				}

			}
		}
		if (monsters.transform.childCount == 0) 
		{
			if (SceneManager.GetSceneByName ("stage13").isLoaded)
			{
				Time.timeScale = 0f;
				GetComponent<AudioSource> ().Stop ();
				GUI.Box(new Rect(0, 1, Screen.width - 1, Screen.height + 1), "");
				GUI.Label (new Rect (Screen.width / 2 - 100, Screen.height / 2- 100, 100, 100), "Stage Cleared", guis1);
				if (GUI.Button (new Rect(Screen.width / 2 - 100, Screen.height / 2 - 1, 200, 150), "touch scrren to continue", guis2) || Input.GetMouseButtonDown(0)) 
				{
					path = Application.persistentDataPath + "/savegame.json";
					StreamWriter streamwriter = new StreamWriter (path, true);
					maingamedata.savestage13 = "13";
					string finished3 = JsonUtility.ToJson (maingamedata);
					streamwriter.WriteLine (finished3);
					streamwriter.Close ();
					SceneManager.LoadScene ("ChaptersMenue2");
					chaptergui.selected = false;
					chaptergui.selected2 = false;
				}

			}
		}
		if (monsters.transform.childCount == 0) 
		{
			if (SceneManager.GetSceneByName ("stage14").isLoaded) 
			{
				Time.timeScale = 0f;
				GetComponent<AudioSource> ().Stop ();
				GUI.Box(new Rect(0, 1, Screen.width - 1, Screen.height + 1), "");
				GUI.Label (new Rect (Screen.width / 2 - 100, Screen.height / 2- 100, 100, 100), "Stage Cleared", guis1);
				if (GUI.Button (new Rect(Screen.width / 2 - 100, Screen.height / 2 - 1, 200, 150),"touch scrren to continue", guis2) || Input.GetMouseButtonDown(0))
				{
					path = Application.persistentDataPath + "/savegame.json";
					StreamWriter streamwriter = new StreamWriter (path, true);
					maingamedata.savestage14 = "14";
					string finished3 = JsonUtility.ToJson (maingamedata);
					streamwriter.WriteLine (finished3);
					streamwriter.Close ();
					SceneManager.LoadScene ("ChaptersMenue2");
					chaptergui.selected = false;
					chaptergui.selected2 = false;
				}

			}
		}

		if (monsters.transform.childCount == 0) 
		{
			if (SceneManager.GetSceneByName ("stage15").isLoaded) 
			{
				Time.timeScale = 0f;
				GetComponent<AudioSource> ().Stop ();
				GUI.Box(new Rect(0, 1, Screen.width - 1, Screen.height + 1), "");
				GUI.Label (new Rect (Screen.width / 2 - 100, Screen.height / 2- 100, 100, 100), "Stage Cleared", guis1);
				if (GUI.Button(new Rect(Screen.width / 2 - 100, Screen.height / 2 - 1, 200, 150), "touch scrren to continue", guis2) || Input.GetMouseButtonDown(0))
				{
					path = Application.persistentDataPath + "/savegame.json";
					StreamWriter streamwriter = new StreamWriter (path, true);
					maingamedata.savestage15 = "15";
					string finished3 = JsonUtility.ToJson (maingamedata);
					streamwriter.WriteLine (finished3);
					streamwriter.Close ();
					SceneManager.LoadScene ("ChaptersMenue2");
					chaptergui.selected = false;
					chaptergui.selected2 = false;
				}

			}
		}
		if (monsters.transform.childCount == 0) 
		{
			if (SceneManager.GetSceneByName ("stage16").isLoaded) 
			{
				Time.timeScale = 0f;
				GetComponent<AudioSource> ().Stop ();
				GUI.Box(new Rect(0, 1, Screen.width - 1, Screen.height + 1), "");
				GUI.Label (new Rect (Screen.width / 2 - 100, Screen.height / 2- 100, 100, 100), "Stage Cleared", guis1);
				if (GUI.Button(new Rect(Screen.width / 2 - 100, Screen.height / 2 - 1, 200, 150), "touch scrren to continue",guis2 ) || Input.GetMouseButtonDown(0))
				{
					path = Application.persistentDataPath + "/savegame.json";
					StreamWriter streamwriter = new StreamWriter (path, true);
					maingamedata.savestage16 = "16";
					string finished3 = JsonUtility.ToJson (maingamedata);
					streamwriter.WriteLine (finished3);
					streamwriter.Close ();
					SceneManager.LoadScene ("ChaptersMenue2");
					chaptergui.selected = false;
					chaptergui.selected2 = false;
				}

			}
		}
		if (monsters.transform.childCount == 0) 
		{
			if (SceneManager.GetSceneByName ("stage17").isLoaded) 
			{
				Time.timeScale = 0f;
				GetComponent<AudioSource> ().Stop ();
				GUI.Box(new Rect(0, 1, Screen.width - 1, Screen.height + 1), "");
				GUI.Label (new Rect (Screen.width / 2 - 100, Screen.height / 2- 100, 100, 100), "Stage Cleared", guis1);
				if (GUI.Button(new Rect(Screen.width / 2 - 100, Screen.height / 2 - 1, 200, 150), "touch scrren to continue", guis2)|| Input.GetMouseButtonDown(0))
				{
					path = Application.persistentDataPath + "/savegame.json";
					StreamWriter streamwriter = new StreamWriter (path, true);
					maingamedata.savestage17 = "17";
					string finished3 = JsonUtility.ToJson (maingamedata);
					streamwriter.WriteLine (finished3);
					streamwriter.Close ();
					SceneManager.LoadScene ("ChaptersMenue2");
					chaptergui.selected = false;
					chaptergui.selected2 = false;
				}

			}
		}
		if (monsters.transform.childCount == 0) 
		{
			if (SceneManager.GetSceneByName ("stage18").isLoaded) 
			{
				Time.timeScale = 0f;
				GetComponent<AudioSource> ().Stop ();
				GUI.Box(new Rect(0, 1, Screen.width - 1, Screen.height + 1), "");
				GUI.Label (new Rect (Screen.width / 2 - 100, Screen.height / 2- 100, 100, 100), "Stage Cleared", guis1);
				if (GUI.Button(new Rect(Screen.width / 2 - 100, Screen.height / 2 - 1, 200, 150), "touch scrren to continue", guis2)|| Input.GetMouseButtonDown(0)) 
				{
					path = Application.persistentDataPath + "/savegame.json";
					StreamWriter streamwriter = new StreamWriter (path, true);
					maingamedata.savestage18 = "18";
					string finished3 = JsonUtility.ToJson (maingamedata);
					streamwriter.WriteLine (finished3);
					streamwriter.Close ();
					SceneManager.LoadScene ("ChaptersMenue2");
					chaptergui.selected = false;
					chaptergui.selected2 = false;
				}

			}
		}
		if (monsters.transform.childCount == 0) 
		{
			if (SceneManager.GetSceneByName ("stage19").isLoaded) 
			{
				Time.timeScale = 0f;
				GetComponent<AudioSource> ().Stop ();
				GUI.Box(new Rect(0, 1, Screen.width - 1, Screen.height + 1), "");
				GUI.Label (new Rect (Screen.width / 2 - 100, Screen.height / 2- 100, 100, 100), "Stage Cleared", guis1);
				if (GUI.Button(new Rect(Screen.width / 2  - 100, Screen.height / 2 - 1, 200, 150), "touch scrren to continue" , guis2)|| Input.GetMouseButtonDown(0))
				{
					path = Application.persistentDataPath + "/savegame.json";
					StreamWriter streamwriter = new StreamWriter (path, true);
					maingamedata.savestage19 = "19";
					string finished3 = JsonUtility.ToJson (maingamedata);
					streamwriter.WriteLine (finished3);
					streamwriter.Close ();
					SceneManager.LoadScene ("ChaptersMenue2");
					chaptergui.selected = false;
					chaptergui.selected2 = false;
				}

			}
		}
		if (monsters.transform.childCount == 0) 
		{
			if (SceneManager.GetSceneByName ("stage20").isLoaded) 
			{
				Time.timeScale = 0f;
				GetComponent<AudioSource> ().Stop ();
				GUI.Box(new Rect(0, 1, Screen.width - 1, Screen.height + 1), "");
				GUI.Label (new Rect (Screen.width / 2 - 100, Screen.height / 2- 100, 100, 100), "Stage Cleared", guis1);
				if (GUI.Button(new Rect(Screen.width / 2 - 100, Screen.height / 2 - 1, 200, 150), "touch scrren to continue", guis2)|| Input.GetMouseButtonDown(0)) 
				{
					path = Application.persistentDataPath + "/savegame.json";
					StreamWriter streamwriter = new StreamWriter (path, true);
					// Stage20 only reaches this point after its dragon leaves the container,
					// because the boss branch runs while one child remains.
					maingamedata.savestage20 = "20";
					string finished3 = JsonUtility.ToJson (maingamedata);
					streamwriter.WriteLine (finished3);
					streamwriter.Close ();
					SceneManager.LoadScene ("ChaptersMenue2");
					chaptergui.selected = false;
					chaptergui.selected2 = false;
				}

			}
		}

		if (monsters.transform.childCount == 0) 
		{
			if (SceneManager.GetSceneByName ("stage21").isLoaded) 
			{
				Time.timeScale = 0f;
				GetComponent<AudioSource> ().Stop ();
				GUI.Box(new Rect(0, 1, Screen.width - 1, Screen.height + 1), "");
				GUI.Label (new Rect (Screen.width / 2 - 100, Screen.height / 2- 100, 100, 100), "Stage Cleared", guis1);
				if (GUI.Button(new Rect(Screen.width / 2  - 100, Screen.height / 2 - 1, 200, 150), "touch scrren to continue", guis2)|| Input.GetMouseButtonDown(0))
				{
					path = Application.persistentDataPath + "/savegame.json";
					StreamWriter streamwriter = new StreamWriter (path, true);
					maingamedata.savestage21 = "21";
					string finished3 = JsonUtility.ToJson (maingamedata);
					streamwriter.WriteLine (finished3);
					streamwriter.Close ();
					// Stages 21 through 30 return to ChaptersMenue3.
					SceneManager.LoadScene ("ChaptersMenue3");
					chaptergui.selected = false;
					chaptergui.selected2 = false;
				}

			}
		}
		if (monsters.transform.childCount == 0) 
		{
			if (SceneManager.GetSceneByName ("stage22").isLoaded) 
			{
				Time.timeScale = 0f;
				GetComponent<AudioSource> ().Stop ();
				GUI.Box(new Rect(0, 1, Screen.width - 1, Screen.height + 1), "");
				GUI.Label (new Rect (Screen.width / 2 - 100, Screen.height / 2- 100, 100, 100), "Stage Cleared", guis1);
				if (GUI.Button(new Rect(Screen.width / 2  - 100, Screen.height / 2 - 1, 200, 150), "touch scrren to continue", guis2) || Input.GetMouseButtonDown(0))
				{
					path = Application.persistentDataPath + "/savegame.json";
					StreamWriter streamwriter = new StreamWriter (path, true);
					maingamedata.savestage22 = "22";
					string finished3 = JsonUtility.ToJson (maingamedata);
					streamwriter.WriteLine (finished3);
					streamwriter.Close ();
					SceneManager.LoadScene ("ChaptersMenue3");
					chaptergui.selected = false;
					chaptergui.selected2 = false;
				}

			}
		}
		if (monsters.transform.childCount == 0) 
		{
			if (SceneManager.GetSceneByName ("stage23").isLoaded) 
			{
				Time.timeScale = 0f;
				GetComponent<AudioSource> ().Stop ();
				GUI.Box(new Rect(0, 1, Screen.width - 1, Screen.height + 1), "");
				GUI.Label (new Rect (Screen.width / 2 - 100, Screen.height / 2- 100, 100, 100), "Stage Cleared", guis1);
				if (GUI.Button (new Rect(Screen.width / 2 - 100, Screen.height / 2 - 1, 200, 150), "touch scrren to continue" , guis2)|| Input.GetMouseButtonDown(0))
				{
					path = Application.persistentDataPath + "/savegame.json";
					StreamWriter streamwriter = new StreamWriter (path, true);
					maingamedata.savestage23 = "23";
					string finished3 = JsonUtility.ToJson (maingamedata);
					streamwriter.WriteLine (finished3);
					streamwriter.Close ();
					SceneManager.LoadScene ("ChaptersMenue3");
					chaptergui.selected = false;
					chaptergui.selected2 = false;
				}

			}
		}
		if (monsters.transform.childCount == 0)
		{
			if (SceneManager.GetSceneByName ("stage24").isLoaded) 
			{
				Time.timeScale = 0f;
				GetComponent<AudioSource> ().Stop ();
				GUI.Box(new Rect(0, 1, Screen.width - 1, Screen.height + 1), "");
				GUI.Label (new Rect (Screen.width / 2 - 100, Screen.height / 2- 100, 100, 100), "Stage Cleared", guis1);
				if (GUI.Button(new Rect(Screen.width / 2 - 100, Screen.height / 2 - 1, 200, 150), "touch scrren to continue" , guis2)|| Input.GetMouseButtonDown(0))
				{
					path = Application.persistentDataPath + "/savegame.json";
					StreamWriter streamwriter = new StreamWriter (path, true);
					maingamedata.savestage24 = "24";
					string finished3 = JsonUtility.ToJson (maingamedata);
					streamwriter.WriteLine (finished3);
					streamwriter.Close ();
					SceneManager.LoadScene ("ChaptersMenue3");
					chaptergui.selected = false;
					chaptergui.selected2 = false;
				}

			}
		}
		if (monsters.transform.childCount == 0) 
		{
			if (SceneManager.GetSceneByName ("stage25").isLoaded) 
			{
				Time.timeScale = 0f;
				GetComponent<AudioSource> ().Stop ();
				GUI.Box(new Rect(0, 1, Screen.width - 1, Screen.height + 1), "");
				GUI.Label (new Rect (Screen.width / 2 - 100, Screen.height / 2- 100, 100, 100), "Stage Cleared", guis1);
				if (GUI.Button(new Rect(Screen.width / 2  - 100, Screen.height / 2 - 1, 200, 150), "touch scrren to continue", guis2)|| Input.GetMouseButtonDown(0)) 
				{
					path = Application.persistentDataPath + "/savegame.json";
					StreamWriter streamwriter = new StreamWriter (path, true);
					maingamedata.savestage25 = "25";
					string finished3 = JsonUtility.ToJson (maingamedata);
					streamwriter.WriteLine (finished3);
					streamwriter.Close ();
					SceneManager.LoadScene ("ChaptersMenue3");
					chaptergui.selected = false;
					chaptergui.selected2 = false;
				}

			}
		}
		if (monsters.transform.childCount == 0) 
		{
			if (SceneManager.GetSceneByName ("stage26").isLoaded) 
			{
				Time.timeScale = 0f;
				GetComponent<AudioSource> ().Stop ();
				GUI.Box(new Rect(0, 1, Screen.width - 1, Screen.height + 1), "");
				GUI.Label (new Rect (Screen.width / 2 - 100, Screen.height / 2- 100, 100, 100), "Stage Cleared", guis1);
				if (GUI.Button(new Rect(Screen.width / 2 - 100, Screen.height / 2 - 1, 200, 150), "touch scrren to continue", guis2)|| Input.GetMouseButtonDown(0))
				{
					path = Application.persistentDataPath + "/savegame.json";
					StreamWriter streamwriter = new StreamWriter (path, true);
					maingamedata.savestage26 = "26";
					string finished3 = JsonUtility.ToJson (maingamedata);
					streamwriter.WriteLine (finished3);
					streamwriter.Close ();
					SceneManager.LoadScene ("ChaptersMenue3");
					chaptergui.selected = false;
					chaptergui.selected2 = false;
				}

			}
		}
		if (monsters.transform.childCount == 0) 
		{
			if (SceneManager.GetSceneByName ("stage27").isLoaded) 
			{
				Time.timeScale = 0f;
				GetComponent<AudioSource> ().Stop ();
				GUI.Box(new Rect(0, 1, Screen.width - 1, Screen.height + 1), "");
				GUI.Label (new Rect (Screen.width / 2 - 100, Screen.height / 2- 100, 100, 100), "Stage Cleared", guis1);
				if (GUI.Button(new Rect(Screen.width / 2 - 100, Screen.height / 2 - 1, 200, 150), "touch scrren to continue", guis2) || Input.GetMouseButtonDown(0))
				{
					path = Application.persistentDataPath + "/savegame.json";
					StreamWriter streamwriter = new StreamWriter (path, true);
					maingamedata.savestage27 = "27";
					string finished3 = JsonUtility.ToJson (maingamedata);
					streamwriter.WriteLine (finished3);
					streamwriter.Close ();
					SceneManager.LoadScene ("ChaptersMenue3");
					chaptergui.selected = false;
					chaptergui.selected2 = false;
				}

			}
		}
		if (monsters.transform.childCount == 0) 
		{
			if (SceneManager.GetSceneByName ("stage28").isLoaded) 
			{
				Time.timeScale = 0f;
				GetComponent<AudioSource> ().Stop ();
				GUI.Box(new Rect(0, 1, Screen.width - 1, Screen.height + 1), "");
				GUI.Label (new Rect (Screen.width / 2 - 100, Screen.height / 2- 100, 100, 100), "Stage Cleared", guis1);
				if (GUI.Button (new Rect(Screen.width / 2  - 100, Screen.height / 2 - 1, 200, 150), "touch scrren to continue", guis2)|| Input.GetMouseButtonDown(0))
				{
					path = Application.persistentDataPath + "/savegame.json";
					StreamWriter streamwriter = new StreamWriter (path, true);
					maingamedata.savestage28 = "28";
					string finished3 = JsonUtility.ToJson (maingamedata);
					streamwriter.WriteLine (finished3);
					streamwriter.Close ();
					SceneManager.LoadScene ("ChaptersMenue3");
					chaptergui.selected = false;
					chaptergui.selected2 = false;
				}

			}
		}
		if (monsters.transform.childCount == 0) 
		{
			if (SceneManager.GetSceneByName ("stage29").isLoaded) 
			{
				Time.timeScale = 0f;
				GetComponent<AudioSource> ().Stop ();
				GUI.Box(new Rect(0, 1, Screen.width - 1, Screen.height + 1), "");
				GUI.Label (new Rect (Screen.width / 2 - 100, Screen.height / 2- 100, 100, 100), "Stage Cleared", guis1);
				if (GUI.Button(new Rect(Screen.width / 2  - 100, Screen.height / 2 - 1, 200, 150), "touch scrren to continue", guis2)|| Input.GetMouseButtonDown(0)) 
				{
					path = Application.persistentDataPath + "/savegame.json";
					StreamWriter streamwriter = new StreamWriter (path, true);
					maingamedata.savestage29 = "29";
					string finished3 = JsonUtility.ToJson (maingamedata);
					streamwriter.WriteLine (finished3);
					streamwriter.Close ();
					SceneManager.LoadScene ("ChaptersMenue3");
					chaptergui.selected = false;
					chaptergui.selected2 = false;
				}

			}
		}
		if (monsters.transform.childCount == 0) 
		{
			if (SceneManager.GetSceneByName ("stage30").isLoaded) 
			{
				Time.timeScale = 0f;
				GetComponent<AudioSource> ().Stop ();
				GUI.Box(new Rect(0, 1, Screen.width - 1, Screen.height + 1), "");
				GUI.Label (new Rect (Screen.width / 2 - 100, Screen.height / 2- 100, 100, 100), "Stage Cleared", guis1);
				if (GUI.Button(new Rect(Screen.width / 2 - 100, Screen.height / 2 - 1, 200, 150), "touch scrren to continue", guis2)|| Input.GetMouseButtonDown(0)) 
				{
					path = Application.persistentDataPath + "/savegame.json";
					StreamWriter streamwriter = new StreamWriter (path, true);
					// stage30 is the last numbered stage the win-sound loop checks.
					maingamedata.savestage30 = "30";
					string finished3 = JsonUtility.ToJson (maingamedata);
					streamwriter.WriteLine (finished3);
					streamwriter.Close ();
					SceneManager.LoadScene ("ChaptersMenue3");
					chaptergui.selected = false;
					chaptergui.selected2 = false;
				}

			}
		}
		if (monsters.transform.childCount == 0)
		{
			if (SceneManager.GetSceneByName ("Day1").isLoaded) 
			{
				Time.timeScale = 0f;
				GetComponent<AudioSource> ().Stop ();
				GUI.Box (new Rect (0, 1, Screen.width - 1, Screen.height + 1), "");
				GUI.Label (new Rect (Screen.width / 2 - 100, Screen.height / 2 - 100, 100, 100), "Stage Cleared", guis1);
				if (GUI.Button (new Rect (Screen.width / 2 - 100, Screen.height / 2 - 1, 200, 150), "touch scrren to continue" , guis2)|| Input.GetMouseButtonDown(0))
				{
					path = Application.persistentDataPath + "/savegame.json";
					StreamWriter streamwriter = new StreamWriter (path, true);
					// Day1 records its clear in saveDay1 and goes to the bossmode scene rather
					// than to a chapter menu.
					maingamedata.saveDay1 = "Day1";
					string finished3 = JsonUtility.ToJson (maingamedata);
					streamwriter.WriteLine (finished3);
					streamwriter.Close ();
					SceneManager.LoadScene ("bossmode");
					chaptergui.selected = false;
					chaptergui.selected2 = false;
				}

			}
		}

		if (monsters.transform.childCount == 0) 
		{
			if (SceneManager.GetSceneByName ("Day2").isLoaded) 
			{
				Time.timeScale = 0f;
				GetComponent<AudioSource> ().Stop ();
				GUI.Box(new Rect(0, 1, Screen.width - 1, Screen.height + 1), "");
				GUI.Label (new Rect (Screen.width / 2 - 100, Screen.height / 2- 100, 100, 100), "Stage Cleared", guis1);
				if (GUI.Button (new Rect(Screen.width / 2 - 100, Screen.height / 2 - 1, 200, 150), "touch scrren to continue", guis2) || Input.GetMouseButtonDown(0))
				{
					path = Application.persistentDataPath + "/savegame.json";
					StreamWriter streamwriter = new StreamWriter (path, true);
					// Day2 follows the same path as Day1, with saveDay2 and the bossmode scene.
					maingamedata.saveDay2 = "Day2";
					string finished3 = JsonUtility.ToJson (maingamedata);
					streamwriter.WriteLine (finished3);
					streamwriter.Close ();
					SceneManager.LoadScene ("bossmode");
					chaptergui.selected = false;
					chaptergui.selected2 = false;
				}

			}
		}


	}
	/// <summary>
	/// On every frame this sets the time scale, advances the boss movement for the current scene,
	/// refreshes the monster2 lookup, rewrites the coin save and handles the camera flag.
	/// </summary>
	void Update ()
	{
		// The time scale is set back to 2 on every frame, which doubles scaled time. All
		// WaitForSeconds delays and deltaTime steps here use scaled time, so a 30 second wait
		// takes about 15 real seconds.
		Time.timeScale = 2f;
		// This is the stage10 boss branch, run on every frame the container holds exactly one
		// child. The step limit is 400000 units per scaled second.
		if (monsters.transform.childCount == 1) {
			if (SceneManager.GetSceneByName ("stage10").isLoaded) {
				Vector3 scalb1 = Vector3.MoveTowards (finalbossstage10.transform.position, finalbosstarget.transform.position, 400000f * Time.deltaTime);
				finalbossstage10.transform.GetComponent<Rigidbody> ().MovePosition (scalb1);
				if (animationpass == true) {
					finalboosstage10anim.Play ("Walk");
				}
				// A new changeanim chain starts on each such frame. The first chain to finish
				// clears animationpass, and the "Walk" replay above stops from then on.
				StartCoroutine (changeanim ());
			}
		} 
		// The same condition as the blue-dragon branch in Start. It requires one child in stage20
		// or two in Day1 or Day2.
		if (monsters.transform.childCount == 1 && SceneManager.GetSceneByName ("stage20").isLoaded ||
			monsters.transform.childCount == 2 && SceneManager.GetSceneByName ("Day1").isLoaded ||
			monsters.transform.childCount == 2 && SceneManager.GetSceneByName ("Day2").isLoaded) {
			// Both Animation components are fetched again on every matching frame, so changeanim44
			// always plays clips on the current components.
			blued1 = bluedragonstage20.GetComponent<Animation> ();
			blued2 = bluedragonday1.GetComponent<Animation> ();
			if (animpass3 == true) {
				Vector3 scalb2 = Vector3.MoveTowards (bluedragonstage20.transform.position, bluedragontarget.transform.position, 500000f * Time.deltaTime);
				bluedragonstage20.transform.GetComponent<Rigidbody> ().MovePosition (scalb2);

				Vector3 scalb3 = Vector3.MoveTowards (bluedragonday1.transform.position, bluedragontarget.transform.position, 300000f * Time.deltaTime);
				bluedragonday1.transform.GetComponent<Rigidbody> ().MovePosition (scalb3);
			}
			StartCoroutine (changeanim3 ());
		} 
		// Repeats the lookup from Start, so newmonsters follows whichever object currently holds
		// the tag.
		newmonsters = GameObject.FindGameObjectWithTag ("monster2");

		// Replaces savegamedata10.dat on every frame with a fresh playerdata whose only set field
		// is coinscount, copied from stonemonstermoving.count. All its other fields keep their
		// defaults.
		BinaryFormatter bf = new BinaryFormatter ();
		FileStream file = File.Create (Application.persistentDataPath + "/savegamedata10.dat");
		playerdata data = new playerdata ();
		data.coinscount = stonemonstermoving.count;
		bf.Serialize (file, data);
		file.Close ();
		// Each frame starts another beginmove while the flag holds. Those coroutines keep firing
		// for about 0.3 scaled seconds after the flag clears, and can set firstutorial.selected
		// true again.
		if (movecamera == true) 
		{
			StartCoroutine (beginmove ());
		}
		// At 60 frames per second, x reaches 50 after about 0.83 real seconds, so the flag cannot
		// clear sooner even if firstutorial.selected is already true.
		x += 1;
		if (firstutorial.selected == true && x >= 50)
		{
			firstutorial.selected = false;
			movecamera = false;
		}

	}
	/// <summary>
	/// After 30 scaled seconds, clears animationpass so the "Walk" replay stops. It plays "Fly
	/// Forward" only if no earlier chain has already cleared animpass2.
	/// </summary>
	IEnumerator changeanim()
	{
		yield return new WaitForSeconds (30f);
		animationpass = false;
		if (animpass2 == true) {
			finalboosstage10anim.Play ("Fly Forward");
		}
		StartCoroutine (changeanimation2 ());

	}
	/// <summary>
	/// Reached 60 scaled seconds after its chain began, which is about 30 real seconds at time
	/// scale 2. It clears animpass2, so later chains skip "Fly Forward", and then plays "Fly Flame
	/// Attack".
	/// </summary>
	IEnumerator changeanimation2()
	{
		yield return new WaitForSeconds (30f);
		animpass2 = false;
		finalboosstage10anim.Play ("Fly Flame Attack");


	}
	/// <summary>
	/// After 25 scaled seconds, clears animpass3, which ends the approach steps in Start and
	/// Update.
	/// </summary>
	IEnumerator changeanim3()
	{
		yield return new WaitForSeconds (25f);
		animpass3 = false;
		// This is a single Translate step along each dragon's own right axis. At a deltaTime of
		// 0.02 it moves 100000 × 0.02 = 2000 units. Only the first chain to arrive does this,
		// because the next line's chain clears animpass4.
		if (animpass4 == true) {
			bluedragonstage20.transform.Translate (Vector3.right *100000f * Time.deltaTime);
			bluedragonday1.transform.Translate (Vector3.right * 100000f * Time.deltaTime);
		}
		StartCoroutine (changeanim4 ());

	}
	/// <summary>
	/// Runs 15 scaled seconds after changeanim3 and clears animpass4, so later chains skip the
	/// sideways step.
	/// </summary>
	IEnumerator changeanim4()
	{
		yield return new WaitForSeconds (15f);
		animpass4 = false;
		// Makes one more MoveTowards step toward the target with a limit of 700000 units per
		// scaled second, for example 14000 units at a deltaTime of 0.02. It runs unless animpass5
		// has been set false.
		if (animpass5 == true)
		{
			Vector3 scalb2 = Vector3.MoveTowards (bluedragonstage20.transform.position, bluedragontarget.transform.position, 700000f * Time.deltaTime);
			bluedragonstage20.transform.GetComponent<Rigidbody> ().MovePosition (scalb2);

			Vector3 scalb3 = Vector3.MoveTowards (bluedragonday1.transform.position, bluedragontarget.transform.position, 700000f * Time.deltaTime);
			bluedragonday1.transform.GetComponent<Rigidbody> ().MovePosition (scalb3);
		}
		StartCoroutine (changeanim44 ());




	}
	/// <summary>
	/// Runs 15 more scaled seconds after changeanim4, so it ends each chain 55 scaled seconds after
	/// the chain started.
	/// </summary>
	IEnumerator changeanim44()
	{
		yield return new WaitForSeconds (15f);
		// Stage20 and Day1 play "da" on both dragons, while Day2 plays a different named clip on
		// each. If none of the three scenes is loaded, nothing plays.
		if (SceneManager.GetSceneByName ("Day1").isLoaded || SceneManager.GetSceneByName ("stage20").isLoaded) 
		{
			blued1.Play ("da");
			blued2.Play ("da");

		} else if (SceneManager.GetSceneByName ("Day2").isLoaded) 
		{
			blued1.Play ("REDDRAGONSNEW");
			blued2.Play ("DRAGONSREDNEW2");
		}
	}



	/// <summary>
	/// Runs before any Start, so the static control field is set before other scripts use it in
	/// their own Start.
	/// </summary>
	void Awake()
	{
		 control = this;
	}




}
