/*
 * Reads savegame.json line by line, parsing each line as a separate Gamedata record. It marks the
 * Day1 or Day2 label completed whenever any line carries that day's marker.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class bossmodechapter : MonoBehaviour
{
    public Gamedata maingamedata;

    public Text saveDay1;
    public Text saveDay2;

    // Start is called before the first frame update
    void Start()
    {

        if (File.Exists(Application.persistentDataPath + "/savegame.json"))
        {
            string path = Application.persistentDataPath + "/savegame.json";

            StreamReader reader = new StreamReader(path);

            while (!reader.EndOfStream)
            {
                string line = reader.ReadLine();

                // Each line replaces maingamedata, but the labels are only ever set and never
                // cleared. A marker found on an earlier line therefore still counts.
                maingamedata = JsonUtility.FromJson<Gamedata>(line);

                if (maingamedata.saveDay1 == "Day1")
                {
                    saveDay1.text = "Day1 completed";
                }

                if (maingamedata.saveDay2 == "Day2")
                {
                    saveDay2.text = "Day2 completed";
                }               

            }          
            reader.Close();
        }
               
    }


}
