/*
 * Creates one persistent object carrying an AudioListener and copies a chosen transform's position
 * to it each frame, so the listener follows that transform without being parented to it; Get stays
 * null until Create runs.
 */
using UnityEngine;

[AddComponentMenu("Game/Core/AudioListenerObject")]
public class AudioListenerObject : MonoBehaviour
{
    private static AudioListenerObject m_share;
    public static AudioListenerObject Get { get { return m_share; } }

    Transform m_transform { get; set; }

    private Transform m_parent;
    public Transform myparent { get { return m_parent; } }

    public static AudioListenerObject Create()
    {
        if (m_share != null) return m_share;

        GameObject result = new GameObject("AudioListenerObject");
        result.AddComponent<AudioListener>();
        m_share = result.AddComponent<AudioListenerObject>();
        m_share.m_transform = result.transform;
        GameObject.DontDestroyOnLoad(result);

        return m_share;
    }

    public void SetParent(Transform parent)
    {
        m_parent = parent;
    }

    void Update()
    {
        if (m_parent == null) return;

        // Only position is copied, not rotation; once the parent is destroyed it compares equal to
        // null and following stops.
        m_transform.position = m_parent.position;
    }
}
