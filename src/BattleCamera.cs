using UnityEngine;

/// <summary>
/// The 3D battle camera (share). Create puts it under the scene root with its Camera on a child
/// (realCamera). Each OnUpdate runs the current state, which says where the camera looks
/// (currentTarget), then places the camera at the state's angle and distance from that point,
/// with the zone's offset, a running distance change (ChangeDistance) and a shake. A skill effect
/// with a camera of its own can take over the view (SetShowCamera) until it ends.
/// </summary>
public class BattleCamera : MonoBehaviour
{
    public static BattleCamera share;

    public Camera battleCamera;
    public GameObject realCamera;
    public Transform currentTarget;

    public Vector3 degree_to_target = new Vector3(37, -50, 0);
    public Vector3 degree_main = new Vector3(37, -50, 0);
    public Vector3 distance_offset = Vector3.zero;
    public float distance_to_main = 22f;
    public float distance_to_target = 22f;
    public float distance_close = 12f;
    public float FOV = 30f;
    public bool configged;
    public bool LOCK;

    public CameraStateShowSkill stateShowskill;

    private CameraState mCurrent;
    private CameraState mStateIdle;
    private CameraStateMain mStateMain;
    private CameraStateFocus mStateFocus;
    private CameraStateShowBoss mStateShowBoss;

    private Vector3 mDegree;
    private float mDistance;
    private float mDistanceFrom;
    private float mDistanceTo;
    private float mDistanceTime;
    private float mDistanceTimer = -1f;
    private iTween.EaseType mEase;
    private float mShakeTimer;
    private Camera mShowCamera;

    public CameraState currentState
    {
        get { return mCurrent; }
    }

    public Transform get_transform
    {
        get { return transform; }
    }

    public static BattleCamera Create(GameObject parent, Vector3 pos)
    {
        GameObject go = new GameObject("BattleCamera");
        if (parent != null)
        {
            go.transform.parent = parent.transform;
        }
        go.transform.position = pos;
        BattleCamera cam = go.AddComponent<BattleCamera>();
        cam.Build();
        return cam;
    }

    private void Build()
    {
        share = this;
        realCamera = new GameObject("camera");
        realCamera.transform.parent = transform;
        battleCamera = realCamera.AddComponent<Camera>();
        currentTarget = new GameObject("target").transform;
        currentTarget.parent = transform.parent;
        currentTarget.position = transform.position;
        stateShowskill = new CameraStateShowSkill(this);
        mStateIdle = new CameraState(this);
        mStateMain = new CameraStateMain(this);
        mStateFocus = new CameraStateFocus(this);
        mStateShowBoss = new CameraStateShowBoss(this);
        mDegree = degree_main;
        mDistance = distance_to_main;
        ChangeState(mStateIdle);
    }

    public void ToStateIdle()
    {
        ChangeState(mStateIdle);
    }

    public void ToStateMain()
    {
        ChangeState(mStateMain);
    }

    public void ToStateShowBoss(BattlePlayer boss)
    {
        mStateShowBoss.SetBoss(boss);
        ChangeState(mStateShowBoss);
    }

    /// <summary>
    /// End of the battle: a close look at the given unit, or at the controlled hero.
    /// </summary>
    public void ToStateVictory(BattlePlayer target)
    {
        if (target == null && BattleManager.share != null)
        {
            target = BattleManager.share.controllerPlayer;
        }
        Focus(target, distance_close, 0f, null);
    }

    /// <summary>
    /// Before the fight: the whole line-up from the main distance.
    /// </summary>
    public void ToStateFormation()
    {
        BattlePlayer leader = BattleManager.share != null ? BattleManager.share.controllerPlayer : null;
        Focus(leader, distance_to_main, 0f, null);
    }

    /// <summary>
    /// PvP intro: three seconds over the middle of the field; then the view follows the controlled
    /// hero (main), who may walk away from it (the real-time 3v3's joystick).
    /// </summary>
    public void ToStatePVPStart()
    {
        Focus(null, distance_to_main, 3f, ToStateMain);
    }

