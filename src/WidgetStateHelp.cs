/*
 * Opens a help window that shows a help page, selected by name, through HelpLinkManager. Create
 * passes free help text as the widget data and writes it to the content label. OnEnter maps that
 * data to a page name through prefabTable, falling back to "help_main". CreateByPrefab builds the
 * widget by hand with the page and title already chosen, so the lookup is skipped. The back key
 * first lets HelpLinkManager step back a page, and closes the window only when it reports nothing
 * was handled.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class WidgetStateHelp : WidgetState
{
    /// <summary>
    /// Keys are compared against m_data.ToString(). Three keys are localized MLString texts, so a
    /// match needs exactly the text that Create was given.
    /// </summary>
    private static Dictionary<string, string> prefabTable = new Dictionary<string, string>()
        {
            {"ui_scene_vip_help", "help_vip"},
            {MLString.EquipCombineHelp1, "help_eqcompo"},
            {MLString.FragmentCombineHelp, "help_eqfragment"},
            {MLString.guildwar_text_help, "guildwar_text_help"},
        };

    public static WidgetStateHelp share = null;

    private ui_widget_userinfo_help ui = null;
    private string initPrefabName = null;
    private string initTitleName = null;

    public static WidgetStateHelp Create(SceneState state_parent, string helpText, Action<int> action_destroy_me = null)
    {
        share = CreateWidget<WidgetStateHelp>(state_parent, StateManager.share.ngui_2d_root, helpText, action_destroy_me);
        share.uiroot.GetComponent<ui_widget_userinfo_help>().label_content.text = helpText;
        return share;
    }

    public static WidgetStateHelp CreateByPrefab(SceneState state_parent, string helpPrefab, Action<int> action_destroy_me = null, string titleName = null)
    {
        // Builds the widget directly instead of through CreateWidget, so the prefab and title
        // fields are set before OnEnter runs.
        GameObject root_go = new GameObject();
        WidgetStateHelp state = root_go.AddComponent<WidgetStateHelp>();
        state.gameObject.name = typeof(WidgetStateHelp).ToString();

        state.stateParent = state_parent;
        if (state_parent)
        {
            root_go.transform.parent = state_parent.transform;
        }

        state.uiParent = StateManager.share.ngui_2d_root;
        state.m_destroy_action = action_destroy_me;

        state.initPrefabName = helpPrefab;
        state.initTitleName = titleName;

        // share is assigned only after OnEnter here, so the back key attach inside OnEnter does
        // not cover this instance; it is attached just below instead.
        state.OnEnter();

        share = state;
        WidgetStateBackKey.Attach(share.gameObject, share.OnBackKey);

        return share;
    }

    public override void OnEnter()
    {
        if (string.IsNullOrEmpty(initPrefabName))
        {
            if (m_data != null && prefabTable.ContainsKey(m_data.ToString()))
            {
                initPrefabName = prefabTable[m_data.ToString()];
            }
            else
            {
                initPrefabName = "help_main";
            }
        }
        

        this.CreateUIRoot("ui_new/ui_widget_userinfo_help");
        ui = mUIRoot.GetComponent<ui_widget_userinfo_help>();

        GenericHelper.NGUIOnClickSound(ui.btn_close.gameObject, OnClose);

        HelpLinkManager.SetDomain(WWWURL.pkg_addr);
        HelpLinkManager.ToLink(initPrefabName,initTitleName,false);

        if (share != null && share.gameObject != null)
        {
            WidgetStateBackKey.Attach(share.gameObject, share.OnBackKey);
        }
    }
    public override void OnLeave()
    {
        share = null;
        // Cleared so that a later OnEnter on this instance goes through the table lookup again.
        initPrefabName = string.Empty;
        base.OnLeave();
    }

    public override void OnUpdate()
    {

    }

    void OnClose(GameObject go)
    {
        this.DestroyMe();
    }

    public override void OnBackKey(Action leftAction = null, Action rightAction = null)
    {
        OnBackHelp();
    }

    void OnBackHelp()
    {
        bool handled = HelpLinkManager.OnBackkey();

        if (handled == false)
        {
            this.OnClose(null);
        }
    }
}
