/*
 * Runs the button that upgrades arrow strength through three paid tiers, and keeps that upgrade
 * saved between sessions. Every frame, Update reloads the saved arrow level, strength label and
 * strength cost from binary save files and pushes the label and cost into the UI. Onclick works
 * only when the arrow level shows its max-level text. It then uses the current cost to choose a
 * tier, takes coins from chaptergui.count2, raises arrowstrength, and writes the coins, strength
 * and level/cost to their own save files. The cost written here is what Update reads back, so it
 * decides the next tier.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

public class arrowstrengthclicks : MonoBehaviour
{
    /// <summary>
    /// strengthlevel and strengthcost display the upgrade state, arrowlevel is only read as the
    /// unlock check in Onclick, and arrowinformations shows messages to the player.
    /// </summary>
    public Text strengthlevel, arrowlevel, strengthcost,
                arrowinformations;
    public string strengthlevel11, arrowlevel11;
    /// <summary>
    /// Doubles as the tier selector: 2000, 7000 and 15000 each pick the next purchase, and 0 marks
    /// the end.
    /// </summary>
    public int strengthcost11;
    /// <summary>
    /// Static so it can be read without a reference to this component; Onclick sets it to 2, 3 or 4
    /// and saves it to savearrowstrength.dat.
    /// </summary>
    public static float arrowstrength = 0;
    public AudioClip AC;
    public AudioSource AS;

    // Use this for initialization
    void Start()
    {
        // Defaults for a game with no save; Update replaces them from savestrengthlevelandcost.dat
        // once that file exists.
        strengthcost11 = 2000;
        strengthcost.text = strengthcost11.ToString();
        strengthlevel11 = "strength : level2";
        strengthlevel.text = strengthlevel11;
        arrowinformations.text = null;
    }

    // Update is called once per frame
    void Update()
    {
        //ArrowLevel
        if (File.Exists(Application.persistentDataPath + "/savegamedata15.dat"))
        {
            // Reread every frame; only the arrowlevel field of the deserialized playerdata is used
            // here.
            BinaryFormatter bf10 = new BinaryFormatter();
            FileStream file15f = File.Open(Application.persistentDataPath + "/savegamedata15.dat", FileMode.Open);

            playerdata saveand = (playerdata)bf10.Deserialize(file15f);

            file15f.Close();
            arrowlevel11 = saveand.arrowlevel;

        }

        // Onclick writes this file after each purchase, so reading it here carries the current
        // tier across sessions.
        if (File.Exists(Application.persistentDataPath + "/savestrengthlevelandcost.dat"))
        {
            BinaryFormatter bf2 = new BinaryFormatter();
            FileStream filex = File.Open(Application.persistentDataPath + "/savestrengthlevelandcost.dat", FileMode.Open);

            playerdata strength = (playerdata)bf2.Deserialize(filex);

            filex.Close();
            strengthlevel11 = strength.strengthlevel;
            strengthcost11 = strength.strengthcost;
           
        }
        // Refreshed every frame so the cost text always equals strengthcost11, which the equality
        // checks in Onclick depend on.
        strengthlevel.text = strengthlevel11;
        strengthcost.text = strengthcost11.ToString();

        
    }
    //StrengthButton
    public void Onclick()
    {
        arrowinformations.text = null;
        AS.PlayOneShot(AC);
        // Both the shown text and the saved value must exactly match the max firing-rate string;
        // otherwise the hint at the end of the method is shown.
        if (arrowlevel.text == arrowlevel11 && arrowlevel.text == "firing rate : level5 : MaxLevel")
        {
            // First tier: for example, with count2 = 2500, 2000 <= 2500 passes and count2 drops to
            // 500.
            if (strengthcost11 == 2000 && strengthcost.text == strengthcost11.ToString()
                && strengthcost11<=chaptergui.count2)
            {

                arrowstrength = 2;
                chaptergui.count2 = chaptergui.count2 - 2000;
                BinaryFormatter bf2 = new BinaryFormatter();
                // The coin file is rewritten with only coinscount set on a new playerdata.
                FileStream fileb2 = File.Create(Application.persistentDataPath + "/savegamedata10.dat");
                playerdata coind = new playerdata();
                coind.coinscount = chaptergui.count2;

                bf2.Serialize(fileb2, coind);
                fileb2.Close();
                //self
                strengthlevel11 = "strength : level3";
                strengthlevel.text = strengthlevel11;
                // Moving the cost to the next tier's value means the next click matches the
                // following branch.
                strengthcost11 = 7000;
                strengthcost.text = strengthcost11.ToString();

                BinaryFormatter bf3 = new BinaryFormatter();
                FileStream fileb3 = File.Create(Application.persistentDataPath + "/savearrowstrength.dat");
                playerdata strength = new playerdata();
                strength.arrowstrength = arrowstrength;

                bf3.Serialize(fileb3, strength);
                fileb3.Close();

                //levelandcost

                BinaryFormatter bf5 = new BinaryFormatter();
                // Saving level and cost here is what Update reads back, so the tier holds after a
                // restart.
                FileStream fileb4 = File.Create(Application.persistentDataPath + "/savestrengthlevelandcost.dat");
                playerdata strength2 = new playerdata();
                strength2.strengthlevel = strengthlevel11;
                strength2.strengthcost = strengthcost11;

                bf5.Serialize(fileb4, strength2);
                fileb4.Close();
                arrowinformations.text = null;
            }

            else if (strengthcost11 == 7000 && strengthcost.text == strengthcost11.ToString()
                 && strengthcost11 <= chaptergui.count2)
            {

                arrowstrength = 3;
                chaptergui.count2 = chaptergui.count2 - 7000;
                BinaryFormatter bf2 = new BinaryFormatter();
                FileStream fileb2 = File.Create(Application.persistentDataPath + "/savegamedata10.dat");
                playerdata coind = new playerdata();
                coind.coinscount = chaptergui.count2;

                bf2.Serialize(fileb2, coind);
                fileb2.Close();
                //self
                strengthlevel11 = "strength : level4";
                strengthlevel.text = strengthlevel11;
                strengthcost11 = 15000;
                strengthcost.text = strengthcost11.ToString();

                BinaryFormatter bf3 = new BinaryFormatter();
                FileStream fileb3 = File.Create(Application.persistentDataPath + "/savearrowstrength.dat");
                playerdata strength = new playerdata();
                strength.arrowstrength = arrowstrength;

                bf3.Serialize(fileb3, strength);
                fileb3.Close();

                //levelandcost

                BinaryFormatter bf5 = new BinaryFormatter();
                FileStream fileb4 = File.Create(Application.persistentDataPath + "/savestrengthlevelandcost.dat");
                playerdata strength2 = new playerdata();
                strength2.strengthlevel = strengthlevel11;
                strength2.strengthcost = strengthcost11;

                bf5.Serialize(fileb4, strength2);
                fileb4.Close();
                arrowinformations.text = null;
            }

            else if (strengthcost11 == 15000 && strengthcost.text == strengthcost11.ToString()
                  && strengthcost11 <= chaptergui.count2)
            {


                arrowstrength = 4;
                chaptergui.count2 = chaptergui.count2 - 15000;
                BinaryFormatter bf2 = new BinaryFormatter();
                FileStream fileb2 = File.Create(Application.persistentDataPath + "/savegamedata10.dat");
                playerdata coind = new playerdata();
                coind.coinscount = chaptergui.count2;

                bf2.Serialize(fileb2, coind);
                fileb2.Close();
                //self
                strengthlevel11 = "strength : level4 : max level";
                strengthlevel.text = strengthlevel11;
                // A cost of 0 is saved and shown as the max-level state.
                strengthcost11 = 0;
                strengthcost.text = strengthcost11.ToString();

                BinaryFormatter bf3 = new BinaryFormatter();
                FileStream fileb3 = File.Create(Application.persistentDataPath + "/savearrowstrength.dat");
                playerdata strength = new playerdata();
                strength.arrowstrength = arrowstrength;

                bf3.Serialize(fileb3, strength);
                fileb3.Close();

                //levelandcost

                BinaryFormatter bf5 = new BinaryFormatter();
                FileStream fileb4 = File.Create(Application.persistentDataPath + "/savestrengthlevelandcost.dat");
                playerdata strength2 = new playerdata();
                strength2.strengthlevel = strengthlevel11;
                strength2.strengthcost = strengthcost11;

                bf5.Serialize(fileb4, strength2);
                fileb4.Close();
                arrowinformations.text = null;
            }
            else
            {
                // Shown when count2 is below the tier cost, and also when the cost matches no
                // tier, such as 0 after max level.
                arrowinformations.text = "you don't have enough coins";

            }
        }
        else
        {
            // Shown when the arrow level has not reached its max-level text.
            arrowinformations.text = "please reach firing rate : level5 ";
        }
    }
}
