using System.Collections.Generic;
using Card2pb;
using UnityEngine;

/// <summary>
/// One entry of the events screen's list (binding huodongname on the entry). Clicking it selects
/// the event; the selected entry builds its panel on the right (UpdateUI in each kind of event).
/// </summary>
public class HuodongItem : MonoBehaviour
{
    /// <summary>
    /// Claim state of an event reward, from the reward's status (0 claimed, 1 claimable, 2 not
    /// reached yet).
    /// </summary>
    public enum ReceiveStatus
    {
        Received = 0,
        Receivable = 1,
        Ceased = 2,
    }

    /// <summary>
    /// One reward of an event: which event, which reward of it (the reward key of a claim) and its
    /// claim state.
    /// </summary>
    public class RewardData
    {
        public int idx;
        public int huodongId;
        public Card2pb.RewardInfo info;

        public RewardData(int idx, int huodongId, Card2pb.RewardInfo info)
        {
            this.idx = idx;
            this.huodongId = huodongId;
            this.info = info;
        }

        public ReceiveStatus receive
        {
            get { return info == null ? ReceiveStatus.Ceased : (ReceiveStatus)info.status; }
        }
    }

    public HuodongInfo huodongInfo;
    protected huodongname ui;
    protected ui_widget_huodong m_parentUI;
    protected List<Operation> m_opts = new List<Operation>();
    protected GameObject m_panel;

    public static T Get<T>(GameObject go) where T : HuodongItem
    {
        T item = go.GetComponent<T>();
        if (item == null)
        {
            item = go.AddComponent<T>();
        }
        return item;
    }

    public void Init(HuodongInfo info, ui_widget_huodong parentUI)
    {
        huodongInfo = info;
        m_parentUI = parentUI;
        ui = GetComponent<huodongname>();
        ReadOperations();
        if (m_opts.Count > 0)
        {
            ui.label_name.text = TStateChatNoticeNew.onNoticeChange(m_opts[0].title);
        }
        GenericHelper.NGUIOnClickSound(gameObject, ClickMe);
        UpdateSelect();
        UpdateHint();
        if (info.isSelect)
        {
            UpdateUI();
        }
    }

    public void UpdatePanel()
    {
        // a claim's answer replaces the player's events, so the panel reads them anew
        ReadOperations();
        UpdateUI();
    }

    private void ReadOperations()
    {
        m_opts = GameRuntimeData.userinfo.operations.FindAll(o => o != null && o.id == huodongInfo.huodongID);
    }

    /// <summary>
    /// An event that is no longer running makes the screen rebuild its list.
    /// </summary>
    public bool IsFinish()
    {
        List<Operation> active = GameRuntimeData.FindOperationInActive();
        bool running = active != null && active.Exists(o => o.id == huodongInfo.huodongID);
        if (!running && WidgetStateHuodong.share != null)
        {
            WidgetStateHuodong.currentInfo = null;
            WidgetStateHuodong.share.ReflashHuodong();
        }
        return !running;
    }

    public bool IsHint()
    {
        return ui.sprite_hint.gameObject.activeSelf;
    }

    public void UpdateSelect()
    {
        ui.sprite_bg.spriteName = huodongInfo.isSelect ? "new_all_ann1" : "new_all_ann2";
        ui.label_new.gameObject.SetActive(!WidgetStateHuodong.IsAlreadyReadInLocal(huodongInfo.huodongID));
    }

    /// <summary>
    /// The entry is marked while one of its rewards can be claimed.
    /// </summary>
    public virtual void UpdateHint()
    {
        bool hint = false;
        if (m_opts.Count > 0 && m_opts[0].reward_info != null)
        {
            for (int i = 0; i < m_opts[0].reward_info.Count; i++)
            {
                if (new RewardData(i, huodongInfo.huodongID, m_opts[0].reward_info[i]).receive == ReceiveStatus.Receivable)
                {
                    hint = true;
                    break;
                }
            }
        }
        ui.sprite_hint.gameObject.SetActive(hint);
    }

    public virtual void DestroyMe()
    {
        Destroy(gameObject);
        RemovePanel();
    }

    public virtual void DestroyPanel()
    {
        RemovePanel();
    }

    private void RemovePanel()
    {
        if (m_panel != null)
        {
            Destroy(m_panel);
            m_panel = null;
        }
    }

    protected virtual void UpdateUI()
    {
    }

    protected virtual void ClickMe(GameObject go)
    {
        WidgetStateHuodong.currentInfo = huodongInfo;
        if (WidgetStateHuodong.share != null)
        {
            WidgetStateHuodong.share.SaveDataInLocal(huodongInfo.huodongID);
            WidgetStateHuodong.share.UpdateUI();
        }
    }

    /// <summary>
    /// Claims reward idx of this event; the panel and marks are redrawn after the reward shows.
    /// </summary>
    protected void ClaimReward(int idx)
    {
        ClaimOperReward(huodongInfo.huodongID, idx, response =>
        {
            RewardShow.Create(WidgetStateHuodong.share.uiroot).Init(response.reward, () =>
            {
                WidgetStateHuodong.share.UpdateUI();
            });
        });
    }

