/*
 * Builds the last step of a new player's setup: the hero card chosen earlier
 * (StateSelectLawChaos.card_id) and an editable nickname. The nickname starts as the name typed on
 * the previous step, or a random one if none was typed; the random button replaces it and the exit
 * button goes back to name input. Entering the game sends the trimmed name and the card id to
 * selectLeadRole, and only a true status opens the main menu.
 */
using Card2pb;
using UnityEngine;

/// <summary>
/// Last step of a new player (prefab ui_new/ui_scene_select_hero): the lead hero of the chosen
/// faction is shown with the player's name; entering the game makes the server create the
/// player's lead hero and name (Player/selectLeadRole), then the main menu opens.
/// </summary>
public class StateSelectHero : SceneState
{
    private static readonly string[] NameHeads = { "Al", "Bel", "Cor", "Dar", "El", "Fen", "Gal", "Hal", "Ir", "Kel", "Lor", "Mor", "Nor", "Or", "Ral", "Sel", "Tor", "Val" };
    private static readonly string[] NameTails = { "an", "ic", "is", "on", "or", "ra", "ric", "ten", "via", "wyn", "ius", "eth" };

    protected ui_scene_select_hero ui;
    private UIInput mInput;

    /// <summary>
    /// A name made of two random syllable parts and a number, e.g. "Kelwyn27".
    /// </summary>
    public static string GetRandomName()
    {
        System.Random random = new System.Random();
        // Next(n) excludes n, so each array index covers the whole array. Next(10, 100) gives 10
        // to 99, so the number is always two digits, e.g. heads[9] + tails[9] + 27 gives
        // "Kelwyn27".
        return NameHeads[random.Next(NameHeads.Length)] + NameTails[random.Next(NameTails.Length)] + random.Next(10, 100);
    }

    public override void OnEnter()
    {
        CreateUIRoot(ResNameUI.ui_scene_select_hero);
        ui = uiroot.GetComponent<ui_scene_select_hero>();
        // If the prefab has no UIInput, one is added, so mInput is never null from here until
        // OnLeave.
        mInput = ui.pgo_input_nickname.GetComponent<UIInput>();
        if (mInput == null)
        {
            mInput = ui.pgo_input_nickname.AddComponent<UIInput>();
        }
        // Returning from the name-input step keeps the typed name, because OnEnterGame stores it
        // in playerName.
        mInput.value = string.IsNullOrEmpty(StateInputName.playerName) ? GetRandomName() : StateInputName.playerName;

        Card card = GameInfoDatabase.FindCard(StateSelectLawChaos.card_id);
        // If the card id is not found, the three labels keep the prefab's text.
        if (card != null)
        {
            ui.label_name.text = card.name();
            ui.label_desc1.text = MLExtension.desc(card);
            ui.label_desc2.text = string.Format(MLString.XiYouDu, card.growth);
        }
        GenericHelper.NGUIOnClickSound(ui.but_entergame.gameObject, OnEnterGame);
        GenericHelper.NGUIOnClickSound(ui.but_rand.gameObject, OnRandom);
        GenericHelper.NGUIOnClickSound(ui.but_exit.gameObject, OnExit);
    }

    public override void OnLeave()
    {
        base.OnLeave();
        // The references are cleared after base.OnLeave. The click handlers use mInput, so they
        // are only valid between OnEnter and OnLeave.
        ui = null;
        mInput = null;
    }

    public override void OnUpdate()
    {
    }

    public override void OnBackKey(System.Action leftAction = null, System.Action rightAction = null)
    {
    }

    private void OnRandom(GameObject go)
    {
        mInput.value = GetRandomName();
    }

    private void OnExit(GameObject go)
    {
        StateManager.share.ToInputName();
    }

    private void OnEnterGame(GameObject go)
    {
        // A null value counts as empty. A value of only spaces, such as "  ", trims to "", so the
        // tip is shown and no request is sent.
        string name = mInput.value == null ? string.Empty : mInput.value.Trim();
        if (string.IsNullOrEmpty(name))
        {
            TopbarPanel.PopupTip(string.Empty, MLString.Text00530);
            return;
        }
        // The name is stored before the request goes out, so it is kept even if the server rejects
        // it and the player exits back to name input.
        StateInputName.playerName = name;
        SelectLeadRoleRequest request = new SelectLeadRoleRequest();
        request.card_id = StateSelectLawChaos.card_id;
        request.name = name;
        WWWRequestHelper.SendRequest2<SelectLeadRoleRequest, PublicResponse>(WWWURL.selectLeadRole, request, response =>
        {
            // On a false status nothing happens here and the screen stays open.
            if (response.status)
            {
                StateManager.share.ToMainMenu(StateMainMenu.MainMenuType.MainStage);
            }
        }, true, true, 100f);
    }
}
