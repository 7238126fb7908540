/*
 * Groups a time column, further columns and two integer counts as public fields.
 */
namespace LogStuff
{
    public class LogFileTest
    {
        public LogColumnTest logTime;
        public int numRecords;
        public LogColumnTest[] logDatas;
        public int numValues;

    }
}
