/*
 * Runs a four-tier firing-rate upgrade on a shop screen, keeping the level and cost labels, the
 * field arrowcost11, three binary save files and the shared coin total chaptergui.count2 in step.
 * Start fills the labels with first-tier defaults. Update then runs every frame: it either resets
 * an inflated label pair to its tier cost and saves it, or reloads level and cost from
 * savegamedata15.dat. Onclick spends coins on the current tier and raises the static
 * arrowfiringtrate. It writes coins to savegamedata10.dat, the rate to savegamedata14.dat and the
 * next level and cost to savegamedata15.dat.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

public class arrowclicks : MonoBehaviour
{
    public Text arrowlevel, arrowcost
                ,arrowinformations;
    public string arrowlevel11;
    public int arrowcost11;
    /// <summary>
    /// Static, so other scripts can read the rate bought here without a reference to this
    /// component; it stays 0 until a purchase sets it.
    /// </summary>
    public static float arrowfiringtrate = 0;
    public AudioClip AC;
    public AudioSource AS;
    // Use this for initialization
    void Start()
    {
        // Defaults for the first upgrade; Update overwrites them on the next frame whenever
        // savegamedata15.dat exists.
        arrowcost11 = 3000; 
        arrowcost.text = arrowcost11.ToString();
        arrowlevel11 = "firing rate : level2";
        arrowlevel.text = arrowlevel11;
        arrowinformations.text = null;
    }

    // Update is called once per frame
    void Update()
    {   //for resetting the cost when gohome
        // Each of the three checks pairs a level label with a cost that no purchase here produces
        // (10000, 20000, 50000). On a match the cost drops back to that tier's price and the pair
        // is saved; for example, level3 with 20000 becomes 8000.
        if (arrowlevel.text == "firing rate : level2" && arrowcost.text == "10000")
        {
            arrowlevel11 = "firing rate : level2";
            arrowcost11 = 3000;
            arrowlevel.text = arrowlevel11;
            arrowcost.text = arrowcost11.ToString();

            // A fresh playerdata carries only level and cost here, and File.Create truncates, so
            // the file keeps just these two values.
            BinaryFormatter bf5 = new BinaryFormatter();
            FileStream fileb4 = File.Create(Application.persistentDataPath + "/savegamedata15.dat");
            playerdata speed = new playerdata();
            speed.arrowlevel = arrowlevel11;
            speed.arrowcost = arrowcost11;

            bf5.Serialize(fileb4, speed);
            fileb4.Close();
        }

        else if (arrowlevel.text == "firing rate : level3" && arrowcost.text == "20000")
        {
            arrowlevel11 = "firing rate : level3";
            arrowcost11 = 8000;
            arrowlevel.text = arrowlevel11;
            arrowcost.text = arrowcost11.ToString();

            BinaryFormatter bf5 = new BinaryFormatter();
            FileStream fileb4 = File.Create(Application.persistentDataPath + "/savegamedata15.dat");
            playerdata speed = new playerdata();
            speed.arrowlevel = arrowlevel11;
            speed.arrowcost = arrowcost11;

            bf5.Serialize(fileb4, speed);
            fileb4.Close();
        }
        else if (arrowlevel.text == "firing rate : level4" && arrowcost.text == "50000")
        {
            arrowlevel11 = "firing rate : level4";
            arrowcost11 = 15000;
            arrowlevel.text = arrowlevel11;
            arrowcost.text = arrowcost11.ToString();

            BinaryFormatter bf5 = new BinaryFormatter();
            FileStream fileb4 = File.Create(Application.persistentDataPath + "/savegamedata15.dat");
            playerdata speed = new playerdata();
            speed.arrowlevel = arrowlevel11;
            speed.arrowcost = arrowcost11;

            bf5.Serialize(fileb4, speed);
            fileb4.Close();
        }
        else
        {
            //loading
            if (File.Exists(Application.persistentDataPath + "/savegamedata15.dat"))
            {
                BinaryFormatter bf10 = new BinaryFormatter();
                FileStream file15f = File.Open(Application.persistentDataPath + "/savegamedata15.dat", FileMode.Open);

                playerdata saveand = (playerdata)bf10.Deserialize(file15f);

                file15f.Close();
                arrowlevel11 = saveand.arrowlevel;
                arrowcost11 = saveand.arrowcost;
                arrowlevel.text = arrowlevel11;
                arrowcost.text = arrowcost11.ToString();
            }
        }
    }
    /// <summary>
    /// Plays the click sound, then picks a branch by the current cost. The label must also show
    /// that cost, and chaptergui.count2 must cover it.
    /// </summary>
    public void Onclick()
    {
        arrowinformations.text = null;
        AS.PlayOneShot(AC);
        //SPEED LEVEL2
        if (arrowcost11 == 3000 && arrowcost.text == arrowcost11.ToString()
            && arrowcost11 <= chaptergui.count2)
        {

            arrowfiringtrate = 4.5f;
            chaptergui.count2 = chaptergui.count2 - 3000;
            BinaryFormatter bf2 = new BinaryFormatter();
            // Coins are saved before the tier advances; this playerdata sets only coinscount.
            FileStream fileb2 = File.Create(Application.persistentDataPath + "/savegamedata10.dat");
            playerdata coind = new playerdata();
            coind.coinscount = chaptergui.count2;

            bf2.Serialize(fileb2, coind);
            fileb2.Close();
            //self
            arrowlevel11 = "firing rate : level3";
            arrowlevel.text = arrowlevel11;
            arrowcost11 = 8000;
            arrowcost.text = arrowcost11.ToString();

            BinaryFormatter bf3 = new BinaryFormatter();
            // The rate goes to its own file, apart from the level and cost written next.
            FileStream fileb3 = File.Create(Application.persistentDataPath + "/savegamedata14.dat");
            playerdata speed = new playerdata();
            speed.arrowfiringrate = arrowfiringtrate;

            bf3.Serialize(fileb3, speed);
            fileb3.Close();

            //levelandcost

            BinaryFormatter bf5 = new BinaryFormatter();
            FileStream fileb4 = File.Create(Application.persistentDataPath + "/savegamedata15.dat");
            playerdata speed2 = new playerdata();
            speed2.arrowlevel = arrowlevel11;
            speed2.arrowcost = arrowcost11;

            bf5.Serialize(fileb4, speed2);
            fileb4.Close();
            arrowinformations.text = null;
        }
        else if (arrowcost11 == 8000 && arrowcost.text == arrowcost11.ToString()
            && arrowcost11 <= chaptergui.count2)
        {

            // Second tier: 8000 coins for rate 5, advancing to level4 at 15000.
            arrowfiringtrate = 5f;
            chaptergui.count2 = chaptergui.count2 - 8000;
            BinaryFormatter bf2 = new BinaryFormatter();
            FileStream fileb2 = File.Create(Application.persistentDataPath + "/savegamedata10.dat");
            playerdata coind = new playerdata();
            coind.coinscount = chaptergui.count2;

            bf2.Serialize(fileb2, coind);
            fileb2.Close();
            //self
            arrowlevel11 = "firing rate : level4";
            arrowlevel.text = arrowlevel11;
            arrowcost11 = 15000;
            arrowcost.text = arrowcost11.ToString();

            BinaryFormatter bf3 = new BinaryFormatter();
            FileStream fileb3 = File.Create(Application.persistentDataPath + "/savegamedata14.dat");
            playerdata speed = new playerdata();
            speed.arrowfiringrate = arrowfiringtrate;

            bf3.Serialize(fileb3, speed);
            fileb3.Close();
            //levelandcost

            BinaryFormatter bf5 = new BinaryFormatter();
            FileStream fileb4 = File.Create(Application.persistentDataPath + "/savegamedata15.dat");
            playerdata speed2 = new playerdata();
            speed2.arrowlevel = arrowlevel11;
            speed2.arrowcost = arrowcost11;

            bf5.Serialize(fileb4, speed2);
            fileb4.Close();
            arrowinformations.text = null;
        }
        else if (arrowcost11 == 15000 && arrowcost.text == arrowcost11.ToString()
            && arrowcost11 <= chaptergui.count2)
        {

            arrowfiringtrate = 5.6f;
            chaptergui.count2 = chaptergui.count2 - 15000;
            BinaryFormatter bf2 = new BinaryFormatter();
            FileStream fileb2 = File.Create(Application.persistentDataPath + "/savegamedata10.dat");
            playerdata coind = new playerdata();
            coind.coinscount = chaptergui.count2;

            bf2.Serialize(fileb2, coind);
            fileb2.Close();
            //self
            arrowlevel11 = "firing rate : level5 : MaxLevel";
            arrowlevel.text = arrowlevel11;
            // Cost 0 matches none of the three tiers, so any later click takes the final else
            // branch.
            arrowcost11 = 0;
            arrowcost.text = arrowcost11.ToString();

            BinaryFormatter bf3 = new BinaryFormatter();
            FileStream fileb3 = File.Create(Application.persistentDataPath + "/savegamedata14.dat");
            playerdata speed = new playerdata();
            speed.arrowfiringrate = arrowfiringtrate;

            bf3.Serialize(fileb3, speed);
            fileb3.Close();

            //levelandcost

            BinaryFormatter bf5 = new BinaryFormatter();
            FileStream fileb4 = File.Create(Application.persistentDataPath + "/savegamedata15.dat");
            playerdata speed2 = new playerdata();
            speed2.arrowlevel = arrowlevel11;
            speed2.arrowcost = arrowcost11;

            bf5.Serialize(fileb4, speed2);
            fileb4.Close();
            arrowinformations.text = null;
        }
        else
        {
            // Also shown when the label and arrowcost11 disagree, because that check fails the
            // same way as a short balance.
            arrowinformations.text = "you don't have enough coins";

        }
    }
}
