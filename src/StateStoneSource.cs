/*
 * Fills a popup showing where the current hero's shards come from. It builds a one-piece shard of
 * the current card, looks it up as a BackpackItem, and hands that to SourceBoxAdapter to fill the
 * popup. Clicking any source entry, or the close button, closes the popup through the parent
 * state.
 */
using Card2pb;
using UnityEngine;

/// <summary>
/// Where the current hero's shards come from (prefab ui_heroes/source_popbox): the stages that
/// drop them and the shops and summons that sell them.
/// </summary>
public class StateStoneSource : SceneState
{
    protected source_popbox ui;

    public override void OnEnter()
    {
        CreateUIRoot("ui_heroes/source_popbox");
        ui = uiroot.GetComponent<source_popbox>();
        GameObject close = GenericHelper.FindChildByName(mUIRoot, "button_close", false);
        if (close != null)
        {
            GenericHelper.NGUIOnClickSound(close, OnClose);
        }
        // UpdateUI is public, so it can be called again to refill the popup.
        UpdateUI();
    }

    public override void OnLeave()
    {
        base.OnLeave();
        ui = null;
    }

    public override void OnUpdate()
    {
    }

    public void UpdateUI()
    {
        UserCardData card = GameRuntimeData.currentUserCardData;
        // If the UI is already gone or no hero is current, the popup stays unfilled.
        if (mUIRoot == null || card == null)
        {
            return;
        }
        UserCardScrap scrap = new UserCardScrap();
        scrap.card_id = card.card_id;
        scrap.number = 1;
        BackpackItem item = BackpackItem.GetBackpackItem(scrap);
        if (item == null)
        {
            return;
        }
        SourceBoxAdapter adapter = SourceBoxAdapter.Attach(mUIRoot, mUiParent, this);
        adapter.Init(item);
        // Picking any source entry closes the popup as well.
        adapter.OnItemClickAction = () => OnClose(null);
    }

    private void OnClose(GameObject go)
    {
        // Closing means the parent switching to no child state. Without a parent, the close button
        // does nothing.
        if (stateParent != null)
        {
            stateParent.ChangeState(null);
        }
    }
}
