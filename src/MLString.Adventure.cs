/*
 * Exposes localized UI text as static read-only properties on the partial MLString class, each
 * forwarding a fixed key to edStr.Inst.GetStr and returning what comes back. The plain string
 * properties keep no state and look their key up again on every read, so they follow whatever
 * edStr.Inst holds at that moment. A few properties return List<string> instead, gathering
 * numbered keys in order and dropping null or empty results. Two of these lists are built once and
 * kept in a static field, while the jinbi entry list is rebuilt and its field replaced on every
 * read. Most members carry MLAttribute with LanguageType.All; two do not.
 */
using System.Collections.Generic;
/// <summary>
/// 多种语言支持的文本
/// </summary>
public partial class MLString
{
    /// <summary>
    /// Every string property below follows this shape: the getter passes a literal key to
    /// edStr.Inst.GetStr and returns the result unchanged. There is no caching, trimming or
    /// fallback in this class, so an empty entry reaches the caller exactly as GetStr gives it. The
    /// key literal, not the property name, decides which entry is read, so editing the literal
    /// changes the lookup even if the name stays the same.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All)]
    public static string WealthAcquireVip
    {
        get { return edStr.Inst.GetStr("WealthAcquireVip"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string WealthCostTitle
    {
        get { return edStr.Inst.GetStr("WealthCostTitle"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string WealthEventContent
    {
        get { return edStr.Inst.GetStr("WealthEventContent"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string WealthLeaveTime
    {
        // Reading this property in a loop or once per frame repeats the GetStr call every time,
        // because nothing is stored here; a caller that needs the value often can keep it in a
        // local.
        get { return edStr.Inst.GetStr("WealthLeaveTime"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string WealthLeftChances
    {
        get { return edStr.Inst.GetStr("WealthLeftChances"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string WealthMan
    {
        get { return edStr.Inst.GetStr("WealthMan"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string WealthManWelcome
    {
        get { return edStr.Inst.GetStr("WealthManWelcome"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string WealthNoVipReward
    {
        get { return edStr.Inst.GetStr("WealthNoVipReward"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string WealthRewardTimes
    {
        get { return edStr.Inst.GetStr("WealthRewardTimes"); }
    }

    /// <summary>
    /// The key repeats the property name character for character, lowercase included. Keeping the
    /// two identical lets a maintainer find the key from the name and the name from the key.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All)]
    public static string weekrewardtitle
    {
        get { return edStr.Inst.GetStr("weekrewardtitle"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string weekvectortext
    {
        get { return edStr.Inst.GetStr("weekvectortext"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string wintimes
    {
        get { return edStr.Inst.GetStr("wintimes"); }
    }

    /// <summary>
    /// The WordCard properties come in pairs, a base key and the same key with _Des appended, and
    /// each pair member is fetched on its own. Nothing here ties the two together, so showing both
    /// costs two lookups, and either may be empty while the other is not.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All)]
    public static string WordCard_Exchange
    {
        get { return edStr.Inst.GetStr("WordCard_Exchange"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string WordCard_Exchange_Des
    {
        get { return edStr.Inst.GetStr("WordCard_Exchange_Des"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string WordCard_Finish
    {
        get { return edStr.Inst.GetStr("WordCard_Finish"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string WordCard_Finish_Des
    {
        get { return edStr.Inst.GetStr("WordCard_Finish_Des"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string worldchat
    {
        get { return edStr.Inst.GetStr("worldchat"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string wuatttextlong
    {
        get { return edStr.Inst.GetStr("wuatttextlong"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string WuChuan
    {
        get { return edStr.Inst.GetStr("WuChuan"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string WuTongGuanTiaoJian
    {
        get { return edStr.Inst.GetStr("WuTongGuanTiaoJian"); }
    }

    /// <summary>
    /// Long lowercase names like this one are passed to GetStr exactly as written; the lookup
    /// treats the key as a plain string, so any change to the literal, even in case, names a
    /// different key.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All)]
    public static string xiacigonghuizhanshenglijikehuode
    {
        get { return edStr.Inst.GetStr("xiacigonghuizhanshenglijikehuode"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string XiXue
    {
        get { return edStr.Inst.GetStr("XiXue"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string XiYouDu
    {
        get { return edStr.Inst.GetStr("XiYouDu"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string Xuanshangrenwu
    {
        get { return edStr.Inst.GetStr("Xuanshangrenwu"); }
    }

    /// <summary>
    /// Short names such as xxbuzu are used as they stand, both as property name and as key; nothing
    /// here maps them to any other form.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All)]
    public static string xxbuzu
    {
        get { return edStr.Inst.GetStr("xxbuzu"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string YiJieSuo
    {
        get { return edStr.Inst.GetStr("YiJieSuo"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string yijinggoumaiguojijing
    {
        get { return edStr.Inst.GetStr("yijinggoumaiguojijing"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string yiling
    {
        get { return edStr.Inst.GetStr("yiling"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string yizeng
    {
        get { return edStr.Inst.GetStr("yizeng"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string YongYouShuLiang
    {
        get { return edStr.Inst.GetStr("YongYouShuLiang"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string YourAvatar
    {
        get { return edStr.Inst.GetStr("YourAvatar"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string YouYuanRen
    {
        get { return edStr.Inst.GetStr("YouYuanRen"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string ZaiCiYanZheng
    {
        get { return edStr.Inst.GetStr("ZaiCiYanZheng"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string zanwupaiming
    {
        get { return edStr.Inst.GetStr("zanwupaiming"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string zanwuunionshangbang
    {
        get { return edStr.Inst.GetStr("zanwuunionshangbang"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string zhandoutext
    {
        get { return edStr.Inst.GetStr("zhandoutext"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string ZhuangBeiXinXi
    {
        get { return edStr.Inst.GetStr("ZhuangBeiXinXi"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string zuanshibuzuqingxianbuzuzuanshi
    {
        get { return edStr.Inst.GetStr("zuanshibuzuqingxianbuzuzuanshi"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string ZuiGaoPaiMing
    {
        get { return edStr.Inst.GetStr("ZuiGaoPaiMing"); }
    }

    /// <summary>
    /// The key carries the same mltext_ prefix as the property name, so the two stay aligned like
    /// the rest of the file.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All)]
    public static string mltext_setting_help_message
    {
        get { return edStr.Inst.GetStr("mltext_setting_help_message"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string LimitedShop
    {
        get { return edStr.Inst.GetStr("LimitedShop"); }
    }

    /// <summary>
    /// Both the property name and the key use the spelling DaiamondBuy; a search for this entry has
    /// to use that exact spelling.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All)]
    public static string DaiamondBuy
    {
        get { return edStr.Inst.GetStr("DaiamondBuy"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string LimitedItemSuchedule
    {
        // The key read here is LimitedShopSuchedule, which differs from the property name
        // LimitedItemSuchedule. Renaming the property does not change the entry read, and
        // searching for the property name as a key will not find it.
        get { return edStr.Inst.GetStr("LimitedShopSuchedule"); }
    }

    /// <summary>
    /// LimitedItemRemainingHour and LimitedItemRemainingDay are separate keys; nothing here chooses
    /// between them, so the caller decides which unit of remaining time to display and reads the
    /// matching property.
    /// </summary>
    [MLAttribute(Languages = LanguageType.All)]
    public static string LimitedItemRemainingHour
    {
        get { return edStr.Inst.GetStr("LimitedItemRemainingHour"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string LimitedItemRemainingDay
    {
        get { return edStr.Inst.GetStr("LimitedItemRemainingDay"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string FriendStaminaRemainingTime
    {
        get { return edStr.Inst.GetStr("FriendStaminaRemainingTime"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string ui_scene_varuhara_taishitu
    {
        get { return edStr.Inst.GetStr("ui_scene_varuhara_taishitu"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string uiroot_jinbi_entry_tips
    {
        get { return edStr.Inst.GetStr("uiroot_jinbi_entry_tips"); }
    }

    // イベント：金幣流入ルート枠画面 メッセージ
    [MLAttribute(Languages = LanguageType.All)]
    public static List<string> uiroot_jinbi_entry_message
    {
        // Unlike the two cached lists further down, this getter rebuilds the list on every read
        // and makes one GetStr call per numbered key each time.
        get
        {
            // Assigning a new list here means each read returns a fresh instance and the static
            // field always points at the most recent one. A list obtained from an earlier read is
            // neither updated nor cleared by later reads, and changes a caller makes to it are
            // dropped on the next read.
            uiroot_jinbi_entry_message_list = new List<string>();
            // Keys are numbered from 1 up to and including UIROOT_JINBI_ENTRY_MESSAGE_MAX. If that
            // maximum is 0 or below, the loop body never runs and an empty list is returned.
            for (int i = 1; i <= UIROOT_JINBI_ENTRY_MESSAGE_MAX; ++i)
            {
                // The index is appended to the prefix by string concatenation, so i = 2 asks for
                // the key uiroot_jinbi_entry_message_2.
                string str = edStr.Inst.GetStr("uiroot_jinbi_entry_message_" + i);
                // Null or empty results are skipped rather than stored, so gaps close up. For
                // example, with a maximum of 4 and key 2 returning empty, the list holds the texts
                // of keys 1, 3 and 4 at positions 0, 1 and 2.
                if (!string.IsNullOrEmpty(str))
                    uiroot_jinbi_entry_message_list.Add(str);
            }

            // The list can hold fewer entries than the maximum, possibly none, so callers should
            // check Count before indexing into it.
            return uiroot_jinbi_entry_message_list;
        }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string ui_unionlobby_mltext_GHZZLSYG
    {
        get { return edStr.Inst.GetStr("ui_unionlobby_mltext_GHZZLSYG"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string ui_unionlobby_text_Membername
    {
        get { return edStr.Inst.GetStr("ui_unionlobby_text_Membername"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string ui_unionlobby_text_level
    {
        get { return edStr.Inst.GetStr("ui_unionlobby_text_level"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string ui_unionlobby_mltext_mastername
    {
        get { return edStr.Inst.GetStr("ui_unionlobby_mltext_mastername"); }
    }

    //アスタロト、ライラのセリフネタ
    [MLAttribute(Languages = LanguageType.All)]
    public static List<string> uiroot_crusade_astaroth_selif
    {
        get
        {
            // The list is built only while the static field is null. After the first read every
            // later read returns that same instance, so the texts fetched then stay in use even if
            // GetStr would now return something else, until the field is set back to null.
            if (uiroot_crusade_astaroth_selif_list == null)
            {
                uiroot_crusade_astaroth_selif_list = new List<string>();
                // Exactly three numbered keys, 1 to 3, are tried; the count is written into the
                // loop, so adding a fourth line means changing this bound.
                for (int i = 1; i <= 3; ++i)
                {
                    string str = edStr.Inst.GetStr("uiroot_crusade_astaroth_selif_" + i);
                    // Empty results are dropped, so the list holds between zero and three entries,
                    // and a blank middle key shifts the later lines down one position, as in the
                    // jinbi list.
                    if (!string.IsNullOrEmpty(str))
                        uiroot_crusade_astaroth_selif_list.Add(str);
                }
            }

            // Every caller shares this one instance: adding to or removing from the returned list
            // changes what all later reads see.
            return uiroot_crusade_astaroth_selif_list;
        }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static List<string> uiroot_crusade_lyra_selif
    {
        get
        {
            // Same lazy build as the astaroth list, but with its own field and key prefix. The two
            // lists fill independently, so one may already be cached while the other is still
            // null.
            if (uiroot_crusade_lyra_selif_list == null)
            {
                uiroot_crusade_lyra_selif_list = new List<string>();
                for (int i = 1; i <= 3; ++i)
                {
                    string str = edStr.Inst.GetStr("uiroot_crusade_lyra_selif_" + i);
                    // The same empty-string filter applies, so this list can also come back with
                    // fewer than three lines or none at all.
                    if (!string.IsNullOrEmpty(str))
                        uiroot_crusade_lyra_selif_list.Add(str);
                }
            }

            // The cached list is returned by reference, so changes a caller makes to it persist
            // for later reads.
            return uiroot_crusade_lyra_selif_list;
        }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string ui_widget_userinfo_base_uid
    {
        get { return edStr.Inst.GetStr("ui_widget_userinfo_base_uid"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string ui_scene_arena_pvp_mltext_GongHui
    {
        get { return edStr.Inst.GetStr("ui_scene_arena_pvp_mltext_GongHui"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string union_notPoint
    {
        get { return edStr.Inst.GetStr("union_notPoint"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string warshiptitle
    {
        get { return edStr.Inst.GetStr("warshiptitle"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string rechage_details
    {
        // rechage_details and rechage_details_new are independent keys; the newer one is not built
        // from the older, so both can be read side by side.
        get { return edStr.Inst.GetStr("rechage_details"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string ui_union_academy_mltext_ZhanZhengDiaoXiang
    {
        get { return edStr.Inst.GetStr("ui_union_academy_mltext_ZhanZhengDiaoXiang"); }
    }

    /// <summary>
    /// 聯盟商店
    /// </summary>
    public static string ui_unionlobby_mltext_ShenYuan
    {
        get
        {
            // This property and the next carry no MLAttribute, unlike their neighbours, so code
            // that selects MLString members by that attribute will not find them; the lookup
            // itself works exactly like the others.
            return edStr.Inst.GetStr("ui_unionlobby_mltext_ShenYuan");
        }
    }

    /// <summary>
    /// 友達
    /// </summary>
    public static string ui_scene_main_menu_mltxt_friend
    {
        get
        {
            // The block-bodied getter behaves the same as the one-line getters: a single GetStr
            // call per read, result returned unchanged.
            return edStr.Inst.GetStr("ui_scene_main_menu_mltxt_friend");
        }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string gold_rush_not_max_wave
    {
        get { return edStr.Inst.GetStr("gold_rush_not_max_wave"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string RewardGrowthFlag2
    {
        get { return edStr.Inst.GetStr("RewardGrowthFlag2"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string ui_scene_draw_card_purchase_complete
    {
      get { return edStr.Inst.GetStr("ui_scene_draw_card_purchase_complete"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string operation_timeout_str
    {
        get { return edStr.Inst.GetStr("operation_timeout_str"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string change_date_str
    {
        get { return edStr.Inst.GetStr("change_date_str"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string ui_data_migration_error_regist
    {
        // The ui_data_migration_error properties are four distinct keys, one for each case named
        // in its suffix. Nothing here maps an error to a key; the caller picks the property for
        // the failure it has.
        get { return edStr.Inst.GetStr("ui_data_migration_error_regist"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string ui_data_migration_error_execute_input_miss
    {
        get { return edStr.Inst.GetStr("ui_data_migration_error_execute_input_miss"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string ui_data_migration_error_execute_target
    {
        get { return edStr.Inst.GetStr("ui_data_migration_error_execute_target"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string ui_data_migration_error_execute_expired
    {
        get { return edStr.Inst.GetStr("ui_data_migration_error_execute_expired"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string ui_text_no_raid_boss
    {
        get { return edStr.Inst.GetStr("ui_text_no_raid_boss"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string ui_text_guild_already_upgrade
    {
        get { return edStr.Inst.GetStr("ui_text_guild_already_upgrade"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string rechage_details_new
    {
        get { return edStr.Inst.GetStr("rechage_details_new"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string VipChargeWarning
    {
        // VipChargeWarning is fetched fresh on each read like every plain property, so there is no
        // stored copy to reset.
        get { return edStr.Inst.GetStr("VipChargeWarning"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string LoginError
    {
        get { return edStr.Inst.GetStr("LoginError"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string ReloadData
    {
        get { return edStr.Inst.GetStr("ReloadData"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string AdventureNonReminders
    {
        get { return edStr.Inst.GetStr("AdventureNonReminders"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string AdventureRemain
    {
        get { return edStr.Inst.GetStr("AdventureRemain"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string AdventureDay
    {
        get { return edStr.Inst.GetStr("AdventureDay"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string AdventureDayUntil
    {
        get { return edStr.Inst.GetStr("AdventureDayUntil"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string UserInfoId
    {
        get { return edStr.Inst.GetStr("UserInfoId"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string TreasureWarning
    {
        get { return edStr.Inst.GetStr("TreasureWarning"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string FriendTime
    {
        get { return edStr.Inst.GetStr("FriendTime"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string UnionLobbyFightPoint
    {
        get { return edStr.Inst.GetStr("UnionLobbyFightPoint"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string InputNameDesc
    {
        get { return edStr.Inst.GetStr("InputNameDesc"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string InputNameTitle
    {
        get { return edStr.Inst.GetStr("InputNameTitle"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string InputNameDecide
    {
        get { return edStr.Inst.GetStr("InputNameDecide"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string LoginOverride
    {
        get { return edStr.Inst.GetStr("LoginOverride"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string DialogSkip
    {
        get { return edStr.Inst.GetStr("DialogSkip"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string LawChaosTitle
    {
        // The LawChaos properties are seven independent keys. LawChaosAngleType keeps that
        // spelling in both name and key, and it is looked up exactly as written.
        get { return edStr.Inst.GetStr("LawChaosTitle"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string LawChaosAngelName
    {
        get { return edStr.Inst.GetStr("LawChaosAngelName"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string LawChaosEvilName
    {
        get { return edStr.Inst.GetStr("LawChaosEvilName"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string LawChaosAngleType
    {
        get { return edStr.Inst.GetStr("LawChaosAngleType"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string LawChaosEvilType
    {
        get { return edStr.Inst.GetStr("LawChaosEvilType"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string LawChaosSelect
    {
        get { return edStr.Inst.GetStr("LawChaosSelect"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string LawChaosDes
    {
        get { return edStr.Inst.GetStr("LawChaosDes"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string DialogSelect1
    {
        // DialogSelect1 and DialogSelect2 are two fixed properties, not a list, so both are always
        // available to read even if one of them is empty.
        get { return edStr.Inst.GetStr("DialogSelect1"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string DialogSelect2
    {
        get { return edStr.Inst.GetStr("DialogSelect2"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string CommonConfirm
    {
        get { return edStr.Inst.GetStr("CommonConfirm"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string BattleSpeed
    {
        get { return edStr.Inst.GetStr("BattleSpeed"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string JudgeText1
    {
        // JudgeText1 through JudgeText6 are separate fixed properties rather than a list. Unlike
        // the numbered list getters above, a caller selecting by number has to choose the property
        // itself, and an empty entry is returned as is rather than skipped.
        get { return edStr.Inst.GetStr("JudgeText1"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string JudgeText2
    {
        get { return edStr.Inst.GetStr("JudgeText2"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string JudgeText3
    {
        get { return edStr.Inst.GetStr("JudgeText3"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string JudgeText4
    {
        get { return edStr.Inst.GetStr("JudgeText4"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string JudgeText5
    {
        get { return edStr.Inst.GetStr("JudgeText5"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string JudgeText6
    {
        get { return edStr.Inst.GetStr("JudgeText6"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string AdventureMainTitle
    {
        get { return edStr.Inst.GetStr("AdventureMainTitle"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string RewardMission
    {
        // The RewardMission properties each read their own key; none of them formats or combines
        // another, so any values inserted into the text are the caller's job.
        get { return edStr.Inst.GetStr("RewardMission"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string RewardMissionLimited
    {
        get { return edStr.Inst.GetStr("RewardMissionLimited"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string RewardMissionRefreshTime
    {
        get { return edStr.Inst.GetStr("RewardMissionRefreshTime"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string RewardMissionGetReward
    {
        get { return edStr.Inst.GetStr("RewardMissionGetReward"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string RewardMissionUsedDiamond
    {
        get { return edStr.Inst.GetStr("RewardMissionUsedDiamond"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string quickcomplete
    {
        get { return edStr.Inst.GetStr("quickcomplete"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string RewardMissionName
    {
        get { return edStr.Inst.GetStr("RewardMissionName"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string adventureMenuTip
    {
        get { return edStr.Inst.GetStr("adventureMenuTip"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string TreasureTip
    {
        get { return edStr.Inst.GetStr("TreasureTip"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string UnionTip
    {
        get { return edStr.Inst.GetStr("UnionTip"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string UnionBossTip
    {
        get { return edStr.Inst.GetStr("UnionBossTip"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string UnionBossReward
    {
        get { return edStr.Inst.GetStr("UnionBossReward"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string DebugLogin
    {
        get { return edStr.Inst.GetStr("DebugLogin"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string QuickLogin
    {
        get { return edStr.Inst.GetStr("QuickLogin"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string WorldbossAppear
    {
        // WorldbossAppear and WorldBossTitle capitalise Boss differently, and each key repeats its
        // own property's casing exactly.
        get { return edStr.Inst.GetStr("WorldbossAppear"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string HeroDetail
    {
        get { return edStr.Inst.GetStr("HeroDetail"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string FriendName
    {
        get { return edStr.Inst.GetStr("FriendName"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string FriendNone
    {
        get { return edStr.Inst.GetStr("FriendNone"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string FriendNoList
    {
        get { return edStr.Inst.GetStr("FriendNoList"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string WorldBossTitle
    {
        get { return edStr.Inst.GetStr("WorldBossTitle"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string UnionTreeName
    {
        get { return edStr.Inst.GetStr("UnionTreeName"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string PlayNameHaveMaskWord
    {
        // PlayNameHaveMaskWord only supplies the text; nothing in this getter checks a name, it
        // just returns the string for the key.
        get { return edStr.Inst.GetStr("PlayNameHaveMaskWord"); }
    }

    // Equipment relation

    [MLAttribute(Languages = LanguageType.All)]
    public static string EquipRelationNextLevel
    {
        // The EquipRelation group follows the same pattern. Each key reads one label and nothing
        // combines them, so a screen that shows several labels makes one GetStr call per label on
        // each read.
        get { return edStr.Inst.GetStr("EquipRelationNextLevel"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string EquipRelationCurrentLevel
    {
        get { return edStr.Inst.GetStr("EquipRelationCurrentLevel"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string EquipRelationStrengthen
    {
        get { return edStr.Inst.GetStr("EquipRelationStrengthen"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string EquipRelationQuality
    {
        get { return edStr.Inst.GetStr("EquipRelationQuality"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string EquipRelationStar
    {
        get { return edStr.Inst.GetStr("EquipRelationStar"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string EquipRelationJewel
    {
        get { return edStr.Inst.GetStr("EquipRelationJewel"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string EquipRelationJewelGrade
    {
        get { return edStr.Inst.GetStr("EquipRelationJewelGrade"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string EquipRelationEquipments
    {
        get { return edStr.Inst.GetStr("EquipRelationEquipments"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string EquipRelationScore
    {
        get { return edStr.Inst.GetStr("EquipRelationScore"); }
    }

    [MLAttribute(Languages = LanguageType.All)]
    public static string EquipRelationScoreAll
    {
        // EquipRelationScoreAll is a separate key from EquipRelationScore and is not derived from
        // it, so the two texts can differ freely.
        get { return edStr.Inst.GetStr("EquipRelationScoreAll"); }
    }
}
