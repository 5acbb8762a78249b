/// <summary>
/// Seven consecutive values, from SKILL at 0 to STAGE at 6.
/// </summary>
public enum TIPTYPE
{
    SKILL = 0,
    STATUS = 1,
    DEALSTATUS = 2,
    PERSONAGE = 3,
    HERO = 4,
    PROFIT = 5,
    STAGE = 6
}
