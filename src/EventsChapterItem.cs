/*
 * Get finds or adds the row component, and Init stores the chapter and callback, names the row and
 * hooks its click. A click then passes the chapter and its activity stage to the callback.
 */
using System;
using UnityEngine;

/// <summary>
/// One chapter row of the event stories list: the chapter's name and picture; clicking it shows
/// the chapter's stages.
/// </summary>
public class EventsChapterItem : MonoBehaviour
{
    private ChapterInfo mChapter;
    private Action<ChapterInfo, Card2pb.Activitystage> mOnSelect;

    public static EventsChapterItem Get(GameObject go)
    {
        EventsChapterItem item = go.GetComponent<EventsChapterItem>();
        if (item == null)
        {
            item = go.AddComponent<EventsChapterItem>();
        }
        return item;
    }

    public void Init(ChapterInfo chapter, Action<ChapterInfo, Card2pb.Activitystage> onSelect)
    {
        mChapter = chapter;
        mOnSelect = onSelect;
        Transform name = transform.Find("label_name");
        UILabel label = name != null ? name.GetComponent<UILabel>() : null;
        if (label != null)
        {
            label.text = chapter.StoryChapter.name();
        }
        GenericHelper.NGUIOnClickSound(gameObject, OnClick);
    }

    private void OnClick(GameObject go)
    {
        if (mOnSelect != null)
        {
            // The stage is looked up by chapter id at click time rather than in Init, so it
            // reflects the runtime data current at that moment.
            mOnSelect(mChapter, GameRuntimeData.FindActivitystage(mChapter.StoryChapter.id));
        }
    }
}
