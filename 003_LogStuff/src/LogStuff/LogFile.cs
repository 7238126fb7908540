using System.Reflection;

namespace LogStuff
{
    /// <summary>
    /// Log data kept as named columns, with logTime as the time column and numRecords and numValues
    /// as plain counts set apart from the arrays.
    /// </summary>
    [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "mutation")]
    [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "strings")]

    public class LogFile
    {
        public LogColumn logTime;
        public int numRecords;
        public LogColumn[] logDatas;
        public int numValues;
        /// <summary>
        /// The body is empty, so a call leaves every field as it was.
        /// </summary>
        public void fillrandom(int rowcount, int colcount)
        {
        }
    }
}
