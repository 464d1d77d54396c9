/*
 * Blinks a UISprite by toggling its enabled flag every half second in an endless coroutine. Attach
 * adds the component once and caches the sprite. OnEnable restarts the blink when the object is
 * reactivated, and Apply restarts it from the visible state.
 */
using System.Collections;
using UnityEngine;

public class ShowHideHint : MonoBehaviour
{
    UISprite render;

    public ShowHideHint()
    {
    }

    public static ShowHideHint Attach(GameObject go)
    {
        ShowHideHint hint = go.GetComponent<ShowHideHint>();
        if (hint == null)
        {
            hint = go.AddComponent<ShowHideHint>();
            // The sprite is cached only when the component is newly added; an existing component
            // keeps its earlier reference.
            hint.render = go.GetComponent<UISprite>();
        }
        return hint;
    }

    void OnEnable()
    {
        if (render != null)
        {
            Apply();
        }
    }

    public void Apply()
    {
        // Stopping first keeps repeated Apply calls from running two blink loops at once.
        StopAllCoroutines();
        StartCoroutine(ShowHide());
    }

    IEnumerator ShowHide()
    {
        // Starts visible for 0.5s, then flips every 0.5s while the object is active.
        bool show = true;
        render.enabled = show;
        yield return new WaitForSeconds(0.5f);
        do
        {
            if (show)
            {
                show = false;
            }
            else
            {
                show = true;
            }
            render.enabled = show;
            yield return new WaitForSeconds(0.5f);
        } while (true);
    }
}
