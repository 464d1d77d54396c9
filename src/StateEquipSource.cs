using UnityEngine;

/// <summary>
/// The "where to get it" box beside the equipment list (prefab ui_heroes/source_popbox): the
/// stages and shops that give equipment for the slot being chosen.
/// </summary>
public class StateEquipSource : SceneState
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
        int site = StateEquipNew.share != null ? StateEquipNew.share.currentSlot : 1;
        SourceBoxAdapter adapter = SourceBoxAdapter.Attach(mUIRoot, mUiParent, this);
        adapter.Init(site);
        adapter.OnItemClickAction = () => OnClose(null);
    }

    public override void OnLeave()
    {
        base.OnLeave();
        ui = null;
    }

    public override void OnUpdate()
    {
    }

    private void OnClose(GameObject go)
    {
        if (StateEquipList4Equip.share != null)
        {
            StateEquipList4Equip.share.ToNull();
        }
    }
}
