/// <summary>
/// Plain data holders: DataRow pairs a label with a series of doubles, Launcher nests three enums,
/// and DelegateTable holds a shared object array that callers cast by index.
/// </summary>
public class DataRow
{
    public string Label;
    public double[] Values;
    public DataRow()
    {
    }
}

public class Launcher
{
    public Launcher()
    {
    }

    public enum Level : uint
    {
        Level0 = 0x00,
        Level1 = 0x01,
        Level2 = 0x02,
        Level3 = 0x03,
        Level4 = 0x04,
        Level5 = 0x05,
        Level10 = 0x0A
    }
    [System.Flags]
    public enum Options : int
    {
        None = 0,
        Option1 = 1,
        Option2 = 2,
        Option4 = 4,
        Option8 = 8,
        Option16 = 16,
        /// <summary>
        /// Option17 is 16|1 and Option18 is 16|2, so both also contain the Option16 bit.
        /// </summary>
        Option17 = 17,
        Option18 = 18,
        Option128 = 128
    }
    public enum Stage : int
    {
        Idle = 0,
        Start = 1,
        Running = 2,
        Paused = 3,
        Stopping = 4,
        Stopped = 5,
        Failed = 32768
    }
}

public static class DelegateTable
{
    public static object[] Handlers;
}
