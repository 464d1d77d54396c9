using System;
using UnityEngine;

/// <summary>
/// Result of a hero's star upgrade (prefab uipanel_star_up): the hero with its new star, lit stars
/// up to the new count, and the top-star note once it is reached. The hero's look before the
/// upgrade is kept when the upgrade is sent (StoreOldData).
/// </summary>
public class TStateUpgradeCardStar : TempState
{
    private static int sOldUpgrade;

    private uipanel_star_up ui;

    public static void StoreOldData(UserCardData card)
    {
        sOldUpgrade = card != null ? card.upgrade : 0;
    }

    public static TStateUpgradeCardStar Create(SceneState parent, UserCardData card, Action<int> callback)
    {
        return CreateTempState<TStateUpgradeCardStar>(parent, card, callback);
    }

    public override void OnEnter()
    {
        UserCardData stored = (UserCardData)data;
        UserCardData card = GameRuntimeData.FindUserCard(stored.id) ?? stored;
        uiParent = StateManager.share.ngui_top_panel;
        CreateUIRoot("uipanel_star_up");
        ui = mUIRoot.GetComponent<uipanel_star_up>();
        Icons.Get(ui.pgo_pivot).Init(new RewardInfo(card));
        GameObject[] stars = { ui.fx_star1, ui.fx_star2, ui.fx_star3, ui.fx_star4, ui.fx_star5 };
        for (int i = 0; i < stars.Length; i++)
        {
            stars[i].SetActive(i < card.upgrade);
        }
        ui.label_skill_name.text = card.Card.name();
        ui.label_skill_desc.text = string.Format("{0} -> {1}", sOldUpgrade, card.upgrade);
        bool top = card.upgrade >= GameInfoDatabase.gameinfoConfig.baseConfig.biggest_card_star;
        ui.label_yidazuigao.gameObject.SetActive(top);
        ui.label_zuigaoxingji.gameObject.SetActive(top);
        GenericHelper.NGUIOnClickSound(ui.but_cancel.gameObject, go => DestroyMe());
    }
}
