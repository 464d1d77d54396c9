using UnityEngine;

/// <summary>
/// One equipment cell of the collection album.
/// </summary>
public class ConstellationEquipItem : MonoBehaviour
{
    public Card2pb.Equip Equip;
}
