/*
 * Runs the multiarrows upgrade shop: three paid tiers that unlock only at the maximum strength
 * level and spend the coins held in chaptergui.count2. Update reloads the strength level and the
 * multiarrows level and cost from their save files every frame and refreshes the labels, so
 * Onclick compares against the saved values. Each purchase writes the coins, the tier number and
 * the new level and cost to three separate files.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

public class multiarrowsclicks : MonoBehaviour {

	public Text strengthlevel,malevel,macost,arrowinformations;
	public string strengthlevel11,malevel11;
	public int macost11;
	/// <summary>
	/// Static tier number that Onclick sets to 1, 2 or 3 and saves to savemultiarrowsvalue.dat.
	/// </summary>
	public static int mavalue;
	public AudioClip AC;
	public AudioSource AS;


	void Start () {
		// Defaults for a first run; Update replaces them as soon as the level-and-cost file
		// exists.
		macost11 = 10000;
		macost.text=macost11.ToString ();
		malevel11="multiarrows : level2";
		malevel.text=malevel11;
		arrowinformations.text=null;
	}

	// Update is called once per frame
	void Update () {
		// Both files are opened and deserialized on every frame; a missing file leaves the field
		// at its last value.
		if (File.Exists (Application.persistentDataPath + "/savestrengthlevelandcost.dat")) 
		{
			BinaryFormatter bf= new BinaryFormatter();
			FileStream file = File.Open (Application.persistentDataPath + "/savestrengthlevelandcost.dat",FileMode.Open);
			playerdata data = (playerdata)bf.Deserialize (file);
			file.Close ();

			strengthlevel11 = data.strengthlevel;

		}
		if (File.Exists (Application.persistentDataPath + "/savemalevelandcost.dat")) 
		{
			BinaryFormatter bf= new BinaryFormatter();
			FileStream file = File.Open (Application.persistentDataPath + "/savemalevelandcost.dat",FileMode.Open);
			playerdata data = (playerdata)bf.Deserialize (file);
			file.Close ();

			malevel11 = data.malevel;
			macost11 = data.macost;

		}
		malevel.text=malevel11;
		macost.text=macost11.ToString ();
	}

	public void Onclick()
	{
		arrowinformations.text = null;
		AS.PlayOneShot (AC);
		// The label and the value loaded from the strength file must both read the max-strength
		// text; otherwise the prompt at the end is shown.
		if (strengthlevel.text == strengthlevel11 && strengthlevel.text == "strength : level4 : max level")
		{
			
			// The current cost picks the tier: 10000, 50000 and 100000 in turn. Example: with
			// 60000 coins, the first click leaves 50000 coins and a cost of 50000. A second click
			// passes because 50000 <= 50000, leaving 0 coins and a cost of 100000.
			if (macost11 == 10000 && macost.text==macost11.ToString () && macost11 <= chaptergui.count2)
			{
				mavalue = 1;
				chaptergui.count2 -= 10000;

				BinaryFormatter bf = new BinaryFormatter();
				// File.Create replaces the coin file with a new playerdata whose only field set
				// here is coinscount.
				FileStream file2 = File.Create(Application.persistentDataPath + "/savegamedata10.dat");
				playerdata data2 = new playerdata();
				data2.coinscount = chaptergui.count2;
				bf.Serialize(file2, data2);
				file2.Close();

				malevel11 = "multiarrows : level3";
				malevel.text = malevel11;
				macost11 = 50000;
				macost.text=macost11.ToString ();

				FileStream file1 = File.Create(Application.persistentDataPath + "/savemultiarrowsvalue.dat");
				playerdata data1 = new playerdata();
				data1.mavalue = mavalue;
				bf.Serialize(file1, data1);
				file1.Close();

				FileStream file = File.Create(Application.persistentDataPath + "/savemalevelandcost.dat");
				playerdata data = new playerdata();
				data.malevel = malevel11;
				data.macost = macost11;
				bf.Serialize(file, data);
				file.Close();
				arrowinformations.text = null;




			} 
			else if (macost11 == 50000 && macost.text==macost11.ToString () && macost11 <= chaptergui.count2) 
			{
				mavalue = 2;
				chaptergui.count2 -= 50000;

				BinaryFormatter bf = new BinaryFormatter();
				FileStream file2 = File.Create(Application.persistentDataPath + "/savegamedata10.dat");
				playerdata data2 = new playerdata();
				data2.coinscount = chaptergui.count2;
				bf.Serialize(file2, data2);
				file2.Close();

				malevel11 = "multiarrows : level4";
				malevel.text = malevel11;
				macost11 = 100000;
				macost.text=macost11.ToString ();

				FileStream file1 = File.Create(Application.persistentDataPath + "/savemultiarrowsvalue.dat");
				playerdata data1 = new playerdata();
				data1.mavalue = mavalue;
				bf.Serialize(file1, data1);
				file1.Close();

				FileStream file = File.Create(Application.persistentDataPath + "/savemalevelandcost.dat");
				playerdata data = new playerdata();
				data.malevel = malevel11;
				data.macost = macost11;
				bf.Serialize(file, data);
				file.Close();
				arrowinformations.text = null;


			} 
			else if (macost11 == 100000 && macost.text==macost11.ToString () && macost11 <= chaptergui.count2) 
			{
				mavalue = 3;
				chaptergui.count2 -= 100000;

				BinaryFormatter bf = new BinaryFormatter();
				FileStream file2 = File.Create(Application.persistentDataPath + "/savegamedata10.dat");
				playerdata data2 = new playerdata();
				data2.coinscount = chaptergui.count2;
				bf.Serialize(file2, data2);
				file2.Close();

				malevel11 = "multiarrows : level4 : Mlevel";
				malevel.text = malevel11;
				// A cost of 0 matches none of the three branches, so after the last tier every
				// click shows the not-enough-coins message.
				macost11 = 0;
				macost.text=macost11.ToString ();

				FileStream file1 = File.Create(Application.persistentDataPath + "/savemultiarrowsvalue.dat");
				playerdata data1 = new playerdata();
				data1.mavalue = mavalue;
				bf.Serialize(file1, data1);
				file1.Close();

				FileStream file = File.Create(Application.persistentDataPath + "/savemalevelandcost.dat");
				playerdata data = new playerdata();
				data.malevel = malevel11;
				data.macost = macost11;
				bf.Serialize(file, data);
				file.Close();

				arrowinformations.text = null;


			}
			else 
			{
				// Reached when coins are short, or when the label and the field disagree on the
				// cost.
				arrowinformations.text = "you don't have enough coins";
			}

		} 

		else 
		{

			arrowinformations.text="please reach strength : level4 ";
		}

	}
}
