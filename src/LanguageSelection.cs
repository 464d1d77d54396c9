/*
 * Fills the attached popup list with Localization's known languages, selects the current language,
 * and writes every later choice back to Localization.language.
 */
using UnityEngine;

/// <summary>
/// Language selection screen.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Language Selection")]
[RequireComponent(typeof(UIPopupList))]
public class LanguageSelection : MonoBehaviour
{
    private UIPopupList mList;

    private void Start()
    {
        mList = GetComponent<UIPopupList>();

        if (Localization.knownLanguages != null)
        {
            mList.items.Clear();

            for (int i = 0, imax = Localization.knownLanguages.Length; i < imax; ++i)
            {
                mList.items.Add(Localization.knownLanguages[i]);
            }

            mList.value = Localization.language;
        }

        // OnChange reads UIPopupList.current, the list that raised the event, not mList.
        EventDelegate.Add(mList.onChange, OnChange);
    }

    private void OnChange()
    {
        Localization.language = UIPopupList.current.value;
    }
}
