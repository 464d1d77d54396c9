/*
 * Debug harness for loading and releasing a model asset bundle from on-screen buttons. Start
 * initialises app info and local game data, then keeps the object alive across scene loads. OnGUI
 * shows whether every bundle is loaded and offers four buttons, meant to be pressed in order: load
 * the bundle, spawn the animated model, unload the bundle, then free unused assets. testScene lays
 * out the same four buttons for a stage bundle and its scene.
 */
using UnityEngine;

public class AssetBundleTest : MonoBehaviour
{
    /// <summary>
    /// Used both as the bundle key and as the model name passed to CreateAnimatedModel.
    /// </summary>
    static string modelName = "card7070";

    // Use this for initialization
    void Start()
    {
        AppInfo.Get().Init();

        GameInfoDatabase.ReadLocalData();

        // Keeps this object, and so its buttons, alive when another scene is loaded.
        DontDestroyOnLoad(this.gameObject);
    }
    
    // Update is called once per frame
    void Update()
    {
    }

    void OnGUI()
    {
        GUILayout.Label("IsAllLoad: " + AssetBundleManager.Get().IsAllLoad());

        if (GUI.Button(new Rect(0, 0, 200, 50), "load asset bundle"))
        {
            AssetBundleManager.Get().Load(modelName);
        }

        if (GUI.Button(new Rect(0, 60, 200, 50), "load " + modelName))
        {
            BasePlayer.CreateAnimatedModel(modelName, modelName, Vector3.zero, Vector3.zero, 3, BasePlayer.WhichSide.Self);
        }

        if (GUI.Button(new Rect(0, 120, 200, 50), "unload asset bundle"))
        {
            AssetBundleManager.Get().Unload(modelName, true, true);
        }

        if (GUI.Button(new Rect(0, 180, 200, 50), "Unload Unused Assets"))
        {
            // Frees only assets that nothing references any more, so spawned models must be gone
            // first.
            Resources.UnloadUnusedAssets();
        }
    }

    static void testScene()
    {
        if (GUI.Button(new Rect(0, 0, 200, 50), "load asset bundle"))
        {
            AssetBundleManager.Get().Load("stage");
        }

        if (GUI.Button(new Rect(0, 60, 200, 50), "load scene"))
        {
            Application.LoadLevel("stage_01");
        }

        if (GUI.Button(new Rect(0, 120, 200, 50), "unload asset bundle"))
        {
            AssetBundleManager.Get().Unload("stage", true, true);
        }

        if (GUI.Button(new Rect(0, 180, 200, 50), "Unload Unused Assets"))
        {
            Resources.UnloadUnusedAssets();
        }
    }
}
