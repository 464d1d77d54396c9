using System;
using UnityEngine;

/// <summary>
/// It's made for clipping panels with transparent Vector4 _Area and compatible with a lot of shaders.
/// Its using Vector4 for clipping left bottom and top right coordinates
/// most MonoBehaviours for UI clipping using Unity4.6 limited capability. They clip by using ClipRange and assign it to Vector3 _ClipRange shaderParam. Here its not the case
/// </summary>
[RequireComponent(typeof(UIPanel))]
public class CustomUIClipper : MonoBehaviour
{
    private UIPanel m_targetPanel;
    private Material m_material;
    private const float ClipInterval = 0.5f;

    void Start ()
    {
        m_targetPanel = GetComponent<UIPanel>();
        if (m_targetPanel == null)
        {
            throw new ArgumentNullException("Can't find the right UIPanel");
        }
        // Only soft-clipped panels are handled; otherwise Start throws before Clip is scheduled.
        if (m_targetPanel.clipping != UIDrawCall.Clipping.SoftClip)
        {
            throw new InvalidOperationException("Don't need to clip");
        }
        Renderer renderer = gameObject.GetComponent<Renderer>();
        if (renderer)
        {
            // Edit mode uses the shared material, since reading renderer.material there would
            // create an instance.
            if (!Application.isPlaying)
            {
                m_material = renderer.sharedMaterial;
            }
            else
            {
                m_material = renderer.material;
            }
        }
        // Refreshes every 0.5 s after a 0.2 s delay, so panel moves show up with up to that lag.
        InvokeRepeating("Clip", 0.2f, ClipInterval);
    }

    private Vector4 CalcClipArea()
    {
        // worldCorners[0] is bottom-left and [2] is top-right, so corners (-1,-2) and (3,4) give
        // (-1,-2,3,4).
        Vector4 area = new Vector4
        {
            x = m_targetPanel.worldCorners[0].x,
            y = m_targetPanel.worldCorners[0].y,
            z = m_targetPanel.worldCorners[2].x,
            w = m_targetPanel.worldCorners[2].y
        };
        return area;
    }

    private void Clip()
    {
        Vector4 area = CalcClipArea();
        var renders = GetComponentsInChildren<MeshRenderer>();
        foreach (var render in renders)
        {
            // Each child renderer gets its own material instance.
            var material = render.material;
            material.SetVector("_Area", area);
        }
    }

    void OnDestroy()
    {
        CancelInvoke("Clip");
    }
}
