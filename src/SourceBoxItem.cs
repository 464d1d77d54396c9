/*
 * Turns a row object into a clickable source entry. Get reuses or adds the component, shows the
 * object and hooks its click. One Source* call then sets the label, the lock sprite and the mGo
 * action. A click runs mGo and then OnItemClickAction; closing an opened stage info reports its
 * int through OnStageInfoCloseAction.
 */
using System;
using UnityEngine;

/// <summary>
/// One row of an item's "where to get it" list: a stage that drops it (opening its stage info) or
/// a shop or the summon that sells it (going there).
/// </summary>
public class SourceBoxItem : MonoBehaviour
{
    public Action OnItemClickAction;
    public Action<int> OnStageInfoCloseAction;

    /// <summary>
    /// Set by the last Source* call; while it is null, clicks do nothing at all.
    /// </summary>
    private Action mGo;

    public static SourceBoxItem Get(GameObject go)
    {
        SourceBoxItem item = go.GetComponent<SourceBoxItem>();
        if (item == null)
        {
            item = go.AddComponent<SourceBoxItem>();
        }
        go.SetActive(true);
        GenericHelper.NGUIOnClickSound(go, item.OnClick);
        return item;
    }

    public void SourceStageInfo(StageInfo info, SceneState scene, GameObject uiParent)
    {
        SetName(info.StoryStage.prefix_name() + " " + info.StoryStage.name());
        SetLock(info.IsLock);
        mGo = () =>
        {
            // IsLock is read at click time, so a stage unlocked after setup opens; on a locked
            // stage OnItemClickAction still runs afterwards.
            if (info.IsLock)
            {
                return;
            }
            // The current stage is set before the stage info widget is created.
            GameRuntimeData.currentStage = info.StoryStage.id;
            WidgetStateStageInfo.Create(uiParent, null, scene, info, i =>
            {
                // Read when the widget closes, so the handler may be assigned after
                // SourceStageInfo.
                if (OnStageInfoCloseAction != null)
                {
                    OnStageInfoCloseAction(i);
                }
            });
        };
    }

    public void SourceDrawCard(SceneState scene)
    {
        Shop(MLString.TextZhaohuan, () => StateMainMenu.share.ToDrawCard());
    }

    public void SourceMysticStore(SceneState scene)
    {
        Shop(MLString.NormalStore, () => StateMainMenu.share.ToMystcShop());
    }

    public void SourceArenaStore(SceneState scene)
    {
        Shop(MLString.PvpShopName, () => StateMainMenu.share.ToPvpStore());
    }

    public void SourceMatchStore(SceneState scene)
    {
        Shop(MLString.MatchShopName, () => StateMainMenu.share.ToMatchStore());
    }

    public void SourceMineBattleStore(SceneState scene)
    {
        Shop(MLString.MineBattleShopName, () => StateMainMenu.share.ToMineBattleStore());
    }

    public void SourceUnionStore(SceneState scene)
    {
        Shop(MLString.UnionShopName, () => StateMainMenu.share.ToUnionStore());
    }

    public void SourceChallengeStore(SceneState scene)
    {
        Shop(MLString.ChallengeShopName, () => StateMainMenu.share.ToChallengeStore());
    }

    public void SourceDrawCardStore(SceneState scene)
    {
        Shop(MLString.BlowBallonFunStore, () => StateMainMenu.share.ToDrawCardStore());
    }

    public void DestroyMe()
    {
        Destroy(gameObject);
    }

    /// <summary>
    /// Shops and the summon are reached from the main menu.
    /// </summary>
    private void Shop(string name, Action go)
    {
        SetName(name);
        SetLock(false);
        mGo = () =>
        {
            // Navigation happens only while the main menu is the current state; elsewhere the
            // click only runs OnItemClickAction.
            if (StateMainMenu.share != null && StateManager.share.current is StateMainMenu)
            {
                go();
            }
        };
    }

    private void OnClick(GameObject go)
    {
        if (mGo == null)
        {
            return;
        }
        mGo();
        if (OnItemClickAction != null)
        {
            OnItemClickAction();
        }
    }

    private void SetName(string text)
    {
        Transform t = transform.Find("label_name");
        // A row without label_name or its UILabel is left as it is.
        UILabel label = t != null ? t.GetComponent<UILabel>() : null;
        if (label != null)
        {
            label.text = text;
        }
    }

    private void SetLock(bool locked)
    {
        Transform t = transform.Find("sprite_lock");
        if (t != null)
        {
            t.gameObject.SetActive(locked);
        }
    }
}
