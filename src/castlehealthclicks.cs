/*
 * Runs a castle-health upgrade button with three paid tiers. Start shows the first offer, and
 * Update reloads the saved level label and next cost from a binary file every frame, so a saved
 * state overrides those defaults. Onclick picks the tier by the current cost: 3000, 6000 and 20000
 * raise health to 300, 400 and 500. Each purchase takes the coins from chaptergui.count2, then
 * writes the coin total, the new health and the next level and cost to three separate files.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

public class castlehealthclicks : MonoBehaviour {


    public AudioClip AC;

    public AudioSource AS;

    public Text castlelevel;
    public Text cost;

    public Text castleinformations;

    public string caslelevel11;
    /// <summary>
    /// Next upgrade price; it also marks the current tier, since Onclick branches on its exact
    /// value.
    /// </summary>
    public int cost11;

    public static float maincastle1health;



    void Start()
    {

        cost11 = 3000;
        cost.text = cost11.ToString();
        caslelevel11 = "level 2 : H : 300";
        castlelevel.text = caslelevel11;

        castleinformations.text = null;

    }

    void Update()
    {
        // With no save file the values set in Start stay on screen.
        if (File.Exists(Application.persistentDataPath + "/savegamedata12.dat"))
        {

            BinaryFormatter bf = new BinaryFormatter();

            FileStream file = File.Open(Application.persistentDataPath + "/savegamedata12.dat", FileMode.Open);

            playerdata data3 = (playerdata)bf.Deserialize(file);

            file.Close();

            caslelevel11 = data3.castlelevel;

            cost11 = data3.castlecost;
        }
        castlelevel.text = caslelevel11;

        cost.text = cost11.ToString();
    }


    public void Onclick()
    {
        castleinformations.text = null;

        AS.PlayOneShot(AC);

        // A tier runs only when the price matches, the displayed cost text agrees with it, and the
        // player can afford it; with 7000 coins the first tier leaves 4000, which is too little
        // for the 6000 tier.
        if((cost11 == 3000)&&(cost.text == cost11.ToString())&&(cost11 <= chaptergui.count2))
        {

            maincastle1health = 300;
            

            // Coins are deducted before saving, so the file holds the total after the purchase.
            chaptergui.count2 -= 3000;


            BinaryFormatter bf = new BinaryFormatter();

            // File 10 holds only the coin total; butterflymoving reads it back into the shared
            // coin count.
            FileStream file = File.Create(Application.persistentDataPath + "/savegamedata10.dat");

            playerdata data2 = new playerdata();

            data2.coinscount = chaptergui.count2;

            bf.Serialize(file, data2);

            file.Close();

            caslelevel11 = "level3 : H : 400";

            castlelevel.text = caslelevel11;



            cost11 = 6000;

            cost.text = cost11.ToString();



            // File 11 holds only the new castle health.
            FileStream file2 = File.Create(Application.persistentDataPath + "/savegamedata11.dat");

            playerdata data = new playerdata();

            data.castlehelth = maincastle1health;

            bf.Serialize(file2, data);

            file2.Close();

            // File 12 stores the label and next cost that Update reloads, which moves the button
            // to the next tier.
            FileStream file3 = File.Create(Application.persistentDataPath + "/savegamedata12.dat");

            playerdata data3 = new playerdata();

            data3.castlelevel = caslelevel11;

            data3.castlecost = cost11;

            bf.Serialize(file3, data3);

            file3.Close();

            castleinformations.text = null;
        }

        else if ((cost11 == 6000) && (cost.text == cost11.ToString())&& (cost11 <= chaptergui.count2))
        {
            maincastle1health = 400;

           

            chaptergui.count2 -= 6000;


            BinaryFormatter bf = new BinaryFormatter();

            FileStream file = File.Create(Application.persistentDataPath + "/savegamedata10.dat");

            playerdata data2 = new playerdata();

            data2.coinscount = chaptergui.count2;

            bf.Serialize(file, data2);

            file.Close();

            caslelevel11 = "level4 : H : 500";

            castlelevel.text = caslelevel11;



            cost11 = 20000;

            cost.text = cost11.ToString();


            FileStream file2 = File.Create(Application.persistentDataPath + "/savegamedata11.dat");

            playerdata data = new playerdata();

            data.castlehelth = maincastle1health;

            bf.Serialize(file2, data);

            file2.Close();

            FileStream file3 = File.Create(Application.persistentDataPath + "/savegamedata12.dat");

            playerdata data3 = new playerdata();

            data3.castlelevel = caslelevel11;

            data3.castlecost = cost11;

            bf.Serialize(file3, data3);

            file3.Close();

            castleinformations.text = null;
        }

        else if ((cost11 == 20000) && (cost.text == cost11.ToString())&& (cost11 <= chaptergui.count2))
        {
            
             maincastle1health = 500;
            

            chaptergui.count2 -= 20000;


            BinaryFormatter bf = new BinaryFormatter();

            FileStream file = File.Create(Application.persistentDataPath + "/savegamedata10.dat");

            playerdata data2 = new playerdata();

            data2.coinscount = chaptergui.count2;

            bf.Serialize(file, data2);

            file.Close();

            caslelevel11 = "level5 : H : Max Level";

            castlelevel.text = caslelevel11;


            // A cost of 0 matches no branch, so later clicks at max level fall through to the
            // not-enough-coins message.
            cost11 = 0;

            cost.text = cost11.ToString();


            FileStream file2 = File.Create(Application.persistentDataPath + "/savegamedata11.dat");

            playerdata data = new playerdata();

            data.castlehelth = maincastle1health;

            bf.Serialize(file2, data);

            file2.Close();

            FileStream file3 = File.Create(Application.persistentDataPath + "/savegamedata12.dat");

            playerdata data3 = new playerdata();

            data3.castlelevel = caslelevel11;

            data3.castlecost = cost11;

            bf.Serialize(file3, data3);

            file3.Close();

            castleinformations.text = null;
        }



        else
        {
            // Also shown when the stored cost fits no tier or the text does not match the price.
            castleinformations.text = "you don't have enough coins";
        }

    }

}
