using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// On-screen joystick of real-time 3v3 (share): it appears where the finger goes down, and while
/// the finger is dragged away from that point it reports the drag angle (degrees, 0 to the right,
/// counter-clockwise) to its callbacks each frame, and keeps it as Angle (null while not dragged).
/// </summary>
public class FloatJoystick : MonoBehaviour
{
    public delegate void OnPress(float angle);

    private const float DeadZone = 10f;

    public static FloatJoystick share;

    private List<OnPress> mCallbacks = new List<OnPress>();
    private bool mShow;
    private bool mDown;
    private Vector3 mOrigin;

    public float? Angle { get; private set; }

    public static FloatJoystick Create()
    {
        GameObject go = new GameObject("FloatJoystick");
        if (StateManager.share != null && StateManager.share.ngui_2d_root != null)
        {
            go.transform.parent = StateManager.share.ngui_2d_root.transform;
        }
        share = go.AddComponent<FloatJoystick>();
        return share;
    }

    public void Show(bool show)
    {
        mShow = show;
        mDown = false;
    }

    public void AddCallback(OnPress callback)
    {
        if (callback != null && !mCallbacks.Contains(callback))
        {
            mCallbacks.Add(callback);
        }
    }

    public void DestroyMe()
    {
        if (share == this)
        {
            share = null;
        }
        Destroy(gameObject);
    }

    void Update()
    {
        Angle = null;
        if (!mShow)
        {
            return;
        }
        if (Input.GetMouseButtonDown(0))
        {
            mDown = true;
            mOrigin = Input.mousePosition;
        }
        if (Input.GetMouseButtonUp(0))
        {
            mDown = false;
        }
        if (!mDown)
        {
            return;
        }
        Vector3 d = Input.mousePosition - mOrigin;
        if (d.magnitude < DeadZone)
        {
            return;
        }
        float angle = (float)(System.Math.Atan2(d.y, d.x) * 180.0 / System.Math.PI);
        Angle = angle;
        foreach (OnPress callback in mCallbacks)
        {
            callback(angle);
        }
    }
}
