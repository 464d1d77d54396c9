/*
 * One selectable option in the mine time extension list, showing the time and its gold cost next
 * to a toggle. Init must run first, because it sets ui, which Toggle and Toggled read.
 */
using UnityEngine;

public class MineExtendOption : MonoBehaviour {

    private Card2pb.MineDelayConfig mineDelayConfig;
    private mine_extend_time ui = null;

    public void Init(Card2pb.MineDelayConfig mineDelayConfig, int costPerHour)
    {
        ui = gameObject.GetComponent<mine_extend_time>();
        this.mineDelayConfig = mineDelayConfig;
        // The cost is time multiplied by costPerHour, so a time of 3 at 50 per hour shows 150.
        int total_gold = mineDelayConfig.time * costPerHour;
        ui.label_item.text = string.Format(MLString.Mine_YanChang, mineDelayConfig.time, total_gold);
        ui.label_vip.text = "";
    }

    public void Toggle(bool value)
    {
        ui.toggle_item.value = value;
    }

    public bool Toggled()
    {
        return ui.toggle_item.value;
    }

    public Card2pb.MineDelayConfig getConfig()
    {
        return mineDelayConfig;
    }
}
