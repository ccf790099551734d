// Stand-in for BtLib, the managed wrapper of the native Btrieve record manager, which no registry
// serves and which needs the Btrieve engine installed. It holds the operation names and the BtrCall
// overloads that the callers use. There is no engine here, so every call returns
// Native.RecordManagerInactive and leaves the buffers untouched.
using System;

namespace BtLib
{
    /// <summary>
    /// The Btrieve operations the callers ask for; several are named in both the long and the short style.
    /// </summary>
    public enum Operation : short
    {
        B_OPEN_FILE, Open = B_OPEN_FILE, OPEN = B_OPEN_FILE,
        B_CLOSE_FILE, Close = B_CLOSE_FILE, CLOSE = B_CLOSE_FILE,
        B_INSERT,
        B_UPDATE,
        B_GET_EQUAL, Equal = B_GET_EQUAL,
        B_GET_NEXT, Next = B_GET_NEXT, GetNext = B_GET_NEXT, GET_NEXT = B_GET_NEXT,
        B_GET_PREVIOUS, Previous = B_GET_PREVIOUS,
        B_GET_GREATER_OR_EQUAL, GetGreaterOrEqual = B_GET_GREATER_OR_EQUAL,
        B_GET_LESS_OR_EQUAL, GetLessOrEqual = B_GET_LESS_OR_EQUAL,
        B_GET_FIRST, First = B_GET_FIRST, GetFirst = B_GET_FIRST, GET = B_GET_FIRST, GET_FIRST = B_GET_FIRST,
        B_STAT_FILE, Stat = B_STAT_FILE,
        B_BEGIN_TRANSACTION,
        B_END_TRANSACTION,
        B_ABORT_TRANSACTION,
        B_GET_POSITION,
        B_GET_DIRECT,
        B_STEP_NEXT, StepNext = B_STEP_NEXT,
        B_STEP_FIRST, StepFirst = B_STEP_FIRST,
        B_GET_PERCENTAGE_KEY,
        B_GET_POSITION_BY_PERCENTAGE,
        B_GET_NEXT_KEY,
        B_GET_GREATER_OR_EQUAL_KEY,
        B_GET_FIRST_KEY,
        B_GET_DIRECT_KEY
    }

    public static class Native
    {
        /// <summary>
        /// The status the calls return: the record manager is not running.
        /// </summary>
        public const short RecordManagerInactive = 20;

        public static short BtrCall(Operation operation, byte[] positionBlock, byte[] dataBuffer, ref ushort dataLength, byte[] keyBuffer, short keyLength, short keyNumber)
        {
            return RecordManagerInactive;
        }

        public static short BtrCall(Operation operation, byte[] positionBlock, IntPtr dataBuffer, ref ushort dataLength, byte[] keyBuffer, short keyLength, short keyNumber)
        {
            return RecordManagerInactive;
        }

        public static short BtrCall(Operation operation, byte[] positionBlock, byte[] dataBuffer, ref ushort dataLength, IntPtr keyBuffer, short keyLength, short keyNumber)
        {
            return RecordManagerInactive;
        }

        public static short BtrCall(Operation operation, byte[] positionBlock, IntPtr dataBuffer, ref ushort dataLength, IntPtr keyBuffer, short keyLength, short keyNumber)
        {
            return RecordManagerInactive;
        }
    }
}
