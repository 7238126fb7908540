/*
 * Holds one named column of double values in two public fields.
 */
namespace LogStuff
{
    public class LogColumnTest
    {
        public string dataname;
        public double[] data;
    }

}
