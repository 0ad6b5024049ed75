/*
 * Dragging the mouse on this object shows arrow1, firearea and childfirearea and pulls firearea
 * toward childfirearea. Releasing the mouse restarts a 25-second timer, which then hides both
 * areas and parks firearea at a fixed position.
 */
using System.Collections;
using UnityEngine;

public class Movefirearea : MonoBehaviour
{
	public Transform firearea;
	public Transform childfirearea;
	public Transform arrow1;
	/// <summary>
	/// Handle to the running timer, kept so that a new release can stop the previous timer and only
	/// the latest one counts.
	/// </summary>
	IEnumerator begintime;
	IEnumerator Begintime()
	{
		yield return new WaitForSeconds(25f);
		firearea.transform.gameObject.SetActive (false);
		childfirearea.transform.gameObject.SetActive (false);
		arrow1.transform.gameObject.SetActive (true);
		firearea.transform.position = new Vector3 (535566f,-2356f,0f);
	}
	void OnMouseDrag()
	{
		arrow1.transform.gameObject.SetActive (true);
		firearea.transform.gameObject.SetActive (true);
		childfirearea.transform.gameObject.SetActive (true);
		firearea.transform.position = Vector3.MoveTowards (firearea.transform.position
			, childfirearea.transform.position,900000f*Time.deltaTime);
		if (firearea.transform.position==childfirearea.transform.position) {
			firearea.transform.SetPositionAndRotation (childfirearea.transform.position, firearea.transform.rotation);
			childfirearea.transform.gameObject.SetActive (false);
		}

	}

	void OnMouseUp()
	{
		arrow1.transform.gameObject.SetActive (true);
		if (begintime != null) {
			StopCoroutine (begintime);
		}
		StartCoroutine (begintime = Begintime ());


	}
}
