/*
 * Shows castle health as an Image fill ratio. Start loads the maximum from a save file if one
 * exists, otherwise uses 200, and resets the current health to that maximum.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

class castlehealth3 : MonoBehaviour {

    private Image castlehelthbar;

    public float maxcastle1health;

   /// <summary>
   /// Static, so every instance shares one value that other scripts can change.
   /// </summary>
   public static float castle1health;


    void Start()
    {
        castlehelthbar = GetComponent<Image>();

        if (File.Exists(Application.persistentDataPath + "/savegamedata11.dat"))
        {

            BinaryFormatter bf = new BinaryFormatter();

            FileStream file = File.Open(Application.persistentDataPath + "/savegamedata11.dat", FileMode.Open);

            playerdata data2 = (playerdata)bf.Deserialize(file);

            file.Close();

            maxcastle1health = data2.castlehelth;

            castle1health = maxcastle1health;

        }

        else
        {

            maxcastle1health = 200;
            castle1health = maxcastle1health;
        }



    }
    void Update()
    {
        // For example, 150 of 200 gives a fill of 0.75.
        castlehelthbar.fillAmount = castle1health / maxcastle1health;
    }
}
