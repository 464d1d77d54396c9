/*
 * Tags a GameObject with a guide type. Get returns the existing component or adds one set to
 * GuideType.Null, so repeated calls do not add a second component.
 */
using UnityEngine;

public class GuidClickEvent : MonoBehaviour
{
    public GuideType GuideType;

    public static GuidClickEvent Get(GameObject go)
    {
        GuidClickEvent guidClickEvent = go.GetComponent<GuidClickEvent>();
        if (guidClickEvent == null)
        {
            guidClickEvent = go.AddComponent<GuidClickEvent>();
            guidClickEvent.GuideType = global::GuideType.Null;
        }
        return guidClickEvent;
    }
}