    /// <summary>
    /// Claims reward idx of operation operationId (Operations/getOperReward); shown runs once the
    /// reward is granted, to show it.
    /// </summary>
    public static void ClaimOperReward(int operationId, int idx, System.Action<GetOperRewardResponse> shown)
    {
        GetOperRewardRequest request = new GetOperRewardRequest();
        request.id = operationId;
        request.reward_key = idx;
        WWWRequestHelper.SendRequest2<GetOperRewardRequest, GetOperRewardResponse>(WWWURL.getOperReward, request, response =>
        {
            if (response.status)
            {
                RewardShow.NoteOwnRewardCard(response.reward);
                shown(response);
            }
        }, true, true, 100f);
    }

    /// <summary>
    /// Opens this entry's panel (m_panel) on the right and gives its binding.
    /// </summary>
    protected T AddPanel<T>(string prefabName) where T : Component
    {
        GameObject prefab = ResManager.LoadNGUIRes(prefabName);
        m_panel = NGUITools.AddChild(m_parentUI.pgo_right_panel, prefab);
        return m_panel.GetComponent<T>();
    }

    /// <summary>
    /// The daily events (sign-in, recharge): the event's title, how many of its rewards are
    /// reached, and one row per reward.
    /// </summary>
    protected void ShowDailyProgress(UILabel labelName, UILabel labelProgress, UISlider sliderBar, BoxCollider btnReward)
    {
        Card2pb.Operation operation = m_opts[0];
        labelName.text = TStateChatNoticeNew.onNoticeChange(operation.title);
        int done = 0;
        int total = 0;
        if (operation.reward_info != null)
        {
            foreach (Card2pb.RewardInfo info in operation.reward_info)
            {
                if (info == null)
                {
                    continue;
                }
                total++;
                if (info.status != (int)ReceiveStatus.Ceased)
                {
                    done++;
                }
            }
        }
        labelProgress.text = string.Format("{0}/{1}", done, total);
        sliderBar.value = total > 0 ? (float)done / total : 0f;
        btnReward.gameObject.SetActive(false);
        BuildRewardRows(m_panel);
    }

    /// <summary>
    /// One row per reward of the event, cloned from the panel's reward_item: the condition, the
    /// progress, up to four reward icons and the claim button.
    /// </summary>
    protected void BuildRewardRows(GameObject panel)
    {
        Transform template = panel.transform.Find("reward_item");
        if (template == null || m_opts.Count == 0 || m_opts[0].reward_info == null)
        {
            return;
        }
        template.gameObject.SetActive(false);
        GameObject parent = template.parent.gameObject;
        for (int i = 0; i < m_opts[0].reward_info.Count; i++)
        {
            Card2pb.RewardInfo info = m_opts[0].reward_info[i];
            if (info == null)
            {
                continue;
            }
            GameObject row = NGUITools.AddChild(parent, template.gameObject);
            row.SetActive(true);
            RewardData data = new RewardData(i, huodongInfo.huodongID, info);
            SetRowLabel(row, "label_name", info.conditon_config != null ? TStateChatNoticeNew.onNoticeChange(info.conditon_config.content) : string.Empty);
            SetRowLabel(row, "label_progress", string.Format("{0}/{1}", info.current_times, info.times));
            List<global::RewardInfo> rewards = global::RewardInfo.Convert(info.reward);
            for (int j = 0; j < 4; j++)
            {
                Transform icon = row.transform.Find("icon_" + (j + 1));
                if (icon == null)
                {
                    continue;
                }
                icon.gameObject.SetActive(j < rewards.Count);
                if (j < rewards.Count)
                {
                    Icons.Get(icon.gameObject).Init(rewards[j]);
                }
            }
            Transform btn = row.transform.Find("btn_reward");
            if (btn != null)
            {
                int idx = i;
                bool receivable = data.receive == ReceiveStatus.Receivable;
                SetRowLabel(btn.gameObject, "Label", data.receive == ReceiveStatus.Received ? MLString.Text_YiLingJiang : MLString.Text_LingJiang);
                UISprite sprite = btn.GetComponent<UISprite>();
                if (sprite != null)
                {
                    sprite.spriteName = receivable ? "new_all_zr_ann1" : "new_all_zr_ann2";
                }
                GenericHelper.NGUIOnClickSound(btn.gameObject, go =>
                {
                    if (receivable)
                    {
                        ClaimReward(idx);
                    }
                });
            }
        }
        UIGrid grid = parent.GetComponent<UIGrid>();
        if (grid != null)
        {
            grid.repositionNow = true;
        }
    }

    public static void SetRowLabel(GameObject row, string name, string text)
    {
        Transform t = row.transform.Find(name);
        UILabel label = t != null ? t.GetComponent<UILabel>() : null;
        if (label != null)
        {
            label.text = text;
        }
    }

    protected static void SetBackground(UITexture texture, Operation operation)
    {
        if (texture != null && !string.IsNullOrEmpty(operation.img))
        {
            texture.mainTexture = ResManager.LoadTexture("activity/" + operation.img);
        }
    }
}
