using UnityEngine;

/// <summary>
/// The boss bar of the battle UI (Get): the name and life of the boss of the current zone. Init
/// looks for the boss when a zone starts; hits on the boss move the bar.
/// </summary>
public class BattleBossUI : MonoBehaviour
{
    public static BattleBossUI Get;

    private BattlePlayer mBoss;
    private UILabel mName;
    private UISlider mLife;

    public static BattleBossUI Attach(GameObject go)
    {
        if (go == null)
        {
            return null;
        }
        BattleBossUI ui = go.GetComponent<BattleBossUI>();
        if (ui == null)
        {
            ui = go.AddComponent<BattleBossUI>();
        }
        Get = ui;
        ui.mName = GenericHelper.FindChildWidgetByName<UILabel>(go, "label_name", true);
        GameObject life = GenericHelper.FindChildByName(go, "slider_hp", true);
        ui.mLife = life != null ? life.GetComponent<UISlider>() : null;
        ui.Init();
        return ui;
    }

    public void Init()
    {
        mBoss = null;
        if (BattleManager.share != null)
        {
            mBoss = BattleManager.share.enemylist.Find(p => p != null && p.IsLive() && p.runtimeData.isBoss
                && p.czoneid == BattleDataHelper.Instance.zoneID);
        }
        gameObject.SetActive(mBoss != null);
        if (mBoss != null && mName != null)
        {
            mName.text = mBoss.runtimeData.name;
        }
        OnUpdate();
    }

    public void OnUpdate()
    {
        if (mBoss == null)
        {
            return;
        }
        if (mLife != null)
        {
            int max = mBoss.runtimeData.get_life_max();
            mLife.value = max > 0 ? Mathf.Clamp01((float)mBoss.runtimeData.LIFE / max) : 0f;
        }
        if (!mBoss.IsLive())
        {
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// An enemy was hit; a boss not yet shown takes the bar.
    /// </summary>
    public void OnUpdate(BattlePlayer player, int lastlife)
    {
        if (player == null || !player.runtimeData.isBoss)
        {
            return;
        }
        if (mBoss != player)
        {
            mBoss = player;
            gameObject.SetActive(true);
            if (mName != null)
            {
                mName.text = player.runtimeData.name;
            }
        }
        OnUpdate();
    }

    public void DestroyMe()
    {
        if (Get == this)
        {
            Get = null;
        }
        Destroy(this);
    }
}
