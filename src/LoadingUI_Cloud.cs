using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Cloud transition overlay (prefab uiroot_loadingUI_cloud) on the top panel, kept across scene
/// loads. Create closes the clouds over the screen and then runs its action (the screen or scene
/// change); CloudOpen opens them again and removes the overlay.
/// </summary>
public class LoadingUI_Cloud : MonoBehaviour
{
    private const float CloseSeconds = 0.5f;
    private const float OpenSeconds = 0.5f;

    private static LoadingUI_Cloud mShare;

    private Animator mAnimator;
    private bool mOpening;

    public static LoadingUI_Cloud Share
    {
        get { return mShare; }
    }

    public static LoadingUI_Cloud Create(Action loadAct)
    {
        if (mShare == null)
        {
            GameObject prefab = ResManager.LoadNGUIRes("uiroot_loadingUI_cloud");
            GameObject obj = NGUITools.AddChild(StateManager.share.ngui_top_panel, prefab);
            obj.name = "loading ui cloud";
            mShare = obj.AddComponent<LoadingUI_Cloud>();
            DontDestroyOnLoad(obj);
            mShare.mAnimator = obj.GetComponent<Animator>();
        }
        if (mShare.mOpening)
        {
            // closing again while the clouds open: the overlay stays, so its pending removal goes
            mShare.StopAllCoroutines();
        }
        mShare.gameObject.SetActive(true);
        mShare.mOpening = false;
        mShare.Play("uiroot_loadingUI_cloud_close");
        mShare.StartCoroutine(mShare.RunAfterClose(loadAct));
        return mShare;
    }

    private IEnumerator RunAfterClose(Action loadAct)
    {
        yield return new WaitForSeconds(CloseSeconds);
        if (loadAct != null)
        {
            loadAct();
        }
    }

    /// <summary>
    /// Waits ts seconds under the clouds, runs the action, then opens the clouds.
    /// </summary>
    public IEnumerator CloudOpen(float ts, Action runact)
    {
        yield return new WaitForSeconds(ts);
        if (runact != null)
        {
            runact();
        }
        CloudOpen();
    }

    public void CloudOpen()
    {
        if (mOpening)
        {
            return;
        }
        mOpening = true;
        Play("uiroot_loadingUI_cloud_open");
        StartCoroutine(DestroyAfterOpen());
    }

    private IEnumerator DestroyAfterOpen()
    {
        yield return new WaitForSeconds(OpenSeconds);
        if (mShare == this)
        {
            mShare = null;
        }
        Destroy(gameObject);
    }

    private void Play(string clip)
    {
        if (mAnimator != null)
        {
            mAnimator.Play(clip);
        }
    }

    void OnDestroy()
    {
        if (mShare == this)
        {
            mShare = null;
        }
    }
}
