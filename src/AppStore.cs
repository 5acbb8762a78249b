/// <summary>
/// Holds five store product identifier strings as public static fields, which any code can read or
/// reassign at runtime.
/// </summary>
public class AppStore 
{
    public static string GEM_PRODUCT_ID_1 = "com.torsatec.blokus.gem_1";
    public static string GEM_PRODUCT_ID_2 = "com.torsatec.blokus.gem_2";
    public static string GEM_PRODUCT_ID_3 = "com.torsatec.blokus.gem_3";
    public static string GEM_PRODUCT_ID_4 = "com.torsatec.blokus.gem_4";
    public static string GEM_PRODUCT_ID_5 = "com.torsatec.blokus.gem_5";
}
