/// <summary>
/// Dialog kinds Icon, Model, Text as 0 to 2; Max equals 3, their count.
/// </summary>
public enum DialogType
{
    Icon,
    Model,
    Text,
    Max
}
