using System;
using System.Windows.Forms;
using LogStuff;

namespace testbug
{
    /// <summary>
    /// pub
    /// </summary>
    public struct Mystruct1
    {
        public int size;
        public byte[] data;
    }

    /// <summary>
    /// pub
    /// </summary>
    public struct Mystruct2
    {
        public int size;
        public UInt16 opcode;
        public byte[] data;
    }

    /// <summary>
    /// priv
    /// </summary>
    class myclass : IDisposable
    {

        /// <summary>
        /// Public IDispose
        /// </summary>
        public void Dispose()
        {
            // Disposing is true here, and GC.SuppressFinalize means no finalizer pass runs for
            // this object afterwards.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Protected IDispose
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // No resources are released yet, so both paths do nothing.
            if (disposing)
            {
            }
        }

        /// <summary>
        /// Public method
        /// </summary>
        public byte mypubmethod(UInt16 cmd, byte[] data, out byte[] result, int timeout = 3000)
        {
            // The result is always two zero bytes, whatever cmd, data or timeout hold.
            result = new byte[0 + 2];

            // Status is always zero for every input.
            return 0;
        }
    }
}
