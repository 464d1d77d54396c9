/*
 * Animates an NGUI slider forward by an offset over time, wrapping values into the 0 to 1 range so
 * that a gain can run past the end and continue from the start. Setting OffsetValue plans the
 * motion. Update samples it each frame through GetNowOffset and commits the result into OrgValue
 * when it is done. Update does nothing until Init has supplied a slider.
 */
using UnityEngine;
using System;

/// <summary>
/// 加速度渐变
/// </summary>
public class AccelerationGradient
{
    float mS;
    float mVelocity;
    float mVelocityFactor;
    float mAcceleration;
    float mSpanTime;
		
}

public class DynamicSlider : MonoBehaviour
{
    UISlider mSlider;
    float mOrgValue;
    float mOffsetValue;
    float mVelocity0;
    float mAcceleration;
    float mUseTime;
    DateTime mStartTime;	
    public float mVelocityFactor = 2f;
    public int mDynamicTime = 1500;
    public float OrgValue
    {
        get {
            return mOrgValue;
        }
        set {
            mOrgValue = Mathf.Min(value, 1f);
        }
    }
    public float OffsetValue
    {
        get {
            return mOffsetValue;
        }
        set {
            if (mOffsetValue.Equals(0f)) {
                mOffsetValue = value;
            } else {
                // A new offset arriving while one is still running folds the part already played
                // into OrgValue and restarts with the unplayed rest added. For example, OrgValue
                // 0.8 that has played 0.5 becomes 0.3.
                float played = GetNowOffset();
                OrgValue = (OrgValue + played) % 1f;
                mOffsetValue = value + mOffsetValue - played;
            }
            if (mOffsetValue.Equals(0f)) {
                return;
            }
            mStartTime = System.DateTime.Now;
            mUseTime = mDynamicTime;
            if (mOffsetValue < 1f) {
                mUseTime *= mOffsetValue;
            }            
            float s = mOffsetValue;
            // The starting speed is mVelocityFactor times the average speed, and the acceleration
            // is chosen so the distance equals the offset at mUseTime milliseconds. An offset of
            // 0.5 gives 750 ms, v0 = 1/750 per ms, and position 0.375 at 375 ms.
            mVelocity0 = mVelocityFactor * s / mUseTime;
            mAcceleration = 2 * (s - mVelocity0 * mUseTime) / (mUseTime * mUseTime);
        }
    }
    void Update()
    {
        if (null == mSlider) {
            return;
        }
        if (mOffsetValue.Equals(0f)) {
            return;
        }
        float offset = GetNowOffset();   
        if (Mathf.Abs(mOffsetValue - offset) < 0.001f)
        {
            OrgValue = (OrgValue + mOffsetValue) % 1f;
            mSlider.value = OrgValue;
            mOffsetValue = 0f;
        }
        else {
            float v = (OrgValue + offset) % 1f;
            mSlider.value = v;            
        }        
    }
    public void Init(UISlider slider, float orgValue)
    {
        OrgValue = orgValue;
        if (null != slider)
        {
            mSlider = slider;
            mSlider.value = OrgValue;
            OffsetValue = 0f;            
        }
    }
    float GetNowOffset()
    {
        TimeSpan ts = DateTime.Now - mStartTime;
        int elapsedTime = (int)ts.TotalMilliseconds;
        float s = mVelocity0 * elapsedTime + 0.5f * mAcceleration * elapsedTime * elapsedTime;
        if (elapsedTime >= mUseTime) {
            s = mOffsetValue;
        }
        return s;
    }
}
