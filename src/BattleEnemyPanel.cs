using UnityEngine;

/// <summary>
/// The enemy list of a PvP battle UI (share, while its object lives): how many enemy heroes are
/// left, updated when one falls or joins.
/// </summary>
public class BattleEnemyPanel : MonoBehaviour
{
    public static BattleEnemyPanel share;

    void Awake()
    {
        share = this;
    }

    void OnDestroy()
    {
        if (share == this)
        {
            share = null;
        }
    }

    public void UpdateData()
    {
        UILabel label = GenericHelper.FindChildWidgetByName<UILabel>(gameObject, "label_count", true);
        if (label != null && BattleManager.share != null)
        {
            label.text = BattleManager.share.get_liveEnemies.ToString();
        }
    }
}
