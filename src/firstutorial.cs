/*
 * Holds three static flags that any script can read or set; nothing here sets them.
 */
using UnityEngine;

public class firstutorial : MonoBehaviour {

	public static bool selected;
	public static bool selected2;
	public static bool selected3;

}
