/*
 * Flies an object along a short arc above its start, then homes it onto a target object, running a
 * callback and destroying itself on arrival. Create stops any earlier run, mutes particle emission
 * and starts InitDelay; after the delay Init builds a three-point iTween path and starts a
 * timeout. When the arc ends, OnFlyupFinish switches Update to chasing the target's current
 * position each frame. Reaching the target, losing it, or the timeout all end in MovementFinish.
 */
using System.Collections;
using UnityEngine;

public class ParabolaMovement : MonoBehaviour
{
    /// <summary>
    /// Set by Init; until then Update does nothing.
    /// </summary>
    private bool m_isInit;
    /// <summary>
    /// True once the arc has finished and homing has started.
    /// </summary>
    private bool m_isReturn = false;

    private float m_flyupTime = 0.8f;
    private float m_returnTime = 1.5f;

    private Vector3[] m_path = new Vector3[3];

    GameObject m_terminalObj;
    System.Action m_moveFinishAction;

    public static ParabolaMovement Create(GameObject mainObj, GameObject terminalObj,
        float delay = 0, System.Action moveFinishAction = null, 
        float flyTime = 0.8f, float returnTime = 1.5f)
    {
        // Reuses an existing component so a second call restarts the flight instead of stacking
        // two movers.
        var temp = mainObj.GetComponent<ParabolaMovement>();
        if (temp == null)
        {
            temp = mainObj.AddComponent<ParabolaMovement>();
        }

        temp.StopAllCoroutines();
        temp.m_isInit = false;
        temp.m_isReturn = false;

        temp.m_flyupTime = flyTime;
        temp.m_returnTime = returnTime;

        // Emission stays off during the delay so nothing trails from the start position; Init
        // turns it back on.
        var particles = mainObj.GetComponentsInChildren<ParticleSystem>();
        foreach (var p in particles)
        {
            p.enableEmission = false;
        }
        temp.StartCoroutine( temp.InitDelay(terminalObj, delay, moveFinishAction) );
        return temp;
    }

    void Start()
    {
        
    }

    void Update()
    {
        if (!m_isInit)
            return;

        UpdateMovement();
    }

    IEnumerator InitDelay(GameObject terminalObj, float delay, System.Action moveFinishAction)
    {
        yield return new WaitForSeconds(delay);
        Init(terminalObj, moveFinishAction);
    }

    void Init(GameObject terminalObj, System.Action moveFinishAction)
    {
        // A null target returns before anything starts, so Update keeps doing nothing.
        if (null == terminalObj)
        {
            return;
        }

        EnableChildrenParticles(true);

        m_terminalObj = terminalObj;
        m_moveFinishAction = moveFinishAction;

        m_path[0] = this.transform.position;

        // The mid point lies 1.5 units horizontally away from the target and about 2.7 up; the end
        // point is about 1.95 straight above the start. Example: a start at the origin and a
        // target at (3, 0, 4) give dis 5 and a mid point of (-0.9, 2.7, -1.2).
        float idx = Mathf.Abs(terminalObj.transform.position.x - this.transform.position.x);
        float idz = Mathf.Abs(terminalObj.transform.position.z - this.transform.position.z);
        float dis = Mathf.Sqrt(idx * idx + idz * idz);

        float midx = terminalObj.transform.position.x - this.transform.position.x < 0 ?
            this.transform.position.x + idx / dis * 1.5f : this.transform.position.x - idx / dis * 1.5f;
        float midy = this.transform.position.y + 2.6999998f;
        float midz = terminalObj.transform.position.z - this.transform.position.z < 0 ?
            this.transform.position.z + idz / dis * 1.5f : this.transform.position.z - idz / dis * 1.5f;

        m_path[1] = new Vector3(midx, midy, midz);

        float endx = this.transform.position.x;
        float endy = this.transform.position.y + 1.9499999f;
        float endz = this.transform.position.z;

        m_path[2] = new Vector3(endx, endy, endz);

        // oncomplete calls OnFlyupFinish by name on this object when the arc ends.
        iTween.MoveTo(gameObject, iTween.Hash("path", m_path, "time", m_flyupTime, "easeType", iTween.EaseType.linear, 
            "oncomplete", "OnFlyupFinish"));

        // Timeout as a fallback in case the target is never reached.
        StartCoroutine(OnMovementFinish());

        m_isInit = true;
    }

    void OnFlyupFinish()
    {
        m_isReturn = true;
    }

    void UpdateMovement()
    {
        // A destroyed or missing target ends the flight just like arrival.
        if (null == m_terminalObj || IsInBound(transform.position, m_terminalObj.transform.position))
        {
            MovementFinish();
            return;
        }

        if (m_isReturn)
        {
            // MoveUpdate is given the target's current position every frame, so the object follows
            // a moving target.
            iTween.MoveUpdate(gameObject, iTween.Hash("position", m_terminalObj.transform.position, "time", m_returnTime, "easeType", iTween.EaseType.easeInSine));
        }
    }

    IEnumerator OnMovementFinish()
    {
        // Waits the full planned time, 0.8 + 1.5 = 2.3 s with the defaults, before forcing the
        // end.
        yield return new WaitForSeconds(m_flyupTime + m_returnTime);
        MovementFinish();
    }

    void MovementFinish()
    {
        // iTween is stopped only if Init started a tween.
        if (m_isInit)
        {
            iTween.Stop(gameObject);
        }

        StopCoroutine("OnMovementFinish");

        if (m_moveFinishAction != null)
        {
            m_moveFinishAction();
        }

        // The whole object is destroyed after the callback, so callers must not keep using it.
        DestroyMe();
    }

    void EnableChildrenParticles(bool enable)
    {
        var particles = GetComponentsInChildren<ParticleSystem>();
        foreach (var p in particles)
        {
            p.enableEmission = enable;
        }
    }

    /// <summary>
    /// Per-axis box test, not a distance: differences of 0.4 on every axis count as inside, though
    /// the straight-line distance is about 0.69.
    /// </summary>
    bool IsInBound(Vector3 vec1, Vector3 vec2)
    {
        bool flag = false;
        float value = 0.5f;

        if (Mathf.Abs(vec1.x - vec2.x) <= value && 
            Mathf.Abs(vec1.y - vec2.y) <= value && 
            Mathf.Abs(vec1.z - vec2.z) <= value)
        {
            flag = true;
        }

        return flag;
    }

    public void DestroyMe()
    {
        if (this.gameObject != null)
        {
            Destroy(this.gameObject);
        }
    }
}
