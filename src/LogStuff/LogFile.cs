/*
 * Holds a log as a time column plus data columns, with record and value counts. fillrandom fills a
 * LogFileTest, then copies its counts and array references.
 */
using System.Reflection;

namespace LogStuff
{
    [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "mutation")]
    [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "strings")]

    public class LogFile
    {
        public LogColumn logTime;
        public int numRecords;
        public LogColumn[] logDatas;
        public int numValues;
        public void fillrandom(int rowcount, int colcount)
        {
            LogFileTest test = new LogFileTest();
            test.fillrandom(rowcount, colcount);
            numValues = test.numValues;
            numRecords = test.numRecords;
            // Reuses an existing time column object and replaces only its data.
            if (logTime == null)
                logTime = new LogColumn();
            logTime.data = test.logTime.data;
            // Sized numValues - 1: with numValues 5 there are 4 data columns beside logTime. New
            // columns get no dataname.
            logDatas = new LogColumn[numValues - 1];
            for (int j = 0; j < numValues - 1; j++)
                logDatas[j] = new LogColumn { data = test.logDatas[j].data };
        }
    }
}
