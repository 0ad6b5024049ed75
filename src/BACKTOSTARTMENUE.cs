/*
 * Handles two UI actions. One returns to the "2ndscreen" scene. The other opens the shop only if
 * the JSON save file has a record whose savestage1 is "1"; otherwise it writes a hint into INFO.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class BACKTOSTARTMENUE : MonoBehaviour {
    public Gamedata maingamedata;
    public Text INFO;

    public void BACK1()
    {
        SceneManager.LoadScene("2ndscreen", LoadSceneMode.Single);
    }

    public void Shopping()
    {
        if (File.Exists(Application.persistentDataPath + "/savegame.json"))
        {
            string contents;
            using (StreamReader reader = new StreamReader(new FileStream(Application.persistentDataPath + "/savegame.json", FileMode.Open, FileAccess.Read)))
            {
                // Each line is parsed as its own Gamedata record. The loop stops at the first
                // record with savestage1 "1" or at end of file, so the check below sees that
                // record or the last one read.
                do
                {
                    contents = reader.ReadLine();
                    maingamedata = JsonUtility.FromJson<Gamedata>(contents);
                }
                while (maingamedata.savestage1 != "1" && !reader.EndOfStream);
            }
            if(maingamedata.savestage1=="1")
            {
                SceneManager.LoadScene("shopping", LoadSceneMode.Single);
            }
            else
            {
                INFO.text = "Please complete stage1.";
            }
            
        }
        else
        {
            INFO.text = "Please complete stage1.";
        }
    }
}
