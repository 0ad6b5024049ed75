/*
 * Caches its GameObject's Rigidbody on Start and defines three coroutines that each only wait 0.1
 * seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class crossbowdirections : MonoBehaviour
{
    public Rigidbody rb;
    public Transform arrow1, crossbow;
    void Start()
    {
        // Overwrites any Rigidbody assigned in the Inspector; rb is null if the GameObject has
        // none.
        rb = GetComponent<Rigidbody>();
    }

    IEnumerator wait3secounds()
    {
        yield return new WaitForSeconds(0.1f);
    }

    IEnumerator wait3secounds1()
    {
        yield return new WaitForSeconds(0.1f);
    }

    IEnumerator wait3secounds2()
    {
        yield return new WaitForSeconds(0.1f);
    }
    
}
