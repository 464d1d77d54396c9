/*
 * Fills one row of the guild boss ranking list, either for a player or for a guild.
 * StateUnionBossRank calls InitItem from its wrap-list callback with a personal entry, a guild
 * entry or neither, plus the rank shown. InitItem first looks up the row's widgets, then picks a
 * layout from which argument is set. It then fills labels, icon or emblem, and a rank badge that
 * is an image for ranks 1 to 3 and a number above that. The head button sends a lineup request for
 * the row's player and opens a player info view with the response.
 */
using UnityEngine;
using Card2pb;
public class UnionBossRankItem : MonoBehaviour
{
    public enum RankType
    {
        personal = 0,//个人伤害榜
        Union = 1,//军团伤害榜
    }
    
    UILabel Labeljob;
    UILabel LabelBossLevel;
    UILabel LabelBossBlood;
    UILabel LabelBossDesc;
    UILabel LabelVip;
    UILabel LabelPlayerLevel;
    UILabel Label_RankNum;
    UILabel Label_Name;
    UISprite TexRank;
    UITexture TexPlayericon;
    UILabel Label_PlayerName;
    UILabel LabelBossDamage;
    UILabel LabelUnionlevel;
    UILabel LabelPos;
    GameObject btn_head;
    GameObject emblemcover;
    UISprite bg_0;
    /// <summary>
    /// Set by InitItem from its arguments; a row with neither entry uses the Union layout.
    /// </summary>
    public RankType currenttype = RankType.personal;

    GameObject bg_self;
    UITexture TexRankNum;

