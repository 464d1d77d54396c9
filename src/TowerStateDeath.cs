using UnityEngine;

/// <summary>
/// Death of buildings and pick-up items: no death clip; the model is hidden at once with a
/// collapse effect and the object is removed shortly after.
/// </summary>
public class TowerStateDeath : PlayerStateDeath
{
    private const float RemoveTime = 0.5f;

    public override void OnEnter()
    {
        base.OnEnter();
        isRelive = false;
        if (mPlayer.modelMain != null)
        {
            if (!(mPlayer is ConsumerItem))
            {
                FXFactory.CreateSimpleFX(mPlayer.modelMain.position, Vector3.zero, "common/fx_tower_die", null, 3f);
            }
            mPlayer.modelMain.gameObject.SetActive(false);
        }
    }

    public override void OnUpdate()
    {
        mTime += Time.deltaTime;
        if (!mRemoved && mTime >= RemoveTime)
        {
            mRemoved = true;
            mPlayer.DestroyMe();
        }
    }
}
