using UnityEngine;

/// <summary>
/// Full-screen collider on the top panel of the UI root. SetMask turns it on for a moment so taps
/// made while a screen changes do not reach the screen underneath.
/// </summary>
public class GlobalMask : MonoBehaviour
{
    private const float MaskSeconds = 0.5f;

    private BoxCollider mCollider;
    private float mTimeLeft;

    void Awake()
    {
        mCollider = GetComponent<BoxCollider>();
        if (mCollider != null)
        {
            mCollider.enabled = false;
        }
    }

    public void SetMask()
    {
        if (mCollider == null)
        {
            mCollider = GetComponent<BoxCollider>();
            if (mCollider == null)
            {
                mCollider = gameObject.AddComponent<BoxCollider>();
            }
        }
        mCollider.enabled = true;
        mTimeLeft = MaskSeconds;
    }

    void Update()
    {
        if (mTimeLeft <= 0f)
        {
            return;
        }
        mTimeLeft -= Time.deltaTime;
        if (mTimeLeft <= 0f && mCollider != null)
        {
            mCollider.enabled = false;
        }
    }
}
