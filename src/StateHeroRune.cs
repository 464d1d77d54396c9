/*
 * Drives the rune panel for the current hero: four rune slots filled from the CardColorGrowConfig
 * for the card and its color, the slot labels, the upgrade button and the before/after hero icons.
 * Pressing upgrade when some runes are inactive runs AutoUpgrade, which sends AbsorbRuneRequest
 * for the first slot that can activate. On success it refreshes and calls itself again, chaining
 * one request per slot. Once all runes are active, a level check and a gold confirmation lead to
 * CardColorUpgradeRequest. On success the combine effect plays and a mask shows; 3.3 seconds later
 * the card is reloaded and TStateRuneUpgrade opens with before/after data, and its callback
 * refreshes the UI, hides the mask and runs the flash text.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using Card2pb;

public class StateHeroRune : SceneState
{
    /// <summary>
    /// Number of rune slots. UpdateRuneData reads array[0] through array[3], so the config array
    /// needs at least this many entries.
    /// </summary>
    private const int _runeUpgradeNum = 4;

    /// <summary>
    /// Maps each slot button to its config. It is rebuilt by every UpdateRuneData, and it stays
    /// empty at max quality or when no config exists, which UpdateTips shows as "MAX".
    /// </summary>
    private Dictionary<HeroRuneBtn, CardColorGrowConfig> _ccgDic = new Dictionary<HeroRuneBtn, CardColorGrowConfig>();
    private UserCardData _ucd;
    /// <summary>
    /// Snapshot taken just before the color upgrade request. ShowColorUpgradeBox adds the after
    /// data to it.
    /// </summary>
    private RuneUpgradeData _oldData;
    private GameObject _fxCombine;
    //
    FlashTextForHero flashTextRune;
    //
    TStateRuneUpgrade runeUpgrade;

    protected static StateHeroRune mShare;
    protected StateRuneSource mStateRuneSource;
    protected panel_rune ui;

    public StateHeroRune() : base()
    { }

    public void Init()
    {
        Guide();
        HideFx();
        UpdateUI();
    }

    public void ToGuide()
    {
        Guide();
    }

    public override void OnUpdate()
    {
    }

    public void UpdateUI()
    {
        _ucd = GameRuntimeData.currentUserCardData;

        UpdateRuneData();
        UpdateTips();
        SetUpgradeBtn();
        UpdateHeroIcon();
    }

    private void UpdateRuneData()
    {
        _ccgDic = new Dictionary<HeroRuneBtn, CardColorGrowConfig>();
        // A black-colored card looks up the hammer color's config, while any other color uses its
        // own value.
        int index = _ucd.color == (int)HERO_COLOR.BLACK_COLOR ? (int)HERO_COLOR.HAMMER_COLOR : _ucd.color;
        CardColorGrowConfig[] array = GameInfoDatabase.FindCardColorGrowArray(_ucd.card_id, index);
        if (array == null)
            return;

        // At max quality the dictionary stays empty, and no slot is initialised.
        if (_ucd.IsMaxQuality())
            return;

        for (int i = 0; i < _runeUpgradeNum; i++)
        {
            // Slots are named rune_1 to rune_4. A missing slot is logged and skipped, so the
            // dictionary can hold fewer than four entries.
            GameObject slotGo = GenericHelper.FindChildByName(mUIRoot, "rune_" + (i + 1));
            if(slotGo != null)
            {
                HeroRuneBtn btn = HeroRuneBtn.Get(slotGo);
                btn.Init(i, array[i]);
                _ccgDic.Add(btn, array[i]);
            }
            else
            {
                UnityEngine.Debug.LogError("Can not find rune_" + (i + 1));
            }
        }
    }

    private void UpdateTips()
    {
        foreach (var item in _ccgDic)
        {
            GameObject slotGo = GenericHelper.FindChildByName(mUIRoot, "rune_" + (item.Key.Index + 1));
            Card2pb.UserRune userItem = GameRuntimeData.FindUserRune(item.Value.item_id);
            if (userItem == null)
            {
                // If the player does not own the rune, a placeholder with only item_id is used so
                // the name and color can still be shown.
                userItem = new Card2pb.UserRune();
                userItem.item_id = item.Value.item_id;
            }
            BackpackItem backPackItem = BackpackItem.GetBackpackItem(userItem);
            UILabel backpackLabel = GenericHelper.FindChildWidgetByName<UILabel>(slotGo, "label_name");
            if (backpackLabel == null) UnityEngine.Debug.Log("label_name = null");
            if (backPackItem == null) UnityEngine.Debug.Log("item = null, id=" + item.Value.id);

            // The text is the color code, then the rune name, then "[-]", which closes the NGUI
            // color tag.
            backpackLabel.text = String.Format("{0}{1}[-]", GameConfig.GetColorCode(backPackItem.info.Color), backPackItem.rune.name());
            UILabel label = GenericHelper.FindChildWidgetByName<UILabel>(slotGo, "slot_desc");
            label.text = item.Value.desc();

            label.color = _ucd.IsMaxQuality() ? UnityEngine.Color.green : label.color;
            int index = int.Parse(Regex.Replace(slotGo.name, "[^\\d\\d]", ""));
            // The final description color is green for an active slot and gray otherwise.
            label.color = item.Key.IsActive ? UnityEngine.Color.green : UnityEngine.Color.gray;
        }

        // An empty dictionary means max quality or no config, so every slot description reads
        // "MAX".
        if (_ccgDic == null || _ccgDic.Count <= 0)
        {
            for (int i = 0; i < _runeUpgradeNum; i++)
            {
                GameObject slotGo = GenericHelper.FindChildByName(mUIRoot, "rune_" + (i + 1));
                UILabel label = GenericHelper.FindChildWidgetByName<UILabel>(slotGo, "slot_desc");
                label.text = "MAX";
                label.color = _ucd.IsMaxQuality() ? UnityEngine.Color.green : label.color;
            }
        }
            
    }

    private void SetUpgradeBtn()
    {
        // At max quality the rune group is hidden, the max label shows, the button gets the gray
        // sprite, and a click only pops a tip.
        if (_ucd.IsMaxQuality())
        {
            ui.pgo_runes.SetActive(false);
            ui.label_rune_max.gameObject.SetActive(true);
            ui.label_rune_max.text = MLString.TextYouAreTooHandsomeToRuneUpdate;
            ui.btn_rune_upgrade.GetComponent<UISprite>().spriteName = "new_all_zr_ann2";
            GenericHelper.NGUIOnClickSound(ui.btn_rune_upgrade.gameObject, delegate 
            {
                MessageBoxMgr.instance.PopTip(String.Empty, MLString.Text00685);
            });
        }
        else
        {
            ui.pgo_runes.SetActive(true);
            ui.label_rune_max.gameObject.SetActive(false);
            GenericHelper.NGUIOnClickSound(ui.btn_rune_upgrade.gameObject, OnUpgrade);
            // Below max, the button sprite and the Effect_01 flow effect both follow
            // CanRuneUpgrade.
            bool isCanUprade = _ucd.CanRuneUpgrade();
            ui.btn_rune_upgrade.gameObject.GetComponent<UISprite>().spriteName = isCanUprade ? "new_all_zr_ann1" : "new_all_zr_ann2";


            GameObject direcGo = GenericHelper.FindChildByName(mUIRoot, "Effect_01");
            if (direcGo)
                direcGo.SetActive(isCanUprade);
        }
    }

    private void UpdateHeroIcon()
    {
        RewardInfo rewardInfo = new RewardInfo(_ucd);
        // The arrow and after icon are shown only below max quality.
        ui.pgo_hero_icon_after.SetActive(!_ucd.IsMaxQuality());
        ui.sprite_arrow.gameObject.SetActive(!_ucd.IsMaxQuality());

        Icons.Get(ui.pgo_hero_icon_before).Init(rewardInfo);

        if (_ucd.IsMaxQuality())
            return;

        Icons.Get(ui.pgo_hero_icon_after).Init(rewardInfo);

        gadget_icon icon = ui.pgo_hero_icon_after.GetComponent<gadget_icon>();
        // The after icon reuses the same card info, but its rim becomes the next color; for
        // example, color 3 gives bg_4.
        icon.sprite_rim_normal.spriteName = string.Format("bg_{0}", _ucd.color + 1);
    }
    
    private void OnUpgrade(GameObject go)
    {
        // 是否所有符文都开启
        if (!_ucd.HasAllRunesActived())
        {
            // Inactive runes are absorbed first. AutoUpgrade calls back here only after all of
            // them are active.
            AutoUpgrade();
            return;
        }
        else if(!_ucd.HasEnoughLevelForUpgrade())
        {
            //级数不够
            string colorStr = GameConfig.GetColorString(_ucd.color + 1);
            int curNum = _ucd.GetUpgradeLevel();
            string msg = string.Format(MLString.Text_0YQKPDJD, colorStr, curNum);
            MessageBoxMgr.instance.PopTip(String.Empty, msg, delegate
            {
                StateHero.share.Guide7DayToTeam();
            });
            return;
        }

        // The gold cost depends on the current color. Both branches check money only when the
        // player confirms, and open the alchemy widget if gold is short.
        int gold = GameInfoDatabase.FindRuneUpgradeGoldCost(_ucd.color);
        // During the two rune-upgrade guide steps a PopTip is used instead of PopDialog. Otherwise
        // the flow is the same.
        if(GuideManager.Share.IsCurrentGuide(GuideType.Guide_Rune_Upgrade) 
            || GuideManager.Share.IsCurrentGuide(GuideType.Guide_rune_clickupgrage) )
        {
            MessageBoxMgr.instance.PopTip(String.Empty, string.Format(string.Format(MLString.fuwen_need, gold)),
                delegate 
            {
                if (GameRuntimeData.userinfo.money >= gold)
                {
                    HideFx();
                    CardColorUpgradeRequest();
                }
                else
                {
                    WidgetStateAlchemy.Create(this, mUIRoot);
                }

                //引导
                StateHero.share.Guide7DayToTeam();
            });
        }
        else
        {
            MessageBoxMgr.instance.PopDialog(String.Format(MLString.fuwen_need, gold), delegate 
            {
                if (GameRuntimeData.userinfo.money >= gold)
                {
                    HideFx();
                    CardColorUpgradeRequest();
                }
                else
                {
                    WidgetStateAlchemy.Create(this, mUIRoot);
                }
                
                //引导
                StateHero.share.Guide7DayToTeam();
            });
        }   
    }

    /// <summary>
    /// Tries the click-upgrade guide first, then the 7-day add-advance guide. It stops at the first
    /// guide that InitData accepts.
    /// </summary>
    public void Guide()
    {
        GameObject btn_rune_upgrade = GenericHelper.FindChildByName(mUIRoot, "btn_rune_upgrade", false);
        if (btn_rune_upgrade)
        {
            if (GuideManager.Share.InitData(btn_rune_upgrade.transform, GuideType.Guide_rune_clickupgrage))
                return;


            if (GuideManager.Share.InitData(btn_rune_upgrade.transform, GuideType.Guide_7Day_AddAdvance))
                return;
        }
    }

    private void HideFx()
    {
        // The combine effect lookup is cached after the first time it is found.
        if (_fxCombine == null)
            _fxCombine = GenericHelper.FindChildByName(mUIRoot, "fx_ui_rune_combine");

        if(_fxCombine)
            _fxCombine.SetActive(false);

        // 流动特效
        GameObject direcGo = GenericHelper.FindChildByName(mUIRoot, "Effect_01");
        if (direcGo)
            direcGo.SetActive(false);
    }


    private void CardColorUpgradeRequest()
    {
        if (_fxCombine)
            _fxCombine.SetActive(false);

        // A copy of the card taken before the request is kept, with its fight point, because
        // currentUserCardData is replaced after success.
        UserCardData ucd = new UserCardData();
        ucd.CopyFrom(GameRuntimeData.currentUserCardData);

        _oldData = new RuneUpgradeData();
        _oldData.beforeFightPoint = GameRuntimeData.currentUserCardData.FightPoint;
        _oldData.fakeBeforeCardData = ucd;

        CardColorUpgradeRequest request = new CardColorUpgradeRequest();
        request.card_id = _ucd.id;

        // The flash text is built with the pre-upgrade card. It runs only in the TStateRuneUpgrade
        // callback, after UpdateAfterColor.
        flashTextRune = FlashTextForHero.Create(ui.mltext_jinjie.transform,
                GameRuntimeData.currentUserCardData, 0, 0.5f);
        WWWRequestHelper.SendRequest2<CardColorUpgradeRequest, CardColorUpgradeResponse>(WWWURL.upgradeCardColor, request, CardColorUpgradeCallback);
    }

    private void CardColorUpgradeCallback(CardColorUpgradeResponse response)
    {
        if(response.status)
        {
            // On a failed response nothing happens: the effect stays hidden and the flash text is
            // not run.
            if (_fxCombine)
                _fxCombine.SetActive(true);
            StateHero.share.ShowMask();
            // Any child state is closed, and the box waits 3.3 seconds so the combine effect can
            // play first.
            ToNull();
            this.Invoke(ShowColorUpgradeBox, 3.3f);
        }
    }

    private void ShowColorUpgradeBox()
    {
        if (_fxCombine)
            _fxCombine.SetActive(false);

        // The card is reloaded by id to get the upgraded data, and it becomes the current card and
        // the after snapshot.
        GameRuntimeData.currentUserCardData = GameRuntimeData.FindUserCard(_ucd.id);
        _ucd = GameRuntimeData.currentUserCardData;
        _oldData.fakeAfterCardData = _ucd;

        // 符文升级show
        runeUpgrade = TStateRuneUpgrade.Create(this, _oldData, (i) =>
        {
            // When the show closes, the UI is refreshed, the mask is hidden and the flash text is
            // run. Clearing runeUpgrade lets the back key reach leftAction again.
            UpdateUI();

            StateHero.share.HideMask();
            if (flashTextRune != null)
            {
                flashTextRune.UpdateAfterColor();
                flashTextRune.Run();
            }

            runeUpgrade = null;
        });
    }


    private void AutoUpgrade()
    {
        // 如果全开了，共走到这一步，直接进阶
        if (_ucd.HasAllRunesActived())
        {
            // With all runes active this goes into OnUpgrade's level and gold checks. It cannot
            // loop, because OnUpgrade calls back here only when runes are inactive.
            OnUpgrade(gameObject);
            return;
        }

        AbsorbRuneRequest request = new AbsorbRuneRequest();
        // -1 means no slot was found. Otherwise the site comes from the first entry, in dictionary
        // enumeration order, whose button can activate.
        request.site = -1;
        request.user_card_id = _ucd.id;

        foreach (var item in _ccgDic)
        {
            if (item.Key.CanActive())
            {
                request.site = item.Value.site;
                break;
            }
        }

        // If no slot can activate, no request is sent and the 7-day team guide step runs.
        if(request.site < 0)
        {
            StateHero.share.Guide7DayToTeam();
            return;
        }

        WWWRequestHelper.SendRequest2<AbsorbRuneRequest, AbsorbRuneResponse>(WWWURL.suckRune, request, SuckRuneCallback);


    }

    private void SuckRuneCallback(AbsorbRuneResponse response)
    {
        // On success, UpdateUI rebuilds the slot map with the new active states, and AutoUpgrade
        // tries the next slot. A failed response ends the chain.
        if (response.status)
        {
            SoundPlayer2D.share.PlayEffect("icon_equip_in");
            UpdateUI();
            AutoUpgrade();
        }
    }

    #region 按钮

    public override void OnBackKey(System.Action leftAction = null, System.Action rightAction = null)
    {
        // While the upgrade show is open, the back key closes only that show. Otherwise it runs
        // the caller's leftAction.
        if (runeUpgrade != null)
        {
            runeUpgrade.DestroyMe();
        }
        else
        {
            leftAction();
        }
    }

    #endregion

    #region 切换状态

    public override void OnEnter()
    {
        // share is set first, the UI root is built before the child state that uses it, and Init
        // then runs the guide, hides effects and fills the panel.
        mShare = this;
        CreateUI();
        AddStates();
        Init();
    }

    private void ToState()
    {
        ToNull();
    }

    #endregion

    #region 公共

    public static StateHeroRune share
    {
        get { return StateHeroRune.mShare; }
    }

    public void ToRuneSource()
    {
        ChangeState(mStateRuneSource);
    }

    public void ToNull()
    {
        ChangeState(null);
    }

    protected void AddStates()
    {
        // The rune source child is added, then ToState leaves no child active.
        mStateRuneSource = AddChild<StateRuneSource>();
        ToState();
    }

    protected void CreateUI()
    {
        CreateUIRoot("ui_heroes/panel_rune");
        ui = uiroot.GetComponent<panel_rune>();
    }

    #endregion
}
