using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Tells the player which gems came back out of equipment used up by a combination (prefab
/// ui_new/ui_panel_extrajew): one gem at a time, the button shows the next and closes after the
/// last.
/// </summary>
public class EquipJewGetPanel : TempState
{
    private class Info
    {
        public List<Card2pb.EquipJewel> jewels;
    }

    private ui_panel_extrajew ui;
    private List<Card2pb.EquipJewel> mJewels;
    private int mIndex;

    public static EquipJewGetPanel Create(GameObject parentObj, SceneState state, List<Card2pb.EquipJewel> jewels, Action<int> callback, int type)
    {
        Info info = new Info();
        info.jewels = jewels;
        return CreateTempState<EquipJewGetPanel>(parentObj, state, info, callback);
    }

    public override void OnEnter()
    {
        mJewels = ((Info)data).jewels;
        CreateUIRoot("ui_new/ui_panel_extrajew");
        ui = mUIRoot.GetComponent<ui_panel_extrajew>();
        GenericHelper.NGUIOnClickSound(ui.btn_know.gameObject, OnKnow);
        mIndex = 0;
        ShowJewel();
    }

    public override void OnLeave()
    {
        if (mUIRoot != null)
        {
            Destroy(mUIRoot);
            mUIRoot = null;
        }
    }

    public override void OnUpdate()
    {
    }

    private void ShowJewel()
    {
        Card2pb.EquipJewel jewel = mJewels[mIndex];
        RewardInfo info = new RewardInfo();
        info.SetData(RewardType.EquipJewel, jewel.id);
        ui.label_jew_name.text = info.ObjectName;
        ui.texture_jewicon.mainTexture = ResManager.LoadTexture(info.ImageName);
    }

    private void OnKnow(GameObject go)
    {
        mIndex++;
        if (mIndex < mJewels.Count)
        {
            ShowJewel();
        }
        else
        {
            DestroyMe();
        }
    }
}
