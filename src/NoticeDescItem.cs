using Card2pb;
using UnityEngine;

/// <summary>
/// The description block of an event panel: the event's title and text in the player's language.
/// </summary>
public class NoticeDescItem : MonoBehaviour
{
    public static NoticeDescItem Get(GameObject go)
    {
        NoticeDescItem item = go.GetComponent<NoticeDescItem>();
        if (item == null)
        {
            item = go.AddComponent<NoticeDescItem>();
        }
        return item;
    }

    public void Init(Operation operation)
    {
        gameObject.SetActive(true);
        SetLabel("label_title", TStateChatNoticeNew.onNoticeChange(operation.title));
        SetLabel("label_desc", TStateChatNoticeNew.onNoticeChange(operation.desc));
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
