/*
 * Lowers a castle health value shared through castlehealth3 whenever an object tagged monster2
 * enters or stays in this trigger, and shows it rounded on a text mesh. When that health reaches
 * zero, OnGUI pauses the game, plays the game-over sound once and draws a full-screen game-over
 * panel. A button press or mouse click then loads a follow-up scene picked by which level scene is
 * loaded, and clears chaptergui's selection flags.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine.SceneManagement;

public  class castle1 : MonoBehaviour {



    public TextMesh castletext;

    public static bool exitcollider= true;

    public GUIStyle guis11;
    public GUIStyle guis22;

    public static int stage1end;

    GameObject newmonsters;
    bool gameoversound = true;

    void Start()
    {

        newmonsters = GameObject.FindGameObjectWithTag("monster2");

    }
    void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.tag == "monster2")
        {
            // Both entry and every physics step of contact cost 0.03, so a monster parked at the
            // castle keeps draining it.
            castlehealth3.castle1health -= 0.03f;
            castletext.text = castlehealth3.castle1health.ToString("0");

        }
    }

    void OnTriggerStay(Collider other)
    {

        if (other.gameObject.tag == "monster2")
        {
            castlehealth3.castle1health -= 0.03f;
            castletext.text = castlehealth3.castle1health.ToString("0");

        }
    }
    void OnGUI()
    {
        // OnGUI can run several times per frame, so everything here repeats until a scene change.
        if (castlehealth3.castle1health <= 0)
        {
            GetComponent<AudioSource>().playOnAwake = true;
            // gameoversound lets the clip play only the first time health is found at zero.
            if (gameoversound)
                GetComponent<AudioSource>().PlayOneShot(GetComponent<AudioSource>().clip);
            gameoversound = false;

            // A time scale of 0 stops physics and time-scaled movement, which halts further
            // damage.
            Time.timeScale = 0;

            castlehealth3.castle1health = 0;

            GUI.Box(new Rect(0, 1, Screen.width - 1, Screen.height + 1), "");

            GUI.Label(new Rect(Screen.width / 2 - 100, Screen.height / 2 - 100, 100, 100), "game over", guis11);

            // Either the button or any left click continues.
            if (GUI.Button(new Rect(Screen.width / 2 - 100, (Screen.height / 2) - 1, 200, 150), "touch screen to continue", guis22) || Input.GetMouseButtonDown(0))
            {
                if (SceneManager.GetSceneByName("EndlessMode").isLoaded)
                {
                    SceneManager.LoadScene("2ndscreen", LoadSceneMode.Single);
                }
                if (SceneManager.GetSceneByName("Day1").isLoaded)
                {
                    SceneManager.LoadScene("bossmode", LoadSceneMode.Single);
                }
                if (SceneManager.GetSceneByName("Day2").isLoaded)
                {
                    SceneManager.LoadScene("bossmode", LoadSceneMode.Single);
                }
                // Stages 1 to 10, 11 to 20 and 21 to 30 each return to their own chapter menu
                // scene.
                for (int g11 = 1; g11 <= 10; g11++)
                {
                    if (SceneManager.GetSceneByName("stage" + g11).isLoaded)
                    {
                        SceneManager.LoadScene("ChaptersMenue1", LoadSceneMode.Single);
                    }
                }
                for (int g11 = 11; g11 <= 20; g11++)
                {
                    if (SceneManager.GetSceneByName("stage" + g11).isLoaded)
                    {
                        SceneManager.LoadScene("ChaptersMenue2", LoadSceneMode.Single);
                    }
                }
                for (int g11 = 21; g11 <= 30; g11++)
                {
                    if (SceneManager.GetSceneByName("stage" + g11).isLoaded)
                    {
                        SceneManager.LoadScene("ChaptersMenue3", LoadSceneMode.Single);
                    }
                }
                // Both selection flags are cleared on continue.
                chaptergui.selected = false;
                chaptergui.selected2 = false;
            }
        }

    }

}
