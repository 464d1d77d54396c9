using UnityEngine;

/// <summary>
/// A menu button of the main and character menus: its click handler (with a click sound), the red
/// new-mark (child bg01) and the lock mark (child sprite_lock).
/// </summary>
public class MenuButton : MonoBehaviour
{
    public static MenuButton Get(GameObject go)
    {
        MenuButton button = go.GetComponent<MenuButton>();
        if (button == null)
        {
            button = go.AddComponent<MenuButton>();
        }
        return button;
    }

    public void SetOnClick(UIEventListener.VoidDelegate onClick, string sound = "")
    {
        GenericHelper.NGUIOnClickSound(gameObject, onClick, sound);
    }

    public void SetNewMark(bool bnew)
    {
        SetChild("bg01", bnew);
    }

    public void SetLockMark(bool isLock)
    {
        SetChild("sprite_lock", isLock);
    }

    public void SetActive(bool active)
    {
        gameObject.SetActive(active);
    }

    private void SetChild(string name, bool active)
    {
        Transform t = transform.Find(name);
        if (t != null)
        {
            t.gameObject.SetActive(active);
        }
    }
}
