using UnityEngine;

/// <summary>
/// Runtime side of a Weather marker: whether it is the effect a zone asks for (by name), and
/// switching it on (moved under the scene root) or off.
/// </summary>
public class WeatherImpl : MonoBehaviour
{
    public static WeatherImpl Get(GameObject go)
    {
        WeatherImpl impl = go.GetComponent<WeatherImpl>();
        if (impl == null)
        {
            impl = go.AddComponent<WeatherImpl>();
        }
        return impl;
    }

    public bool IsTarget(string sceneEffect)
    {
        return !string.IsNullOrEmpty(sceneEffect) && string.Equals(sceneEffect.Trim(), gameObject.name, System.StringComparison.OrdinalIgnoreCase);
    }

    public void SetIt(bool on, Transform root)
    {
        if (on && root != null)
        {
            transform.parent = root;
        }
        gameObject.SetActive(on);
    }
}
