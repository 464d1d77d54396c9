/*
 * A widget that pushes a given render queue onto every renderer under it, inactive ones included,
 * during play. In the editor both Awake and SetRenderQueue return early, so nothing is collected
 * or changed.
 */
using UnityEngine;

/// <summary>
/// ngui 对于particle的自动版本支持有限，复写uiparticle以支持自动适配的renderqueue，应用到uipanel中
/// </summary>
public class UIParticle : UIWidget {

    [HideInInspector]
    [SerializeField]
    private int mRenderQueue;

    private Renderer[] mRenderers;

    protected override void Awake()
    {
        base.Awake();
        if (!Application.isPlaying)
        {
            return;
        }

        mIsParticle = true;
        mRenderers = GetComponentsInChildren<Renderer>(true);
    }

    public void SetRenderQueue(int renderQueue)
    {
        if(!Application.isPlaying)
        {
            return;
        }

        // The value is stored before the null check, so it is kept even when no renderers were
        // collected.
        mRenderQueue = renderQueue;
        if(mRenderers == null)
        {
            return;
        }

        for(int i = 0, imax = mRenderers.Length; i < imax; ++i)
        {
            Renderer nRenderer = mRenderers[i];
            if(nRenderer == null || nRenderer.material == null)
            {
                continue;
            }
            // Renderer.material yields a per-renderer instance, so only these renderers change.
            nRenderer.material.renderQueue = renderQueue;
        }
    }
}
