/*
 * Runs the guild shop's top bar as a single shared instance. Create destroys any earlier bar, adds
 * this component to the host, builds the bar prefab under the 2D root, wires the chat button and
 * fills the labels. UpdateTopbar can be called again to refresh the numbers, and Clear removes
 * both the bar and the component.
 */
using UnityEngine;

/// <summary>
/// Top bar of the guild shop (ui_new/ui_union_topbar): gems, gold and the player's guild
/// contribution, which the shop spends, plus the chat button.
/// </summary>
public class UnionStoreTopbar : MonoBehaviour
{
    /// <summary>
    /// Only one bar exists at a time, and each Create replaces the previous one.
    /// </summary>
    public static UnionStoreTopbar Share;

    private GameObject topbar;
    private GameObject btnChat;

    public static UnionStoreTopbar Create(GameObject host)
    {
        Clear();
        Share = host.AddComponent<UnionStoreTopbar>();
        // The bar is built under the 2D root, not under the host, so Clear has to destroy it
        // separately.
        Share.topbar = NGUITools.AddChildEx(StateManager.share.ngui_2d_root, "ui_new/ui_union_topbar");
        Share.btnChat = Share.Child("btn_chat");
        if (Share.btnChat != null)
        {
            GenericHelper.NGUIOnClickSound(Share.btnChat, Share.OnChat);
        }
        Share.UpdateTopbar();
        return Share;
    }

    public static void Clear()
    {
        if (Share != null)
        {
            if (Share.topbar != null)
            {
                Destroy(Share.topbar);
            }
            // This removes only the component. The host object stays.
            Destroy(Share);
            Share = null;
        }
    }

    public void UpdateTopbar()
    {
        if (topbar == null)
        {
            // After Clear, the destroyed bar compares equal to null, so UpdateTopbar does nothing.
            return;
        }
        SetLabel("label_username", MLString.UnionShopName);
        SetLabel("GoldCountLab", GameRuntimeData.userinfo.money.ToString());
        SetLabel("StoneCountLab", GameRuntimeData.userinfo.gem.ToString());
        SetLabel("BodyPointLab", GameRuntimeData.GameUserInfo.userInfo.sociaty_construct.ToString());
        // Without a guild, label_Con_value keeps whatever text it had before.
        if (GameRuntimeData.GameUserInfo.userSociaty != null)
        {
            SetLabel("label_Con_value", GameRuntimeData.GameUserInfo.userSociaty.construct.ToString());
        }
    }

    public void ToPrivateChat(string name, long userId)
    {
        // The private target is set before the private channel is shown.
        ChatPanelNew.Share.ToPrivateChat(name, userId);
        ChatPanelNew.Share.Show(ChatPanelNew.Channel.Private);
    }

    private void OnChat(GameObject go)
    {
        ChatPanelNew.Share.Show(ChatPanelNew.Channel.Union);
    }

    private GameObject Child(string name)
    {
        Transform t = topbar.transform.Find(name);
        return t != null ? t.gameObject : null;
    }

    private void SetLabel(string name, string text)
    {
        GameObject go = Child(name);
        UILabel label = go != null ? go.GetComponent<UILabel>() : null;
        if (label != null)
        {
            label.text = text;
        }
    }
}
