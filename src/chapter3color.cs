/*
 * Exposes a three-element Color array that can be edited in the Unity Inspector.
 */
using UnityEngine;

public class chapter3color : MonoBehaviour
{
    public Color[] mycolor = new Color[3];
}
