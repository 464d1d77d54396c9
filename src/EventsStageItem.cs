using UnityEngine;

/// <summary>
/// One stage row of an event story chapter.
/// </summary>
public class EventsStageItem : MonoBehaviour
{
}
