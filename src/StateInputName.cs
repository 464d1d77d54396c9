using Card2pb;
using UnityEngine;

/// <summary>
/// Name input of a new player (prefab ui_new/ui_scene_input_name). The field starts with the name
/// the server suggested at area selection; the chosen name is checked by the server
/// (Player/checkName) before the hero choice.
/// </summary>
public class StateInputName : SceneState
{
    private const int MaxLength = 20;

    /// <summary>
    /// The name the new player goes by until the lead hero is chosen; the story dialogues show it.
    /// </summary>
    public static string playerName = string.Empty;

    protected ui_scene_input_name ui;
    private UIInput mInput;

    public override void OnEnter()
    {
        CreateUIRoot("ui_new/ui_scene_input_name");
        ui = uiroot.GetComponent<ui_scene_input_name>();
        mInput = ui.pgo_input_nickname.GetComponent<UIInput>();
        if (mInput == null)
        {
            mInput = ui.pgo_input_nickname.AddComponent<UIInput>();
        }
        ui.label_title.text = MLString.InputNameTitle;
        ui.label_selif.text = MLString.InputNameDesc;
        ui.label_decide.text = MLString.InputNameDecide;
        if (string.IsNullOrEmpty(playerName))
        {
            playerName = StateSelectHero.GetRandomName();
        }
        mInput.value = playerName;
        GenericHelper.NGUIOnClickSound(ui.but_decide.gameObject, OnDecide);
        GenericHelper.NGUIOnClickSound(ui.but_rand.gameObject, OnRandom);
    }

    public override void OnLeave()
    {
        base.OnLeave();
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
        mInput.value = StateSelectHero.GetRandomName();
    }

    private void OnDecide(GameObject go)
    {
        string name = mInput.value == null ? string.Empty : mInput.value.Trim();
        if (string.IsNullOrEmpty(name))
        {
            TopbarPanel.PopupTip(string.Empty, MLString.Text00530);
            return;
        }
        if (name.Length > MaxLength)
        {
            TopbarPanel.PopupTip(string.Empty, MLString.nickname2long);
            return;
        }
        replaceNameRequest request = new replaceNameRequest();
        request.Name = name;
        WWWRequestHelper.SendRequest2<replaceNameRequest, PublicIntResponse>(WWWURL.checkName, request, response =>
        {
            // The answer codes are those of a rename: 1 free to use, 2-5 refused for a reason.
            switch (response.status)
            {
                case 1:
                    playerName = name;
                    StateManager.share.ToSelectHero();
                    break;
                case 2:
                    TopbarPanel.PopupTip(string.Empty, MLString.Text00532);
                    break;
                case 3:
                    TopbarPanel.PopupTip(string.Empty, MLString.Text00531);
                    break;
                case 4:
                    TopbarPanel.PopupTip(string.Empty, MLString.PlayNameHaveMaskWord);
                    break;
                case 5:
                    TopbarPanel.PopupTip(string.Empty, MLString.Text00530);
                    break;
                default:
                    TopbarPanel.PopupTip(string.Empty, MLString.NoBadWord);
                    break;
            }
        }, true, true, 100f);
    }
}
