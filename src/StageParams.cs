/*
 * Holds stage rotation and height offsets within limits, reachable through a static Share set in
 * Awake, so the last instance awakened wins. Each Update method adds a delta if allowed and
 * returns the applied delta, or 0 when refused, so callers can move by exactly the returned
 * amount.
 */
using UnityEngine;

public class StageParams : MonoBehaviour
{
    public static StageParams Share;

    public float RotXMin = -10.0f;
    public float RotXMax = 10.0f;
    public float RotZMin = -10.0f;
    public float RotZMax = 10.0f;
    public float HeightMin = 0.0f;
    public float HeightMax = 5.0f;

    public float RotZ;
    public float RotX;
    public float Height;

    void Awake()
    {
        Share = this;
    }

    public float UpdateRotZ(float deltaZ)
    {
        return UpdateAngle(deltaZ, RotZMax, RotZMin, ref RotZ);
    }

    public float UpdateRotX(float deltaX)
    {
        return UpdateAngle(deltaX, RotXMax, RotXMin, ref RotX);
    }

    private float UpdateAngle(float delta, float max, float min, ref float currentAngle)
    {
        float newValue = currentAngle + delta;
        // Only refuses steps moving further out: at RotZ 12 beyond a max of 10, a delta of -1 is
        // still accepted.
        if (newValue > max && delta > 0)
        {
            return 0;
        }
        if (newValue < min && delta < 0)
        {
            return 0;
        }
        currentAngle = newValue;
        return delta;
    }

    public float UpdateHeight(float delta)
    {
        float newHeight = Height + delta;
        // Unlike angles, height refuses any step landing out of range: Height 0 with delta -1
        // returns 0.
        if (newHeight > HeightMax || newHeight < HeightMin)
        {
            return 0;
        }
        Height = newHeight;
        return delta;
    }

    public void Reset()
    {
        RotZ = 0.0f;
        RotX = 0.0f;
        Height = 0.0f;
    }
}
