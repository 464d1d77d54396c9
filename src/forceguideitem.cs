/// <summary>
/// Pairs a guide group id with an entry value.
/// </summary>
public class forceguideitem
{
    public int groupid;
    public int entry;
}
