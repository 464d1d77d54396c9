/*
 * Get finds or adds the ChatItem on a line object, and Init fills that line's name, level and
 * content labels and head texture from a ChatInfo, skipping any child that is missing.
 */
using Card2pb;
using UnityEngine;

/// <summary>
/// One line of the chat list: the speaker's head icon, name and level, and what was said.
/// </summary>
public class ChatItem : MonoBehaviour
{
    public ChatInfo info;

    public static ChatItem Get(GameObject go)
    {
        ChatItem item = go.GetComponent<ChatItem>();
        if (item == null)
        {
            item = go.AddComponent<ChatItem>();
        }
        return item;
    }

    public void Init(ChatInfo info)
    {
        this.info = info;
        // A user_id of 0 shows fixed text in place of the nickname.
        SetLabel("label_name", info.user_id == 0 ? MLString.Text00536 : info.nickname);
        // Level 12 gives Lv.12, while a level of 0 or less leaves the label empty.
        SetLabel("label_level", info.level > 0 ? "Lv." + info.level : string.Empty);
        SetLabel("label_content", TStateChatNoticeNew.onNoticeChange(info.content));
        Transform head = transform.Find("texture_head");
        UITexture tex = head != null ? head.GetComponent<UITexture>() : null;
        // An empty head keeps whatever texture the copied prefab already had.
        if (tex != null && !string.IsNullOrEmpty(info.head))
        {
            tex.mainTexture = ResManager.LoadTexture(info.head);
        }
    }

    private void SetLabel(string name, string text)
    {
        Transform t = transform.Find(name);
        UILabel label = t != null ? t.GetComponent<UILabel>() : null;
        if (label != null)
        {
            label.text = text;
        }
    }
}
