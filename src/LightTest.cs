using UnityEngine;

public class LightTest : MonoBehaviour {

	public Transform target;
	
	// Update is called once per frame
	void Update () {
		// Four degrees per frame about the Z axis through a fixed world point.
		transform.RotateAround (new Vector3 (1.2f, 1.2f, -0.5f), Vector3.forward, 4.0f);
		// Pitch swings between -5 and 15 degrees, one cycle about every 6.28 seconds.
		target.localEulerAngles = new Vector3(Mathf.Sin(Time.realtimeSinceStartup)*10f+5f, 0, 0);
	}
}