    /// <summary>
    /// The camera moves to the newly controlled hero and reports the change done.
    /// </summary>
    public void ToStateChangePlayer()
    {
        BattlePlayer leader = BattleManager.share != null ? BattleManager.share.controllerPlayer : null;
        Focus(leader, distance_to_main, 0.5f, () =>
        {
            if (BattleManager.share != null)
            {
                BattleManager.share.OnChangePlayerFinish();
            }
        });
    }

    /// <summary>
    /// Moves the camera onto its target at once.
    /// </summary>
    public void Follow()
    {
        Place();
    }

    public void ChangeDistance(float distance, float time, iTween.EaseType ease)
    {
        mDistanceFrom = mDistance;
        mDistanceTo = distance;
        mDistanceTime = Mathf.Max(time, 0.0001f);
        mDistanceTimer = 0f;
        mEase = ease;
    }

    public void StopITween()
    {
        mDistanceTimer = -1f;
    }

    public void Shake(int type, float time)
    {
        mShakeTimer = time;
    }

    public void SetShowCamera(GameObject fx)
    {
        if (fx == null)
        {
            return;
        }
        Camera cam = fx.GetComponentInChildren<Camera>();
        if (cam == null)
        {
            return;
        }
        mShowCamera = cam;
        battleCamera.enabled = false;
    }

    public void StopShowCamera()
    {
        if (mShowCamera != null)
        {
            mShowCamera.enabled = false;
        }
        mShowCamera = null;
        battleCamera.enabled = true;
    }

    public void DestroyMe()
    {
        if (share == this)
        {
            share = null;
        }
        if (currentTarget != null)
        {
            Destroy(currentTarget.gameObject);
        }
        Destroy(gameObject);
    }

    public void OnUpdate()
    {
        if (mCurrent != null)
        {
            mCurrent.OnUpdate();
        }
        if (mDistanceTimer >= 0f)
        {
            mDistanceTimer += Time.deltaTime;
            float k = Mathf.Clamp01(mDistanceTimer / mDistanceTime);
            if (mEase == iTween.EaseType.easeInExpo)
            {
                k = k <= 0f ? 0f : Mathf.Pow(2f, 10f * (k - 1f));
            }
            mDistance = Mathf.Lerp(mDistanceFrom, mDistanceTo, k);
            if (mDistanceTimer >= mDistanceTime)
            {
                mDistance = mDistanceTo;
                mDistanceTimer = -1f;
            }
        }
        if (mShowCamera == null && !battleCamera.enabled)
        {
            // The effect that carried the show camera is gone.
            battleCamera.enabled = true;
        }
        Place();
    }

    /// <summary>
    /// Sets the angle and distance the current state looks from.
    /// </summary>
    public void SetView(Vector3 degree, float distance)
    {
        mDegree = degree;
        mDistance = distance;
        mDistanceTimer = -1f;
    }

    private void Place()
    {
        Vector3 euler = mDegree;
        euler.y += BattleStatus.mRoteCamera;
        Quaternion rot = Quaternion.Euler(euler);
        Vector3 pos = currentTarget.position + distance_offset - rot * Vector3.forward * (mDistance * BattleStatus.mPullCamera);
        if (mShakeTimer > 0f)
        {
            mShakeTimer -= Time.deltaTime;
            pos += new Vector3(Random.Range(-0.3f, 0.3f), Random.Range(-0.3f, 0.3f), Random.Range(-0.3f, 0.3f));
        }
        transform.position = pos;
        transform.rotation = rot;
        battleCamera.fieldOfView = FOV;
    }

    private void Focus(BattlePlayer target, float distance, float duration, System.Action finish)
    {
        mStateFocus.Set(target, BattleStatus.scenecenter, distance, duration, finish);
        ChangeState(mStateFocus);
    }

    private void ChangeState(CameraState state)
    {
        mCurrent = state;
        mCurrent.OnEnter();
    }
}
