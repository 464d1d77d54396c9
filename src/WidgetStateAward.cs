/*
 * Runs the award widget: it loads its UI prefab, wires a sign tab and a gift tab, and attaches a
 * sub-state component to each panel. Tab clicks switch the active sub-state through ChangeSubState
 * and redraw tab highlights and hints. The static share lets the sub-states reach the widget (for
 * uiroot and for refreshing after a sign-in) and is cleared on leave.
 */
using System;
using Object = UnityEngine.Object;
using UnityEngine;

public class WidgetStateAward : WidgetState
{
    public static WidgetStateAward share;

	public enum AwardKind
	{
		SignAward,
		vipaward,
		gift,
        sevendayaward
	}

    GameObject m_panelSign;
    private SubStateAwardSign m_subStateSign;

    GameObject m_panelGift;
    private SubStateAwardGift m_subStateGift;

    private GameObject ObjSignHint;
    private GameObject ObjGiftHint;

    // 当前状态
    private SceneState m_subState;

    static public WidgetStateAward Create(SceneState state_parent,
                                          GameObject ui_parent, 
                                          bool mask_exsit = false, object data = null, 
                                          Action<int> action_destroy_me = null)
    {
        // The mask_exsit argument is not passed on.
        share = WidgetState.CreateWidget<WidgetStateAward>(state_parent, ui_parent,
			data, action_destroy_me);
        return share;
    }

    public override void OnEnter()
    {
        CreateUI();
    }
    public override void OnLeave()
    {
        // share is cleared so sub-states and callbacks see the widget as gone; both sub-states are
        // then told to leave even if only one is active.
        base.OnLeave();
        share = null;
        if (m_subStateSign != null)
        {
            m_subStateSign.OnLeave();
        }
        if (m_subStateGift != null)
        {
            m_subStateGift.OnLeave();
        }
        ResManager.ClearUp();
    }

    public override void OnUpdate()
    {
    }
    public void UpdateAwardPanel(WidgetStateAward.AwardKind awardkind)
    {
        // Children are looked up again on every call, so this works for the first build and for
        // refreshes from the sign sub-state.
        GameObject objectitemsign = GenericHelper.FindChildByName(mUIRoot, "award_item_sign", true);

        GameObject lightborderbtnsign = GenericHelper.FindChildByName(objectitemsign, "lightborder", true);
        ObjSignHint = GenericHelper.FindChildByName(objectitemsign, "Hint", true);
        lightborderbtnsign.gameObject.SetActive(awardkind == WidgetStateAward.AwardKind.SignAward);

        GameObject objectitemgift = GenericHelper.FindChildByName(mUIRoot, "award_item_gift", true);
        GameObject lightborderbtngift = GenericHelper.FindChildByName(objectitemgift, "lightborder", true);
        ObjGiftHint = GenericHelper.FindChildByName(objectitemgift, "Hint", true);
        // The gift hint is hidden on every refresh; only the sign hint is computed.
        ObjGiftHint.SetActive(false);

        lightborderbtngift.SetActive(awardkind == WidgetStateAward.AwardKind.gift);
        // A zero enable_cdkey hides the whole gift tab.
        if (GameInfoDatabase.gameinfoConfig.baseConfig.enable_cdkey == 0)
        {
            objectitemgift.SetActive(false);
        }

        SetHint();
    }
    private void CreateUI()
    {
        // The root must exist before any child lookup below, including the one in
        // UpdateAwardPanel.
        CreateUIRoot("ui_new/ui_widget_award");
        UpdateAwardPanel(WidgetStateAward.AwardKind.SignAward);

        m_panelSign = GenericHelper.FindChildByName(mUIRoot, "panel_sign", true);
        if (m_panelSign != null)
        {
            // Both panels start hidden; a sub-state's OnEnter shows its own panel.
            m_panelSign.SetActive(false);
        }

        m_panelGift = GenericHelper.FindChildByName(mUIRoot, "panel_gift", true);
        if (m_panelGift != null)
        {
            m_panelGift.SetActive(false);
        }

        GameObject mMask = GenericHelper.FindChildByName(mUIRoot, "Mask", true);
        if (mMask != null)
        {
            GenericHelper.NGUIOnClickSound(mMask, OnBtnClose);
        }
        GenericHelper.NGUIOnClickSound(mUIRoot, "btn_close", OnBtnClose);
        SetAwardItems();
        AddSubState();
    }

    public void guide()
    {
    }
    void SetAwardItems()
    {
        GenericHelper.NGUIOnClickSound(mUIRoot, "award_item_sign", go =>
        {
            ToSubSign();
            UpdateAwardPanel(WidgetStateAward.AwardKind.SignAward);
        });

        GenericHelper.NGUIOnClickSound(mUIRoot, "award_item_gift", go =>
        {
            ToSubGift();
            UpdateAwardPanel(WidgetStateAward.AwardKind.gift);
        });

    }
    void AddSubState()
    {
        if (m_panelSign != null)
        {
            // Attach is skipped for a missing panel, leaving that sub-state null.
            m_subStateSign = SubStateAwardSign.Attach(m_panelSign);
        }
        if (m_panelGift != null)
        {
            m_subStateGift = SubStateAwardGift.Attach(m_panelGift);
        }
        ToSubSign();
    }

    //to sub sign
    private void ToSubSign()
    {
        // m_subState starts null, so the first call enters the sign sub-state; if panel_sign was
        // missing, both are null and nothing happens.
        if (m_subState != m_subStateSign)
        {
            ChangeSubState(m_subStateSign, ref m_subState);
        }
    }

    private void ToSubGift()
    {
        if (m_subState != m_subStateGift)
        {
            ChangeSubState(m_subStateGift, ref m_subState);
        }
    }

    //用于切换SubState，会清除上一个State
    public void ChangeSubState (SceneState state, ref SceneState changestate)
    {
        // Order matters: the old state leaves first, the new state records it as last, the
        // caller's field is updated through ref, and only then is the new state entered.
        if (changestate != null)
            changestate.OnLeave();
        state.last = changestate; 
        changestate = state;
        changestate.OnEnter();

        return;
    }


    void OnBtnClose(GameObject go)
    {
        // The widget is destroyed first; the hero is shown again only if the main stage exists.
        DestroyMe();

        if (StateMainStage.share != null)
        {
            StateMainStage.share.ShowHero();
        }
    }

    private void SetHint()
    {
        // The sign tab hint shows while there is still a day left to sign today.
        ObjSignHint.SetActive(!SubStateAwardSign.IsSignToday());
    }
}
