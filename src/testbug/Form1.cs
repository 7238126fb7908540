/*
 * myclass.mypubmethod fills a request struct with the command and data length, takes an exclusive
 * lock on the instance for at most 3000 ms, and copies the reply past an 8-byte header into the
 * out array. Failures return MyEnums.Error values cast to byte, and success returns 0.
 */
using static myenums.MyEnums;

namespace testbug
{
    public class Form1 : Form
    {
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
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
        public UInt16 opcode;
        public byte[] data;
    }

    internal class myclass : IDisposable
    {
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Dispose managed state (managed objects).
            }
        }

        public byte mypubmethod(UInt16 cmd, byte[] data, out byte[] result, int timeout = 3000)
        {
            // result gets an empty array first, so every return path, including the lock timeout,
            // leaves the out parameter assigned.
            result = new byte[0];

            Mystruct2 buffer = new();
            buffer.opcode = cmd;
            if (data != null)
                buffer.size = data.Length;
            else
                buffer.size = 0;

            byte[]? reply = null;

            //Check for async overlap. Only 1 async communication allowed
            if (!Monitor.TryEnter(this, 3000))
                return (byte)Error.Error1;

            try
            {
                if (reply == null || reply.Length < 8)
                    return (byte)Error.Error3;

                // The bytes after the 8-byte header are copied, so a 12-byte reply yields a 4-byte
                // result.
                result = new Byte[reply.Length - 8];
                Array.Copy(reply, 8, result, 0, reply.Length - 8);
            }
            finally
            {
                Monitor.Exit(this);
            }
            return 0;
        }
    }
}
