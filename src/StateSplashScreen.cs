/*
 * Shows numbered logo images one after another, and before moving to the start-up state each one
 * fades in over 2 seconds, plays a voice clip, then fades out over 1.75 seconds. Init resets the
 * counter and loads the first logo. iTween callbacks, found by method name, chain LogoFade,
 * updateAlpha, playSound and LoadNextSplash, so renaming those methods breaks the loop. The
 * sequence ends at the first index with no logo file.
 */
using System;
using System.IO;
using UnityEngine;

public class StateSplashScreen : SceneState
{
    private int screenIdx;

    #region StateSplashScreen Function

    // ui resources common to each state
    protected static StateSplashScreen mShare = null;
    protected uiroot_splash_screen ui;
    
    public StateSplashScreen()
    {
            
    }

    public override void OnEnter()
    {
        CreateUI();
        Init();
    }

    public override void OnLeave()
    {
        base.OnLeave();

        ui = null;
    }

    /// <summary>
    /// mShare is set in Awake rather than OnEnter, so share is available as soon as the component
    /// wakes.
    /// </summary>
    void Awake()
    {
        mShare = this;
    }

    #endregion

    UIPlaySound ps;

    public void Init()
    {
        screenIdx = 1;
        ps = gameObject.AddComponent<UIPlaySound>();
        ps.audioClip = ResManager.LoadSound("vo_title_11010_001");
        LoadNextSplash();
    }

    public override void OnUpdate()
    {
           
    }

    void LoadNextSplash()
    {
        // For screenIdx 1 the bundle file is "LOGO1.android" and the asset inside it is "LOGO1".
        string assetScreen = "LOGO" + screenIdx;
        string screen = assetScreen + ".android";
        string dataPath = AppInfo.Get().GetPath("data/splashscreen");
        string path = Path.Combine(dataPath, screen);

        // if not exist, copy from outside
        bool isExist = File.Exists(path);
        // On Android a missing file is copied out of the Android assets into the data folder,
        // creating the folder first, so later runs read it directly.
        if (!isExist && Application.platform == RuntimePlatform.Android)
        {
            string assetPath = Path.Combine("splashscreen", screen);
            if (AndroidUtility.existsAsset(assetPath))
            {
                byte[] data = AndroidUtility.readAsset(assetPath);

                // ensure folder exist
                string folder = Path.GetDirectoryName(path);
                if (!Directory.Exists(folder))
                {
                    Directory.CreateDirectory(folder);
                }

                File.WriteAllBytes(path, data);
                isExist = true;
            }
        }
        // The counter advances only when a file was found; otherwise the loop ends by switching to
        // start-up.
        if (isExist)
        {
            tweakScreen(path, assetScreen);
            screenIdx++;
            LogoFade();
        }
        else
        {
            StateManager.share.ToStartUp();
        }
    }

    void LogoFade()
    {
        iTween.ValueTo(this.gameObject, iTween.Hash("from", 0, "to", 1.0f, "delay", 0.0f, "time", 2.0f, "easetype", iTween.EaseType.linear, "onupdate", "updateAlpha", "looptype", iTween.LoopType.none, "oncomplete", "playSound", "oncompletetarget", gameObject));

    }

    void updateAlpha(float alphaValue)
    {
        ui.texture_logo.alpha = alphaValue;
    }

    /// <summary>
    /// Each failed step returns early and leaves the current texture, but the caller still advances
    /// and fades.
    /// </summary>
    void tweakScreen(string path, string assetName)
    {
        AssetBundle bundle = AssetBundle.LoadFromFile(path);
        if (bundle == null)
        {
            return;
        }

        UnityEngine.Object obj = bundle.LoadAsset(assetName);
        if (obj is Texture == false)
        {
            return;
        }

        Texture texScreen = obj as Texture;
        if (texScreen == null)
        {
            return;
        }

        ui.texture_logo.mainTexture = texScreen;
        ui.texture_logo.mainTexture.wrapMode = TextureWrapMode.Clamp;
        // Alpha starts at 0 so the fade-in begins from invisible.
        ui.texture_logo.alpha = 0.0f;

        // Unload(false) frees the bundle but keeps the loaded texture, which the logo still uses.
        bundle.Unload(false);

    }

    void playSound()
    {
        // ps holds the voice clip loaded in Init and plays at full opacity, before the fade-out.
        ps.Play();
        iTween.ValueTo(this.gameObject, iTween.Hash("from", 1.0f, "to", 0, "delay", 0.0f, "time", 1.75f, "easetype", iTween.EaseType.linear, "onupdate", "updateAlpha", "looptype", iTween.LoopType.none, "oncomplete", "LoadNextSplash", "oncompletetarget", gameObject));

    }

    #region StateSplashScreen Interface

    // ui resources common to each state
    public static StateSplashScreen share
    {
        get 
        {
            return mShare;
        }
    }
    #endregion

    #region protected mathod

    /*
        Instantiate the ui.
     */
    protected void CreateUI()
    {
        CreateUIRoot("uiroot_splash_screen");

        ui = uiroot.GetComponent<uiroot_splash_screen>();
    }
    #endregion
}
