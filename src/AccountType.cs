/// <summary>
/// Account kinds numbered 0 to 5, then TYPE1 to TYPE10 as 11 to 20, leaving 6 to 10 unused.
/// </summary>
public enum AccountType
{
    ANONYMOUS,
    REGISTERED,
    SINA_WEIBO,
    QQ = 3,
    QQ_WEIBO = 4,
    ND91 = 5,
    TYPE1 = 11,
    TYPE2 = 12,
    TYPE3 = 13,
    TYPE4 = 14,
    TYPE5 = 15,
    TYPE6 = 16,
    TYPE7 = 17,
    TYPE8 = 18,
    TYPE9 = 19,
    TYPE10 = 20
}
