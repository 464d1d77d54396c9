using System.Collections;
using UnityEngine;

/// <summary>
/// Story of a new player (prefab ui_new/ui_scene_prologue). The introduction leads to the choice
/// of faction; coming back after it (Part_C) the story goes on to the name input. Each part runs
/// its function ("intro", "part_c") of the prologue dialogue script Lua/&lt;lang&gt;/prologue.lua
/// when that script is there; without it the part only fades in and out.
/// </summary>
public class StatePrologue : SceneState
{
    public enum InitialStatus
    {
        Part_Introduction,
        Part_C,
    }

    private const float FadeSeconds = 1f;
    private const float ScriptStartSeconds = 5f;

    private static InitialStatus mInitialStatus = InitialStatus.Part_Introduction;

    protected ui_scene_prologue ui;

    public static void SetInitialStatus(InitialStatus status)
    {
        mInitialStatus = status;
    }

    public override void OnEnter()
    {
        CreateUIRoot("ui_new/ui_scene_prologue");
        ui = uiroot.GetComponent<ui_scene_prologue>();
        MusicPlayer2D.share.PlayOnHome();
        StartCoroutine(Play(mInitialStatus));
    }

    public override void OnLeave()
    {
        StopAllCoroutines();
        ScriptManager.share.Stop();
        ScriptManager.share.CloseFile();
        DialogManager.share.DestroyDialog(false);
        base.OnLeave();
        ui = null;
    }

    public override void OnUpdate()
    {
    }

    private IEnumerator Play(InitialStatus status)
    {
        yield return StartCoroutine(Fade(1f, 0f));
        yield return StartCoroutine(RunScript(status == InitialStatus.Part_C ? "part_c" : "intro"));
        yield return StartCoroutine(Fade(0f, 1f));
        if (status == InitialStatus.Part_C)
        {
            StateManager.share.ToInputName();
        }
        else
        {
            StateManager.share.ToSelectLawChaos();
        }
    }

    private IEnumerator Fade(float from, float to)
    {
        for (float t = 0f; t < FadeSeconds; t += Time.deltaTime)
        {
            ui.texture_fademask.alpha = Mathf.Lerp(from, to, t / FadeSeconds);
            yield return null;
        }
        ui.texture_fademask.alpha = to;
    }

    private IEnumerator RunScript(string method)
    {
        ScriptManager.share.LoadFile(Language() + "/prologue");
        if (!ScriptManager.share.IsLoaded())
        {
            yield break;
        }
        DialogManager.is_skipping = false;
        DialogManager.enable_skip = true;
        if (!ScriptManager.share.CallMethod(method))
        {
            yield break;
        }
        // The function starts once the script has loaded; a script without it never starts it.
        for (float t = 0f; ScriptManager.share.CurrentMethod != method; t += Time.deltaTime)
        {
            if (t > ScriptStartSeconds)
            {
                yield break;
            }
            yield return null;
        }
        while (ScriptManager.share.CurrentMethod == method)
        {
            yield return null;
        }
    }

    private static string Language()
    {
        string lang = BattleStatus.curLanguage;
        if (lang == "en" || lang == "sc" || lang == "ge" || lang == "fr")
        {
            return lang;
        }
        return "ja";
    }
}
