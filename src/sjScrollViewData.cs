/// <summary>
/// Holds up to five untyped parameters for one list entry, later handed in order to an item's
/// UpdateUI. Reset overwrites them so the data manager can refill an existing object instead of
/// allocating a new one.
/// </summary>
public class sjScrollViewData
{
    protected object Param1_;
    protected object Param2_;
    protected object Param3_;
    protected object Param4_;
    protected object Param5_;

    public sjScrollViewData(object param1 = null, object param2 = null, object param3 = null, object param4 = null, object param5 = null)
    {
        Param1_ = param1;
        Param2_ = param2;
        Param3_ = param3;
        Param4_ = param4;
        Param5_ = param5;
    }

    /// <summary>
    /// All five are replaced, so omitted parameters become the nulls passed in.
    /// </summary>
    public void Reset(object param1, object param2, object param3, object param4, object param5)
    {
        Param1_ = param1;
        Param2_ = param2;
        Param3_ = param3;
        Param4_ = param4;
        Param5_ = param5;
    }
    public object GetParam1()
    {
        return Param1_;
    }

    public object GetParam2()
    {
        return Param2_;
    }

    public object GetParam3()
    {
        return Param3_;
    }

    public object GetParam4()
    {
        return Param4_;
    }

    public object GetParam5()
    {
        return Param5_;
    }
}
