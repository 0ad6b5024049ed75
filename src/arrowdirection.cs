/*
 * Declares serialized button, transform and tuning fields along with private LineRenderer,
 * Animation and position fields, plus two chained delay coroutines.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class arrowdirection : MonoBehaviour {

    public Button newarriw;
    public Transform arrow1;
    private LineRenderer lr;
    private float counter;
    private float dist;
    private Selectable s;


    public float speed = 500f;
    public Transform shootpoint;
    private Animation anim;
    public float linedrawspeed = 6f;
    public Transform crossbow;
    private Vector3 mouseposition;
    private Vector3 shootpointposition;

    /// <summary>
    /// Waits two seconds, then starts the second coroutine, so the chain spans four seconds.
    /// </summary>
    IEnumerator waitsecounds()
    {
        yield return new WaitForSeconds(2);
        StartCoroutine(waitsecounds2());
    }

    IEnumerator waitsecounds2()
    {
        yield return new WaitForSeconds(2);
    }
    }
