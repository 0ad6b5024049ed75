/*
 * Reads savegame.json from Unity's persistent data folder when the scene starts and shows
 * completion for stages 21 to 30 on its text labels. Every line of the file is parsed into a
 * Gamedata object. A stage counts as done when its field holds the stage number as text, and its
 * label is then set to a fixed message. The class matches cgui2 field for field except for which
 * ten stage labels exist and are written; Start does not use its other fields or static flags.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class cgui3 : MonoBehaviour
{
    public Button[] allbuttons;
    /// <summary>
    /// Once Start's loop finishes, this holds only the data from the most recently parsed line.
    /// </summary>
    public Gamedata maingamedata;

    public GameObject maincoins;



    public GameObject loading;

    public GameObject nextworld;
    Image mainimage;

    public int i;
    public GameObject loadingscreen;
    public GameObject chaptermenue;
    public GameObject coin;


    public Slider slider;
    public Text progresstext;
    public float progress;
    public int x;
    public int Z;
    public int S;
    [HideInInspector]
    public bool updateloading = true;
    [HideInInspector]
    public bool STAGE1 = true;
    AsyncOperation operation;


    public GameObject panel2;

    public AudioClip AC;
    public AudioSource AS;

    public Transform arrowmenue;
    public Transform crosssbowmenue;
    public Transform castlemenue;
    public Transform chapter1menue;



    /// <summary>
    /// These static flags belong to the cgui3 type alone; they do not share values with cgui2's
    /// same-named flags.
    /// </summary>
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

    public Button[] ALLBUTTUN;
    public static int count2;
    public static bool selected = true;
    public static bool selected2 = true;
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
    /// <summary>
    /// Start sets these ten labels and none of stage1text to stage10text.
    /// </summary>
    public Text stage21text;
    public Text stage22text;
    public Text stage23text;
    public Text stage24text;
    public Text stage25text;
    public Text stage26text;
    public Text stage27text;
    public Text stage28text;
    public Text stage29text;
    public Text stage30text;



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

    Vector3 startoffset10;
    Vector3 startoffset11;
    Vector3 startoffset12;
    Vector3 startoffset13;


    void Start()
    {
        // If the file is missing, the labels are left exactly as the scene defines them.
        if (System.IO.File.Exists(Application.persistentDataPath + "/savegame.json"))
        {
            // Opened read-only, and closed once every line has been read.
            System.IO.StreamReader sr1 = new System.IO.StreamReader(System.IO.File.Open(Application.persistentDataPath + "/savegame.json", System.IO.FileMode.Open, System.IO.FileAccess.Read));
            while (!sr1.EndOfStream)
            {
                string json1 = sr1.ReadLine();

                // Each line yields a fresh object; a line that is not valid JSON makes JsonUtility
                // throw and stops Start there.
                maingamedata = JsonUtility.FromJson<Gamedata>(json1);
                // A label once set stays set for the rest of the loop, so the result is the union
                // over all lines: savestage21 "21" on any line marks stage 21.
                if (maingamedata.savestage21 == "21")
                {
                    stage21text.text = "stage21 completed";
                }
                if (maingamedata.savestage22 == "22")
                {
                    stage22text.text = "stage22 completed";
                }
                if (maingamedata.savestage23 == "23")
                {
                    stage23text.text = "stage23 completed";
                }
                if (maingamedata.savestage24 == "24")
                {
                    stage24text.text = "stage24 completed";
                }
                if (maingamedata.savestage25 == "25")
                {
                    stage25text.text = "stage25 completed";
                }
                if (maingamedata.savestage26 == "26")
                {
                    stage26text.text = "stage26 completed";
                }
                if (maingamedata.savestage27 == "27")
                {
                    stage27text.text = "stage27 completed";
                }
                if (maingamedata.savestage28 == "28")
                {
                    stage28text.text = "stage28 completed";
                }
                if (maingamedata.savestage29 == "29")
                {
                    stage29text.text = "stage29 completed";
                }
                if (maingamedata.savestage30 == "30")
                {
                    stage30text.text = "stage30 completed";
                }
            }
            // Closing the reader also releases the FileStream it was opened on.
            sr1.Close();
        }

    }

}
