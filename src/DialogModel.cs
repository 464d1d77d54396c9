/*
 * Adds two 3D portrait slots, left and right, to the base dialog. Each slot has its own camera
 * inside a 3D scene attached to the shared NGUI 3D root. Init must run first, because it builds
 * that scene and fills both slots, which SetContent picks by casting the dialog position to an
 * index. Each SetContent call flips the background bubble, then SetModel either relights the
 * speaker's current model or starts a coroutine that loads a new one, and darkens the other slot.
 * ModelInfo keeps each slot's model, name, running load and the original materials swapped out
 * while darkened.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class DialogModel : DialogBase
{
    /// <summary>
    /// Speech bubble background; when it is missing, SetContent skips the flip.
    /// </summary>
    private UISprite dialogBgSprite;

    /// <summary>
    /// Index 0 is the left slot and index 1 the right. SetContent uses the position's enum value
    /// directly as the index, so any value other than 0 or 1 is out of range.
    /// </summary>
    private ModelInfo[] modelInfos;

    /// <summary>
    /// Created in Init and owned by this dialog; Destroy removes it and clears the reference.
    /// </summary>
    private GameObject root3d;

    protected override void Init()
    {
        base.Init();
        var package = ResManager.LoadRes<GameObject>("dialog_model_3d");
        // The 3D scene is parented under the shared NGUI 3D root, not under this dialog, so
        // Destroy has to remove it explicitly.
        root3d = NGUITools.AddChild(StateManager.share.ngui_3d_root, package);

        dialogBgSprite = base.gameObject.FindChildWidgetByName<UISprite>("dialog_bg");

        int num = 2;
        modelInfos = new ModelInfo[num];
        for (int i = 0; i < num; i++)
        {
            modelInfos[i] = new ModelInfo();
        }
        var left = root3d.FindChildByName("left");
        // Parent receives spawned models, and the slot's Camera is found under the same named
        // child.
        modelInfos[0].Parent = ((!(left == null)) ? left.transform : null);
        var leftCamera = left.FindChildByName("Camera");
        modelInfos[0].Camera = leftCamera.GetComponent<Camera>();
        var right = root3d.FindChildByName("right");
        modelInfos[1].Parent = ((!(right == null)) ? right.transform : null);
        var rightCamera = right.FindChildByName("Camera");
        modelInfos[1].Camera = rightCamera.GetComponent<Camera>();
    }

    public override void Destroy()
    {
        base.Destroy();
        if (root3d != null)
        {
            UnityEngine.Object.Destroy(root3d);
            root3d = null;
        }
    }

    public override void SetContent(string name, string modelName, DialogPosition position, string text, Action nextAction, string face)
    {
        if (dialogBgSprite)
        {
            // Left keeps the sprite's own orientation; every other position mirrors it
            // horizontally.
            if (position == DialogPosition.Left)
            {
                dialogBgSprite.flip = UIBasicSprite.Flip.Nothing;
            }
            else
            {
                dialogBgSprite.flip = UIBasicSprite.Flip.Horizontally;
            }
        }
        ModelInfo modelInfo = modelInfos[(int)position];
        SetModel(modelInfo, modelName, position);
        // Model work runs before the base class handles the name, text and continue callback.
        base.SetContent(name, modelName, position, text, nextAction, face);
    }

    /// <summary>
    /// Picks the speaker's slot and the other slot by position. A model already in the speaker's
    /// slot is just relit. Otherwise any pending load for that slot is stopped, the old model is
    /// destroyed and a new load starts. The other slot is darkened in both cases.
    /// </summary>
    private void SetModel(ModelInfo modelInfo, string modelName, DialogPosition position)
    {
        ModelInfo modelInfo2 = null;
        ModelInfo modelInfo3 = null;
        if (position == DialogPosition.Left)
        {
            modelInfo2 = modelInfos[0];
            modelInfo3 = modelInfos[1];
        }
        else
        {
            modelInfo2 = modelInfos[1];
            modelInfo3 = modelInfos[0];
        }
        if (modelName == modelInfo.ModelName)
        {
            modelInfo2.Light();
        }
        else
        {
            if (modelInfo.Loading != null)
            {
                // Stopping the earlier load keeps it from finishing later and replacing the newer
                // model through Set.
                StopCoroutine(modelInfo.Loading);
            }
            // The name is recorded before loading ends, so asking again for the same model during
            // the load takes the relight branch instead of starting another load.
            modelInfo.ModelName = modelName;
            if (modelInfo.Model != null)
            {
                UnityEngine.Object.Destroy(modelInfo.Model);
                modelInfo.Model = null;
            }
            // The new model is neither lit nor darkened here; Set marks it lit once it has been
            // spawned.
            modelInfo.Loading = StartCoroutine(CreateModel(modelInfo, modelName, position));
        }
        modelInfo3.Dark();
    }

    /// <summary>
    /// Requests the bundle and polls once per frame until the asset bundle manager reports
    /// everything loaded. It then spawns the animated model under the slot parent on the dialog
    /// layer and slides it in over 0.2 seconds.
    /// </summary>
    private IEnumerator CreateModel(ModelInfo modelInfo, string modelName, DialogPosition position)
    {
        AssetBundleManager.Get().Load(modelName, null);
        while (!AssetBundleManager.Get().IsAllLoad())
        {
            yield return new WaitForEndOfFrame();
        }
        GameObject model = BasePlayer.CreateAnimatedModel(modelName, Vector3.zero, Vector3.zero);
        model.transform.parent = modelInfo.Parent;
        model.transform.localPosition = Vector3.zero;
        model.SetLayer("dialog");
        TweenPosition tween = TweenPosition.Begin(model, 0.2f, Vector3.zero);
        // A left-slot model starts 3 units to the right and a right-slot model 3 units to the
        // left, then tweens to the slot origin (0, 0, 0).
        if (position == DialogPosition.Left)
        {
            tween.from = new Vector3(3f, 0f, 0f);
        }
        else
        {
            tween.from = new Vector3(-3f, 0f, 0f);
        }
        // The run smoke is hidden on any model that has it, and the five snow effects only on the
        // model named hero2100.
        GameObject smoke = model.FindChildByName("run_smoke");
        if ((bool)smoke)
        {
            smoke.SetActive(false);
        }
        if(model.name == "hero2100")
        {
            GameObject snow = model.FindChildByName("fx_snow0", true);
            if(snow != null)
            {
                snow.SetActive(false);
            }
            snow = model.FindChildByName("fx_snow1", true);
            if(snow != null)
            {
                snow.SetActive(false);
            }
            snow = model.FindChildByName("fx_snow2", true);
            if(snow != null)
            {
                snow.SetActive(false);
            }
            snow = model.FindChildByName("fx_snow_di", true);
            if(snow != null)
            {
                snow.SetActive(false);
            }
            snow = model.FindChildByName("fx_snow_di_tw", true);
            if(snow != null)
            {
                snow.SetActive(false);
            }
        }
        // Set runs last, so Model stays null until the model is fully prepared, and Light and Dark
        // do nothing until then.
        modelInfo.Set(model, modelName);
    }

    /// <summary>
    /// Per-slot state. Light and Dark swap between the original materials and flat VertexLit
    /// copies, and isLight makes a repeated call a no-op.
    /// </summary>
    private class ModelInfo
    {
        public GameObject Model;

        public Transform Parent;

        public string ModelName;

        public string AnimationName;

        public Camera Camera;

        public Coroutine Loading;

        /// <summary>
        /// Original material per renderer, saved the first time a renderer is darkened and restored
        /// by Light. It is cleared when a new model is set.
        /// </summary>
        private Dictionary<Renderer, Material> dictMaterials = new Dictionary<Renderer, Material>();

        private bool isLight = true;

        public void Light()
        {
            if (!isLight &&  !(Model == null))
            {
                SkinnedMeshRenderer[] componentsInChildren = Model.GetComponentsInChildren<SkinnedMeshRenderer>();
                SkinnedMeshRenderer[] array = componentsInChildren;
                foreach (SkinnedMeshRenderer skinnedMeshRenderer in array)
                {
                    // Only renderers with a saved material are restored; the rest keep what they
                    // currently show.
                    if (dictMaterials.ContainsKey(skinnedMeshRenderer))
                    {
                        skinnedMeshRenderer.material = dictMaterials[skinnedMeshRenderer];
                    }
                }
                isLight = true;
            }
        }

        public void Dark()
        {
            if (isLight && !(Model == null))
            {
                SkinnedMeshRenderer[] componentsInChildren = Model.GetComponentsInChildren<SkinnedMeshRenderer>();
                SkinnedMeshRenderer[] array = componentsInChildren;
                foreach (SkinnedMeshRenderer skinnedMeshRenderer in array)
                {
                    // Reading material returns the renderer's own instance, which is the one saved
                    // and later restored.
                    Material material = skinnedMeshRenderer.material;
                    // Only the first material seen is kept, so the saved entry stays the original.
                    if (!dictMaterials.ContainsKey(skinnedMeshRenderer))
                    {
                        dictMaterials[skinnedMeshRenderer] = material;
                    }
                    // Each Dark call builds a new material per renderer: white base colour with
                    // 0.1 emission. It takes the mask texture when the original has one, otherwise
                    // the main texture.
                    Shader shader = Shader.Find("VertexLit");
                    Material darkMaterial = new Material(shader);
                    darkMaterial.color = new Color(1f, 1f, 1f);
                    darkMaterial.SetColor("_Emission", new Color(0.1f, 0.1f, 0.1f, 0.1f));
                    if (material.HasProperty("_Mask_tex"))
                    {
                        darkMaterial.mainTexture = material.GetTexture("_Mask_tex");
                    }
                    else if (material.HasProperty("_MainTex"))
                    {
                        darkMaterial.mainTexture = material.mainTexture;
                    }
                    skinnedMeshRenderer.material = darkMaterial;
                }
                isLight = false;
            }
        }

        /// <summary>
        /// Marks the model lit and forgets the saved materials, since they belonged to the previous
        /// model's renderers.
        /// </summary>
        internal void Set(GameObject model, string modelName)
        {
            Model = model;
            ModelName = modelName;
            isLight = true;
            dictMaterials.Clear();
        }
    }
}
