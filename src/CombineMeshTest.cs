/*
 * Spins this object one degree about its Y axis each frame, so speed follows frame rate.
 */
using UnityEngine;

public class CombineMeshTest : MonoBehaviour
{
	void Update ()
	{
		transform.Rotate(new Vector3(0,1,0));
	}
}
