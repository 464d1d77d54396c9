/*
 * Builds backpack entries from the player's records. Each overload looks up the catalogue row by
 * the record's id, and returns null when the catalogue has no such row, so callers must skip
 * nulls. A found row sets the tab type, the record, the row, the count and a RewardInfo made from
 * the record. All other fields stay at their defaults.
 */
using Card2pb;

/// <summary>
/// One backpack entry: the player's stack of a thing together with its catalogue row and the
/// display info. Only the pair that matches itemType is set.
/// </summary>
public class BackpackItem
{
    /// <summary>
    /// Stays None until one of the factories below sets it.
    /// </summary>
    public StateBackpack.BackpackSortType itemType = StateBackpack.BackpackSortType.None;
    /// <summary>
    /// The count shown for the entry. It is the record's own number for stacks, and 1 for equipment
    /// and goods, where each record is a single piece.
    /// </summary>
    public int number;
    public RewardInfo info;
    public string equipSortName = string.Empty;

    public UserEquipData userequip;
    public Equip equip;
    public UserCardScrap userCardScrap;
    public Card cardScrap;
    public UserItem userItem;
    public Item item;
    public UserRune userRune;
    public Rune rune;
    public UserJewel userJew;
    public EquipJewel jew;
    public UserEquipScrap userEquipScrap;
    public Equip equipScrap;
    public UserEquipGoods userEquipGoods;
    public EquipGoods equipGoods;

    /// <summary>
    /// Each equipment record is one piece, so number is fixed at 1 instead of read from the record.
    /// </summary>
    public static BackpackItem GetBackpackItem(UserEquipData userEquip)
    {
        Equip e = GameInfoDatabase.FindEquip(userEquip.equip_id);
        if (e == null)
        {
            return null;
        }
        BackpackItem bi = new BackpackItem();
        bi.itemType = StateBackpack.BackpackSortType.Equip;
        bi.userequip = userEquip;
        bi.equip = e;
        bi.number = 1;
        bi.info = new RewardInfo(userEquip);
        return bi;
    }

    public static BackpackItem GetBackpackItem(UserCardScrap userCardScrap)
    {
        // Card scraps are looked up in the card catalogue and listed under the SoulStone tab.
        Card c = GameInfoDatabase.FindCard(userCardScrap.card_id);
        if (c == null)
        {
            return null;
        }
        BackpackItem bi = new BackpackItem();
        bi.itemType = StateBackpack.BackpackSortType.SoulStone;
        bi.userCardScrap = userCardScrap;
        bi.cardScrap = c;
        bi.number = userCardScrap.number;
        bi.info = new RewardInfo(userCardScrap);
        return bi;
    }

    /// <summary>
    /// Every item goes to the props tab, the one tab the backpack lists items under.
    /// </summary>
    public static BackpackItem GetBackpackItem(UserItem userItem)
    {
        Item it = GameInfoDatabase.FindItem(userItem.item_id);
        if (it == null)
        {
            return null;
        }
        BackpackItem bi = new BackpackItem();
        bi.itemType = StateBackpack.BackpackSortType.Props;
        bi.userItem = userItem;
        bi.item = it;
        bi.number = userItem.number;
        bi.info = new RewardInfo(userItem);
        return bi;
    }

    public static BackpackItem GetBackpackItem(UserRune userRune)
    {
        // Runes are looked up by the record's item_id.
        Rune r = GameInfoDatabase.FindRune(userRune.item_id);
        if (r == null)
        {
            return null;
        }
        BackpackItem bi = new BackpackItem();
        bi.itemType = StateBackpack.BackpackSortType.Rune;
        bi.userRune = userRune;
        bi.rune = r;
        bi.number = userRune.number;
        bi.info = new RewardInfo(userRune);
        return bi;
    }

    public static BackpackItem GetBackpackItem(UserJewel userJewel)
    {
        EquipJewel j = GameInfoDatabase.FindJewel(userJewel.item_id);
        if (j == null)
        {
            return null;
        }
        BackpackItem bi = new BackpackItem();
        bi.itemType = StateBackpack.BackpackSortType.Jewel;
        bi.userJew = userJewel;
        bi.jew = j;
        bi.number = userJewel.number;
        bi.info = new RewardInfo(userJewel);
        return bi;
    }

    public static BackpackItem GetBackpackItem(UserEquipScrap userEquipScrap)
    {
        // Equipment scraps share the equipment catalogue but are stored in equipScrap, so equip
        // stays null for them.
        Equip e = GameInfoDatabase.FindEquip(userEquipScrap.equip_id);
        if (e == null)
        {
            return null;
        }
        BackpackItem bi = new BackpackItem();
        bi.itemType = StateBackpack.BackpackSortType.EquipScrap;
        bi.userEquipScrap = userEquipScrap;
        bi.equipScrap = e;
        bi.number = userEquipScrap.number;
        bi.info = new RewardInfo(userEquipScrap);
        return bi;
    }

    public static BackpackItem GetBackpackItem(UserEquipGoods userEquipGoods)
    {
        // Goods are looked up by equip_goods_id and, like equipment, count as one per record.
        EquipGoods g = GameInfoDatabase.FindEquipGoods(userEquipGoods.equip_goods_id);
        if (g == null)
        {
            return null;
        }
        BackpackItem bi = new BackpackItem();
        bi.itemType = StateBackpack.BackpackSortType.Goods;
        bi.userEquipGoods = userEquipGoods;
        bi.equipGoods = g;
        bi.number = 1;
        bi.info = new RewardInfo(userEquipGoods);
        return bi;
    }
}
