/*
 * Units run from Days at 0 to Ticks at 5; MinMax is 15, outside that run.
 */
namespace ProtoBuf {
    internal enum TimeSpanScale
    {
        Days = 0,
        Hours = 1,
        Minutes = 2,
        Seconds = 3,
        Milliseconds = 4,
        Ticks = 5,
        MinMax = 15,
    }
}
