/*
 * Distance units: Pixels 0, the default, then Inches 1 and Centimeters 2.
 */
using UnityEngine;

public enum DistanceUnit
{
    Pixels,
    Inches,
    Centimeters
}
