/*
 * Gives myclass its public IDisposable entry point, which passes cleanup to a Dispose(bool)
 * overload, and declares error, flag and status enums plus two structs pairing a size with bytes.
 */
using System;
using LogStuff;

namespace testbug
{
    internal partial class myclass : IDisposable
    {
        public void Dispose()
        {
            Dispose(true);
            // Tells the runtime not to finalize this object, since cleanup has just run.
            GC.SuppressFinalize(this);
        }
    }

    public class myclass2
    {
        public enum Error : uint
        {
            NoError = 0, Error1 = 1, Error2 = 2, Error3 = 3, Error4 = 4, Error5 = 5, Error10 = 10
        }
        [Flags]
        public enum MyFlag
        {
            None = 0,
            One = 1,
            Two = 2,
            Three = 4,
            Four = 8,
            Five = 16,
            reserved32 = 17,
            reserved64 = 18,
            Six = 128
        }
        public enum Status
        {
            /// <summary>
            /// Status1 to Status5 take the implicit values 1 to 5, and Status8000 is 32768.
            /// </summary>
            StatusOK = 0, Status1, Status2, Status3, Status4, Status5, Status8000 = 32768

        }
    }

    public struct Mystruct1
    {
        public int size;
        public byte[] data;
    }

    public struct Mystruct2
    {
        public int size;
        public ushort opcode;
        public byte[] data;
    }
}
