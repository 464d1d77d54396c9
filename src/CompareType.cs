/// <summary>
/// Sort kinds start at 1, so the default value 0 matches no member.
/// </summary>
public enum CompareType
{
    LevelDesc = 1,
    Name = 2,
    Position = 3,
    StarSign = 4,
    GradeDesc = 5,
    GradeAsc = 6,
    CardIdAsc = 7,
    UserCardIdAsc = 8
}
