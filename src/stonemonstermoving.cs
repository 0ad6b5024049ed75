using UnityEngine;

public class stonemonstermoving : MonoBehaviour {

	// The coins of the stage being played: the monsters load it from savegamedata10.dat, kills
	// add to it and cdcm saves it back.
	public static int count;

}
