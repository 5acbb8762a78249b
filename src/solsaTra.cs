/// <summary>
/// The AI's random choices; the same draw as sjUtility.RandGet.
/// </summary>
public static class solsaTra
{
    public static int RandGet(uint max)
    {
        return sjUtility.RandGet(max);
    }
}
