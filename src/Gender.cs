/// <summary>
/// Gender values: UNKNOW 0, the default, MALE 1, FEMALE 2.
/// </summary>
public enum Gender
{
    UNKNOW,
    MALE,
    FEMALE
}
