public partial class StackMachine {
    private sealed partial class ChecksumCalculator {
        public byte ReadByte() {
            // Post-increment reads the byte at bufferLength, then advances that cursor by one.
            return data[bufferLength++];
        }
    }
}