    /// <summary>
    /// The click handler reads this field when clicked, so it uses the player from the latest
    /// InitItem call; guild rows hide the button.
    /// </summary>
    private long UserID;
    /// <summary>
    /// Looks up every widget by child name, moves the name label for English, and wires the head
    /// button.
    /// </summary>
    void InitUI()
    {
        Labeljob = GenericHelper.FindChildWidgetByName<UILabel>(this.gameObject, "Label_pos");
        LabelBossLevel = GenericHelper.FindChildWidgetByName<UILabel>(this.gameObject, "Label_boss_level");
        LabelBossBlood = GenericHelper.FindChildWidgetByName<UILabel>(this.gameObject, "Label_boss_blood");
        LabelBossDesc = GenericHelper.FindChildWidgetByName<UILabel>(this.gameObject, "Label_boss_desc");
        LabelVip = GenericHelper.FindChildWidgetByName<UILabel>(this.gameObject, "Label_vip");
        LabelPlayerLevel = GenericHelper.FindChildWidgetByName<UILabel>(this.gameObject, "Label_level");
        TexPlayericon = GenericHelper.FindChildWidgetByName<UITexture>(this.gameObject, "texture_icon");
        TexRank = GenericHelper.FindChildWidgetByName<UISprite>(this.gameObject, "Sprite_Rank", true);
        LabelBossDamage = GenericHelper.FindChildWidgetByName<UILabel>(this.gameObject, "Label_boss_damage");
        Label_RankNum = GenericHelper.FindChildWidgetByName<UILabel>(this.gameObject, "Label_RankNum", true);
        Label_Name = GenericHelper.FindChildWidgetByName<UILabel>(this.gameObject, "Label_PlayerName");
        emblemcover = GenericHelper.FindChildByName(this.gameObject, "emblem_cover", true);
        btn_head = GenericHelper.FindChildByName(this.gameObject, "btn_head", true);
        bg_0 = GenericHelper.FindChildWidgetByName<UISprite>(this.gameObject, "bg_0");
        bg_self = GenericHelper.FindChildByName(this.gameObject, "bg_self");
        TexRankNum = GenericHelper.FindChildWidgetByName<UITexture>(this.gameObject, "texture_RankNum", true);
        if (Config.Get().Language == LanguageType.en)
        {
            Label_Name.transform.localPosition = new Vector3(255, 24, 0);
        }
        GenericHelper.NGUIOnClickSound(btn_head,
        (GameObject go) =>
            {
                OnHeadClick(UserID);
            }, string.Empty);
    }
    /// <summary>
    /// A personal entry takes priority; otherwise the Union layout is used, with or without a guild
    /// entry.
    /// </summary>
    public void InitItem(UserSociatyBossPersonalRank personalrank = null, UserSociatyBossSociatyRank unionrank = null,int IntRank = 1)
    {
        InitUI();
        if (personalrank != null)
        {
            this.currenttype = RankType.personal;
        }
        else if (unionrank != null)
        {
            this.currenttype = RankType.Union;
        }
        else if(personalrank == null && unionrank == null)
        {
            this.currenttype = RankType.Union;
        }
        switch (this.currenttype)
        {
            case RankType.personal:
                if (personalrank == null)
                {
                    return;
                }
                this.emblemcover.SetActive(false);
                this.btn_head.SetActive(true);
                this.LabelBossDamage.text = personalrank.damage.ToString();
                HttpIconManager.Get().LoadIcon(TexPlayericon, personalrank.head);
                this.LabelVip.text = "vip" + personalrank.vip.ToString();
                this.LabelPlayerLevel.text = personalrank.level.ToString();
                this.Label_Name.text = personalrank.nickname;
                this.LabelBossDesc.text = MLString.alldamage;
                this.LabelBossLevel.text = string.Empty;
                this.LabelBossBlood.text = string.Empty;
                this.Labeljob.text = this.findjob(personalrank.job);
                this.UserID = personalrank.user_id;
                // Ranks 1 to 3 show a texture and hide the number label; larger ranks show the
                // number instead.
                if (IntRank == 1)
                {
                    this.TexRankNum.gameObject.SetActive(true);
                    this.TexRankNum.mainTexture = ResManager.LoadTexture("diyiming");
                    this.Label_RankNum.gameObject.SetActive(false);                   
                }
                else if (IntRank == 2)
                {                   
                    this.TexRankNum.gameObject.SetActive(true);
                    this.TexRankNum.mainTexture = ResManager.LoadTexture("dierming");
                    this.Label_RankNum.gameObject.SetActive(false);                    
                }
                else if (IntRank == 3)
                {
                    this.TexRankNum.gameObject.SetActive(true);
                    this.TexRankNum.mainTexture = ResManager.LoadTexture("disanming");
                    this.Label_RankNum.gameObject.SetActive(false);
                }
                else if (IntRank > 3)
                {
                    this.TexRankNum.gameObject.SetActive(false);
                    this.Label_RankNum.gameObject.SetActive(true);
                    this.Label_RankNum.text = IntRank.ToString();
                }
                break;
            case RankType.Union:
                if (unionrank == null)
                {
                    this.emblemcover.SetActive(false);
                    this.btn_head.SetActive(false);
                    this.LabelBossDamage.text = string.Empty;
                    this.LabelBossLevel.text = string.Empty;
                    this.LabelBossBlood.text = "0";
                    this.Label_Name.text = MLString.zanwuunionshangbang;
                    this.LabelPlayerLevel.text = string.Empty;
                    this.LabelVip.text = string.Empty;
                    this.LabelBossDesc.text = MLString.Bosscount;
                    this.Labeljob.text = string.Empty;
                }
                else
                {
                    this.emblemcover.SetActive(true);
                    this.btn_head.SetActive(false);
                    this.LabelBossDamage.text = string.Empty;
                    this.LabelBossLevel.text = "lv" + unionrank.boss_level.ToString();
                    // hp_rate is divided by 100 before the percent sign, so 4500 shows as 45%.
                    this.LabelBossBlood.text = (unionrank.hp_rate / 100) + "%";
                    this.Label_Name.text = unionrank.name;
                    this.LabelPlayerLevel.text = string.Empty;
                    this.LabelVip.text = string.Empty;
                    this.LabelBossDesc.text = MLString.Bosscount;
                    this.Labeljob.text = string.Empty;

                    UITexture emblem = GenericHelper.FindChildWidgetByName<UITexture>(this.emblemcover, "emblem_1");
                    UITexture emblemBG = GenericHelper.FindChildWidgetByName<UITexture>(this.emblemcover, "emblem_2");
                    // UnionIconData parses the guild icon string into mask, icon and background
                    // textures and two colors; the mask goes on the cover itself.
                    UnionIconData unionData = new UnionIconData();
                    unionData.SetIconString(unionrank.icon);
                    UITexture NewUIEmblem = this.emblemcover.GetComponent<UITexture>();
                    NewUIEmblem.mainTexture = ResManager.LoadRes<Texture>(unionData.GetIconMaskName());
                    emblem.mainTexture = ResManager.LoadRes<Texture>(unionData.GetIconName());
                    emblemBG.mainTexture = ResManager.LoadRes<Texture>(unionData.GetIconBakName());
                    emblem.color = unionData.GetIconColor();
                    emblemBG.color = unionData.GetIconBakColor();
                }
                if (IntRank == 1)
                {
                    this.TexRankNum.gameObject.SetActive(true);
                    this.TexRankNum.mainTexture = ResManager.LoadTexture("diyiming");
                    this.Label_RankNum.gameObject.SetActive(false);
                }
                else if (IntRank == 2)
                {
                    this.TexRankNum.gameObject.SetActive(true);
                    this.TexRankNum.mainTexture = ResManager.LoadTexture("dierming");
                    this.Label_RankNum.gameObject.SetActive(false);
                }
                else if (IntRank == 3)
                {
                    this.TexRankNum.gameObject.SetActive(true);
                    this.TexRankNum.mainTexture = ResManager.LoadTexture("disanming");
                    this.Label_RankNum.gameObject.SetActive(false);
                }
                else if (IntRank > 3)
                {
                    this.TexRankNum.gameObject.SetActive(false);
                    this.Label_RankNum.gameObject.SetActive(true);
                    this.Label_RankNum.text = IntRank.ToString();
                }
                break;
        }
        // The Sprite_Rank sprite is hidden for every row type.
        this.TexRank.gameObject.SetActive(false);
        // When VIP is off in config, the VIP label is blanked after either layout has filled it.
        if (GameInfoDatabase.gameinfoConfig.baseConfig.enable_vip == 0)
        {
            LabelVip.text = string.Empty;
        }
    }
    public void InitSelfItem()
    {
        InitUI();
        switch (this.currenttype)
        {
            case RankType.personal:
                break;
            case RankType.Union:
                break;

        }
    }
    /// <summary>
    /// Maps job values 1 to 5 to guild title strings; any other value gets the ordinary member
    /// title.
    /// </summary>
    private string findjob(int job)
    {
        if (job == 1)
        {
            return MLString.union_Job_Chairman;
        }
        if (job == 2)
        {
            return MLString.union_Job_ViceChairman;
        }
        if (job == 3)
        {
            return MLString.union_Job_Colonel;
        }
        if (job == 4)
        {
            return MLString.union_Job_Cream;
        }
        if (job == 5)
        {
            return MLString.union_Job_Leaguer;
        }
        return MLString.union_Job_Leaguer;
    }
    /// <summary>
    /// Ignores ids of 0 or less, so placeholder rows with user_id 0 send nothing. Otherwise it
    /// requests the player's lineup with kind 120 and, when the response arrives, creates a
    /// TStatePlayerInfo view under the NGUI root. StateUnionBossRank.OnBackKey then passes the back
    /// key to that view.
    /// </summary>
    void OnHeadClick(long userid)
    {
        if(userid > 0)
        {
            LeadBoardLineupRequest req = new LeadBoardLineupRequest();
            req.user_id = userid;
            req.kind = 120;
            WWWRequest request =
                WWWRequestHelper.SendRequest2<LeadBoardLineupRequest, LeadBoardLineupResponse>(WWWURL.getLineup, req, (LeadBoardLineupResponse response) =>
                {
                    TStatePlayerInfo playerInfo =
                                TStatePlayerInfo.Create(StateManager.share.ngui_2d_root,
                                                        StateRealTimeAnalyzing.share, response);
                }, true, true, 100f);
        }
    }
}
