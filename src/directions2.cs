/*
 * Turns a pointer press into a crossbow shot. On a press it shows the arrow, turns two crossbow
 * transforms and the arrow toward the pointer's world position, plays the arrow clip, and starts a
 * looping coroutine that lerps the arrow toward that point. The static movemouse flag lets one
 * press fire only once, and OnMouseUp or OnMouseExit re-arm it. Update keeps the arrow at a fixed
 * offset from the main camera, which Start captures. Start also loads the firing rate, which
 * MoveObject uses as its lerp speed.
 */
using System.Collections;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class directions2 : MonoBehaviour
{
	private Touch mytouch;

	private AudioSource arrowsource;

	/// <summary>
	/// Static, so every instance shares it. True means the next press may fire; it is set false
	/// right after firing.
	/// </summary>
	public static bool movemouse = true;

	public static bool checkmu = true;

	public static bool shootonmonsters = true;

	public bool mousecheck = true;

	public bool check1 = true;

	public float damage = 10f;

	public float range = 100f;

	private bool aimpoint = true;

	public static int touchmonster;

	public float linedrawspeed = 6f;

	private Vector3 velocity = Vector3.forward;

	public static bool movearrow = true;

	public float arrowfiringrate;

	public Transform castle1;

	public Camera fbscam;

	public AudioClip AC;

	public AudioSource source;

	public bool hasplayaudio;

	private int i;

	private Animation anim1;

	public Slider slider;

	private Vector3 startOffSet;

	private Vector3 startOffSet2;

	private Vector3 startOffSet3;

	private GameObject monsters;

	public float LerpRate;

	public float RepeatRate;

	public Transform arrow1;

	public GameObject arrow12;

	public Button arrow11;

	public Transform arrow1clone;

	private LineRenderer lr;

	private LineRenderer lr2;

	private float counter;

	private float dist;

	private float dist2;

	public Transform shootpoint;

	public Transform crossbow;

	public Transform crossbow2;

	public Transform maincrossbow;

	private Vector3 mouseposition;

	private Vector3 shootpointposition;

	private Vector3 shootpointposition2;

	private Vector3 crossbowpointposition2;

	private Vector3 crossbowpointposition3;

	private int timepress;

	private Touch touch;

	private Vector3 startoffset1;

	private Vector3 startoffset;

	/// <summary>
	/// Handle to the running Begin coroutine. Null means none is running, so Dragonmonsters starts
	/// at most one; Returnpos stops it and clears it.
	/// </summary>
	private IEnumerator begin;

	// Use this for initialization
	private void Start()
	{
		// Captured once. Update subtracts it from the camera position every frame, so the arrow
		// stays in the same spot relative to the camera.
		startoffset = Camera.main.transform.position - arrow1.transform.position;
		arrow1.transform.gameObject.SetActive(false);
		arrowsource = arrow1.GetComponent<AudioSource>();
		startoffset1 = Camera.main.transform.position - transform.position;
		// If the save file exists, the rate comes from the stored playerdata; otherwise it is 4.
		// With 4, Begin's MoveObject call (v = 3) advances 4/3 per second, so one pass takes 0.75
		// s.
		if (File.Exists(Application.persistentDataPath + "/savegamedata14.dat"))
		{
			BinaryFormatter bf = new BinaryFormatter();
			FileStream file = File.Open(Application.persistentDataPath + "/savegamedata14.dat", FileMode.Open);
			playerdata data = (playerdata)bf.Deserialize(file);
			file.Close();
			arrowfiringrate = data.arrowfiringrate;
		}
		else
		{
			arrowfiringrate = 4f;
		}
	}

	private void Update()
	{
		// Refreshes the shared pointer and crossbow positions each frame; the coroutines read
		// these fields rather than taking copies.
		mouseposition = new Vector3(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y, Camera.main.ScreenToWorldPoint(Input.mousePosition).z);
		shootpointposition = new Vector3(arrow1.transform.position.x, arrow1.transform.position.y, arrow1.transform.position.z);
		crossbowpointposition2 = new Vector3(crossbow.transform.position.x, crossbow.transform.position.y, crossbow.transform.position.z);
		crossbowpointposition3 = new Vector3(crossbow2.transform.position.x, crossbow2.transform.position.y, crossbow2.transform.position.z);
		arrow1.transform.position = Camera.main.transform.position - startoffset;
		// mytouch is never assigned in this class, so its phase keeps the default value, Began.
		// Firing therefore depends on a click this frame while movemouse is true.
		if (mytouch.phase == TouchPhase.Began && Input.GetMouseButtonDown(0) && movemouse)
		{
			arrow1.transform.gameObject.SetActive(true);
			Dragonmonsters();
			arrowsource.PlayOneShot(arrowsource.clip);
			movemouse = false;
		}
		else if (Input.GetMouseButtonUp(0))
		{
			arrow1.transform.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// rate = 5 / v, so v = 3 gives about 1.67 per second and about 0.6 s in total. Each frame the
	/// camera and slider shift right by 5000 × timeScale while the camera's x is within the fixed
	/// limit.
	/// </summary>
	private IEnumerator Move(Vector3 start, Vector3 target, float v)
	{
		float timeStep = 0f;
		float rate = 5f / v;
		while (timeStep < 1f)
		{
			timeStep += Time.deltaTime * rate;
			if (Camera.main.transform.position.x <= 2810294f)
			{
				Camera.main.transform.Translate(Vector3.right * 5000f * Time.timeScale);
				slider.transform.Translate(Vector3.right * 5000f * Time.timeScale);
			}
			shootpoint.transform.position = Vector3.Lerp(start, target, timeStep);
			yield return null;
		}
	}

	/// <summary>
	/// Starts Move from the last cached shootpointposition and finishes after one frame, without
	/// waiting for Move to end.
	/// </summary>
	private IEnumerator LerpCube(Vector3 A)
	{
		StartCoroutine(Move(shootpointposition, A, 3f));
		yield return null;
	}

	private IEnumerator LerpToPoint(Vector3 destination)
	{
		float timeStep = 0f;
		timeStep = 0f;
		while (timeStep < 1f)
		{
			// timeStep also grows after the yield, so each loop adds 2 × LerpRate × deltaTime.
			timeStep += Time.deltaTime * LerpRate;
			if (Camera.main.transform.position.x <= 2810294f)
			{
				Camera.main.transform.Translate(Vector3.right * 30000f * Time.timeScale);
				slider.transform.Translate(Vector3.right * 30000f * Time.timeScale);
			}
			// Vector2.Lerp drops z, so shootpoint ends up at z = 0.
			shootpoint.transform.position = Vector2.Lerp(shootpointposition, destination, timeStep);
			yield return null;
			timeStep += Time.deltaTime * LerpRate;
		}
	}

	/// <summary>
	/// Captures the pointer and shootpoint once, then moves the arrow back and forth between them
	/// forever. Each leg waits for the previous one to finish.
	/// </summary>
	private IEnumerator Start2()
	{
		mouseposition = new Vector3(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y, Camera.main.ScreenToWorldPoint(Input.mousePosition).z);
		shootpointposition = new Vector3(shootpoint.transform.position.x, shootpoint.transform.position.y, shootpoint.transform.position.z);
		while (true)
		{
			yield return StartCoroutine(MoveObject(arrow1.gameObject.transform, shootpointposition, mouseposition, 10f));
			yield return StartCoroutine(MoveObject(arrow1.gameObject.transform, mouseposition, shootpointposition, 10f));
		}
	}

	private IEnumerator MoveObject(Transform transform, Vector3 pointc, Vector3 pointB, float v)
	{
		float i = 0f;
		// e.g. arrowfiringrate 4 with v = 10 gives 0.4 per second, so each leg takes 2.5 s.
		float rate = arrowfiringrate / v;
		while (i < 1f)
		{
			i += rate * Time.deltaTime;
			// When the target x is past the limit, the loop still runs out its time but never
			// moves the transform.
			if (pointB.x <= 5500000f)
			{
				transform.position = Vector3.Lerp(pointc, pointB, i);
			}
			yield return null;
		}
	}

	private IEnumerator Begin()
	{
		// The origin is fixed once, but mouseposition is read again each time the loop restarts.
		// Every pass therefore starts from the same point and heads for the latest pointer
		// position.
		Vector3 pointA = arrow1.transform.position;
		while (true)
		{
			yield return StartCoroutine(MoveObject(arrow1.transform, pointA, mouseposition, 3f));
		}
	}

	/// <summary>
	/// After 10 s it stops Begin and clears the handle so Dragonmonsters can start it again, then
	/// shifts the camera and slider left.
	/// </summary>
	private IEnumerator Returnpos()
	{
		yield return new WaitForSeconds(10f);
		StopCoroutine(begin);
		begin = null;
		Camera.main.transform.Translate(Vector3.left * 10000f * Time.timeScale);
		slider.transform.Translate(Vector3.left * 10000f * Time.timeScale);
	}

	private void MoveArrow()
	{
		// Casts along fbscam's forward direction up to range and only logs the name of what it
		// hits.
		if (Physics.Raycast(fbscam.transform.position, fbscam.transform.forward, out RaycastHit hitInfo, range))
		{
			Debug.Log(hitInfo.transform.name);
		}
	}

	/// <summary>
	/// Unity calls this every frame while this collider is dragged; it uses the same gate as
	/// Update.
	/// </summary>
	public void OnMouseDrag()
	{
		if (mytouch.phase == TouchPhase.Began && movemouse)
		{
			arrow1.transform.gameObject.SetActive(true);
			Dragonmonsters();
			arrowsource.PlayOneShot(arrowsource.clip);
			movemouse = false;
		}
		else if (Input.GetMouseButtonUp(0))
		{
			arrow1.transform.gameObject.SetActive(false);
		}
	}

	private void OnMouseUp()
	{
		arrow1.transform.gameObject.SetActive(false);
		movemouse = true;
		if (checkmu)
		{
			// Moves the camera's x and y to the pointer's world point and keeps its z.
			Camera.main.transform.position = new Vector3(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y, Camera.main.transform.position.z);
		}
	}

	private void OnMouseDown()
	{
		if (mytouch.phase == TouchPhase.Began && movemouse)
		{
			arrow1.transform.gameObject.SetActive(true);
			Dragonmonsters();
			arrowsource.PlayOneShot(arrowsource.clip);
			movemouse = false;
		}
		else if (Input.GetMouseButtonUp(0))
		{
			arrow1.transform.gameObject.SetActive(false);
		}
	}

	private void OnMouseExit()
	{
		movemouse = true;
	}

	/// <summary>
	/// Callers set movemouse false only after this returns, so the inner check passes when they
	/// call it.
	/// </summary>
	private void Dragonmonsters()
	{
		if (movemouse)
		{
			if (movearrow && begin == null)
			{
				StartCoroutine(begin = Begin());
			}
			arrow1.transform.gameObject.SetActive(true);
			Camera.main.transform.Translate(0f, 0f, 0f * Time.timeScale);
			mouseposition = new Vector3(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y, Camera.main.ScreenToWorldPoint(Input.mousePosition).z);
			shootpointposition = new Vector3(arrow1.transform.position.x, arrow1.transform.position.y, arrow1.transform.position.z);
			crossbowpointposition2 = new Vector3(crossbow.transform.position.x, crossbow.transform.position.y, crossbow.transform.position.z);
			crossbowpointposition3 = new Vector3(crossbow2.transform.position.x, crossbow2.transform.position.y, crossbow2.transform.position.z);
			// Each crossbow's local right axis is turned to point from that crossbow toward the
			// pointer.
			Vector3 rotationpoint1 = mouseposition - crossbowpointposition3;
			Vector3 rotationpoint = mouseposition - crossbowpointposition2;
			crossbow.transform.rotation = Quaternion.FromToRotation(Vector3.right, rotationpoint);
			crossbow2.transform.rotation = Quaternion.FromToRotation(Vector3.right, rotationpoint1);
			Vector3 arrowrotationpoint = mouseposition - shootpointposition;
			// e.g. a pointer offset of (1, 1) gives a 45° turn about z. At 60 fps, 100 × deltaTime
			// is about 1.67, which Slerp clamps to 1, so the arrow snaps fully.
			Quaternion newRotation = Quaternion.AngleAxis(Mathf.Atan2(arrowrotationpoint.y, arrowrotationpoint.x) * Mathf.Rad2Deg, Vector3.forward);
			arrow1.transform.rotation = Quaternion.Slerp(arrow1.transform.rotation, newRotation, 100f * Time.deltaTime);
		}
	}
}
