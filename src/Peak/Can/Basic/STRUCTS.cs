/*
 * These are the frame and timestamp layouts marshaled to the PCAN-Basic driver.
 */
using System.Runtime.InteropServices;

namespace Peak.Can.Basic {
    public struct TPCANMsg {
        public uint ID;
        [MarshalAs(UnmanagedType.U1)]
        public TPCANMessageType MSGTYPE;
        public byte LEN;
        /// <summary>
        /// SizeConst fixes eight native data bytes, whatever LEN holds.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] DATA;
    }
    public struct TPCANTimestamp {
        public uint millis;
        public ushort millis_overflow;
        public ushort micros;
    }
}
