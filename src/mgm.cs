/*
 * Holds one static flag, true from class load, that any script can read or set.
 */
using UnityEngine;

public class mgm : MonoBehaviour {

	public static bool check = true;

}
