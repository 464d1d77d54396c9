/*
 * Carries per-member metadata: an example string, an inline flag, a LanguageType mask and a note.
 * Read copies these four values by reflection from another object with public fields of the same
 * names. The constructor's defaults are empty strings, not inline, and LanguageType.All.
 */
using System;
using System.Reflection;

public class MLAttribute : Attribute {
    public string Example;
    public bool Inline;
    public LanguageType Languages;
    public string Note;

    public MLAttribute() {
        Note = string.Empty;
        Inline = false;
        Languages = LanguageType.All;
        Example = string.Empty;
    }

    /// <summary>
    /// Each field is looked up by name on the given type. If that type lacks a field, GetField
    /// returns null and the GetValue call throws. A field of another type makes the cast throw.
    /// </summary>
    public void Read(Type type, object attribute) {
        FieldInfo fieldNote = type.GetField("Note");
        this.Note = (string)fieldNote.GetValue(attribute);
            FieldInfo fieldInline = type.GetField("Inline");
        this.Inline = (bool)fieldInline.GetValue(attribute);
            FieldInfo fieldLanguages = type.GetField("Languages");
        this.Languages = (LanguageType)fieldLanguages.GetValue(attribute);
            FieldInfo fieldExample = type.GetField("Example");
        this.Example = (string)fieldExample.GetValue(attribute);
    }
}
