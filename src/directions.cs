/*
 * Runs an archer and crossbow shooting scene. Start doubles the time scale, loads the saved
 * multi-arrow level and firing rate, and records how far the HUD objects sit from the camera.
 * Update uses those offsets to keep the HUD pinned to the moving camera and turns the archer
 * toward the mouse while the button is held. Mouse down and drag show the multi-arrow object, pan
 * the camera right and aim the crossbows and arrows. They also start the Begin coroutine once,
 * tracked in begin, which keeps lerping the multi-arrows toward the latest mouse position. Static
 * flags shared by all instances gate these actions.
 */
using System.Collections;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class directions : MonoBehaviour
{
    private void Start() {
        // Time.deltaTime is scaled by this value, so every coroutine below finishes in half the
        // real time. The camera pans multiply by timeScale, so each pan step is doubled.
        Time.timeScale = 2f;
        // The AudioSource is fetched before its object is deactivated and is reused later for the
        // shot sounds.
        this.arrowaudiosource = this.multiarrows.GetComponent<AudioSource>();
        this.multiarrows.gameObject.SetActive(false);
        // If the save file is missing, mavalue keeps the value set in the Inspector.
        if (File.Exists(Application.persistentDataPath + "/savemultiarrowsvalue.dat")) {
            BinaryFormatter bf = new BinaryFormatter();
            FileStream file = File.Open(Application.persistentDataPath + "/savemultiarrowsvalue.dat", FileMode.Open);
            playerdata data = (playerdata)bf.Deserialize(file);
            file.Close();
            this.mavalue = data.mavalue;
        }
        // Value 1 shows the third arrow, 2 shows the third and fourth, and 3 shows all three. Any
        // other value, including 0 or negative numbers, hides them all.
        if (this.mavalue == 1) {
            this.thirdarrow.SetActive(true);
            this.fortharrow.SetActive(false);
            this.fiftharrow.SetActive(false);
        } else if (this.mavalue == 2) {
            this.thirdarrow.SetActive(true);
            this.fortharrow.SetActive(true);
            this.fiftharrow.SetActive(false);
        } else if (this.mavalue == 3) {
            this.thirdarrow.SetActive(true);
            this.fortharrow.SetActive(true);
            this.fiftharrow.SetActive(true);
        } else {
            this.thirdarrow.SetActive(false);
            this.fortharrow.SetActive(false);
            this.fiftharrow.SetActive(false);
        }
        // Without a save file the rate defaults to 4. MoveObject then uses 4/3 ≈ 1.33 for Begin,
        // which gives about 0.75 s of scaled time per lerp.
        if (File.Exists(Application.persistentDataPath + "/savegamedata14.dat")) {
            BinaryFormatter bf = new BinaryFormatter();
            FileStream file = File.Open(Application.persistentDataPath + "/savegamedata14.dat", FileMode.Open);
            playerdata data = (playerdata)bf.Deserialize(file);
            file.Close();
            this.arrowfiringrate = data.arrowfiringrate;
        } else {
            this.arrowfiringrate = 4f;
        }
        // Each offset is the camera position minus the object position, and Update restores the
        // object to the camera position minus that offset. For example, with the camera at x 10
        // and the health bar at x 4, the offset is 6. After the camera moves to 110, the bar is
        // placed at 104.
        this.startoffset1 = Camera.main.transform.position - this.maincastlehealthbar.transform.position;
        this.startoffset2 = Camera.main.transform.position - this.coins.transform.position;
        this.startoffset3 = Camera.main.transform.position - this.slider.transform.position;
        this.startoffset5 = Camera.main.transform.position - this.firearea.transform.position;
        this.startoffset4 = Camera.main.transform.position - this.multiarrows.transform.position;
    }
    
    private void Update() {
        this.maincastlehealthbar.transform.position = Camera.main.transform.position - this.startoffset1;
        this.coins.transform.position = Camera.main.transform.position - this.startoffset2;
        this.slider.transform.position = Camera.main.transform.position - this.startoffset3;
        this.firearea.transform.position = Camera.main.transform.position - this.startoffset5;
        this.multiarrows.transform.position = Camera.main.transform.position - this.startoffset4;
        // The mouse world point is recomputed every frame and stored for Begin, which reads it
        // each time a new lerp starts.
        this.mouseposition = new Vector3(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y, Camera.main.ScreenToWorldPoint(Input.mousePosition).z);
        Vector3 archerrotationpoint = this.mouseposition - this.archer.transform.position;
        if (Input.GetMouseButton(0)) {
            this.archer.GetComponent<Animation>().Play("Shooting Arrow");
            // The "from" vector here is the archer's world position rather than a direction, and
            // the "to" vector is the reversed archer-to-mouse offset.
            this.archer.transform.rotation = Quaternion.FromToRotation(this.archer.transform.position, -archerrotationpoint);
        }
    }
    
    /// <summary>
    /// rate is 5/v, so LerpCube's v of 3 gives about 1.67 and roughly 0.6 s of scaled time. Each
    /// frame the camera and slider move right by 5000 times timeScale, but only while the camera x
    /// is at most 2810294.
    /// </summary>
    private IEnumerator Move(Vector3 start, Vector3 target, float v) {
        float timeStep = 0f;
        float rate = 5f / v;
        while (timeStep < 1f) {
            timeStep += Time.deltaTime * rate;
            if (Camera.main.transform.position.x <= 2810294f) {
                Camera.main.transform.Translate(Vector3.right * 5000f * Time.timeScale);
                this.slider.transform.Translate(Vector3.right * 5000f * Time.timeScale);
            }
            yield return null;
        }
    }
    
    /// <summary>
    /// Move is started without being awaited, so this coroutine yields one frame and ends while
    /// Move keeps running.
    /// </summary>
    private IEnumerator LerpCube(Vector3 A) {
        base.StartCoroutine(this.Move(this.shootpointposition, A, 3f));
        yield return null;
    }
    
    /// <summary>
    /// timeStep is increased both before and after the yield, so the loop ends in about half of
    /// 1/LerpRate. If LerpRate is zero or negative, the loop never ends.
    /// </summary>
    private IEnumerator LerpToPoint(Vector3 destination) {
        float timeStep = 0f;
        timeStep = 0f;
        while (timeStep < 1f) {
            timeStep += Time.deltaTime * this.LerpRate;
            if (Camera.main.transform.position.x <= 2810294f) {
                Camera.main.transform.Translate(Vector3.right * 30000f * Time.timeScale);
                this.slider.transform.Translate(Vector3.right * 30000f * Time.timeScale);
            }
            yield return null;
            timeStep += Time.deltaTime * this.LerpRate;
        }
    }
    
    /// <summary>
    /// The mouse position is sampled only once here, so arrow1 shuttles back and forth between the
    /// same two points forever. With v of 10 and the default rate of 4, each leg takes 2.5 s of
    /// scaled time.
    /// </summary>
    private IEnumerator Start2() {
        this.mouseposition = new Vector3(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y, Camera.main.ScreenToWorldPoint(Input.mousePosition).z);
        while (true) {
            yield return base.StartCoroutine(this.MoveObject(this.arrow1.gameObject.transform, this.shootpointposition, this.mouseposition, 10f));
            yield return base.StartCoroutine(this.MoveObject(this.arrow1.gameObject.transform, this.mouseposition, this.shootpointposition, 10f));
        }
    }
    
    /// <summary>
    /// i rises by rate times deltaTime each frame. Vector3.Lerp clamps i to 1, so the last frame
    /// lands exactly on pointB. When pointB.x exceeds 5500000, the coroutine still waits out the
    /// full duration but never moves the transform. The transform parameter hides the component's
    /// own transform property.
    /// </summary>
    private IEnumerator MoveObject(Transform transform, Vector3 pointc, Vector3 pointB, float v) {
        float i = 0f;
        float rate = this.arrowfiringrate / v;
        while (i < 1f) {
            i += rate * Time.deltaTime;
            if (pointB.x <= 5500000f) {
                transform.position = Vector3.Lerp(pointc, pointB, i);
            }
            yield return null;
        }
    }
    
    /// <summary>
    /// pointB is captured once, so every cycle restarts from the multi-arrows' original position.
    /// mouseposition is read again each time a new MoveObject starts, so the target follows the
    /// latest aim. The loop runs until Returnpos stops it through the begin handle.
    /// </summary>
    private IEnumerator Begin() {
        Vector3 pointB = this.multiarrows.transform.position;
        while (true) {
            yield return base.StartCoroutine(this.MoveObject(this.multiarrows.transform, pointB, this.mouseposition, 3f));
        }
    }
    
    /// <summary>
    /// After 10 s of scaled time, this stops Begin and clears the handle so a later mouse press can
    /// start a new one. It then pans the camera and slider back left by 10000 times timeScale.
    /// </summary>
    private IEnumerator Returnpos() {
        yield return new WaitForSeconds(10f);
        base.StopCoroutine(this.begin);
        this.begin = null;
        Camera.main.transform.Translate(Vector3.left * 10000f * Time.timeScale);
        this.slider.transform.Translate(Vector3.left * 10000f * Time.timeScale);
    }
    
    private void MoveArrow() {
        RaycastHit raycastHit;
        // Casts from fbscam along its forward axis, up to range units (100 by default), and logs
        // the name of whatever it hits.
        if (Physics.Raycast(this.fbscam.transform.position, this.fbscam.transform.forward, out raycastHit, this.range)) {
            Debug.Log(raycastHit.transform.name);
        }
    }
    
    private void OnMouseExit() {
        directions.movemouse = true;
    }
    
    /// <summary>
    /// The shot sound plays on every press, and a second time when the aiming branch runs.
    /// </summary>
    private void OnMouseDown() {
        this.arrowaudiosource.PlayOneShot(this.arrowaudiosource.clip);
        if (this.mytouch.phase == TouchPhase.Began && Input.GetMouseButton(0) && directions.movemouse) {
            // The null check on begin keeps at most one Begin coroutine running at a time.
            if (directions.movearrow && this.begin == null) {
                base.StartCoroutine(this.begin = this.Begin());
            }
            this.multiarrows.transform.gameObject.SetActive(true);
            this.arrowaudiosource.PlayOneShot(this.arrowaudiosource.clip);
            // Scenes stage1–stage5 let the camera pan until x reaches 3900000. Day1, Day2 and
            // stage6–stage30 stop at 3000000. Each press moves the camera 80000 times timeScale,
            // which is 160000 at the timeScale of 2 set in Start.
            if (SceneManager.GetSceneByName("stage1").isLoaded || SceneManager.GetSceneByName("stage2").isLoaded || SceneManager.GetSceneByName("stage3").isLoaded || SceneManager.GetSceneByName("stage4").isLoaded || SceneManager.GetSceneByName("stage5").isLoaded) {
                if (Camera.main.transform.position.x <= 3900000f) {
                    Camera.main.transform.Translate(Vector3.right * 80000f * Time.timeScale);
                }
            } else {
                if (SceneManager.GetSceneByName("Day1").isLoaded || SceneManager.GetSceneByName("Day2").isLoaded) {
                    if (Camera.main.transform.position.x <= 3000000f) {
                        Camera.main.transform.Translate(Vector3.right * 80000f * Time.timeScale);
                    }
                }
                // These checks run independently, and the camera position is read again after each
                // move. So if Day1 and a stage from 6 to 30 are both loaded, one press can pan the
                // camera twice.
                for (int j = 6; j <= 30; j++) {
                    if (SceneManager.GetSceneByName("stage" + j).isLoaded && Camera.main.transform.position.x <= 3000000f) {
                        Camera.main.transform.Translate(Vector3.right * 80000f * Time.timeScale);
                    }
                }
            }
            this.mouseposition = new Vector3(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y, Camera.main.ScreenToWorldPoint(Input.mousePosition).z);
            this.shootpointposition2 = new Vector3(this.multiarrows.transform.position.x, this.multiarrows.transform.position.y, this.multiarrows.transform.position.z);
            this.crossbowpointposition2 = new Vector3(this.crossbow.transform.position.x, this.crossbow.transform.position.y, this.crossbow.transform.position.z);
            this.crossbowpointposition3 = new Vector3(this.crossbow2.transform.position.x, this.crossbow2.transform.position.y, this.crossbow2.transform.position.z);
            Vector3 rotationpoint = this.mouseposition - this.crossbowpointposition2;
            Vector3 rotationpoint1 = this.mouseposition - this.crossbowpointposition3;
            this.archer.GetComponent<Animation>().Play("Shooting Arrow");
            this.crossbow.transform.rotation = Quaternion.FromToRotation(Vector3.right, rotationpoint);
            this.crossbow2.transform.rotation = Quaternion.FromToRotation(Vector3.right, rotationpoint1);
            Vector3 arrowrotationpoint = this.mouseposition - this.shootpointposition2;
            // Atan2 gives the aim angle in the XY plane, for example 45° for an offset of (1, 1),
            // which is applied as a rotation about Z.
            Quaternion newRotation = Quaternion.AngleAxis(Mathf.Atan2(arrowrotationpoint.y, arrowrotationpoint.x) * Mathf.Rad2Deg, Vector3.forward);
            // Slerp's t is 100 times deltaTime, which clamps to 1 once deltaTime reaches 0.01. At
            // 100 fps or below, the arrows snap straight to the new angle.
            this.multiarrows.transform.rotation = Quaternion.Slerp(this.multiarrows.transform.rotation, newRotation, 100f * Time.deltaTime);
            Quaternion.LookRotation(arrowrotationpoint);
        }
        // When checkmd is set, the camera's x and y jump to the mouse's world point while its z is
        // kept.
        if (directions.checkmd) {
            Camera.main.transform.position = new Vector3(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y, Camera.main.transform.position.z);
        }
    }
    
    /// <summary>
    /// This has the same flow as OnMouseDown but also turns the archer. It runs every frame while
    /// dragging, so the camera can pan 80000 times timeScale per frame and the sound replays each
    /// frame.
    /// </summary>
    private void OnMouseDrag() {
        this.arrowaudiosource.PlayOneShot(this.arrowaudiosource.clip);
        if (this.mytouch.phase == TouchPhase.Began && Input.GetMouseButton(0) && directions.movemouse) {
            if (directions.movearrow && this.begin == null) {
                base.StartCoroutine(this.begin = this.Begin());
            }
            this.multiarrows.transform.gameObject.SetActive(true);
            this.arrowaudiosource.PlayOneShot(this.arrowaudiosource.clip);
            if (SceneManager.GetSceneByName("stage1").isLoaded || SceneManager.GetSceneByName("stage2").isLoaded || SceneManager.GetSceneByName("stage3").isLoaded || SceneManager.GetSceneByName("stage4").isLoaded || SceneManager.GetSceneByName("stage5").isLoaded) {
                if (Camera.main.transform.position.x <= 3900000f) {
                    Camera.main.transform.Translate(Vector3.right * 80000f * Time.timeScale);
                }
            } else {
                if (SceneManager.GetSceneByName("Day1").isLoaded || SceneManager.GetSceneByName("Day2").isLoaded) {
                    if (Camera.main.transform.position.x <= 3000000f) {
                        Camera.main.transform.Translate(Vector3.right * 80000f * Time.timeScale);
                    }
                }
                for (int j = 6; j <= 30; j++) {
                    if (SceneManager.GetSceneByName("stage" + j).isLoaded && Camera.main.transform.position.x <= 3000000f) {
                        Camera.main.transform.Translate(Vector3.right * 80000f * Time.timeScale);
                    }
                }
            }
            this.mouseposition = new Vector3(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y, Camera.main.ScreenToWorldPoint(Input.mousePosition).z);
            this.shootpointposition2 = new Vector3(this.multiarrows.transform.position.x, this.multiarrows.transform.position.y, this.multiarrows.transform.position.z);
            this.crossbowpointposition2 = new Vector3(this.crossbow.transform.position.x, this.crossbow.transform.position.y, this.crossbow.transform.position.z);
            this.crossbowpointposition3 = new Vector3(this.crossbow2.transform.position.x, this.crossbow2.transform.position.y, this.crossbow2.transform.position.z);
            Vector3 rotationpoint = this.mouseposition - this.crossbowpointposition2;
            Vector3 rotationpoint1 = this.mouseposition - this.crossbowpointposition3;
            Vector3 archerrotationpoint = this.mouseposition - this.archer.transform.position;
            this.archer.transform.rotation = Quaternion.FromToRotation(this.archer.transform.position, -archerrotationpoint);
            this.archer.GetComponent<Animation>().Play("Shooting Arrow");
            this.crossbow.transform.rotation = Quaternion.FromToRotation(Vector3.right, rotationpoint);
            this.crossbow2.transform.rotation = Quaternion.FromToRotation(Vector3.right, rotationpoint1);
            Vector3 arrowrotationpoint = this.mouseposition - this.shootpointposition2;
            Quaternion.LookRotation(arrowrotationpoint);
            Quaternion newRotation = Quaternion.AngleAxis(Mathf.Atan2(arrowrotationpoint.y, arrowrotationpoint.x) * Mathf.Rad2Deg, Vector3.forward);
            this.multiarrows.transform.rotation = Quaternion.Slerp(this.multiarrows.transform.rotation, newRotation, 100f * Time.deltaTime);
        }
    }
    
    /// <summary>
    /// Hides the multi-arrows but leaves any running Begin coroutine alone. Only Returnpos stops
    /// it.
    /// </summary>
    private void OnMouseUp() {
        this.multiarrows.transform.gameObject.SetActive(false);
        if (directions.checkmu) {
            Camera.main.transform.position = new Vector3(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y, Camera.main.transform.position.z);
        }
    }
    
    private Vector3 velocity = Vector3.forward;

    /// <summary>
    /// Handle of the running Begin coroutine, or null when none is running. OnMouseDown and
    /// OnMouseDrag set it, and Returnpos clears it.
    /// </summary>
    private IEnumerator begin;

	public int i;

	public static int touchscreen = 0;

	/// <summary>
	/// Numerator of MoveObject's rate, so a larger value gives faster arrow travel. It is loaded in
	/// Start and defaults to 4.
	/// </summary>
	public float arrowfiringrate;

	public Transform archer;

	private Touch mytouch;

	public int savecrossbow;

	/// <summary>
	/// Selects how many extra arrows are shown, from 1 to 3. It is loaded from the save file in
	/// Start.
	/// </summary>
	public int mavalue;

	public GameObject thirdarrow;

	public GameObject fortharrow;

	public GameObject fiftharrow;

	public Transform multiarrows;

	public Button fireball;

	private Vector3 startoffset1;

	private Vector3 startoffset2;

	private Vector3 startoffset3;

	private Vector3 startoffset4;

	private Vector3 startoffset5;

	private Vector3 startoffset6;

	public Transform maincastlehealthbar;

	public Transform coins;

	public Transform firearea;

	public Transform castle1;

	public Camera fbscam;

	public AudioClip AC;

	public AudioSource source;

	private AudioSource arrowaudiosource;

	public bool hasplayaudio;

	public float x;

	private Animation anim1;

	public static bool arrowsound = true;

	public bool onmouseovercheck = true;

	public Slider slider;

	public static bool checkobjects = true;

	/// <summary>
	/// Per-second increment for LerpToPoint. It is applied twice per frame.
	/// </summary>
	public float LerpRate;

	public float RepeatRate;

	public Transform arrow1;

	public GameObject arrow12;

	public Button arrow11;

	public Transform arrow1clone;

	/// <summary>
	/// Static switch that lets a mouse release snap the camera to the pointer.
	/// </summary>
	public static bool checkmu = true;

	public static bool checkmd = true;

	public float damage = 10f;

	public float range = 100f;

	private LineRenderer lr;

	private LineRenderer lr2;

	private bool aimpoint = true;

	/// <summary>
	/// Static gate for the aiming branch in OnMouseDown and OnMouseDrag. OnMouseExit sets it back
	/// to true.
	/// </summary>
	public static bool movemouse = true;

	public static bool movescreen = true;

	/// <summary>
	/// Static gate that allows Begin to be started from a mouse press.
	/// </summary>
	public static bool movearrow = true;

	public float linedrawspeed = 6f;

	private float counter;

	private float dist;

	private float dist2;

	public Transform crossbow;

	public Transform crossbow2;

	public static bool dragcheck = true;

	public static bool startcorcheck = true;

	private Vector3 mouseposition;

	private Vector3 shootpointposition;

	private Vector3 shootpointposition2;

	private Vector3 crossbowpointposition2;

	private Vector3 crossbowpointposition3;
}
