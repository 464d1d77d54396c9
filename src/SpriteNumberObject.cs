using UnityEngine;

/// <summary>
/// A floating battle text: a status sprite (immune, dodge, absorbed...) or a number (damage, cure)
/// shown at a world position on the life-bar panel, facing the camera. It rises a little and is
/// removed after its life time; the visual sits on panelobj.
/// </summary>
public class SpriteNumberObject : MonoBehaviour
{
    private const float RiseSpeed = 0.8f;

    public GameObject panelobj;
    private float mLife;

    public static SpriteNumberObject CreateForSprite(GameObject panel, string spriteName, Vector3 pos, Vector3 euler, float life = 1.5f)
    {
        SpriteNumberObject sp = CreateForSpriteWithoutAutoDestroy(panel, spriteName, pos, euler, life);
        if (sp != null)
        {
            sp.mLife = life;
        }
        return sp;
    }

    /// <summary>
    /// The same text, kept until its owner removes it (FXFactory queues and reveals buff texts).
    /// </summary>
    public static SpriteNumberObject CreateForSpriteWithoutAutoDestroy(GameObject panel, string spriteName, Vector3 pos, Vector3 euler, float life)
    {
        if (panel == null || string.IsNullOrEmpty(spriteName))
        {
            return null;
        }
        SpriteNumberObject sp = Create(panel, "sprite." + spriteName, pos, euler);
        UISprite sprite = sp.panelobj.AddComponent<UISprite>();
        sprite.spriteName = spriteName;
        sprite.MakePixelPerfect();
        sp.mLife = -1f;
        return sp;
    }

    /// <summary>
    /// A number from one of the number prefabs (shuzi_hero, shuzi_enemy, shuzi_baoji,
    /// uistatus_number_cure): negative for damage, positive with a plus for cure.
    /// </summary>
    public static SpriteNumberObject CreateLableNumber(string prefab, int number, Vector3 pos, Vector3 euler, float life)
    {
        GameObject panel = BattleManager.share != null ? BattleManager.share.uiLifeBarPanel : null;
        if (panel == null || string.IsNullOrEmpty(prefab))
        {
            return null;
        }
        SpriteNumberObject sp = Create(panel, "number." + prefab, pos, euler);
        GameObject res = ResManager.LoadNGUIRes(prefab);
        if (res != null)
        {
            GameObject.Destroy(sp.panelobj);
            sp.panelobj = NGUITools.AddChild(sp.gameObject, res);
        }
        UILabel label = sp.panelobj.GetComponentInChildren<UILabel>();
        if (label == null)
        {
            label = sp.panelobj.AddComponent<UILabel>();
        }
        label.text = number > 0 ? "+" + number : number.ToString();
        sp.mLife = life;
        return sp;
    }

    private static SpriteNumberObject Create(GameObject panel, string name, Vector3 pos, Vector3 euler)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = panel.transform;
        go.layer = panel.layer;
        go.transform.position = pos;
        go.transform.eulerAngles = euler;
        go.transform.localScale = Vector3.one * 0.01f;
        SpriteNumberObject sp = go.AddComponent<SpriteNumberObject>();
        sp.panelobj = new GameObject("panel");
        sp.panelobj.layer = panel.layer;
        sp.panelobj.transform.parent = go.transform;
        sp.panelobj.transform.localPosition = Vector3.zero;
        sp.panelobj.transform.localRotation = Quaternion.identity;
        sp.panelobj.transform.localScale = Vector3.one;
        return sp;
    }

    void Update()
    {
        if (mLife < 0f)
        {
            return;
        }
        transform.position += Vector3.up * RiseSpeed * Time.deltaTime;
        mLife -= Time.deltaTime;
        if (mLife <= 0f)
        {
            Destroy(gameObject);
        }
    }
}
