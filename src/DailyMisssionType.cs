/// <summary>
/// Daily mission kinds start at month 8, run implicitly to permanent 13, then night jumps to 38.
/// </summary>
public enum DailyMisssionType
{
    month = 8,
    SweepVoucher,
    lunch,
    dinner,
    VIP,
    permanent,
    night = 38
}
