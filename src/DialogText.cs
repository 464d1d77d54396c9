/*
 * Text-only dialog: SetContent hands just the text and continue callback to the typewriter.
 */
using System;
using UnityEngine;

public class DialogText : DialogBase
{
    public override void SetContent(string name, string modelName, DialogPosition position, string text, Action nextAction, string face)
    {
        typewritter.Append(text, nextAction);
    }
}
