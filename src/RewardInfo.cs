/*
 * Turns rewards and owned objects of many kinds into display data, then shows each one as an
 * animated icon. RewardInfo starts from a reward type and id. SetData picks a fixed look for
 * currencies, or looks up the definition in GameInfoDatabase and the player's held count in
 * GameRuntimeData. Constructors that take a player-owned object then lay that object's rim, stars
 * and level over the values SetData chose. RewardItem is added to an icon prefab at runtime. It
 * builds a RewardInfo from a reward detail, fills its labels and glow effects, and flies into its
 * grid slot with iTween. When the fly-in ends it raises an event with its index, and pressing it
 * shows a tip through the active StateGetCard.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Card2pb;

/// <summary>
/// Flat display record for one reward: a type and id plus the name, description, icon, rim, star
/// image, mark and counts that icons and tips read. Every typed constructor calls SetData first and
/// only then copies fields from the passed object, so the object's own values win over the defaults
/// SetData chose.
/// </summary>
public class RewardInfo
{
    public RewardType ObjectType;
    public long ObjectID;
    /// <summary>
    /// Amount granted by a reward detail; only the RandRewardDetail path fills it, so every other
    /// constructor leaves it at 0.
    /// </summary>
    public int ObjectNum;
    /// <summary>
    /// The three Special_ fields are copied only from a RandRewardDetail; every other construction
    /// path leaves them at 0.
    /// </summary>
    public long Special_CardID;
    public long Special_SkillID;
    public long Special_SkillLv;
    /// <summary>
    /// Count the player currently holds. It is read from user info for several currencies or from
    /// runtime lookups for entities, copied from the owned object by some constructors, and left at
    /// 0 when no record is found.
    /// </summary>
    public long HasNum;
    public string ImageName;
    public bool ImageIsTexture;
    public bool HasBackground;
    public string RimName;
    public string StarImageName;
    public object ObjectData;
    public string ObjectName;
    public string ObjectDesc;
    public int Grade;
    public int Color;
    public int Quality;
    public string ExtraInfo;
    public string Mark;
    public string Level;
    /// <summary>
    /// Copied from the card definition by SetCard, SetCardScrap and SetUserCard; other types leave
    /// it at 0.
    /// </summary>
    public int vocation_id;

    /// <summary>
    /// Empty info of type Nil. GetEquipSlot and StateGetCard.LoadTicketImage start from it and fill
    /// it in afterwards.
    /// </summary>
    public RewardInfo()
    {
        ObjectType = RewardType.Nil;
    }

    public RewardInfo(RandRewardDetail rrd)
    {
        SetData(rrd);
    }

    public RewardInfo(Item item)
    {
        SetData(RewardType.Item, item.id);
    }

    /// <summary>
    /// HasNum is assigned after SetData, so the number carried by the UserItem replaces the count
    /// SetItem looked up from runtime data.
    /// </summary>
    public RewardInfo(UserItem userItem)
    {
        SetData(RewardType.Item, userItem.item_id);
        HasNum = userItem.number;
    }

    public RewardInfo(Card card)
    {
        SetData(RewardType.Card, card.id);
    }

    /// <summary>
    /// SetUserCard runs after SetData, so the rim, star image, level and vocation taken from the
    /// owned card replace the defaults SetCard took from the definition.
    /// </summary>
    public RewardInfo(UserCardData userCardData)
    {
        SetData(RewardType.Card, userCardData.card_id);
        SetUserCard(userCardData);
    }

    public RewardInfo(CardBaseInfo cardBaseInfo)
    {
        SetData(RewardType.Card, cardBaseInfo.card_id);
        SetCardBaseInfo(cardBaseInfo);
    }

    /// <summary>
    /// Card entry built from a player property. After SetCard, the rim is rebuilt from color (color
    /// 3 gives "bg_3"), the star image from upgrade and the level as text.
    /// </summary>
    public RewardInfo(PlayerProperty playerPro)
    {
        SetData(RewardType.Card, playerPro.card_id);
        int color = playerPro.color;
        Card c =  GameInfoDatabase.FindCard(playerPro.card_id);
        RimName = "bg_" + color;
        StarImageName = "star" + playerPro.upgrade;
        Level = playerPro.level.ToString();
    }

    public RewardInfo(Enemy enemy)
    {
        SetData(RewardType.Enemy, enemy.id);
    }

    public RewardInfo(Rune rune)
    {
        SetData(RewardType.Rune, rune.id);
    }

    public RewardInfo(UserRune userRune)
    {
        SetData(RewardType.Rune, userRune.item_id);
        HasNum = userRune.number;
    }

    public RewardInfo(Equip equip)
    {
        SetData(RewardType.Equip, equip.id);
    }

    public RewardInfo(UserEquipData userEquip)
    {
        SetData(RewardType.Equip, userEquip.equip_id);
        SetUserEquip(userEquip);
    }

    public RewardInfo(UserEquipGoods userEquipGoods)
    {
        SetData(RewardType.EquipGoods, userEquipGoods.equip_goods_id);
        SetUserEquipGoods(userEquipGoods);
    }

    public RewardInfo(EquipGoods equipGoods)
    {
        SetData(RewardType.EquipGoods, equipGoods.id);
    }

    /// <summary>
    /// The two scrap constructors map to EquipPart and CardPart. The held count is read by the
    /// matching Set*Scrap lookup, not taken from the passed object.
    /// </summary>
    public RewardInfo(UserEquipScrap userEquipScrap)
    {
        SetData(RewardType.EquipPart, userEquipScrap.equip_id);
    }

    public RewardInfo(UserCardScrap ucs)
    {
        SetData(RewardType.CardPart, ucs.card_id);
    }

    public RewardInfo(UserJewel jew)
    {
        SetData(RewardType.EquipJewel, jew.item_id);
    }

    /// <summary>
    /// Copies the reward-specific fields and the granted amount, then casts the numeric type to
    /// RewardType and delegates. A number with no matching case falls through the switch, so only
    /// ObjectType and ObjectID get set.
    /// </summary>
    void SetData(RandRewardDetail detail)
    {
        Special_CardID = detail.special_cid;
        Special_SkillID = detail.special_sid;
        Special_SkillLv = detail.special_slv;
        ObjectNum = detail.object_num;

        RewardType objectType = (RewardType)detail.type;
        long objectId = detail.object_id;
        SetData(objectType, objectId);
    }

    /// <summary>
    /// Stores type and id, then fills the display fields by type. Currency-like types get a fixed
    /// localized name and description, a fixed icon, the "bg_7" rim and Color and Quality of 1.
    /// Some of them also copy the player's current balance into HasNum at construction time. Entity
    /// types delegate to a Set* method that looks up the definition by objectId. Nil, FriendPoint,
    /// SceneItem and unlisted types leave everything but type and id untouched.
    /// </summary>
    public void SetData(RewardType rewardType, long objectId)
    {
        ObjectType = rewardType;
        ObjectID = objectId;

        switch (rewardType)
        {
            case RewardType.Nil: break;
            case RewardType.Gold:
                ObjectName = MLString.Text00005;
                ObjectDesc = MLString.Text00006;
                ImageName = "main_icon_jq";
                HasBackground = true;
                RimName = "bg_7";
                Color = 1;
                Quality = 1;
                // The balance is read when the info is built; it does not follow later changes to
                // the player's money.
                HasNum = GameRuntimeData.userinfo.money;
                break;
            case RewardType.Gem:
                ObjectName = MLString.Text00007;
                ObjectDesc = MLString.Text00008;
                ImageName = "main_icon_zs";
                HasBackground = true;
                RimName = "bg_7";
                Color = 1;
                Quality = 1;
                HasNum = GameRuntimeData.userinfo.gem;
                break;
            // Unlike UserExp, Exp sets neither HasBackground nor ImageIsTexture, even though both
            // use the "exp" image name.
            case RewardType.Exp:
                ObjectName = MLString.Text00009;
                ObjectDesc = MLString.Text00010;
                ImageName = "exp";
                RimName = "bg_7";
                Color = 1;
                Quality = 1;
                break;
            case RewardType.UserExp:
                ObjectName = MLString.Text00011;
                ObjectDesc = MLString.Text00012;
                ImageName = "exp";
                ImageIsTexture = true;
                RimName = "bg_7";
                HasBackground = true;
                Color = 1;
                Quality = 1;
                break;
            case RewardType.ActionPoint:
                ObjectName = MLString.Text00013;
                ObjectDesc = MLString.Text00014;
                ImageName = "energy";
                ImageIsTexture = true;
                RimName = "bg_7";
                HasBackground = true;
                Color = 1;
                Quality = 1;
                break;
            case RewardType.ArenaCoin:
                ObjectName = MLString.Text00015;
                ObjectDesc = MLString.Text_YZYYDHB;
                ImageName = "token_1";
                RimName = "bg_7";
                HasBackground = true;
                Color = 1;
                Quality = 1;
                break;

            case RewardType.ChallengeCoin:
                ObjectName = MLString.Text00017;
                ObjectDesc = MLString.Text_YZYYDHB;
                ImageName = "token_4";
                RimName = "bg_7";
                HasBackground = true;
                Color = 1;
                Quality = 1;
                break;
            case RewardType.MagicStone:

                ObjectName = MLString.Text_MoShi;
                ObjectDesc = MLString.Text_YZYYDHB;
                ImageName = "token_3";
                HasBackground=true;
                RimName = "bg_7";
                Color = 1;
                Quality = 1;

				break;


				case RewardType.MedalCoin:
				ObjectName = MLString.Text_RongYuXunZhang;
				ObjectDesc = MLString.Text_YZYYDHB;
				ImageName = "token_2";
				RimName = "bg_7";
				HasBackground = true;
				Color = 1;
				Quality = 1;
				break;

                case RewardType.UnionCoin:
                ObjectName = MLString.gonghuibi;
                ObjectDesc = MLString.Text_YZYYDHB;
                ImageName = "token_5";
                HasBackground = true;
                RimName = "bg_7";
                Color = 1;
                Quality = 1;
                break;

                case RewardType.DragonRuby:
                ObjectName = MLString.dragonruby;
                ObjectDesc = MLString.Text_YZYYDHB;
                ImageName = "token_6";
                HasBackground = true;
                RimName = "bg_7";
                Color = 1;
                Quality = 1;
                break;

                case RewardType.UnionConstruct:
                ObjectName = MLString.unionconstruct;
                ObjectDesc = MLString.unionconstructdesc;
                ImageName = "jianshedu";
                HasBackground = true;
                RimName = "bg_7";
                Color = 1;
                Quality = 1;
                break;

                case RewardType.PvpscoreScore:
                ObjectName = MLString.pvpscore_name;
                ObjectDesc = MLString.pvpscore_desc;
                ImageName = "jifen";
                HasBackground = true;
                RimName = "bg_7";
                Color = 1;
                Quality = 1;
                HasNum = GameRuntimeData.userinfo.scorepvp_week_integral;
                break;

                        // Uses the same name, description and "jifen" icon as PvpscoreScore; only
                        // the HasNum source differs, here worldboss_score.
                        case RewardType.WorldBossScore:
                ObjectName = MLString.pvpscore_name;
                ObjectDesc = MLString.pvpscore_desc;
                ImageName = "jifen";
                HasBackground = true;
                RimName = "bg_7";
                Color = 1;
                Quality = 1;
                HasNum = GameRuntimeData.userinfo.worldboss_score;
                break;

                          case RewardType.SupremeFragment:
                ObjectName = MLString.Ballon_StongName;
                ObjectDesc = MLString.SupremeFragmentDesc;
                ImageName = "token_7";
                HasBackground = true;
                RimName = "bg_7";
                Color = 1;
                Quality = 1;
                HasNum = GameRuntimeData.userinfo.crystal;
                break;

                // Capacity shares its description string with Gold and reads its count from the
                // player's capacity field.
                case RewardType.Capacity:
                ObjectName = MLString.Ballon_GasName;
                ObjectDesc = MLString.Text00006;
                ImageName = "dalaba";
                HasBackground = true;
                RimName = "bg_7";
                Color = 1;
                Quality = 1;
                HasNum = GameRuntimeData.userinfo.capacity;
                break;
            case RewardType.FriendPoint:
                break;
            case RewardType.SceneItem:
                break;
            case RewardType.Item:
                SetItem(objectId);
                break;
            case RewardType.Card:
                SetCard(objectId);
                break;
            case RewardType.CardPart:
                SetCardScrap(objectId);
                break;
            case RewardType.EquipPart:
				SetEquipScrap(objectId);
                break;
            case RewardType.Enemy:
                SetEnemy(objectId);
                break;
            case RewardType.Rune:
                SetRune(objectId);
                break;
            case RewardType.EquipJewel:
                SetJewel(objectId);
                break;
            case RewardType.Equip:
                SetEquip(objectId);
                break;
            case RewardType.RandomPack:
                SetRandom(objectId);
                break;
            case RewardType.EquipGoods:
                SetEquipGoods(objectId);
                break;
        }
    }

    /// <summary>
    /// Fills the fields from the item definition. An unknown id returns early with only type and id
    /// set. Quality is derived from color through GameConfig.ColorToQuality, and the rim comes from
    /// RewardUtils.GetBorder on the same color. HasNum is written only when the player holds a
    /// record for the item, otherwise it stays as it was.
    /// </summary>
    void SetItem(long objectId)
    {
        Item item = GameInfoDatabase.FindItem(objectId);
        if (item == null)
            return;
        ObjectName = item.name();
        ObjectDesc = item.describe();
        ImageName = item.image;
        ImageIsTexture = true;
        Color = item.color;
        Quality = GameConfig.ColorToQuality(Color);
        HasBackground = true;
        RimName = RewardUtils.GetBorder(item.color);

        Item itm = GameInfoDatabase.FindItem(objectId);
        UserItem uitm = GameRuntimeData.FindUserItem(objectId);
        if (uitm == null)
            return;
        HasNum = uitm.number;
    }

    /// <summary>
    /// Card definitions get Color and Quality fixed at 1 whatever their rank, the "bg_1" rim, and a
    /// star image from grade (grade 4 gives "star4"). Unknown ids return with only type and id set.
    /// </summary>
    void SetCard(long objectId)
    {
        Card card = GameInfoDatabase.FindCard(objectId);
        if (card == null)
            return;
        ObjectName = card.name();
        ObjectDesc = card.desc();
        ImageName = card.image;
        ImageIsTexture = true;
        Color = 1;
        Quality = 1;
        // The rank checks run from highest to lowest and the first match wins: SSS gives "ss", SS
        // gives "s", then S, A and B get their rankmark sprites, and anything else falls to
        // "rankmark_c".
        if (card.IsSSS())
            Mark = "ss";
        else if (card.IsSS())
            Mark = "s";
        else if (card.IsS())
            Mark = "rankmark_s";
        else if (card.IsA())
            Mark = "rankmark_a";
        else if (card.IsB())
            Mark = "rankmark_b";
        else
            Mark = "rankmark_c";

        RimName = "bg_1";
        Grade = card.grade;
        HasBackground = true;
        StarImageName = "star" + card.grade;
        vocation_id = card.vocation_id;
    }

    /// <summary>
    /// Applies an owned card's look on top of the definition: rim "bg_" + color, star image from
    /// upgrade instead of grade, level as text, and vocation copied from the definition found by
    /// card_id.
    /// </summary>
    public void SetUserCard(UserCard uc)
    {
        int color = uc.color;
        Card c = GameInfoDatabase.FindCard(uc.card_id);
        RimName = "bg_" + color;
        StarImageName = "star" + uc.upgrade;
        Level = uc.level.ToString();
        vocation_id = c.vocation_id;
    }

    /// <summary>
    /// Same overlay as SetUserCard, taken from a CardBaseInfo, except that vocation_id is not
    /// touched.
    /// </summary>
    public void SetCardBaseInfo(CardBaseInfo cardBaseInfo)
    {
        int color = cardBaseInfo.color;
        Card c = GameInfoDatabase.FindCard(cardBaseInfo.card_id);
        RimName = "bg_" + color;
        StarImageName = "star" + cardBaseInfo.upgrade;
        Level = cardBaseInfo.level.ToString();
    }

    /// <summary>
    /// Enemies use their name for both name and description, with fixed Color and Quality 1 and the
    /// "bg_1" rim.
    /// </summary>
    void SetEnemy(long objectId)
    {
        Enemy enemy = GameInfoDatabase.FindEnemy(objectId);
        if (enemy == null)
            return;
        ObjectName = enemy.name();
        ObjectDesc = enemy.name();
        ImageName = enemy.image;
        ImageIsTexture = true;
        Color = 1;
        Quality = 1;
        HasBackground = true;
        RimName = "bg_1";
    }

    /// <summary>
    /// Card fragments show the card's stone_icon with fixed Color 4, Quality 7 and no background.
    /// The rank mark follows the same highest-first ladder as SetCard. HasNum comes from the
    /// player's scrap record for this card and is left unchanged when there is none.
    /// </summary>
    void SetCardScrap(long objectId)
    {
        Card card = GameInfoDatabase.FindCard(objectId);
        if (card == null)
            return;
        ObjectName = card.name();
        ObjectDesc = card.scrap_desc();
        ImageName = card.stone_icon;
        ImageIsTexture = true;
        Color = 4;
        Quality = 7;
        Grade = card.grade;
        HasBackground = false;
        if (card.IsSSS())
            Mark = "ss";
        else if (card.IsSS())
            Mark = "s";
        else if (card.IsS())
            Mark = "rankmark_s";
        else if (card.IsA())
            Mark = "rankmark_a";
        else if (card.IsB())
            Mark = "rankmark_b";
        else
            Mark = "rankmark_c";

        UserCardScrap ucs = GameRuntimeData.FindUserScrapByCard(objectId);
        if(ucs != null)
        {
            HasNum = ucs.number;
        }
        vocation_id = card.vocation_id;
    }

    /// <summary>
    /// Equipment fragments use the scrap name and description and the equipment icon. The rim is
    /// "bg_" + quality (quality 7 gives "bg_7") and the mark is fixed to "puzzle". HasNum comes
    /// from the player's scrap record, when one exists.
    /// </summary>
    void SetEquipScrap(long objectId)
	{
		Equip equip = GameInfoDatabase.FindEquip(objectId);
		if (equip == null)
			return;
		ObjectName = equip.scrap_name();
		ObjectDesc = equip.scrap_desc();
		ImageName = equip.icon;
		ImageIsTexture = true;
		Color = equip.color;
		RimName = "bg_" + equip.quality;
		Quality = equip.quality;
		HasBackground = true;
		Mark ="puzzle";

		UserEquipScrap data = GameRuntimeData.FindUserScrapByEquip(objectId);
		if (data != null)
		{
			HasNum = data.number;
		}
	}

    /// <summary>
    /// Runes follow the same scheme as items: quality comes from color, the border from
    /// RewardUtils.GetBorder, and the held count from the player's rune record.
    /// </summary>
    void SetRune(long objectId)
    {
        Rune rune = GameInfoDatabase.FindRune(objectId);
        if (rune == null)
            return;
        ObjectName = rune.name();
        ObjectDesc = rune.describe();
        ImageName = rune.image;
        ImageIsTexture = true;
        Color = rune.color;
        Quality = GameConfig.ColorToQuality(Color);
        HasBackground = true;
        RimName = RewardUtils.GetBorder(rune.color);
        // The long id is narrowed to int for the owned-rune lookup.
        UserRune data = GameRuntimeData.FindUserRune((int)objectId);
        if(data == null)
            return;
        HasNum = data.number;
    }

    /// <summary>
    /// Builds the description as the property bonus, a blank line, then the description text behind
    /// an NGUI color tag. A property whose name ends in "_rate" stores hundredths: property_figure
    /// 1550 becomes 15 by integer division and shows "+15%", while a plain property of 120 shows
    /// "+120". The held count is filled only when the player owns the jewel.
    /// </summary>
    void SetJewel(long objectId)
    {
        EquipJewel jewel = GameInfoDatabase.FindJewel(objectId);
        if (jewel == null)
            return;
        // The color code from GameConfig is put in front of the name so it renders in the jewel's
        // color.
        ObjectName = GameConfig.GetColorCode(jewel.color) + jewel.name();
        int prop_num = jewel.property_figure;
        string figure = string.Empty;
        if (jewel.property_name.EndsWith("_rate"))
        {
            prop_num = prop_num / 100;
            figure = EquipData.GetPropertyDesc(jewel.property_name) + "+" + prop_num + "%";
        }
        else
        {
            figure = EquipData.GetPropertyDesc(jewel.property_name) + "+" + prop_num;
        }
        ObjectDesc = figure + "\n\n[dcdcb4]" + jewel.describe();
        ImageName = jewel.image;
        ImageIsTexture = true;
        Color = jewel.color;
        Quality = jewel.quality;
        HasBackground = true;
        RimName = RewardUtils.GetBorder(jewel.color);
        UserJewel data = GameRuntimeData.FindUserJewel((int)objectId);
        if (data == null)
            return;
        HasNum = data.number;

    }

    /// <summary>
    /// Plain equipment definition: rim "bg_" + quality with a background. Stars and level come only
    /// later, from SetUserEquip on the owned-equipment path.
    /// </summary>
    void SetEquip(long objectId)
    {
        Equip equip = GameInfoDatabase.FindEquip(objectId);
        if (equip == null)
            return;
        ObjectName = equip.name();
        ObjectDesc = equip.desc();
        ImageName = equip.icon;
        ImageIsTexture = true;
        Color = equip.color;
        RimName = "bg_" + equip.quality;
        Quality = equip.quality;
        HasBackground = true;
    }

    /// <summary>
    /// The id is narrowed to int for the lookup. The description comes from a GoodsData wrapper's
    /// GetPropDesc(true), and the rim from the goods-specific border helper. Quality is not set on
    /// this path, so it stays 0 unless set elsewhere.
    /// </summary>
    void SetEquipGoods(long goodId)
    {
        EquipGoods goods = GameInfoDatabase.FindEquipGoods((int)goodId);
        if (goods == null)
            return;
        ObjectName = goods.name();
        GoodsData data = new GoodsData(goods);
        ObjectDesc = data.GetPropDesc(true);
        ImageName = goods.icon;
        ImageIsTexture = true;
        Color = goods.color;
        RimName = RewardUtils.GetGoodsBorder(goods.color);
        HasBackground = true;
    }

    /// <summary>
    /// Owned equipment goods add only their level on top of the definition.
    /// </summary>
    void SetUserEquipGoods(UserEquipGoods ueg)
    {
        Level = ueg.level.ToString();
    }

    /// <summary>
    /// Placeholder look for an empty equipment slot. Slot 2 gives icon "jianying_icon_2" with the
    /// "bg_1" rim, and the type stays Nil.
    /// </summary>
    void SetEquipSlot(int slotIndex)
    {
        ImageName = "jianying_icon_" + slotIndex;
        ImageIsTexture = true;
        RimName = "bg_1";
        HasBackground = true;
    }

    /// <summary>
    /// The star image is written only when star is above 0, so an unstarred piece keeps the
    /// StarImageName it already had. Level shows the strengthen value.
    /// </summary>
    void SetUserEquip(UserEquipData ue)
    {
        Grade = ue.star;
        if(Grade > 0 )
        {
            StarImageName = "star" + Grade;
        }
        Level = ue.strengthen.ToString();
    }

    /// <summary>
    /// Packs normally store a quality and derive color from it. For pack type 16 the quality field
    /// is read as a color, and quality is derived back from that color. The rim then follows the
    /// final quality: a pack ending with Quality 5 gets "bg_5". Packs get no background.
    /// </summary>
    void SetRandom(long objectId)
    {
        RandRewardPack pac = GameInfoDatabase.FindRandRewardPack(objectId);
        if(pac == null)
            return;
        ObjectName = pac.name();
        ObjectDesc = pac.desc();
        ImageName = pac.icon;
        ImageIsTexture = true;
        Quality = pac.quality;
        Color = GameConfig.QualityToColor(Quality);
        if (pac.type == 16)
        {
            Color = pac.quality;
            Quality = GameConfig.ColorToQuality(Color);
        }

        RimName = "bg_" + Quality;
        HasBackground = false;
    }

    /// <summary>
    /// Sort key in which category outweighs quality, and quality outweighs a small per-type bonus.
    /// Card adds 40000, CardPart 30000, exp items 10000 and everything else 20000. Quality×100 is
    /// added next, then 9, 8, 7, 6 or 5 for Equip, EquipJewel, Rune, Item or RandomPack. Examples:
    /// a card (Quality 1) gives 40100, a quality-7 equip gives 20709, a quality-3 exp item gives
    /// 10306. The tiers stay apart while Quality stays below 100.
    /// </summary>
    public int GetSortValue()
    {
        int sort = 0;

        // Only Item rewards need a definition lookup, to tell exp items from other items. For an
        // unknown item id, iType keeps its zero value.
        ItemType iType = 0;
        bool isExp = false;
        if (this.ObjectType == RewardType.Item)
        {
            Item item = GameInfoDatabase.FindItem(this.ObjectID);
            if (item != null)
            { iType = (ItemType)item.type; }
            isExp = iType == ItemType.Exp;
        }

        if (this.ObjectType == RewardType.Card)
        {
            sort += 40000;
        }
        else if (this.ObjectType == RewardType.CardPart)
        {
            sort += 30000;
        }
        else if (isExp)
        {
            sort += 10000;
        }
        else
        {
            sort += 20000;
        }

        sort += (this.Quality * 100);

        if (this.ObjectType == RewardType.Equip)
        { sort += 9; }
        else if (this.ObjectType == RewardType.EquipJewel)
        { sort += 8; }
        else if (this.ObjectType == RewardType.Rune)
        { sort += 7; }
        else if (this.ObjectType == RewardType.Item)
        { sort += 6; }
        else if (this.ObjectType == RewardType.RandomPack)
        { sort += 5; }

        return sort;
    }

    /// <summary>
    /// Expands a RandReward through RewardUtils.Convert into one RewardInfo per detail, kept in the
    /// same order. A null reward gives an empty list, not null.
    /// </summary>
    public static List<RewardInfo> Convert(RandReward reward)
    {
        List<RewardInfo> infos = new List<RewardInfo>();
        if (reward == null)
            return infos;
        List<RandRewardDetail> details = RewardUtils.Convert(reward);
        foreach (var detail in details)
        {
            RewardInfo info = new RewardInfo(detail);
            infos.Add(info);
        }

        return infos;
    }

    /// <summary>
    /// Static factory for the empty-slot placeholder, built on the Nil constructor.
    /// </summary>
    public static RewardInfo GetEquipSlot(int slotIndex)
    {
        RewardInfo info = new RewardInfo();
        info.SetEquipSlot(slotIndex);
        return info;
    }

}

/// <summary>
/// Icon behaviour added at runtime to a "RewardItem" prefab instance by StateGetCard. InitReward
/// must be the first call, because it runs InitUI to find the children every other member uses.
/// </summary>
public class RewardItem : MonoBehaviour
{
    private const string sprite_rim_glow = "sprite_rim_glow";
    /// <summary>
    /// Raised from AnimationEnd with the index passed to InitReward. StateGetCard subscribes to it
    /// to count finished icons.
    /// </summary>
    public delegate void AnimationOverDelegate(int index);
    public event AnimationOverDelegate onAnimationOverSel;
    private const string card_suipian_img = "linghunshui";
    private const string card_bg_img = "bg_";
    
    private UILabel nameLab;
    private UILabel countLab;
    private UITexture itemIcon;
    private GameObject Glowobj;
    private GameObject Glowpurpleobj;
    private GameObject Gloworangeobj;
    private GameObject FXSLevelCard;
    private int itemIndex;
    Icons icon;
    GameObject iconbg;
    private RewardInfo mRewardInfo;

    UISprite sprite_rank;

    /// <summary>
    /// When true, card rewards show object_num in the count label instead of a fixed "1".
    /// StateGetCard sets it for newcall draws.
    /// </summary>
    public bool Multicard = false;

    /// <summary>
    /// Finds the named children of the prefab and hides the four effect objects, so only the ones
    /// InitReward turns on show up. Presses on the "RewardItemBtn" child go to OnPressCard.
    /// </summary>
    void InitUI()
    {
        nameLab = GenericHelper.FindChildByName(this.gameObject, "RewardNameLab").GetComponent<UILabel>();
        countLab = GenericHelper.FindChildByName(this.gameObject, "RewardCountLab").GetComponent<UILabel>();
        Glowobj = GenericHelper.FindChildByName(this.gameObject, sprite_rim_glow);
        Glowobj.SetActive(false);
        Glowpurpleobj = GenericHelper.FindChildByName(this.gameObject, "fx_level_1");
        Glowpurpleobj.SetActive(false);
        Gloworangeobj = GenericHelper.FindChildByName(this.gameObject, "fx_level_2");
        Gloworangeobj.SetActive(false);
        FXSLevelCard = GenericHelper.FindChildByName(this.gameObject, "fx_star");
        FXSLevelCard.SetActive(false);
        var go = GenericHelper.FindChildByName(this.gameObject, "icon", false);
        icon = Icons.Get(go);
        GameObject btnnode = GenericHelper.FindChildByName(this.gameObject,"RewardItemBtn",false);
        UIEventListener.Get(btnnode).onPress = OnPressCard;

        sprite_rank = GenericHelper.FindChildWidgetByName<UISprite>(this.gameObject, "Sprite_rank");

    }

    /// <summary>
    /// Builds the RewardInfo from the detail and applies ucard when one is given, then hands it to
    /// the icon. It then sets the count, name label and effects by reward type and either starts
    /// the fly-in or places the object directly. With needAnimationB false the object goes straight
    /// to vect, no tween runs and AnimationEnd never fires, so no completion event is raised.
    /// </summary>
    public void InitReward(RandRewardDetail detail, Vector2 vect,int _index,UserCard ucard, bool needAnimationB= true, bool isActiveNameLabel=true)
    {
        itemIndex = _index;

        InitUI();
        mRewardInfo = new RewardInfo(detail);
        if(ucard!=null)
            mRewardInfo.SetUserCard(ucard);
        icon.Init(mRewardInfo);

        // Cards count as one per icon unless Multicard is set; every other type shows object_num.
        if (detail.type == (int)RewardType.Card)
        {
            if (!Multicard)
            {
                countLab.text = "1";
            }
            else
            {
                countLab.text = detail.object_num.ToString();
            }
        }
        else
        {
            countLab.text = detail.object_num.ToString();
        }
        Item item = new Item();
        Equip equipData = new Equip();
        // The name label text comes from the definition for Item, Equip, Card, CardPart and Rune,
        // and from a fixed localized string for SupremeFragment. Other types keep whatever text
        // the prefab had.
        if (detail.type == (int)RewardType.Item)
        {
            item = GameInfoDatabase.FindItem(detail.object_id);
            nameLab.text = item.name();
        }
        if (detail.type == (int)RewardType.Equip)
        {
            equipData = GameInfoDatabase.FindEquip(detail.object_id);
            nameLab.text = equipData.name();
            // Equipment color 4 turns on fx_level_1 and color 5 turns on fx_level_2; other colors
            // show neither effect.
            if(equipData.color == 4)
                Glowpurpleobj.SetActive(true);
            else if(equipData.color == 5)
                Gloworangeobj.SetActive(true);
        }
        if (detail.type == (int)RewardType.Card)
        {
            Card cardData = new Card();
            cardData = GameInfoDatabase.FindCard(detail.object_id);
            nameLab.text = cardData.name();
            // Cards always get the rim glow; card fragments never do.
            Glowobj.SetActive(true);
            // The fx_star effect shows when the card's growth string compares equal to "A" or "S".
            // Card fragments use the same rule below.
            FXSLevelCard.SetActive((cardData.growth.CompareTo("A") == 0) || (cardData.growth.CompareTo("S") == 0));
        }
        if (detail.type == (int)RewardType.CardPart)
        {
            Card cardData = new Card();
            cardData = GameInfoDatabase.FindCard(detail.object_id);
            nameLab.text = cardData.name();
            FXSLevelCard.SetActive((cardData.growth.CompareTo("A") == 0) || (cardData.growth.CompareTo("S") == 0));
        }
        if (detail.type == (int)RewardType.Rune)
        {
            Rune runeData = new Rune();
            runeData = GameInfoDatabase.FindRune(detail.object_id);
            nameLab.text = runeData.name();
        }
        if (detail.type == (int)RewardType.SupremeFragment)
        {
            nameLab.text = MLString.Ballon_StongName;
        }

        if (needAnimationB)
            SetAnimation(vect);
        else
            gameObject.transform.localPosition = new Vector3(vect.x,vect.y,0);

        // Turns the whole name label object on or off. Both StateGetCard call sites pass false.
        nameLab.gameObject.SetActive(isActiveNameLabel);
    }

    /// <summary>
    /// Press down shows this reward's tip through the active StateGetCard and release hides it, so
    /// the tip stays only while the press is held.
    /// </summary>
    void OnPressCard(GameObject go, bool ispress)
    {
        if (ispress)
        {

            StateGetCard.share.ShowTip(mRewardInfo);
        }
        else
        {
            StateGetCard.share.HideTip();
        }
    }

    /// <summary>
    /// Runs three iTween tweens together. The move to vect is in local space, at speed 500 with an
    /// expo ease. The scale grows from zero over 0.5 s, and the spin adds two full turns (720°)
    /// about Z over 0.8 s. Only the move carries the oncomplete callback, which is sent by method
    /// name to this gameObject with the "end" argument. AnimationEnd must therefore keep its name
    /// and a single string parameter.
    /// </summary>
    void SetAnimation(Vector2 vect2)
    {
        Hashtable param = new Hashtable();
        param.Add("easeType", iTween.EaseType.easeInOutExpo);
        param.Add("delay", 0);
        param.Add("speed", 500);
        param.Add("loopType", "none");
        param.Add("oncomplete", "AnimationEnd");
        param.Add("oncompleteparams", "end");
        param.Add("oncompletetarget", this.gameObject);
        param.Add("x", vect2.x);
        param.Add("y", vect2.y);
        param.Add("isLocal",true);
        iTween.MoveTo(gameObject,param);
        iTween.ScaleFrom(this.gameObject,iTween.Hash("scale",new Vector3(0f,0f,0f),"time",0.5F,"easeType",iTween.EaseType.linear));
        iTween.RotateAdd(this.gameObject,new Vector3(0f,0f,360*2),0.8F);
    }

    /// <summary>
    /// Turns the labels back on and reports this icon's index to subscribers, which StateGetCard
    /// uses to know when every icon has landed.
    /// </summary>
    void AnimationEnd(string f)
    {
        nameLab.enabled = true;
        countLab.enabled = true;
        onAnimationOverSel(itemIndex);
    }
}
