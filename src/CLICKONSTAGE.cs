/*
 * When the stage is clicked, this plays a sound, shows the loading slider, hides the coin display
 * and bumps a static counter. It then writes that counter as stage2end into a fresh binary save
 * file. LoadAsynchronously starts an async scene load and animates the same slider and percentage
 * text while the load runs. The static flags and counters are shared by every instance, so they
 * keep their values when a new scene loads.
 */
using System.Collections;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public class CLICKONSTAGE : MonoBehaviour, IPointerClickHandler
{
	/// <summary>
	/// The displayed progress ignores the operation's real progress and rises 0.003 per frame, so
	/// from 0 it needs about 334 frames to pass 1. The loop ends when the load is done or progress
	/// exceeds 1. progress is never reset, so a second call continues from where the last one
	/// stopped.
	/// </summary>
	public IEnumerator LoadAsynchronously(int index) {
		this.operation = SceneManager.LoadSceneAsync(index);
		while (!operation.isDone && progress <= 1f) {
			progress += 0.003f;
			slider.value = progress;
			// For example, progress 0.45 gives 45 and the text "45%".
			progresstext.text = (progress * 100f).ToString("0") + "%";
			yield return null;
		}
	}

    /// <summary>
    /// Because i starts at 1 and is static, the first click in a session saves 2, and later clicks
    /// keep counting from there. File.Create replaces any existing save, and only stage2end is set,
    /// so the other playerdata fields are written with their default values.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData) {
        CLICKONSTAGE.i++;
        this.AS.PlayOneShot(this.AC);
        this.slider.gameObject.SetActive(true);
        this.maincoins.SetActive(false);
        BinaryFormatter bf = new BinaryFormatter();
        FileStream file = File.Create(Application.persistentDataPath + "/savegamedata1.dat");
        playerdata data = new playerdata();
        data.stage2end = CLICKONSTAGE.i;
        bf.Serialize(file, data);
        file.Close();
    }

	public GameObject maincoins;

	public bool updateloading = true;

	/// <summary>
	/// Static click counter that is serialized as stage2end. Every CLICKONSTAGE instance in the
	/// session shares it.
	/// </summary>
	public static int i = 1;

	public static bool stage1check = true;

	public static bool stage2check = true;

	public static bool stage3check = true;

	public static bool stage4check = true;

	public static bool stage5check = true;

	public static bool stage6check = true;

	public static bool stage7check = true;

	public static bool stage8check = true;

	public static bool stage9check = true;

	public static bool stage10check = true;

	public static bool selected = true;

	public static bool selected2 = true;

	private Image mainimage;

	public GameObject loadingscreen;

	public GameObject chaptermenue;

	public static int stage2end = 0;

	public GameObject coin;

	public Slider slider;

	public Text progresstext;

	/// <summary>
	/// Progress shown by LoadAsynchronously, from 0 up to just above 1. It keeps its value between
	/// calls.
	/// </summary>
	public float progress;

	public int x;

	public int Z;

	public int S;

	private AsyncOperation operation;

	public GameObject panel2;

	public AudioClip AC;

	public AudioSource AS;

	public Transform arrowmenue;

	public Transform crosssbowmenue;

	public Transform castlemenue;

	public Transform chapter1menue;

	public Button[] ALLBUTTUN;

	public static int count2 = 0;

	public bool STAGE1 = true;

	public Text coincount;

	public Transform lockstage2;

	public Transform lockstage3;

	public Text informations;

	public Text stage1text;

	public Text stage2text;

	public Text stage3text;

	public Text stage4text;

	public Text stage5text;

	public Text stage6text;

	public Text stage7text;

	public Text stage8text;

	public Text stage9text;

	public Text stage10text;

	public Text stage11text;

	public Text stage12text;

	public Text stage13text;

	public Text stage14text;

	public Text stage15text;

	public Text stage16text;

	public Text stage17text;

	public Text stage18text;

	public Text stage19text;

	public Text stage20text;

	public Text hint;

	public Transform back;

	public int savestage1;

	public int savestage2;

	public int savestage3;

	public int savestage4;

	public int savestage5;

	public int savestage6;

	public int savestage7;

	public int savestage8;

	public int savestage9;

	public int savestage10;

	public GUIStyle guis;

	public GUIStyle guis2;

	public Texture texture;

	public int coinscount;

	public int coinscount2;

	private Vector3 startoffset10;

	private Vector3 startoffset11;

	private Vector3 startoffset12;

	private Vector3 startoffset13;
}
