/*
 * Defines error codes, status values and bit flags twice: once nested in MyEnums and again at
 * namespace level with a b prefix. Several Status values are computed from MyFlag members. The
 * namespace-level bStatus also draws on the nested MyFlag through the using static import.
 */
namespace myenums
{
    using static myenums.MyEnums;
    /// <summary>
    /// deliberately duplicated to check enum issues
    /// </summary>
    public class MyEnums
    {
        public enum Error : System.UInt32
        {
            NoError = 0,
            Error1 = 1,
            Error2 = 2,
            Error3 = 3,
            Error4 = 4,
            Error5 = 5,
            Error10 = 10
        }

        public enum Status
        {
            StatusOK = (int)MyFlag.None,
            Status1 = (int)MyFlag.One,
            Status2 = (int)MyFlag.Two,
            Status3 = 3,
            Status4 = 4,
            Status5 = 5,
            /// <summary>
            /// (int)MyFlag.Six is 128, so 128 * 256 gives 32768, hex 8000.
            /// </summary>
            Status8000 = (int)MyFlag.Six*256
        }

        [System.Flags]
        public enum MyFlag
        {
            None = 0b0,
            One = 0b1,
            Two = 0b10,
            Three = 0b100,
            Four = 0b1000,
            Five = 0b10000,
            /// <summary>
            /// One | Five combines bits 1 and 16, giving 17.
            /// </summary>
            reserved32 = One | Five,
            /// <summary>
            /// Two | Five gives 18.
            /// </summary>
            reserved64 = Two | Five,
            Six = 0b10000000
        }
    }

    // the same enums declared directly in the namespace
    public enum bError: System.UInt32
    {
        bNoError = 0, 
        bError1 = 1, 
        bError2 = 2, 
        bError3 = 3, 
        bError4 = 4, 
        bError5 = 5, 
        bError10 = 10,
    }

    public enum bStatus
    {
        /// <summary>
        /// This resolves to the nested MyFlag, not bMyFlag, through the using static import.
        /// </summary>
        bStatusOK = (int)MyFlag.None,
        bStatus1 = (int)MyFlag.One,
        bStatus2 = (int)MyFlag.Two,
        bStatus3 = 3,
        bStatus4 = 4,
        bStatus5 = 5,
        bStatus8000 = (int)MyFlag.Six * 256
    }

    [System.Flags]
    public enum bMyFlag
    {
        bNone = 0,
        bOne = 1,
        bTwo = 2,
        bThree = 4,
        bFour = 8,
        bFive = 16,
        breserved32 = bOne | bFive,
        breserved64 = bTwo | bFive,
        bSix = 128,
    }
}
