/*
 * These are the PCAN-Basic enums for bit timing, hardware type and frame kind, with values fixed
 * to match the native driver.
 */
using System;

namespace Peak.Can.Basic {
    /// <summary>
    /// The values are bit-timing codes, not rates; for example, 500 kbit/s is 0x001C.
    /// </summary>
    public enum TPCANBaudrate : ushort {
        PCAN_BAUD_1M = 0x0014,
        PCAN_BAUD_500K = 0x001C,
        PCAN_BAUD_250K = 0x011C,
        PCAN_BAUD_125K = 0x031C,
        PCAN_BAUD_100K = 0x432F,
        PCAN_BAUD_50K = 0x472F,
        PCAN_BAUD_20K = 0x532F,
        PCAN_BAUD_10K = 0x672F,
        PCAN_BAUD_5K = 0x7F7F
    }
    public enum TPCANDevice : byte {
        PCAN_NONE = 0x00,
        PCAN_PEAKCAN = 0x01,
        PCAN_ISA = 0x02,
        PCAN_DNG = 0x03,
        PCAN_PCI = 0x04,
        PCAN_USB = 0x05,
        PCAN_PCC = 0x06
    }
    [Flags]
    public enum TPCANMessageType : byte {
        /// <summary>
        /// STANDARD is 0, so HasFlag(PCAN_MESSAGE_STANDARD) is true for every value, and an
        /// extended frame is told apart only by bit 0x02.
        /// </summary>
        PCAN_MESSAGE_STANDARD = 0x00,
        PCAN_MESSAGE_RTR = 0x01,
        PCAN_MESSAGE_EXTENDED = 0x02,
        PCAN_MESSAGE_STATUS = 0x80
    }
    public enum TPCANMode : byte {
        PCAN_MODE_STANDARD = 0x00,
        PCAN_MODE_EXTENDED = 0x02
    }
    public enum TPCANType : byte {
        PCAN_TYPE_ISA = 0x01,
        PCAN_TYPE_ISA_SJA = 0x09,
        PCAN_TYPE_ISA_PHYTEC = 0x04,
        PCAN_TYPE_DNG = 0x02,
        PCAN_TYPE_DNG_EPP = 0x03,
        PCAN_TYPE_DNG_SJA = 0x05,
        PCAN_TYPE_DNG_SJA_EPP = 0x06
    }
}
