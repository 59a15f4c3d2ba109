/*
 * Three static switches readable from any script; the component itself has no methods.
 */
using UnityEngine;

public class UI : MonoBehaviour
{
    public static bool arrows;
    public static bool steering;
    public static bool Tilt;
}
