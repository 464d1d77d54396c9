using System.Collections.Generic;
using Card2pb;
using UnityEngine;

/// <summary>
/// One row of the guild boss reward list: the place, who holds it (a member or a guild, when
/// there is one) and up to five rewards of that place (children item0 to item4).
/// </summary>
public class UnionBossRewardRankItem : MonoBehaviour
{
    private const int SlotCount = 5;

    public void InitItem(List<RandRewardDetail> rewards, int rank, UserSociatyBossPersonalRank personal, UserSociatyBossSociatyRank union)
    {
        SetLabel("label_rank", rank.ToString());
        string holder = string.Empty;
        if (personal != null)
        {
            holder = personal.nickname;
        }
        else if (union != null)
        {
            holder = union.name;
        }
        SetLabel("label_name", holder);
        for (int i = 0; i < SlotCount; i++)
        {
            Transform slot = transform.Find("item" + i);
            if (slot == null)
            {
                continue;
            }
            bool has = rewards != null && i < rewards.Count;
            slot.gameObject.SetActive(has);
            if (has)
            {
                Icons.Get(slot.gameObject).Init(rewards[i]);
            }
        }
    }

    private void SetLabel(string name, string text)
    {
        Transform t = transform.Find(name);
        UILabel label = t != null ? t.GetComponent<UILabel>() : null;
        if (label != null)
        {
            label.text = text;
        }
    }
}
