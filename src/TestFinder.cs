using UnityEngine;

/// <summary>
/// Path-finding test walker: when controlled, FindPath sends it walking to the clicked point.
/// </summary>
public class TestFinder : MonoBehaviour
{
    public bool isControl;
    public float speed = 4f;

    private Vector3 mTarget;
    private bool mMoving;

    public void FindPath(Vector3 target)
    {
        if (!isControl)
        {
            return;
        }
        target.y = transform.position.y;
        mTarget = target;
        mMoving = true;
    }

    void Update()
    {
        if (!mMoving)
        {
            return;
        }
        transform.position = Vector3.MoveTowards(transform.position, mTarget, speed * Time.deltaTime);
        mMoving = transform.position != mTarget;
    }
}
