using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One row (up to three cells, children item_1 to item_3) of the album's equipment or goods list.
/// Clicking a cell shows its tip on the album screen.
/// </summary>
public class StateConstellationFieldEquipItem : MonoBehaviour
{
    private const int CellCount = 3;

    public void InitEquipData(List<Card2pb.Equip> row)
    {
        for (int i = 0; i < CellCount; i++)
        {
            GameObject cell = Cell(i);
            if (cell == null)
            {
                continue;
            }
            bool has = i < row.Count && row[i] != null;
            cell.SetActive(has);
            if (!has)
            {
                continue;
            }
            Card2pb.Equip equip = row[i];
            Icons.Get(cell).Init(new RewardInfo(equip));
            GenericHelper.NGUIOnClickSound(cell, go => StateConstellationField.share.OnBtnClickEquip(equip));
        }
    }

    public void InitEquipGoodsData(List<Card2pb.EquipGoods> row)
    {
        for (int i = 0; i < CellCount; i++)
        {
            GameObject cell = Cell(i);
            if (cell == null)
            {
                continue;
            }
            bool has = i < row.Count && row[i] != null;
            cell.SetActive(has);
            if (!has)
            {
                continue;
            }
            Card2pb.EquipGoods goods = row[i];
            Icons.Get(cell).Init(new RewardInfo(goods));
            GenericHelper.NGUIOnClickSound(cell, go => StateConstellationField.share.OnBtnClickGoods(goods));
        }
    }

    private GameObject Cell(int index)
    {
        Transform t = transform.Find("item_" + (index + 1));
        return t != null ? t.gameObject : null;
    }
}
