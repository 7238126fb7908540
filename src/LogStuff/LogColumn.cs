/*
 * Holds one named log column, with its values kept as a public double array.
 */
using System.Reflection;

namespace LogStuff
{
    [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "mutation")]
    [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "strings")]

    public class LogColumn
    {
        public string dataname;
        public double[] data;
    }
}
