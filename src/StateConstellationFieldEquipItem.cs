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
        InitRow(row, equip => new RewardInfo(equip), equip => StateConstellationField.share.OnBtnClickEquip(equip));
    }

    public void InitEquipGoodsData(List<Card2pb.EquipGoods> row)
    {
        InitRow(row, goods => new RewardInfo(goods), goods => StateConstellationField.share.OnBtnClickGoods(goods));
    }

    private void InitRow<T>(List<T> row, System.Func<T, RewardInfo> reward, System.Action<T> onClick) where T : class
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
            T data = row[i];
            Icons.Get(cell).Init(reward(data));
            GenericHelper.NGUIOnClickSound(cell, go => onClick(data));
        }
    }

    private GameObject Cell(int index)
    {
        Transform t = transform.Find("item_" + (index + 1));
        return t != null ? t.gameObject : null;
    }
}
