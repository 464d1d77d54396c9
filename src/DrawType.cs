/// <summary>
/// Internal draw kinds with explicit values 2, 4, 5 and 6; no member is 0.
/// </summary>
internal enum DrawType
{
    Diamond = 2,
    Contract = 4,
    VIP = 5,
    Luck = 6
}
