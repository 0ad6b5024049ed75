/*
 * Drives a chapter-selection menu: it shows stage completion, gates stage and chapter loading on
 * that completion, and shows the player's coin total. On Start and again every frame, each line of
 * savegame.json is parsed as a Gamedata record, and matching savestageN values rewrite the stage
 * label texts to "stageN completed". Those label texts then act as the unlock state: each
 * Openstage, Openchaper and OpenDay method compares a label's text with an exact string before it
 * loads the next scene. Stage scenes load through the LoadAsynchronously coroutine, which drives a
 * progress slider, while chapter menus load synchronously. Escape steps back one menu scene, and
 * Update also reloads the coin total from a binary save file.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
public class chaptergui : MonoBehaviour
{
    public Button[] allbuttons;
    public static bool enablebuttons = true;
    public GameObject shoping;
    public Button mainhomebutton;
    public Gamedata maingamedata;
    public int[] stage;
    public bool updateloading = true;
    public string savegame;
    public string json;
    /// <summary>
    /// Static handle to the most recent instance; Awake assigns it, so when several instances exist
    /// the last one to wake wins.
    /// </summary>
    public static chaptergui control;
    public playerdatabase itemdb;
    string path;
    public GameObject maincoins;
    public GameObject loading;
    public GameObject nextworld;
    Image mainimage;
    public int i = 0;
    public GameObject loadingscreen;
    public GameObject chaptermenue;
    public GameObject coin;
    public Slider slider;
    public Text progresstext;
    /// <summary>
    /// Fake progress value for the loading slider; LoadAsynchronously adds to it and never resets
    /// it, so a second call on the same instance starts from where the last one stopped.
    /// </summary>
    public float progress;
    public int x = 0;
    public int Z = 0;
    public int S = 0;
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
    /// <summary>
    /// Handle of the scene load started in LoadAsynchronously; its isDone flag is one of the two
    /// exit conditions of the slider loop.
    /// </summary>
    AsyncOperation operation;
    public GameObject panel2;
    public bool STAGE1 = true;
    public AudioClip AC;
    public AudioSource AS;
    public Transform arrowmenue; 
    public Transform crosssbowmenue;
    public Transform castlemenue;
    public Transform chapter1menue;
    public Button[] ALLBUTTUN;
    /// <summary>
    /// Static coin total, refreshed from savegamedata10.dat in Update and mirrored into coincount.
    /// </summary>
    public static int count2;
    public Text coincount;
    public Transform lockstage2;
    public Transform lockstage3;
    public static bool selected = true;
    public static bool selected2 = true;
    public Text informations;
    /// <summary>
    /// Each of these thirty labels doubles as an unlock flag: the Openstage and Openchaper methods
    /// test the exact text "stageN completed", so changing the displayed wording also changes which
    /// stages can be opened.
    /// </summary>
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
    /// <summary>
    /// Read by OpenDay2 as the Day1 completion flag; unlike the stage labels, the save-file loops
    /// in this class never write it, so the gate passes only if its text already reads exactly
    /// "Day1 completed".
    /// </summary>
    public Text saveDay1;
    public Text saveDay2;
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
    public int coinscount = 0;
    public int coinscount2 = 0;
    private Vector3 startoffset10;
    private Vector3 startoffset11;
    private Vector3 startoffset12;
    private Vector3 startoffset13;
    void Awake()
    {
        control = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        // Start opens on the chapter-one panel with the other three panels and the loading overlay
        // hidden, the same state that Showmainchapter1emenue produces later.
        loading.SetActive(false);
        arrowmenue.gameObject.SetActive(false);
        crosssbowmenue.gameObject.SetActive(false);
        castlemenue.gameObject.SetActive(false);
        chapter1menue.gameObject.SetActive(true);
        // The next-world control is shown only when one of the three chapter menu scenes is
        // loaded; scenes are matched by name, so renaming a scene silently hides it.
        if (SceneManager.GetSceneByName("ChaptersMenue1").isLoaded || SceneManager.GetSceneByName("ChaptersMenue2").isLoaded || SceneManager.GetSceneByName("ChaptersMenue3").isLoaded)
        {
            nextworld.SetActive(true);
        }
        slider.gameObject.SetActive(false);
        maincoins.SetActive(true);
        mainhomebutton.Select();
        // Time.timeScale is global in Unity, so this doubles game-time speed for every scene
        // loaded afterwards until something else resets it.
        Time.timeScale = 2;
        x = 0;
        Z = 0;
        // If the save file is absent, every stage label keeps its scene-authored text, and every
        // gated stage stays locked.
        if (System.IO.File.Exists(Application.persistentDataPath + "/savegame.json"))
        {
            // The file is opened read-only, so Start never changes the save data.
            StreamReader streamReader = new System.IO.StreamReader(new FileStream(Application.persistentDataPath + "/savegame.json", FileMode.Open, FileAccess.Read));
            // Each line is treated as a separate JSON object. After the loop, maingamedata holds
            // the last line parsed, but labels set by earlier lines stay set because nothing here
            // clears them. An empty file skips the loop and leaves maingamedata unchanged.
            while (!streamReader.EndOfStream)
            {
                string str = streamReader.ReadLine();

                maingamedata = JsonUtility.FromJson<Gamedata>(str);


                // Completion is stored as a string equal to the stage number. For example,
                // savestage1 == "1" marks stage 1 done, while "0", an empty value or null leaves
                // the label as it was. The same pattern repeats for stages 2 to 30.
                if (maingamedata.savestage1 == "1")
                {
                    stage1text.text = "stage1 completed";

                }
                if (maingamedata.savestage2 == "2")
                {

                    stage2text.text = "stage2 completed";
                }
                if (maingamedata.savestage3 == "3")
                {

                    stage3text.text = "stage3 completed";
                }
                if (maingamedata.savestage4 == "4")
                {

                    stage4text.text = "stage4 completed";
                }
                if (maingamedata.savestage5 == "5")
                {

                    stage5text.text = "stage5 completed";
                }
                if (maingamedata.savestage6 == "6")
                {

                    stage6text.text = "stage6 completed";
                }
                if (maingamedata.savestage7 == "7")
                {

                    stage7text.text = "stage7 completed";
                }
                if (maingamedata.savestage8 == "8")
                {

                    stage8text.text = "stage8 completed";
                }
                if (maingamedata.savestage9 == "9")
                {
                    stage9text.text = "stage9 completed";

                }
                if (maingamedata.savestage10 == "10")
                {

                    stage10text.text = "stage10 completed";
                }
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
            streamReader.Close();
        }
    }

    /// <summary>
    /// Starts the scene load and animates the slider until the load finishes or the fake progress
    /// passes 1. In the default single-scene mode, activating the new scene unloads this one, which
    /// ends the coroutine along with this object.
    /// </summary>
    public IEnumerator LoadAsynchronously(string scenename)
    {
        // The slider and loading overlay are shown, and the coin display and shop are hidden,
        // before the load starts, so the change is visible from the first frame of loading.
        slider.gameObject.SetActive(true);
        loading.SetActive(true);
        maincoins.SetActive(false);
        shoping.SetActive(false);
        // LoadSceneAsync begins the load immediately and, with default settings, activates the
        // scene as soon as it is ready, whatever the slider shows.
        operation = SceneManager.LoadSceneAsync(scenename);
        // The current menu scene is still loaded while the async load runs, so this check finds it
        // and hides the next-world control during loading.
        if (SceneManager.GetSceneByName("ChaptersMenue1").isLoaded || SceneManager.GetSceneByName("ChaptersMenue2").isLoaded || SceneManager.GetSceneByName("ChaptersMenue3").isLoaded)
        {
            nextworld.SetActive(false);
        }
        // The slider does not read operation.progress: it gains 0.02 per frame. For example,
        // starting from 0 it shows 0.5 after 25 frames and reaches about 1 after 50. The loop
        // stops at whichever comes first, the load finishing or progress exceeding 1.
        while (operation.isDone == false && progress <= 1)
        {
            progress += 0.02f;
            slider.value = progress;
            yield return null;

        }

    }
    /// <summary>
    /// The four Show methods keep exactly one of the arrow, crossbow, castle and chapter-one panels
    /// active. Each plays the click clip first, and the information text is visible only in the
    /// chapter-one view.
    /// </summary>
    public void Showarrowmenue()
    {
        AS.PlayOneShot(AC);
        arrowmenue.gameObject.SetActive(true);
        crosssbowmenue.gameObject.SetActive(false);
        castlemenue.gameObject.SetActive(false);
        chapter1menue.gameObject.SetActive(false);
        informations.gameObject.SetActive(false);
    }
    public void Showcrossbowmenue()
    {
        AS.PlayOneShot(AC);
        arrowmenue.gameObject.SetActive(false);
        crosssbowmenue.gameObject.SetActive(true);
        castlemenue.gameObject.SetActive(false);
        chapter1menue.gameObject.SetActive(false);
        informations.gameObject.SetActive(false);
    }
    public void Showcastlemenue()
    {
        AS.PlayOneShot(AC);
        arrowmenue.gameObject.SetActive(false);
        crosssbowmenue.gameObject.SetActive(false);
        castlemenue.gameObject.SetActive(true);
        chapter1menue.gameObject.SetActive(false);
        informations.gameObject.SetActive(false);
    }
    /// <summary>
    /// Returns to the same panel layout that Start sets up, with the information text shown again
    /// for gate messages.
    /// </summary>
    public void Showmainchapter1emenue()
    {
        AS.PlayOneShot(AC);
        arrowmenue.gameObject.SetActive(false);
        crosssbowmenue.gameObject.SetActive(false);
        castlemenue.gameObject.SetActive(false);
        chapter1menue.gameObject.SetActive(true);
        informations.gameObject.SetActive(true);
    }
    /// <summary>
    /// Hides the chapter-one panel and shows the coin object; it does not touch the other three
    /// panels, and it plays no sound.
    /// </summary>
    public void Backtomainmenue()   
    {
        chapter1menue.gameObject.SetActive(false);
        coin.gameObject.SetActive(true);
    }
    // Update is called once per frame
    void Update()
    {
        // Calling Select every frame pulls UI focus back to the home button, so keyboard or
        // controller navigation cannot stay on another control.
        mainhomebutton.Select();
        // Coins are reread from disk every frame, so the display follows changes written by other
        // code while this menu is open. If the file is missing, count2 and the text keep their
        // previous values.
        if (File.Exists(Application.persistentDataPath + "/savegamedata10.dat") == true)
        {
            BinaryFormatter bf = new BinaryFormatter();
            FileStream file = File.Open(Application.persistentDataPath + "/savegamedata10.dat", FileMode.Open);
            // The cast assumes that the file holds a serialized playerdata object; the stream is
            // closed right after deserializing, so the file is not held open between frames.
            playerdata data = (playerdata)bf.Deserialize(file);
            file.Close();
            count2 = data.coinscount;
            coincount.text = count2.ToString();
        }
        // Escape moves back one level: chapter menu 1 goes to 2ndscreen, 2 goes to 1, and 3 goes
        // to 2. If none of them is loaded, the key does nothing.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (SceneManager.GetSceneByName("ChaptersMenue1").isLoaded)
            {
                SceneManager.LoadScene("2ndscreen");
            }
            else if (SceneManager.GetSceneByName("ChaptersMenue2").isLoaded)
            {
                SceneManager.LoadScene("ChaptersMenue1");
            }
            else if (SceneManager.GetSceneByName("ChaptersMenue3").isLoaded)
            {
                SceneManager.LoadScene("ChaptersMenue2");
            }
        }
        // This repeats Start's label pass every frame, so a stage completed and saved elsewhere
        // appears without reopening the menu. Because labels are only ever set, never cleared,
        // removing a completion from the file does not relock a stage until the scene reloads.
        if (System.IO.File.Exists(Application.persistentDataPath + "/savegame.json"))
        {
            StreamReader streamReader = new System.IO.StreamReader(new FileStream(Application.persistentDataPath + "/savegame.json", FileMode.Open, FileAccess.Read));
            while (!streamReader.EndOfStream)
            {
                string str = streamReader.ReadLine();

                maingamedata = JsonUtility.FromJson<Gamedata>(str);



                if (maingamedata.savestage1 == "1")
                {
                    stage1text.text = "stage1 completed";

                }
                if (maingamedata.savestage2 == "2")
                {

                    stage2text.text = "stage2 completed";
                }
                if (maingamedata.savestage3 == "3")
                {

                    stage3text.text = "stage3 completed";
                }
                if (maingamedata.savestage4 == "4")
                {

                    stage4text.text = "stage4 completed";
                }
                if (maingamedata.savestage5 == "5")
                {

                    stage5text.text = "stage5 completed";
                }
                if (maingamedata.savestage6 == "6")
                {

                    stage6text.text = "stage6 completed";
                }
                if (maingamedata.savestage7 == "7")
                {

                    stage7text.text = "stage7 completed";
                }
                if (maingamedata.savestage8 == "8")
                {

                    stage8text.text = "stage8 completed";
                }
                if (maingamedata.savestage9 == "9")
                {
                    stage9text.text = "stage9 completed";

                }
                if (maingamedata.savestage10 == "10")
                {

                    stage10text.text = "stage10 completed";
                }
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
            streamReader.Close();
        }
    }

    /// <summary>
    /// Stage 1 has no prerequisite and, unlike most openers, plays no click sound.
    /// </summary>
    public void Openstage1()
    {
       StartCoroutine(LoadAsynchronously("stage1"));
    }
    /// <summary>
    /// Each gated opener reads the previous stage's label. For example, opening stage 2 loads it
    /// only if stage1text reads exactly "stage1 completed"; otherwise it writes a prompt into the
    /// information text and stays in the menu.
    /// </summary>
    public void Openstage2()
    {
        AS.PlayOneShot(AC);
            if (stage1text.text == "stage1 completed")
            {
            StartCoroutine(LoadAsynchronously("stage2"));
            }
        else
        {
            informations.text = "please complete stage1";

        }

    }
    public void Openstage3()
    {
        AS.PlayOneShot(AC);
        if (stage2text.text == "stage2 completed")
        {
            StartCoroutine(LoadAsynchronously("stage3"));

        }
        else
        {
            informations.text = "please complete stage2";

        }
    }
    public void Openstage4()
    {
        AS.PlayOneShot(AC);
        if (stage3text.text == "stage3 completed")
        {
            StartCoroutine(LoadAsynchronously("stage4"));

        }
        else
        {
            informations.text = "please complete stage3";

        }
    }
    public void Openstage5()
    {
        AS.PlayOneShot(AC);
        if (stage4text.text == "stage4 completed")
        {
            StartCoroutine(LoadAsynchronously("stage5"));

        }
        else
        {
            informations.text = "please complete stage4";

        }
    }
    public void Openstage6()
    {
        AS.PlayOneShot(AC);
        if (stage5text.text == "stage5 completed")
        {
            StartCoroutine(LoadAsynchronously("stage6"));

        }
        else
        {
            informations.text = "please complete stage5";

        }
    }
    public void Openstage7()
    {
        AS.PlayOneShot(AC);
        if (stage6text.text == "stage6 completed")
        {
            StartCoroutine(LoadAsynchronously("stage7"));

        }
        else
        {
            informations.text = "please complete stage6";

        }
    }
    public void Openstage8()
    {
        AS.PlayOneShot(AC);
        if (stage7text.text == "stage7 completed")
        {
            StartCoroutine(LoadAsynchronously("stage8"));

        }
        else
        {
            informations.text = "please complete stage7";

        }
    }
    public void Openstage9()
    {
        AS.PlayOneShot(AC);
        if (stage8text.text == "stage8 completed")
        {
            StartCoroutine(LoadAsynchronously("stage9"));

        }
        else
        {
            informations.text = "please complete stage8";

        }
    }
    public void Openstage10()
    {
        AS.PlayOneShot(AC);
        if (stage9text.text == "stage9 completed")
        {
            StartCoroutine(LoadAsynchronously("stage10"));

        }
        else
        {
            informations.text = "please complete stage9";

        }
    }
    /// <summary>
    /// Stage 11 plays the click but, like stage 1, is loaded without checking any label, so it is
    /// reachable even if stage 10 is incomplete.
    /// </summary>
    public void Openstage11()
    {
        AS.PlayOneShot(AC);
            StartCoroutine(LoadAsynchronously("stage11"));
        
    }
    public void Openstage12()
    {
        AS.PlayOneShot(AC);
        // From stage 12 on, the gate resumes, with each stage requiring the label of the one
        // before it.
        if (stage11text.text == "stage11 completed")
        {
            StartCoroutine(LoadAsynchronously("stage12"));

        }
        else
        {
            informations.text = "please complete stage11";

        }
    }
    public void Openstage13()
    {
        AS.PlayOneShot(AC);
        if (stage12text.text == "stage12 completed")
        {
            StartCoroutine(LoadAsynchronously("stage13"));

        }
        else
        {
            informations.text = "please complete stage12";

        }
    }
    public void Openstage14()
    {
        AS.PlayOneShot(AC);
        if (stage13text.text == "stage13 completed")
        {
            StartCoroutine(LoadAsynchronously("stage14"));

        }
        else
        {
            informations.text = "please complete stage13";

        }
    }
    public void Openstage15()
    {
        AS.PlayOneShot(AC);
        if (stage14text.text == "stage14 completed")
        {
            StartCoroutine(LoadAsynchronously("stage15"));

        }
        else
        {
            informations.text = "please complete stage14";

        }
    }
    public void Openstage16()
    {
        AS.PlayOneShot(AC);
        if (stage15text.text == "stage15 completed")
        {
            StartCoroutine(LoadAsynchronously("stage16"));

        }
        else
        {
            informations.text = "please complete stage15";

        }
    }
    public void Openstage17()
    {
        AS.PlayOneShot(AC);
        if (stage16text.text == "stage16 completed")
        {
            StartCoroutine(LoadAsynchronously("stage17"));

        }
        else
        {
            informations.text = "please complete stage16";

        }
    }
    public void Openstage18()
    {
        AS.PlayOneShot(AC);
        if (stage17text.text == "stage17 completed")
        {
            StartCoroutine(LoadAsynchronously("stage18"));

        }
        else
        {
            informations.text = "please complete stage17";

        }
    }
    public void Openstage19()
    {
        AS.PlayOneShot(AC);
        if (stage18text.text == "stage18 completed")
        {
            StartCoroutine(LoadAsynchronously("stage19"));

        }
        else
        {
            informations.text = "please complete stage18";

        }
    }
    public void Openstage20()
    {
        AS.PlayOneShot(AC);
        if (stage19text.text == "stage19 completed")
        {
            StartCoroutine(LoadAsynchronously("stage20"));

        }
        else
        {
            informations.text = "please complete stage19";

        }
    }
    /// <summary>
    /// Stage 21 loads without a sound and without checking stage 20, the same as stage 1.
    /// </summary>
    public void Openstage21()
    {
        StartCoroutine(LoadAsynchronously("stage21"));
    }
    public void Openstage22()
    {
        // Stages 22 to 30 chain on the previous label in the same way as stages 2 to 10.
        AS.PlayOneShot(AC);
        if (stage21text.text == "stage21 completed")
        {
            StartCoroutine(LoadAsynchronously("stage22"));

        }
        else
        {
            informations.text = "please complete stage21";

        }
    }
    public void Openstage23()
    {
        AS.PlayOneShot(AC);
        if (stage22text.text == "stage22 completed")
        {
            StartCoroutine(LoadAsynchronously("stage23"));

        }
        else
        {
            informations.text = "please complete stage22";

        }
    }
    public void Openstage24()
    {
        AS.PlayOneShot(AC);
        if (stage23text.text == "stage23 completed")
        {
            StartCoroutine(LoadAsynchronously("stage24"));

        }
        else
        {
            informations.text = "please complete stage23";

        }
    }
    public void Openstage25()
    {
        AS.PlayOneShot(AC);
        if (stage24text.text == "stage24 completed")
        {
            StartCoroutine(LoadAsynchronously("stage25"));

        }
        else
        {
            informations.text = "please complete stage24";

        }
    }
    public void Openstage26()
    {
        AS.PlayOneShot(AC);
        if (stage25text.text == "stage25 completed")
        {
            StartCoroutine(LoadAsynchronously("stage26"));

        }
        else
        {
            informations.text = "please complete stage25";

        }
    }
    public void Openstage27()
    {
        AS.PlayOneShot(AC);
        if (stage26text.text == "stage26 completed")
        {
            StartCoroutine(LoadAsynchronously("stage27"));

        }
        else
        {
            informations.text = "please complete stage26";

        }
    }
    public void Openstage28()
    {
        AS.PlayOneShot(AC);
        if (stage27text.text == "stage27 completed")
        {
            StartCoroutine(LoadAsynchronously("stage28"));

        }
        else
        {
            informations.text = "please complete stage27";

        }
    }
    public void Openstage29()
    {
        AS.PlayOneShot(AC);
        if (stage28text.text == "stage28 completed")
        {
            StartCoroutine(LoadAsynchronously("stage29"));

        }
        else
        {
            informations.text = "please complete stage28";

        }
    }
    public void Openstage30()
    {
        AS.PlayOneShot(AC);
        if (stage29text.text == "stage29 completed")
        {
            StartCoroutine(LoadAsynchronously("stage30"));

        }
        else
        {
            informations.text = "please complete stage29";

        }
    }
    /// <summary>
    /// Day1 always loads after the click sound; only Day2 is gated.
    /// </summary>
    public void OpenDay1()
    {
        AS.PlayOneShot(AC);
            StartCoroutine(LoadAsynchronously("Day1"));
    }
    public void OpenDay2()
    {
        AS.PlayOneShot(AC);
            // The gate compares saveDay1 with an exact string, so any other wording keeps Day2
            // locked and shows the Day1 prompt instead.
            if (saveDay1.text == "Day1 completed")
            {
                StartCoroutine(LoadAsynchronously("Day2"));
            }
            else
            {
                informations.text = "please complete Day1";
            }
    }

    /// <summary>
    /// Chapter 2 opens only when all ten labels for stages 1 to 10 read as completed; a single
    /// missing one shows the generic prompt without naming which stage. It uses synchronous
    /// LoadScene, so no slider or loading overlay appears.
    /// </summary>
    public void Openchaper2()
    {
        AS.PlayOneShot(AC);
        if (stage1text.text == "stage1 completed" && stage2text.text == "stage2 completed" && stage3text.text == "stage3 completed" && stage4text.text == "stage4 completed" && stage5text.text == "stage5 completed" && stage6text.text == "stage6 completed" && stage7text.text == "stage7 completed" && stage8text.text == "stage8 completed" && stage9text.text == "stage9 completed" && stage10text.text == "stage10 completed")
        {
            SceneManager.LoadScene("ChaptersMenue2");
        }
        else
        {
            informations.text = "please complete all stages";
        }
    }
    /// <summary>
    /// Chapter 3 applies the same all-ten check to stages 11 to 20 and also loads synchronously.
    /// </summary>
    public void Openchaper3()
    {
        AS.PlayOneShot(AC);
        if (stage11text.text == "stage11 completed" && stage12text.text == "stage12 completed" && stage13text.text == "stage13 completed" && stage14text.text == "stage14 completed" && stage15text.text == "stage15 completed" && stage16text.text == "stage16 completed" && stage17text.text == "stage17 completed" && stage18text.text == "stage18 completed" && stage19text.text == "stage19 completed" && stage20text.text == "stage20 completed")
        {
            SceneManager.LoadScene("ChaptersMenue3");
        }
        else
        {
            informations.text = "please complete all stages";
        }
    }
    /// <summary>
    /// Endless mode has no prerequisite and plays no click; it uses the slider coroutine like the
    /// stage openers.
    /// </summary>
    public void endlessmode()
    {
       StartCoroutine(LoadAsynchronously("EndlessMode"));
    }
}
