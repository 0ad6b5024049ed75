/*
 * Marks stages 11 to 20 as completed on a menu's text labels when the scene starts, using saved
 * progress from savegame.json in Unity's persistent data folder. Start reads the file line by line
 * and parses each line into a Gamedata object. For each stage field that holds its own number as
 * text, it writes a completion message into the matching label. Most other fields are
 * Inspector-assigned references or shared static flags that Start does not touch.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class cgui2 : MonoBehaviour
{
    public Button[] allbuttons;
    /// <summary>
    /// Overwritten by every parsed line in Start, so after the loop it holds the data from the
    /// file's last line.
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
    public bool STAGE1=true;
    AsyncOperation operation;

    
    public GameObject panel2;
  
    public AudioClip AC;
    public AudioSource AS;

    public Transform arrowmenue;
    public Transform crosssbowmenue;
    public Transform castlemenue;
    public Transform chapter1menue;

    

    /// <summary>
    /// Static, so one value is shared by every cgui2 instance and keeps its state across scene
    /// loads while the game runs; the cgui3 flags of the same name are separate fields.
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
    /// Start writes only the stage11text to stage20text labels; a label whose stage is not saved as
    /// completed keeps its Inspector text.
    /// </summary>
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

    Vector3 startoffset10;
    Vector3 startoffset11;
    Vector3 startoffset12;
    Vector3 startoffset13;


	void Start()
	{
        // With no save file Start changes nothing, so a first run shows every label as it is set
        // in the scene.
        if (System.IO.File.Exists(Application.persistentDataPath + "/savegame.json"))
        {
            // The reader is opened read-only and is closed once every line has been read.
            System.IO.StreamReader sr1 = new System.IO.StreamReader(System.IO.File.Open(Application.persistentDataPath + "/savegame.json", System.IO.FileMode.Open, System.IO.FileAccess.Read));
            // Each line is expected to be a complete JSON object, since it is parsed on its own.
            while (!sr1.EndOfStream)
            {
                string json1 = sr1.ReadLine();
              
                // Labels are only ever set, never reset, so a stage marked by any line stays
                // marked: if line one has savestage11 "11" and line two has it empty, stage11text
                // still reads "stage11 completed".
                maingamedata = JsonUtility.FromJson<Gamedata>(json1);
                // The match is on the exact string: "11" passes, while "011" or " 11" leaves the
                // label unchanged.
                if (maingamedata.savestage11 == "11")
                {
                    stage11text.text = "stage11 completed";
                }
                if (maingamedata.savestage12 == "12")
                {
                    stage12text.text = "stage12 completed";
                }
                if (maingamedata.savestage13 == "13")
                {
                    stage13text.text = "stage13 completed";
                }
                if (maingamedata.savestage14 == "14")
                {
                    stage14text.text = "stage14 completed";
                }
                if (maingamedata.savestage15 == "15")
                {
                    stage15text.text = "stage15 completed";
                }
                if (maingamedata.savestage16 == "16")
                {
                    stage16text.text = "stage16 completed";
                }
                if (maingamedata.savestage17 == "17")
                {
                    stage17text.text = "stage17 completed";
                }
                if (maingamedata.savestage18 == "18")
                {
                    stage18text.text = "stage18 completed";
                }
                if (maingamedata.savestage19 == "19")
                {
                    stage19text.text = "stage19 completed";
                }
                if (maingamedata.savestage20 == "20")
                {
                    stage20text.text = "stage20 completed";
                }
            }
            sr1.Close();
        }

		}
	
}
