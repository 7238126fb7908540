using System;
using System.Linq;
using System.Windows.Forms;

/// <summary>
/// this class reproduces the log file class with random values
/// </summary>
namespace LogStuff
{
    public class LogColumnTest
    {
        public string dataname;
        public double[] data;
    }



    public class LogFileTest
    {
        public LogColumnTest logTime;    // the very important time column...must be double time
        public int numRecords;             //# of datarecords to write
        public LogColumnTest[] logDatas; //array of remaining (non time) log collumns

        public int numValues;         //# of columns remaining (datalogs+1) for Time Log  



        /// <summary>
        /// rowcount and colcount must both be at least 1, or an array size goes negative and
        /// throws. For example, rowcount 11 and colcount 4 give 10 records and 3 data columns plus
        /// time.
        /// </summary>
        public void fillrandom(int rowcount, int colcount)
        {/// <summary>
         /// Creates array of log data for testing
         ///**************************************
         ///                   col 0  col 1  col 2 ... col n
         ///                 time1    d11    d12 ...   d1n
         ///      rows       time2    d21    d22 ...   d2n
         ///                 timen    dn1    dn2 ...   dnn
         /// time is obtained from logtime column data 
         /// dnn is obtained from the logData columns data 
         /// row count = numRecords + 1
         /// col count = numValues
         /// </summary>

            Random random = new Random();

            numValues = colcount;           // including the TimeLog
            numRecords = rowcount - 1;


            logDatas = new LogColumnTest[numValues - 1];
            for(int j = 0; j < numValues - 1; j++) 
            {
                logDatas[j] = new LogColumnTest();
                logDatas[j].data = new double[numRecords];
            }

            // An existing logTime object is reused, so its dataname is kept and only its data
            // array is replaced.
            if (logTime == null)
                logTime = new LogColumnTest();
            logTime.data = new double[numRecords];
            double timevalue = 0;


            for (int k = 0; k < numRecords; k++)
            {

                for (int columns = 0; columns < numValues; columns++)
                {
                    if (columns == 0)
                        logTime.data[k] = timevalue += (random.Next(900000, 1500000)) / 100000.0;
                    else
                        logDatas[columns - 1].data[k] = random.Next(4000, 16000) / 1000.0;
                    continue;
                }
            }
        }

    }
}
