using System.Collections.Generic;
using Card2pb;
using UnityEngine;

/// <summary>
/// One group of the avatar picker (the account's own picture, the system avatars, the heroes'
/// portraits): its title and note, and a cell per avatar (cloned from the group's icon cell).
/// Clicking an avatar makes it the player's head (Player/replaceHead).
/// </summary>
public class UserInfoChangePlayerIconScrollItem : MonoBehaviour
{
    public static UserInfoChangePlayerIconScrollItem Get(GameObject go)
    {
        UserInfoChangePlayerIconScrollItem item = go.GetComponent<UserInfoChangePlayerIconScrollItem>();
        if (item == null)
        {
            item = go.AddComponent<UserInfoChangePlayerIconScrollItem>();
        }
        return item;
    }

    /// <summary>
    /// A locked group only shows its avatars.
    /// </summary>
    public void Init(List<string> icons, string title, string desc, bool locked)
    {
        SetLabel("label_title", title);
        SetLabel("label_desc", desc);
        Transform template = transform.Find("icon");
        if (template == null)
        {
            return;
        }
        template.gameObject.SetActive(false);
        GameObject parent = template.parent.gameObject;
        foreach (string icon in icons)
        {
            string head = icon;
            GameObject cell = NGUITools.AddChild(parent, template.gameObject);
            cell.SetActive(true);
            UITexture texture = cell.GetComponent<UITexture>();
            if (texture != null)
            {
                texture.mainTexture = ResManager.LoadTexture(head);
            }
            if (!locked)
            {
                GenericHelper.NGUIOnClickSound(cell, go => ReplaceHead(head));
            }
        }
        UIGrid grid = parent.GetComponent<UIGrid>();
        if (grid != null)
        {
            grid.repositionNow = true;
        }
    }

    public void DestroyMe()
    {
        Destroy(gameObject);
    }

    private static void ReplaceHead(string head)
    {
        replaceNameRequest request = new replaceNameRequest();
        request.Name = head;
        WWWRequestHelper.SendRequest2<replaceNameRequest, PublicIntResponse>(WWWURL.replaceHead, request, response =>
        {
            if (response.status == 1 && WidgetStateUserInfoBase.share != null)
            {
                WidgetStateUserInfoBase.share.UpdateUI();
            }
        }, true, true, 100f);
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
