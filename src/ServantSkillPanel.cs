using UnityEngine;

/// <summary>
/// The servants' part of the battle UI (abright/servant): shown only when the line-up brought
/// servants, with one entry per servant.
/// </summary>
public class ServantSkillPanel : MonoBehaviour
{
    public static ServantSkillPanel Attach(GameObject root)
    {
        Transform node = root.transform.Find("abright/servant");
        if (node == null)
        {
            return null;
        }
        ServantSkillPanel panel = node.gameObject.GetComponent<ServantSkillPanel>();
        if (panel == null)
        {
            panel = node.gameObject.AddComponent<ServantSkillPanel>();
        }
        panel.Refresh();
        return panel;
    }

    private void Refresh()
    {
        int count = BattleManager.share != null ? BattleManager.share.myServant.Count : 0;
        gameObject.SetActive(count > 0);
        int i = 1;
        foreach (BattleCardData servant in BattleManager.share.myServant.Values)
        {
            UILabel label = GenericHelper.FindChildWidgetByName<UILabel>(gameObject, "label_servant_" + i, true);
            if (label != null)
            {
                label.text = servant.name;
            }
            i++;
        }
    }
}
