/*
 * On enable, wakes the Rigidbody and hides itself after 2 seconds; hitting a monster2-tagged
 * collider hides it sooner, and disabling cancels the pending hide.
 */
using UnityEngine;

public class multiarrows : MonoBehaviour {

	private Vector3 mouseposition;

	void OnTriggerEnter(Collider other)
	{

		if (other.transform.tag=="monster2") 
		{
			gameObject.SetActive(false);
		}
	}

	void OnEnable()
	{
		transform.GetComponent<Rigidbody>().WakeUp();
		Invoke("hidearrows", 2f);
	}
	void hidearrows()
	{
		gameObject.SetActive(false);
	}
	void OnDisable()
	{
		transform.GetComponent<Rigidbody>().Sleep();
		CancelInvoke();
	}

}
