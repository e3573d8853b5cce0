using System;
using System.Text;
using Peak.Can.Basic;
using TPCANHandle = System.Byte;
using TPCANHwType = System.Byte;
using TPCANMode = System.Byte;
using TPCANBaudrate = System.UInt16;

namespace SelveTec
{
    /// <summary>
    /// Builds the command frames for each module and polls the adapter for replies. Every builder
    /// allocates a new frame and sets the ID, LEN and type itself, so frames never share a DATA
    /// array.
    /// </summary>
    public class CANMessages
    {
        // **************************************************************************//

        // Local Reference to main program, needed for a few delegate calls
        private SelrovelMainForm vMainFrm;

        // Instance variables for pre-defined CAN Command messages
        private string canBootRequestString = "BOOTRQST";
        private string canCalibrateRequestString = "CALIBRAT";
        private string canPresetResetString = "  CLEAR ";
        private string canHaltMCTrafficString = "STOP    ";
        private string canHaltICMTrafficString = " STOP   ";
        private string canStartMCTrafficString = "START   ";
        private string canStartICMTrafficString = " START  ";
        private byte[] fuelGaugepresetCmd = { 0xa0 };
        private byte[] batplenumfantestCmd = { 0xb0, 0x80 };
        private byte[] chargercountersresetCmd = { 0xc0, 0x70 };
        private byte[] chargerFaultCodesResetCmd = { 0xd0, 0x55 };
        private byte[] chargerAHmeterResetCmd = { 0xe0, 0x33 };
        private byte[] chargerCurrentAvgResetCmd = { 0x90, 0x77 };
        private byte[] chargerlifeAveResetCmd = { 0x80, 0x44 };
        private byte[] equalizationChargeCmd = { 0x90, 0x55 };
        private byte[] initLowBatteryVoltageCmd = { 0xe0, 0x88 };
        private byte[] clearEEPROMCmd = { 0x10, 0x99 };
        private byte[] clearExtraChargeFlagCmd = { 0x20, 0x11 };
        private byte[] chargerAHSettingCmd = { 0xab, 0xfc };
        private byte[] chargerPowerSettingCmd = { 0xad, 0xfc };
        private byte[] stopTrafficCmd = { 0x07 };
        private byte[] startTrafficCmd = { 0x08 };
        // ***************************************************************************//

        public CANMessages(SelrovelMainForm frm)
        {
            //We must keep a reference to have function delegate capability
            vMainFrm = frm;
        }

        // Changed 15 August 2008 moved from API prefixed by VX2 to CAN prefix.
        // *************************************************************************//
        // These functions are load commands used to load the datagram into a command container
        // that represents a transmitted message on the CAN bus.

        // 1- Used for the VX2 ICM 8 byte single datagram command
        public TPCANMsg GetVX2ICM8gbyteSingleDataMessage(byte[] msgBuffer)
        {
            // All frames built by this class are 8 bytes long except the MC data transfer start
            // frame.
            TPCANMsg CANMsg = new TPCANMsg();		// Create a TPCANMsg message structure
            CANMsg.DATA = new byte[8];			// Configure the message.
            //Set memory for length of DATA

            // Configure Id.
            CANMsg.ID = (UInt32)0x18D7AAF9;
            CANMsg.LEN = (byte)8;
            CANMsg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;
            // msgBuffer must hold at least 8 bytes, or Buffer.BlockCopy throws. Only the first 8
            // bytes are sent.
            Buffer.BlockCopy(msgBuffer, 0, CANMsg.DATA, 0, 8);
            return CANMsg;
        }

        // 2- Used for the VX2 ICM Boot load mode command
        public TPCANMsg GetVX2ICMBootLoadModeCmd()
        {
            TPCANMsg CANMsg = new TPCANMsg();		// Create a TPCANMsg message structure
            UTF8Encoding MessageBytes = new UTF8Encoding();
            CANMsg.DATA = new byte[8];			// Configure the message.
            //Set memory for length of DATA

            CANMsg.ID = (UInt32)0xEFAAF9;
            CANMsg.LEN = (byte)8;
            CANMsg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;
            // Byte 0 stays zero here, while the ICM stop and start traffic frames use byte 0 for
            // their code.
            CANMsg.DATA[0] = 0;  //First byte of message always zero except for MC controller firmware upload
            CANMsg.DATA[1] = 0x42;
            CANMsg.DATA[2] = 0x4f;
            CANMsg.DATA[3] = 0x4f;
            CANMsg.DATA[4] = 0x54;
            CANMsg.DATA[5] = 0x52;
            CANMsg.DATA[6] = 0x51;
            CANMsg.DATA[7] = 0x53;

            return CANMsg;
        }

        // 3- Used for the VX2 ICM Memory Access request from Charger/ICM
        public TPCANMsg GetVX2ICMMemoryAccessRequestCmd(Int64 addr, int len, int cmd, int space, int user_seed)
        {
            TPCANMsg CANMessageToSend = new TPCANMsg();
            CANMessageToSend.DATA = new byte[8];
            CANMessageToSend.ID = (uint)0x18D9AAF9;
            CANMessageToSend.LEN = (byte)8;
            CANMessageToSend.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;

            // Packs an 11-bit length, the command, a 24-bit address, the space and a 16-bit seed
            // into one 8-byte frame. The low 8 bits of len go into DATA[0].
            CANMessageToSend.DATA[0] = (byte)(len & 0xff);
            // Bit 4 of DATA[1] is always set. cmd is shifted into bits 1..3, so only values 0..7
            // keep it out of the length bits and bit 4.
            CANMessageToSend.DATA[1] = (byte)(0x10 | cmd << 1);
            // Bits 8..10 of len move into bits 5..7 of DATA[1]. For len 677 (0x2A5), DATA[0] is
            // 0xA5 and (0x200 >> 3) adds 0x40. Any length above 2047 loses its higher bits.
            CANMessageToSend.DATA[1] |= (byte)((len & 0x700) >> 3);
            // Only the low 24 bits of addr are sent, little-endian, in DATA[2..4]. Higher bits of
            // the Int64 are dropped.
            CANMessageToSend.DATA[2] = (byte)(addr & 0xff);
            CANMessageToSend.DATA[3] = (byte)((addr & 0xff00) >> 8);
            CANMessageToSend.DATA[4] = (byte)((addr & 0xff0000) >> 16);
            CANMessageToSend.DATA[5] = (byte)(space & 0xff);
            // Only the low 16 bits of user_seed are sent, little-endian.
            CANMessageToSend.DATA[6] = (byte)(user_seed & 0xff);
            CANMessageToSend.DATA[7] = (byte)((user_seed & 0xff00) >> 8);

            return CANMessageToSend;
        }

        // 4- Used for the Charger MemoryTransfer Multi Packet SendDiagnostic Message
        public TPCANMsg GetChargerMultiPacketMemXferRequest(int length)
        {
            TPCANMsg CANMessageToSend = new TPCANMsg();
            CANMessageToSend.DATA = new byte[8];
            //ID for Charger Multipacket Download: 0x18EC4CF9
            CANMessageToSend.ID = (uint)0x18EC4CF9;
            CANMessageToSend.LEN = (byte)8;
            CANMessageToSend.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;

            // This announces a multi-packet transfer. DATA[1..2] carry the total byte count,
            // little-endian, so length must fit in 16 bits.
            CANMessageToSend.DATA[0] = 0x10;                                    //16
            CANMessageToSend.DATA[1] = (byte)(length & 0xff);
            CANMessageToSend.DATA[2] = (byte)((length >> 8) & 0xff);
            // The packet count is rounded up because each sequenced data frame carries 7 payload
            // bytes. For example, 20 bytes gives (20 + 6) / 7 = 3 packets, and 14 bytes gives 2.
            CANMessageToSend.DATA[3] = (byte)((length + 6) / 7);
            CANMessageToSend.DATA[4] = 0xff;                                    //255
            CANMessageToSend.DATA[5] = 0x00;                                    //0
            CANMessageToSend.DATA[6] = 0xd7;                                    //215
            CANMessageToSend.DATA[7] = 0x00;


            return CANMessageToSend;
        }


        public TPCANMsg GetICMMultiPacketMemXferRequest(int length)
        {
            TPCANMsg CANMessageToSend = new TPCANMsg();
            CANMessageToSend.DATA = new byte[8];
            //ID for ICM Multipacket Download: 18ECAAF9
            CANMessageToSend.ID = (uint)0x18ECAAF9;
            CANMessageToSend.LEN = (byte)8;
            CANMessageToSend.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;

            CANMessageToSend.DATA[0] = 0x10;                                    //16
            CANMessageToSend.DATA[1] = (byte)(length & 0xff);
            CANMessageToSend.DATA[2] = (byte)((length >> 8) & 0xff);
            CANMessageToSend.DATA[3] = (byte)((length + 6) / 7);
            CANMessageToSend.DATA[4] = 0xff;                                    //255
            CANMessageToSend.DATA[5] = 0x00;                                    //0
            CANMessageToSend.DATA[6] = 0xd7;                                    //215
            CANMessageToSend.DATA[7] = 0x00;

            return CANMessageToSend;
        }

        // 5- Used for the VX2 ICM Throttle Level Control
        public TPCANMsg GetICMThrottleControl(bool On)
        {
            TPCANMsg CANMsg = new TPCANMsg();
            CANMsg.DATA = new byte[8];
            CANMsg.ID = (UInt32)0xEFAAF9; 
            CANMsg.LEN = (byte)8;
            CANMsg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;
            // DATA[0] carries the on/off code, 0x04 for on and 0x03 for off. The rest of the frame
            // is zero.
            if (On)
                CANMsg.DATA[0] = 0x04;
            else
                CANMsg.DATA[0] = 0x03;
            CANMsg.DATA[1] = 0x00;
            CANMsg.DATA[2] = 0x00;
            CANMsg.DATA[3] = 0x00;
            CANMsg.DATA[4] = 0x00;
            CANMsg.DATA[5] = 0x00;
            CANMsg.DATA[6] = 0x00;
            CANMsg.DATA[7] = 0x00;

            return CANMsg;
        }

        // 6- Used for the VX1 ICM DMFX Simulate Throttle Control
        public TPCANMsg VX1LIGetSimulatedThrottleControl(byte[] msgBuffer)
        {
            TPCANMsg CANMsg = new TPCANMsg();		// Create a TPCANMsg message structure
            CANMsg.DATA = new byte[8];			// Configure the message.
            //Set memory for length of DATA

            // Configure ID
            CANMsg.ID = (UInt32)0xF00300;

            CANMsg.LEN = (byte)8;
            CANMsg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;
            Buffer.BlockCopy(msgBuffer, 0, CANMsg.DATA, 0, 8);
            return CANMsg;
        }

        // 7- Used for the Li ICM MemoryTransfer Multi Packet Send Message
        public TPCANMsg GetLiTiltControllerMultiPacketMemXferRequest(int length)
        {
            TPCANMsg CANMessageToSend = new TPCANMsg();
            CANMessageToSend.DATA = new byte[8];
            //ID for LI ICM Multipacket Download: 18EC27F9
            CANMessageToSend.ID = (uint)0x18EC27F9;
            CANMessageToSend.LEN = (byte)8;
            CANMessageToSend.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;

            CANMessageToSend.DATA[0] = 0x10;                                    //16
            CANMessageToSend.DATA[1] = (byte)(length & 0xff);
            CANMessageToSend.DATA[2] = (byte)((length >> 8) & 0xff);
            CANMessageToSend.DATA[3] = (byte)((length + 6) / 7);
            CANMessageToSend.DATA[4] = 0xff;                                    //255
            CANMessageToSend.DATA[5] = 0x00;                                    //0
            CANMessageToSend.DATA[6] = 0xd7;                                    //215
            CANMessageToSend.DATA[7] = 0x00;

            return CANMessageToSend;
        }

        // *** Production Checkout Commands ***

        // 8- Used for the LiTilt ICM Encoder Check Phases (pre-roll)
        public TPCANMsg GetEncoderCheckPhasesMessage()
        {
            TPCANMsg CANMessageToSend = new TPCANMsg();
            CANMessageToSend.DATA = new byte[8];
            //ID for LI ICM Test for Pitch & Roll - Encoder Checks
            CANMessageToSend.ID = (uint)0x18EF05F9;
            CANMessageToSend.LEN = (byte)8;
            CANMessageToSend.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;

            // The encoder check and encoder calibration frames share the same ID and trailing
            // 0x06. Only DATA[0] tells them apart.
            CANMessageToSend.DATA[0] = 0x01;
            CANMessageToSend.DATA[1] = 0x00;
            CANMessageToSend.DATA[2] = 0x00;
            CANMessageToSend.DATA[3] = 0x00;
            CANMessageToSend.DATA[4] = 0x00;
            CANMessageToSend.DATA[5] = 0x00;
            CANMessageToSend.DATA[6] = 0x00;
            CANMessageToSend.DATA[7] = 0x06;

            return CANMessageToSend;
        }

        // 9- Used for the LiTilt ICM Encoder Calibration Message
        public TPCANMsg GetEncoderCalibrationMessage()
        {
            TPCANMsg CANMessageToSend = new TPCANMsg();
            CANMessageToSend.DATA = new byte[8];
            //ID for LI ICM Test for Pitch & Roll - Encoder Calibration Message & Calibration Done
            CANMessageToSend.ID = (uint)0x18EF05F9;
            CANMessageToSend.LEN = (byte)8;
            CANMessageToSend.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;

            CANMessageToSend.DATA[0] = 0x02;
            CANMessageToSend.DATA[1] = 0x00;
            CANMessageToSend.DATA[2] = 0x00;
            CANMessageToSend.DATA[3] = 0x00;
            CANMessageToSend.DATA[4] = 0x00;
            CANMessageToSend.DATA[5] = 0x00;
            CANMessageToSend.DATA[6] = 0x00;
            CANMessageToSend.DATA[7] = 0x06;

            return CANMessageToSend;
        }

        // 10- Used for the Charger Diagnostic Load
        public TPCANMsg GetCHFEE2StimulusMsg()
        {
            TPCANMsg CANMessageToSend = new TPCANMsg();
            CANMessageToSend.DATA = new byte[8];
            //ID for Charger Stimulus
            CANMessageToSend.ID = (uint)0xFEE24C;
            CANMessageToSend.LEN = (byte)8;
            CANMessageToSend.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;

            CANMessageToSend.DATA[0] = 0x00;
            CANMessageToSend.DATA[1] = 0x00;
            CANMessageToSend.DATA[2] = 0x00;
            CANMessageToSend.DATA[3] = 0x00;
            CANMessageToSend.DATA[4] = 0x00;
            CANMessageToSend.DATA[5] = 0x00;
            CANMessageToSend.DATA[6] = 0x00;
            CANMessageToSend.DATA[7] = 0x00;

            return CANMessageToSend;
        }

        // 11- Used for the MC Diagnostic 2nd Gear Pass Command
        public TPCANMsg GetMCFF05StimulusMsg()
        {
            TPCANMsg CANMessageToSend = new TPCANMsg();
            CANMessageToSend.DATA = new byte[8];
            //ID for MC FF05 Diag Load
            CANMessageToSend.ID = (uint)0xFF0505;
            CANMessageToSend.LEN = (byte)8;
            CANMessageToSend.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;

            CANMessageToSend.DATA[0] = 0x10;
            CANMessageToSend.DATA[1] = 0x00;
            CANMessageToSend.DATA[2] = 0x00;
            CANMessageToSend.DATA[3] = 0x00;
            CANMessageToSend.DATA[4] = 0x00;
            CANMessageToSend.DATA[5] = 0x00;
            CANMessageToSend.DATA[6] = 0x00;
            CANMessageToSend.DATA[7] = 0x00;

            return CANMessageToSend;
        }


        // *************************************************************************//
        // ***************** Uploading support commands. Used for uploading operational executables *****
        // *************************************************************************//

        // 1- Used for the Charger 8byte Sequenced Message for upload
        public TPCANMsg GetCharger8ByteSequencedDataMessage(byte[] msgBuffer, int sequenceIndex, int startIndex, int iTotalLength, out int datapushed)
        {
            TPCANMsg CANMsg = new TPCANMsg();		// Create a TPCANMsg message structure
            CANMsg.DATA = new byte[8];			// Configure the message.
            //Set memory for length of DATA

            // Configure ID
            CANMsg.ID = (UInt32)0x18EB4CF9;

            CANMsg.LEN = (byte)8;
            CANMsg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;
            // Only the low 8 bits of sequenceIndex are sent, so index 256 goes out as 0.
            CANMsg.DATA[0] = (byte)(sequenceIndex);
            // The caller must advance startIndex by datapushed after each frame. startIndex must
            // not exceed iTotalLength, because a negative count makes Buffer.BlockCopy throw.
            int remainderBytes = iTotalLength - startIndex;	// The bytes we will send or part of these bytes
            if (remainderBytes < 7)	// Insure message has remaining data
            {
                // In a final short frame, the bytes after the copied data stay zero because DATA
                // was freshly allocated. With 3 bytes left, DATA[4..7] are 0.
                Buffer.BlockCopy(msgBuffer, startIndex, CANMsg.DATA, 1, remainderBytes);
                datapushed = remainderBytes;	//how much data we copied
            }
            else
            {
                // A full frame carries 7 data bytes after the sequence byte. This matches the
                // divisor of 7 used for the packet count in the multi-packet requests.
                datapushed = 7;
                Buffer.BlockCopy(msgBuffer, startIndex, CANMsg.DATA, 1, 7);
            }
            return CANMsg;
        }

        // 2- Used for the ICM 8byte Sequenced Message for upload
        public TPCANMsg GetICM8ByteSequencedDataMessage(byte[] msgBuffer, int sequenceIndex, int startIndex, int iTotalLength, out int datapushed)
        {
            TPCANMsg CANMsg = new TPCANMsg();		// Create a TPCANMsg message structure
            CANMsg.DATA = new byte[8];		// Configure the message.
            //Set memory for length of DATA

            // Configure ID
            CANMsg.ID = (UInt32)0x18EBAAF9;

            CANMsg.LEN = (byte)8;
            CANMsg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;
            CANMsg.DATA[0] = (byte)(sequenceIndex);
            int remainderBytes = iTotalLength - startIndex;	// The bytes we will send or part of these bytes
            if (remainderBytes < 7)	// Insure message has remaining data
            {
                Buffer.BlockCopy(msgBuffer, startIndex, CANMsg.DATA, 1, remainderBytes);
                datapushed = remainderBytes;	//how much data we copied
            }
            else
            {
                datapushed = 7;
                Buffer.BlockCopy(msgBuffer, startIndex, CANMsg.DATA, 1, 7);
            }
            return CANMsg;
        }

        // 3- Used for the VX2 BMS 8 byte single datagram command
        public TPCANMsg GetBMS8gbyteSingleDataMessage(byte[] msgBuffer, uint boardNumber)
        {
            TPCANMsg CANMsg = new TPCANMsg();		// Create a TPCANMsg message structure
            CANMsg.DATA = new byte[8];			// Configure the message.
            //Set memory for length of DATA

            CANMsg.ID = (((UInt32)0x18D740F9) | ((boardNumber & (UInt32)3) << 8));
            CANMsg.LEN = (byte)8;
            CANMsg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;
            Buffer.BlockCopy(msgBuffer, 0, CANMsg.DATA, 0, 8);
            return CANMsg;
        }

        // 4- Used for the VX2 BMS Boot load mode command
        public TPCANMsg GetBMSBootLoadModeCmd(uint boardNumber)
        {
            TPCANMsg CANMsg = new TPCANMsg();		// Create a TPCANMsg message structure
            UTF8Encoding MessageBytes = new UTF8Encoding();
            CANMsg.DATA = new byte[8];			// Configure the message.
            //Set memory for length of DATA

            CANMsg.ID = (UInt32)((UInt32)0x18EF40F9 | ((boardNumber & (UInt32)3) << 8));
            CANMsg.LEN = (byte)8;
            CANMsg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;
            CANMsg.DATA[0] = 0;  //First byte of message always zero
            CANMsg.DATA[1] = 0x42;
            CANMsg.DATA[2] = 0x4f;
            CANMsg.DATA[3] = 0x4f;
            CANMsg.DATA[4] = 0x54;
            CANMsg.DATA[5] = 0x52;
            CANMsg.DATA[6] = 0x51;
            CANMsg.DATA[7] = 0x53;

            return CANMsg;
        }

        // 5- Used for the VX2 BMS Memory Access request from Charger/ICM
        public TPCANMsg GetBMSMemoryAccessRequestCmd(Int64 addr, int len, int cmd, int space, int user_seed, uint boardNumber)
        {
            TPCANMsg CANMessageToSend = new TPCANMsg();
            CANMessageToSend.DATA = new byte[8];
            CANMessageToSend.ID = ((uint)0x18D940F9 | ((boardNumber & (UInt32)3) << 8));
            CANMessageToSend.LEN = (byte)8;
            CANMessageToSend.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;

            CANMessageToSend.DATA[0] = (byte)(len & 0xff);
            CANMessageToSend.DATA[1] = (byte)(0x10 | cmd << 1);
            CANMessageToSend.DATA[1] |= (byte)((len & 0x700) >> 3);
            CANMessageToSend.DATA[2] = (byte)(addr & 0xff);
            CANMessageToSend.DATA[3] = (byte)((addr & 0xff00) >> 8);
            CANMessageToSend.DATA[4] = (byte)((addr & 0xff0000) >> 16);
            CANMessageToSend.DATA[5] = (byte)(space & 0xff);
            CANMessageToSend.DATA[6] = (byte)(user_seed & 0xff);
            CANMessageToSend.DATA[7] = (byte)((user_seed & 0xff00) >> 8);

            return CANMessageToSend;
        }

        // 6- Used for the Li Tilt 8byte Sequenced Message for upload
        public TPCANMsg GetLiTilt8ByteSequencedDataMessage(byte[] msgBuffer, int sequenceIndex, int startIndex, int iTotalLength, out int datapushed)
        {
            TPCANMsg CANMsg = new TPCANMsg();		// Create a TPCANMsg message structure
            CANMsg.DATA = new byte[8];		// Configure the message.
            //Set memory for length of DATA

            // Configure ID
            CANMsg.ID = (UInt32)0x18EB27F9;

            CANMsg.LEN = (byte)8;
            CANMsg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;
            CANMsg.DATA[0] = (byte)(sequenceIndex);
            int remainderBytes = iTotalLength - startIndex;	// The bytes we will send or part of these bytes
            if (remainderBytes < 7)	// Insure message has remaining data
            {
                Buffer.BlockCopy(msgBuffer, startIndex, CANMsg.DATA, 1, remainderBytes);
                datapushed = remainderBytes;	//how much data we copied
            }
            else
            {
                datapushed = 7;
                Buffer.BlockCopy(msgBuffer, startIndex, CANMsg.DATA, 1, 7);
            }
            return CANMsg;
        }


        // 7- Used for the Charger 8byte Sequenced Message for upload
        public TPCANMsg GetCharger8byteSingleDataMessage(byte[] msgBuffer)
        {
            TPCANMsg CANMsg = new TPCANMsg();		// Create a TPCANMsg message structure
            CANMsg.DATA = new byte[8];			// Configure the message.
            //Set memory for length of DATA

            // Configure ID
            CANMsg.ID = (UInt32)0x18D74CF9;

            CANMsg.LEN = (byte)8;
            CANMsg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;
            Buffer.BlockCopy(msgBuffer, 0, CANMsg.DATA, 0, 8);
            return CANMsg;
        }

        // 8- Used for the ICM 8byte Sequenced Message for upload
        public TPCANMsg GetICM8byteSingleDataMessage(byte[] msgBuffer)
        {
            TPCANMsg CANMsg = new TPCANMsg();		// Create a TPCANMsg message structure
            CANMsg.DATA = new byte[8];		// Configure the message.
            //Set memory for length of DATA

            // Configure ID
            CANMsg.ID = (UInt32)0x18D7AAF9;

            CANMsg.LEN = (byte)8;
            CANMsg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;
            Buffer.BlockCopy(msgBuffer, 0, CANMsg.DATA, 0, 8);
            return CANMsg;
        }

        // 9- Used for the Li Tilt 8byte Sequenced Message for upload
        public TPCANMsg GetLiTilt8byteSingleDataMessage(byte[] msgBuffer)
        {
            TPCANMsg CANMsg = new TPCANMsg();		// Create a TPCANMsg message structure
            CANMsg.DATA = new byte[8];		// Configure the message.
            //Set memory for length of DATA

            // Configure ID
            CANMsg.ID = (UInt32)0x18D727F9;

            CANMsg.LEN = (byte)8;
            CANMsg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;
            Buffer.BlockCopy(msgBuffer, 0, CANMsg.DATA, 0, 8);
            return CANMsg;
        }

        // *************************************************************************//
        // These functions are load commands used to load the datagram into a command container
        // that represents a transmitted message on the CAN bus.

        // 1- Used for the Charger Boot load mode command
        public TPCANMsg GetChargerBootLoadModeCmd()
        {
            TPCANMsg CANMsg = new TPCANMsg();		// Create a TPCANMsg message structure
            UTF8Encoding MessageBytes = new UTF8Encoding();
            CANMsg.DATA = new byte[8];			// Configure the message.
            //Set memory for length of DATA

            CANMsg.ID = (UInt32)0x18EF4CF9;
            CANMsg.LEN = (byte)8;
            CANMsg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;
            // GetBytes replaces the 8-byte array allocated above with a new one. Its length comes
            // from the string, so the string must stay exactly 8 one-byte characters to match LEN.
            CANMsg.DATA = MessageBytes.GetBytes(canBootRequestString);
            return CANMsg;
        }

        // 2- Used for the Li Tilt Boot load mode command
        public TPCANMsg GetLiTiltBootLoadModeCmd()
        {
            TPCANMsg CANMsg = new TPCANMsg();		// Create a TPCANMsg message structure
            UTF8Encoding MessageBytes = new UTF8Encoding();
            CANMsg.DATA = new byte[8];			// Configure the message.
            //Set memory for length of DATA

            CANMsg.ID = (UInt32)0x18EF27F9;
            CANMsg.LEN = (byte)8;
            CANMsg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;
            CANMsg.DATA = MessageBytes.GetBytes(canBootRequestString);
            return CANMsg;
        }

        // 3 - Used for the LiTilt Calibration Command Roll Command
        public TPCANMsg GetLiTiltCalibrationRollCmd()
        {
            TPCANMsg CANMsg = new TPCANMsg();		// Create a TPCANMsg message structure
            UTF8Encoding MessageBytes = new UTF8Encoding();
            CANMsg.DATA = new byte[8];			// Configure the message.
            //Set memory for length of DATA

            CANMsg.ID = (UInt32)0x18EF27F9;
            CANMsg.LEN = (byte)8;
            CANMsg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;
            // The roll, brake, tilt and pitch commands share an ID and the same bytes 4..7. Only
            // DATA[0] selects the test.
            CANMsg.DATA[0] = 0x64;  //First byte of message CALIBRATE ROLL
            CANMsg.DATA[1] = 0x00;
            CANMsg.DATA[2] = 0x00;
            CANMsg.DATA[3] = 0x00;
            CANMsg.DATA[4] = 0x44;
            CANMsg.DATA[5] = 0x4E;
            CANMsg.DATA[6] = 0x4D;
            CANMsg.DATA[7] = 0x43;

            return CANMsg;
        }

        // 4 - Used for the Li Parking Break Voltage
        public TPCANMsg GetParkingBreakCheckCmd()
        {
            TPCANMsg CANMsg = new TPCANMsg();		// Create a TPCANMsg message structure
            UTF8Encoding MessageBytes = new UTF8Encoding();
            CANMsg.DATA = new byte[8];			// Configure the message.
            //Set memory for length of DATA

            CANMsg.ID = (UInt32)0x18EF27F9;
            CANMsg.LEN = (byte)8;
            CANMsg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;
            CANMsg.DATA[0] = 0x65;  //First byte of message BRAKE CHECK
            CANMsg.DATA[1] = 0x00;
            CANMsg.DATA[2] = 0x00;
            CANMsg.DATA[3] = 0x00;
            CANMsg.DATA[4] = 0x44;
            CANMsg.DATA[5] = 0x4E;
            CANMsg.DATA[6] = 0x4D;
            CANMsg.DATA[7] = 0x43;

            return CANMsg;
        }

        // 5 - Used for the Li Tilt Check
        public TPCANMsg GetTiltCheckCmd()
        {
            TPCANMsg CANMsg = new TPCANMsg();		// Create a TPCANMsg message structure
            UTF8Encoding MessageBytes = new UTF8Encoding();
            CANMsg.DATA = new byte[8];			// Configure the message.
            //Set memory for length of DATA

            CANMsg.ID = (UInt32)0x18EF27F9;
            CANMsg.LEN = (byte)8;
            CANMsg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;
            CANMsg.DATA[0] = 0x66;  //First byte of message LEFT/RIGHT CHECK
            CANMsg.DATA[1] = 0x00;
            CANMsg.DATA[2] = 0x00;
            CANMsg.DATA[3] = 0x00;
            CANMsg.DATA[4] = 0x44;
            CANMsg.DATA[5] = 0x4E;
            CANMsg.DATA[6] = 0x4D;
            CANMsg.DATA[7] = 0x43;

            return CANMsg;
        }

        // 6 - Used for the LiTilt Calibration Command Pitch Command
        public TPCANMsg GetLiTiltCalibrationPitchCmd()
        {
            TPCANMsg CANMsg = new TPCANMsg();		// Create a TPCANMsg message structure
            UTF8Encoding MessageBytes = new UTF8Encoding();
            CANMsg.DATA = new byte[8];			// Configure the message.
            //Set memory for length of DATA

            CANMsg.ID = (UInt32)0x18EF27F9;
            CANMsg.LEN = (byte)8;
            CANMsg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;
            CANMsg.DATA[0] = 0x67;  //First byte of message CALIBRATE PITCH
            CANMsg.DATA[1] = 0x00;
            CANMsg.DATA[2] = 0x00;
            CANMsg.DATA[3] = 0x00;
            CANMsg.DATA[4] = 0x44;
            CANMsg.DATA[5] = 0x4E;
            CANMsg.DATA[6] = 0x4D;
            CANMsg.DATA[7] = 0x43;

            return CANMsg;
        }


        // 7 - Used for the Li Tilt Lock Check Command
        public TPCANMsg GetLiTiltLockCheckCmd()
        {
            TPCANMsg CANMsg = new TPCANMsg();		// Create a TPCANMsg message structure
            UTF8Encoding MessageBytes = new UTF8Encoding();
            CANMsg.DATA = new byte[8];			// Configure the message.
            //Set memory for length of DATA

            CANMsg.ID = (UInt32)0x18EF27F9;
            CANMsg.LEN = (byte)8;
            CANMsg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;
            CANMsg.DATA[0] = 0x54;  //First byte of message TILT HANDLE CHECK
            CANMsg.DATA[1] = 0x49;
            CANMsg.DATA[2] = 0x4C;
            CANMsg.DATA[3] = 0x54;
            CANMsg.DATA[4] = 0x48;
            CANMsg.DATA[5] = 0x43;
            CANMsg.DATA[6] = 0x4B;
            CANMsg.DATA[7] = 0x43;

            return CANMsg;
        }


        // 8- Used for the MC Boot load mode command
        public TPCANMsg GetNiMCBootLoadModeCmd()
        {
            TPCANMsg CANMsg = new TPCANMsg();		// Create a TPCANMsg message structure
            UTF8Encoding MessageBytes = new UTF8Encoding();
            CANMsg.DATA = new byte[8];			// Configure the message.
            //Set memory for length of DATA

            CANMsg.ID = (UInt32)0x18EF05F9;
            CANMsg.LEN = (byte)8;
            CANMsg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;
            // This replaces DATA with the encoded string, and byte 7 is then overwritten with
            // zero.
            CANMsg.DATA = MessageBytes.GetBytes(canBootRequestString);        // First 7 bytes are String
            // The 8th byte must be transmitted as zero.
            CANMsg.DATA[7] = 0;
            return CANMsg;
        }

        // 9- New command for ICM Boot load mode command
        public TPCANMsg GetICMBootLoadModeCmd()
        {
            TPCANMsg CANMsg = new TPCANMsg();		// Create a TPCANMsg message structure
            UTF8Encoding MessageBytes = new UTF8Encoding();
            CANMsg.DATA = new byte[8];			// Configure the message.
            //Set memory for length of DATA

            CANMsg.ID = (UInt32)0x18EFAAF9;
            CANMsg.LEN = (byte)8;
            CANMsg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;
            CANMsg.DATA[0] = 0;  //First byte of message always zero
            CANMsg.DATA[1] = 0x42;
            CANMsg.DATA[2] = 0x4f;
            CANMsg.DATA[3] = 0x4f;
            CANMsg.DATA[4] = 0x54;
            CANMsg.DATA[5] = 0x52;
            CANMsg.DATA[6] = 0x51;
            CANMsg.DATA[7] = 0x53;

            return CANMsg;
        }

        // 10- Used for the Charger Calibration command
        public TPCANMsg GetCalibrateModeCmd()
        {
            TPCANMsg CANMsg = new TPCANMsg();		// Create a TPCANMsg message structure
            UTF8Encoding MessageBytes = new UTF8Encoding();
            CANMsg.DATA = new byte[8];			// Configure the message.
            //Set memory for length of DATA

            CANMsg.ID = (UInt32)0x18EF4CF9;
            CANMsg.LEN = (byte)8;
            CANMsg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;
            CANMsg.DATA = MessageBytes.GetBytes(canCalibrateRequestString);				// Copy the message.
            return CANMsg;
        }

        // 11- Used for the Charger Fuel Guage Preset Command
        public TPCANMsg GetFuelGaugePresetCmd(byte lvl)
        {
            TPCANMsg CANMsg = new TPCANMsg();		// Create a TPCANMsg message structure
            UTF8Encoding MessageBytes = new UTF8Encoding();
            CANMsg.DATA = new byte[8];			// Configure the message.
            //Set memory for length of DATA

            CANMsg.ID = (UInt32)0x18EF4CF9;
            CANMsg.LEN = (byte)8;
            CANMsg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;
            // The 8-character string supplies the filler bytes. DATA[0..1] are then overwritten
            // with the command code and level, so only bytes 2..7 of the string are sent as-is.
            CANMsg.DATA = MessageBytes.GetBytes(canPresetResetString);	// Set 8 bytes to be transmitted
            CANMsg.DATA[0] = fuelGaugepresetCmd[0];  // Put the command code first
            CANMsg.DATA[1] = lvl;							// level passed as param

            return CANMsg;
        }

        // 12- Used for the Charger Battery Plenum Fan Test Command
        public TPCANMsg GetBatteryPlenumFanTestCmd()
        {
            TPCANMsg CANMsg = new TPCANMsg();		// Create a TPCANMsg message structure
            UTF8Encoding MessageBytes = new UTF8Encoding();
            CANMsg.DATA = new byte[8];			// Configure the message.
            //Set memory for length of DATA

            CANMsg.ID = (UInt32)0x18EF4CF9;
            CANMsg.LEN = (byte)8;
            CANMsg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;
            CANMsg.DATA = MessageBytes.GetBytes(canPresetResetString);	// Set 8 bytes to be transmitted
            CANMsg.DATA[0] = batplenumfantestCmd[0];  // Put the command code first
            CANMsg.DATA[1] = batplenumfantestCmd[1];

            return CANMsg;
        }

        // 13- Used for the Charger Counter Reset Command
        public TPCANMsg GetChargeCountersResetCmd()
        {
            TPCANMsg CANMsg = new TPCANMsg();		// Create a TPCANMsg message structure
            UTF8Encoding MessageBytes = new UTF8Encoding();
            CANMsg.DATA = new byte[8];			// Configure the message.
            //Set memory for length of DATA

            CANMsg.ID = (UInt32)0x18EF4CF9;
            CANMsg.LEN = (byte)8;
            CANMsg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;
            CANMsg.DATA = MessageBytes.GetBytes(canPresetResetString);	// Set 8 bytes to be transmitted
            CANMsg.DATA[0] = chargercountersresetCmd[0];  // Put the command code first
            CANMsg.DATA[1] = chargercountersresetCmd[1];

            return CANMsg;
        }

        // 14- Used for the Charger Fault Codes Reset Command
        public TPCANMsg GetChargerFaultCodesResetCmd()
        {
            TPCANMsg CANMsg = new TPCANMsg();		// Create a TPCANMsg message structure
            UTF8Encoding MessageBytes = new UTF8Encoding();
            CANMsg.DATA = new byte[8];			// Configure the message.
            //Set memory for length of DATA

            CANMsg.ID = (UInt32)0x18EF4CF9;
            CANMsg.LEN = (byte)8;
            CANMsg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;
            CANMsg.DATA = MessageBytes.GetBytes(canPresetResetString);	// Set 8 bytes to be transmitted
            CANMsg.DATA[0] = chargerFaultCodesResetCmd[0];  // Put the command code first
            CANMsg.DATA[1] = chargerFaultCodesResetCmd[1];

            return CANMsg;
        }

        // 15- Used for the Charger AH Meter Reset Command
        public TPCANMsg GetChargerAHMeterResetCmd()
        {
            TPCANMsg CANMsg = new TPCANMsg();		// Create a TPCANMsg message structure
            UTF8Encoding MessageBytes = new UTF8Encoding();
            CANMsg.DATA = new byte[8];			// Configure the message.
            //Set memory for length of DATA

            CANMsg.ID = (UInt32)0x18EF4CF9;
            CANMsg.LEN = (byte)8;
            CANMsg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;
            CANMsg.DATA = MessageBytes.GetBytes(canPresetResetString);	// Set 8 bytes to be transmitted
            CANMsg.DATA[0] = chargerAHmeterResetCmd[0];  // Put the command code first
            CANMsg.DATA[1] = chargerAHmeterResetCmd[1];

            return CANMsg;
        }

        // 16- Used for the Charger RCAN Power factor Setting Change Command
        public TPCANMsg SetChargerPowerConfiguration(UInt16 cmd)
        {
            TPCANMsg CANMsg = new TPCANMsg();		// Create a TPCANMsg message structure
            UTF8Encoding MessageBytes = new UTF8Encoding();
            CANMsg.DATA = new byte[8];			// Configure the message.
            //Set memory for length of DATA

            CANMsg.ID = (UInt32)0x18EF4CF9;
            CANMsg.LEN = (byte)8;
            CANMsg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;

            CANMsg.DATA[0] = chargerPowerSettingCmd[0];
            CANMsg.DATA[1] = chargerPowerSettingCmd[1];
            // The 16-bit setting is sent high byte first, unlike the little-endian fields in the
            // memory-access requests.
            CANMsg.DATA[2] = (byte)((cmd >> 8) & 0xff);
            CANMsg.DATA[3] = (byte)((cmd) & 0xff);
            CANMsg.DATA[4] = (byte)0x53;	         // "S"
            CANMsg.DATA[5] = (byte)0x54;				   // "T"
            CANMsg.DATA[6] = (byte)0x24;				   // "$"
            CANMsg.DATA[7] = (byte)0xc0;

            return CANMsg;
        }

        // 17- Used for the Charger RCAN AH Config Setting Change Command
        public TPCANMsg SetChargerAHConfiguration(UInt16 cmd)
        {
            TPCANMsg CANMsg = new TPCANMsg();		// Create a TPCANMsg message structure
            UTF8Encoding MessageBytes = new UTF8Encoding();
            CANMsg.DATA = new byte[8];			// Configure the message.
            //Set memory for length of DATA

            CANMsg.ID = (UInt32)0x18EF4CF9;
            CANMsg.LEN = (byte)8;
            CANMsg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;

            CANMsg.DATA[0] = chargerAHSettingCmd[0];
            CANMsg.DATA[1] = chargerAHSettingCmd[1];
            CANMsg.DATA[2] = (byte)((cmd >> 8) & 0xff);
            CANMsg.DATA[3] = (byte)((cmd) & 0xff);
            CANMsg.DATA[4] = (byte)0x53;	         // "S"
            CANMsg.DATA[5] = (byte)0x54;				   // "T"
            CANMsg.DATA[6] = (byte)0x24;				   // "$"
            CANMsg.DATA[7] = (byte)0xc0;

            return CANMsg;
        }

        // 18- Added for 1.0.37 Version Check
        public TPCANMsg GetChargerCurrentAvgResetCmd()
        {
            TPCANMsg CANMsg = new TPCANMsg();		// Create a TPCANMsg message structure
            UTF8Encoding MessageBytes = new UTF8Encoding();
            CANMsg.DATA = new byte[8];			// Configure the message.
            //Set memory for length of DATA

            CANMsg.ID = (UInt32)0x18EF4CF9;
            CANMsg.LEN = (byte)8;
            CANMsg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;
            CANMsg.DATA = MessageBytes.GetBytes(canPresetResetString);	// Set 8 bytes to be transmitted
            CANMsg.DATA[0] = chargerCurrentAvgResetCmd[0];  // Put the command code first
            CANMsg.DATA[1] = chargerCurrentAvgResetCmd[1];

            return CANMsg;
        }

        // 19- Used for the Charger Reset Life Average Command
        public TPCANMsg GetChargerLifeAvgResetCmd()
        {
            TPCANMsg CANMsg = new TPCANMsg();		// Create a TPCANMsg message structure
            UTF8Encoding MessageBytes = new UTF8Encoding();
            CANMsg.DATA = new byte[8];			// Configure the message.
            //Set memory for length of DATA

            CANMsg.ID = (UInt32)0x18EF4CF9;
            CANMsg.LEN = (byte)8;
            CANMsg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;
            CANMsg.DATA = MessageBytes.GetBytes(canPresetResetString);	// Set 8 bytes to be transmitted
            CANMsg.DATA[0] = chargerlifeAveResetCmd[0];  // Put the command code first
            CANMsg.DATA[1] = chargerlifeAveResetCmd[1];

            return CANMsg;
        }

        // 20- Used for the Charger Complete/Equalization Charge Command
        public TPCANMsg GetEqualizationChargeCmd()
        {
            TPCANMsg CANMsg = new TPCANMsg();		// Create a TPCANMsg message structure
            UTF8Encoding MessageBytes = new UTF8Encoding();
            CANMsg.DATA = new byte[8];			// Configure the message.
            //Set memory for length of DATA

            CANMsg.ID = (UInt32)0x18EF4CF9;
            CANMsg.LEN = (byte)8;
            CANMsg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;
            CANMsg.DATA = MessageBytes.GetBytes(canPresetResetString);	// Set 8 bytes to be transmitted
            CANMsg.DATA[0] = equalizationChargeCmd[0];  // Put the command code first
            CANMsg.DATA[1] = equalizationChargeCmd[1];

            return CANMsg;
        }

        // 21- Used for the Charger/MC Low Battery Init Command
        public TPCANMsg GetInitLowBatteryVoltageCmd()
        {
            TPCANMsg CANMsg = new TPCANMsg();		// Create a TPCANMsg message structure
            UTF8Encoding MessageBytes = new UTF8Encoding();
            CANMsg.DATA = new byte[8];			// Configure the message.
            //Set memory for length of DATA

            CANMsg.ID = (UInt32)0x18EF4CF9;
            CANMsg.LEN = (byte)8;
            CANMsg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;
            CANMsg.DATA = MessageBytes.GetBytes(canPresetResetString);	// Set 8 bytes to be transmitted
            CANMsg.DATA[0] = initLowBatteryVoltageCmd[0];  // Put the command code first
            CANMsg.DATA[1] = initLowBatteryVoltageCmd[1];

            return CANMsg;
        }

        // 22- Used for the EEPROM Parameter Clearing Command
        public TPCANMsg GetClearEEPROMCmd()
        {
            TPCANMsg CANMsg = new TPCANMsg();		// Create a TPCANMsg message structure
            UTF8Encoding MessageBytes = new UTF8Encoding();
            CANMsg.DATA = new byte[8];			// Configure the message.
            //Set memory for length of DATA

            CANMsg.ID = (UInt32)0x18EF4CF9;
            CANMsg.LEN = (byte)8;
            CANMsg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;
            CANMsg.DATA = MessageBytes.GetBytes(canPresetResetString);	// Set 8 bytes to be transmitted
            CANMsg.DATA[0] = clearEEPROMCmd[0];  // Put the command code first
            CANMsg.DATA[1] = clearEEPROMCmd[1];

            return CANMsg;
        }

        // 23- Used for the Clear ICM Extra Charge Flag
        public TPCANMsg GetClearExtraChargeFlagCmd()
        {
            TPCANMsg CANMsg = new TPCANMsg();		// Create a TPCANMsg message structure
            UTF8Encoding MessageBytes = new UTF8Encoding();
            CANMsg.DATA = new byte[8];			// Configure the message.
            //Set memory for length of DATA

            CANMsg.ID = (UInt32)0x18EF4CF9;
            CANMsg.LEN = (byte)8;
            CANMsg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;
            CANMsg.DATA = MessageBytes.GetBytes(canPresetResetString);	// Set 8 bytes to be transmitted
            CANMsg.DATA[0] = clearExtraChargeFlagCmd[0];  // Put the command code first
            CANMsg.DATA[1] = clearExtraChargeFlagCmd[1];

            return CANMsg;
        }

        // 24- Special Command messages for mode control
        public TPCANMsg GetSilenceChargerTrafficCmd()
        {
            TPCANMsg CANMsg = new TPCANMsg();		// Create a TPCANMsg message structure
            UTF8Encoding MessageBytes = new UTF8Encoding();
            CANMsg.DATA = new byte[8];			// Configure the message.
            //Set memory for length of DATA

            CANMsg.ID = (UInt32)0x18EF4CF9; 
            CANMsg.LEN = (byte)8;
            CANMsg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;
            CANMsg.DATA = MessageBytes.GetBytes(canHaltMCTrafficString);
            return CANMsg;
        }

        public TPCANMsg GetStartChargerTrafficCmd()
        {
            TPCANMsg CANMsg = new TPCANMsg();		// Create a TPCANMsg message structure
            UTF8Encoding MessageBytes = new UTF8Encoding();
            CANMsg.DATA = new byte[8];			// Configure the message.
            //Set memory for length of DATA

            CANMsg.ID = (UInt32)0x18EF4CF9;
            CANMsg.LEN = (byte)8;
            CANMsg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;
            CANMsg.DATA = MessageBytes.GetBytes(canStartMCTrafficString);	// Set 8 bytes to be transmitted
            return CANMsg;
        }

        // 25- Special Command messages for mode control
        public TPCANMsg GetSilenceMotorControllerTrafficCmd()
        {
            TPCANMsg CANMsg = new TPCANMsg();		// Create a TPCANMsg message structure
            UTF8Encoding MessageBytes = new UTF8Encoding();
            CANMsg.DATA = new byte[8];			// Configure the message.
            //Set memory for length of DATA

            CANMsg.ID = (UInt32)0x18EF05F9;
            CANMsg.LEN = (byte)8;
            CANMsg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;
            CANMsg.DATA = MessageBytes.GetBytes(canHaltMCTrafficString);
            // The last string byte is replaced with the stop code. The remaining string bytes stay
            // as the payload.
            CANMsg.DATA[7] = stopTrafficCmd[0];
            return CANMsg;
        }

        // 26- Special Command messages for mode control
        public TPCANMsg GetStartMotorControllerTrafficCmd()
        {
            TPCANMsg CANMsg = new TPCANMsg();		// Create a TPCANMsg message structure
            UTF8Encoding MessageBytes = new UTF8Encoding();
            CANMsg.DATA = new byte[8];			// Configure the message.
            //Set memory for length of DATA

            CANMsg.ID = (UInt32)0x18EF05F9;
            CANMsg.LEN = (byte)8;
            CANMsg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;
            CANMsg.DATA = MessageBytes.GetBytes(canStartMCTrafficString);
            CANMsg.DATA[7] = startTrafficCmd[0];
            return CANMsg;
        }

        // 27- Special Command messages for mode control
        public TPCANMsg GetSilenceICMTrafficCmd()
        {
            TPCANMsg CANMsg = new TPCANMsg();		// Create a TPCANMsg message structure
            UTF8Encoding MessageBytes = new UTF8Encoding();
            CANMsg.DATA = new byte[8];			// Configure the message.
            //Set memory for length of DATA

            CANMsg.ID = (UInt32)0x18EFAAF9;
            CANMsg.LEN = (byte)8;
            CANMsg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;
            CANMsg.DATA = MessageBytes.GetBytes(canHaltICMTrafficString);
            // The first string byte is replaced with the stop code. This is the reverse of the
            // motor controller variant, which puts the code in the last byte.
            CANMsg.DATA[0] = stopTrafficCmd[0];
            return CANMsg;
        }

        // 28- ICM generic command function using CANOpen DS301
        public TPCANMsg GetICMGenericCommandMessage(byte cmd)
        {
            TPCANMsg CANMsg = new TPCANMsg();		// Create a TPCANMsg message structure
            UTF8Encoding MessageBytes = new UTF8Encoding();
            CANMsg.DATA = new byte[8];			// Configure the message.
            //Set memory for length of DATA

            CANMsg.ID = (UInt32)0x18EFAAF9; 
            CANMsg.LEN = (byte)8;
            CANMsg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;
            // The string only sizes DATA to 8 bytes. Every byte is then overwritten, so the frame
            // is cmd followed by seven 0xFF bytes.
            CANMsg.DATA = MessageBytes.GetBytes(canHaltICMTrafficString);     // This is complete length of this string now.
            CANMsg.DATA[0] = cmd;										 // Set command in the first byte.
            CANMsg.DATA[1] = 0xff;
            CANMsg.DATA[2] = 0xff;
            CANMsg.DATA[3] = 0xff;
            CANMsg.DATA[4] = 0xff;
            CANMsg.DATA[5] = 0xff;
            CANMsg.DATA[6] = 0xff;
            CANMsg.DATA[7] = 0xff;
            return CANMsg;
        }

        // 29- Special Command messages for mode control
        public TPCANMsg GetStartICMTrafficCmd()
        {
            TPCANMsg CANMsg = new TPCANMsg();		// Create a TPCANMsg message structure
            UTF8Encoding MessageBytes = new UTF8Encoding();
            CANMsg.DATA = new byte[8];			// Configure the message.
            //Set memory for length of DATA

            CANMsg.ID = (UInt32)0x18EFAAF9;
            CANMsg.LEN = (byte)8;
            CANMsg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;
            CANMsg.DATA = MessageBytes.GetBytes(canStartICMTrafficString);
            CANMsg.DATA[0] = startTrafficCmd[0];
            return CANMsg;
        }

        // 30- VX2 Motor controller CANOpen DS301 function, request datagram variant, specify values
        public TPCANMsg GetVX2MotorControllerCmdmsg(byte cmmd, UInt32 uaddr, byte subaddr, byte[] dt)
        {
            TPCANMsg CANMsg = new TPCANMsg();		// Create a TPCANMsg message structure
            UTF8Encoding MessageBytes = new UTF8Encoding();
            CANMsg.DATA = new byte[8];			// Configure the message.
            //Set memory for length of DATA

            CANMsg.ID = (UInt32)0x0601;           // Device driver The id is set to be the motor controller's 
            CANMsg.LEN = (byte)8;
            // This is an 11-bit standard frame, unlike the extended 29-bit frames used everywhere
            // else in this class.
            CANMsg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_STANDARD;
            CANMsg.DATA[0] = cmmd;                //0x23
            // The object index is sent little-endian in DATA[1..2], and only its low 16 bits are
            // used. dt must hold at least 4 bytes, or indexing throws.
            CANMsg.DATA[1] = (byte)(uaddr & 0xFF);
            CANMsg.DATA[2] = (byte)((uaddr & 0xFF00) >> 8);
            CANMsg.DATA[3] = subaddr;
            CANMsg.DATA[4] = dt[0];
            CANMsg.DATA[5] = dt[1];
            CANMsg.DATA[6] = dt[2];
            CANMsg.DATA[7] = dt[3];
            return CANMsg;
        }

        // 31- VX2 Motor Controller CANOpen DS301 function, data variant, specify values
        public TPCANMsg GetVX2MotorControllerDatamsg(byte[] MsgContent)
        {
            TPCANMsg CANMsg = new TPCANMsg();		// Create a TPCANMsg message structure
            UTF8Encoding MessageBytes = new UTF8Encoding();
            CANMsg.DATA = new byte[8];			// Configure the message.
            //Set memory for length of DATA

            CANMsg.ID = (UInt32)0x0601;           // Device driver The id is set to be the motor controller's 
            CANMsg.LEN = (byte)8;
            CANMsg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_STANDARD;
            // MsgContent must hold at least 8 bytes. It is copied byte-for-byte without
            // interpretation.
            CANMsg.DATA[0] = MsgContent[0];                //0x23
            CANMsg.DATA[1] = MsgContent[1];
            CANMsg.DATA[2] = MsgContent[2];
            CANMsg.DATA[3] = MsgContent[3];
            CANMsg.DATA[4] = MsgContent[4];
            CANMsg.DATA[5] = MsgContent[5];
            CANMsg.DATA[6] = MsgContent[6];
            CANMsg.DATA[7] = MsgContent[7];
            return CANMsg;
        }


        // *************************************************************************//
        // These functions are load commands used to load the datagram into a command container
        // that represents a transmitted message on the CAN bus.

        // 1- Used for the Charger Memory Access request from Charger/ICM
        public TPCANMsg GetChargerMemoryAccessRequestCmd(Int64 addr, int len, int cmd, int space, int user_seed)
        {
            TPCANMsg CANMessageToSend = new TPCANMsg();
            CANMessageToSend.DATA = new byte[8];
            CANMessageToSend.ID = (uint)0x18D94CF9;// this is the chargers id
            CANMessageToSend.LEN = (byte)8;
            CANMessageToSend.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;

            CANMessageToSend.DATA[0] = (byte)(len & 0xff);
            CANMessageToSend.DATA[1] = (byte)(0x10 | cmd << 1);
            CANMessageToSend.DATA[1] |= (byte)((len & 0x700) >> 3);
            CANMessageToSend.DATA[2] = (byte)(addr & 0xff);
            CANMessageToSend.DATA[3] = (byte)((addr & 0xff00) >> 8);
            CANMessageToSend.DATA[4] = (byte)((addr & 0xff0000) >> 16);
            CANMessageToSend.DATA[5] = (byte)(space & 0xff);
            CANMessageToSend.DATA[6] = (byte)(user_seed & 0xff);
            CANMessageToSend.DATA[7] = (byte)((user_seed & 0xff00) >> 8);

            return CANMessageToSend;
        }


        // 2- Used for the ICM Memory Access request from Charger/ICM
        public TPCANMsg GetICMMemoryAccessRequestCmd(Int64 addr, int len, int cmd, int space, int user_seed)
        {
            TPCANMsg CANMessageToSend = new TPCANMsg();
            CANMessageToSend.DATA = new byte[8];
            CANMessageToSend.ID = (uint)0x18D9AAF9;
            CANMessageToSend.LEN = (byte)8;
            CANMessageToSend.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;

            CANMessageToSend.DATA[0] = (byte)(len & 0xff);
            CANMessageToSend.DATA[1] = (byte)(0x10 | cmd << 1);
            CANMessageToSend.DATA[1] |= (byte)((len & 0x700) >> 3);
            CANMessageToSend.DATA[2] = (byte)(addr & 0xff);
            CANMessageToSend.DATA[3] = (byte)((addr & 0xff00) >> 8);
            CANMessageToSend.DATA[4] = (byte)((addr & 0xff0000) >> 16);
            CANMessageToSend.DATA[5] = (byte)(space & 0xff);
            CANMessageToSend.DATA[6] = (byte)(user_seed & 0xff);
            CANMessageToSend.DATA[7] = (byte)((user_seed & 0xff00) >> 8);

            return CANMessageToSend;
        }


        // 3- Used for the MC Data Transfer Command - First message to set the transfer a new block
        public TPCANMsg GetMCDataTransferStartCmd(ushort datasize)
        {
            TPCANMsg CANMessageToSend = new TPCANMsg();
            CANMessageToSend.DATA = new byte[8];
            //ID for MC Memory Access: 0x18D905F9
            CANMessageToSend.ID = (uint)0x18D905F9;
            CANMessageToSend.DATA[0] = 0x00;
            CANMessageToSend.DATA[1] = 0x00;

            // Only two zero bytes are sent. LEN=2 tells the adapter to ignore DATA[2..7].
            CANMessageToSend.LEN = (byte)2;


            CANMessageToSend.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;
            return CANMessageToSend;
        }


        // 4- Used for the Li ICM Memory Access request from Li Tilt/ICM
        public TPCANMsg GetLiTiltMemoryAccessRequestCmd(Int64 addr, int len, int cmd, int space, int user_seed)
        {
            TPCANMsg CANMessageToSend = new TPCANMsg();
            CANMessageToSend.DATA = new byte[8];
            
            CANMessageToSend.ID = (uint)0x18D927F9;
            CANMessageToSend.LEN = (byte)8;
            CANMessageToSend.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;

            CANMessageToSend.DATA[0] = (byte)(len & 0xff);
            CANMessageToSend.DATA[1] = (byte)(0x10 | cmd << 1);
            CANMessageToSend.DATA[1] |= (byte)((len & 0x700) >> 3);
            CANMessageToSend.DATA[2] = (byte)(addr & 0xff);
            CANMessageToSend.DATA[3] = (byte)((addr & 0xff00) >> 8);
            CANMessageToSend.DATA[4] = (byte)((addr & 0xff0000) >> 16);
            CANMessageToSend.DATA[5] = (byte)(space & 0xff);
            CANMessageToSend.DATA[6] = (byte)(user_seed & 0xff);
            CANMessageToSend.DATA[7] = (byte)((user_seed & 0xff00) >> 8);

            return CANMessageToSend;
        }


        // 5- This Command requests the memory addr located in the EEPROM
        public TPCANMsg GetMCEEPROMMemoryDumpCommand(UInt16 addr)
        {
            TPCANMsg CANMessageToSend = new TPCANMsg();
            UInt16 raddr = addr;
            CANMessageToSend.DATA = new byte[8];
            CANMessageToSend.ID = (uint)0x18EF05F9;
            CANMessageToSend.LEN = (byte)8;
            CANMessageToSend.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;
            // The EEPROM index is little-endian in DATA[0..1], and the command code sits in
            // DATA[7]. DATA[2..6] stay zero.
            CANMessageToSend.DATA[0] = (byte)(raddr & 0xff);            // MC Index LSB
            CANMessageToSend.DATA[1] = (byte)((raddr >> 8) & 0xff);     // MC Index MSB
            // Code 1 requests a read, and code 2 in SetMCEEPROMMemoryCommand requests a write.
            CANMessageToSend.DATA[7] = 1;                   // Command code for memory dump
            return CANMessageToSend;
        }


        // 6- Command to set an EEPROM location via CAN Bus
        public TPCANMsg SetMCEEPROMMemoryCommand(UInt16 addr, UInt16 data)
        {
            TPCANMsg CANMessageToSend = new TPCANMsg();
            UInt16 raddr = addr;
            CANMessageToSend.DATA = new byte[8];
            CANMessageToSend.ID = (uint)0x18EF05F9;
            CANMessageToSend.LEN = (byte)8;
            CANMessageToSend.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;
            CANMessageToSend.DATA[0] = (byte)(raddr & 0xff);            // MC Index LSB
            CANMessageToSend.DATA[1] = (byte)((raddr >> 8) & 0xff);     // MC Index MSB
            // The 16-bit value is sent little-endian in DATA[2..3].
            CANMessageToSend.DATA[2] = (byte)(data & 0xff);				// MC Command high	
            CANMessageToSend.DATA[3] = (byte)((data >> 8) & 0xff);		// MC Command high	

            CANMessageToSend.DATA[7] = 2;                   // Command code for memory set
            return CANMessageToSend;
        }


        // *************************************************************************//
        // CAN bus Message transmit PCAN handler - support for PCAN USB Bus device
        public TPCANStatus SendCANMessage(TPCANMsg can_msg, TPCANHandle m_pDevHandle)
        {	
            // PCANBasic.Write's status is returned unchanged, so the caller decides how to react
            // to a failed send.
            TPCANStatus error = TPCANStatus.PCAN_ERROR_UNKNOWN;

            // Commit the changes - send the message on the CAN data interface.
            error = PCANBasic.Write(m_pDevHandle, ref can_msg);

            int i = 0;
            while (i < 1000)
                i++;
            return error;
        }


        // *************************************************************************//
        // CAN bus One Shot receive operation used for most receive functions
        // PCAN handler - support for PCAN USB Bus device
        public TPCANStatus OneShotNOSTATUSTYPEReceiveCANMessage(out TPCANMsg can_msg, TPCANHandle m_pDevHandle)
        {
            TPCANMsg CANMsg = new TPCANMsg();		// Create a TPCANMsg message structure
            TPCANStatus error = TPCANStatus.PCAN_ERROR_UNKNOWN;
            CANMsg.DATA = new byte[8];

            // Check for queue is empty and incoming message. Get if not empty.
            error = PCANBasic.Read(m_pDevHandle, out CANMsg);
            // Status posting runs only when a frame was read and it is a status frame. Data frames
            // and an empty queue go straight to the caller with the raw status bits.
            if ((error & TPCANStatus.PCAN_ERROR_QRCVEMPTY) == 0)
            {
                // Check to see if the message is a status message, because there is no extended hdr
                // we can ignore the remaining parts of the msg structure and return the status type.
                if (CANMsg.MSGTYPE == TPCANMessageType.PCAN_MESSAGE_STATUS)
                {
                    vMainFrm.PostStatusOnSingleLine("Message Status: " + CANMsg.MSGTYPE.ToString());
                    // Check status and post it in the status tool strip.
                    if ((error & TPCANStatus.PCAN_ERROR_BUSOFF) != 0)
                        vMainFrm.PostStatusOnSingleLine("Bus Off");
                    if ((error & TPCANStatus.PCAN_ERROR_BUSHEAVY) != 0)
                        vMainFrm.PostStatusOnSingleLine("Bus Heavy");
                    if ((error & TPCANStatus.PCAN_ERROR_BUSLIGHT) != 0)
                        vMainFrm.PostStatusOnSingleLine("Bus Light");
                    can_msg = CANMsg;
                    return error;
                }
            }
            can_msg = CANMsg;
            return error;
        }

        // *************************************************************************//
        // CAN bus One Shot receive operation used for most receive functions
        // PCAN handler - support for PCAN USB Bus device
        public TPCANStatus OneShotANYTYPEReceiveCANMessage(out TPCANMsg can_msg, TPCANHandle m_pDevHandle)
        {
            TPCANMsg CANMsg = new TPCANMsg();		// Create a TPCANMsg message structure
            TPCANStatus error = TPCANStatus.PCAN_ERROR_UNKNOWN;
            CANMsg.DATA = new byte[8];

            // Check for queue is empty and incoming message. Get if not empty.
            error = PCANBasic.Read(m_pDevHandle, out CANMsg);
            // The message type is not filtered here, so every received frame and the raw status go
            // back to the caller.
            if ((error & TPCANStatus.PCAN_ERROR_QRCVEMPTY) != TPCANStatus.PCAN_ERROR_QRCVEMPTY)
            {
                switch (CANMsg.MSGTYPE)
                {
                    case TPCANMessageType.PCAN_MESSAGE_STATUS:
                        break;

                    case TPCANMessageType.PCAN_MESSAGE_EXTENDED:
                        break;

                    case TPCANMessageType.PCAN_MESSAGE_RTR:
                        break;

                    case TPCANMessageType.PCAN_MESSAGE_STANDARD:
                        break;
                }
            }
            can_msg = CANMsg;
            return error;
        }

        // DM15 Needs to handle datagram messages so it has more robust receive and checking.
        // This receive function requests five (DM15) or six (DM16) data bytes followed by response 
        // pri 19 pgn 55552(DM4) or 55040 (DM16) srcadd 249(DIAGNOSTIC)
        // This function is very critical in both operating systems
        public Boolean Receive_DM15_Message(out CANMessages.CANMsg_dm15_msg_tag dm15_msg, TPCANHandle m_pDevHandle)
        {
            // Waits for a memory-access reply frame addressed to 0xF9 and unpacks it with the same
            // bit layout the memory-access requests use to pack length and command. It returns
            // false if no such frame arrives within 30 seconds. On false, dm15_msg holds only
            // zeros.
            TPCANMsg can_msg;
            CANMessages.CANMsg_dm15_msg_tag myDM15msg;
            myDM15msg = new CANMessages.CANMsg_dm15_msg_tag();
            TPCANStatus error = TPCANStatus.PCAN_ERROR_UNKNOWN;
            Boolean gotmatch = false;
            // Timer sets time out to 30 seconds
            DateTime prtime = System.DateTime.Now;	// get current time so we can compare it
            DateTime currtime = DateTime.Now;
            TimeSpan diftime = currtime.Subtract(prtime);		// to see if an appropriate amount of time has elapsed

            do
            {
                error = OneShotANYTYPEReceiveCANMessage(out can_msg, m_pDevHandle);
                // Byte 2 of the 29-bit ID is the PDU format byte and byte 1 is the destination
                // byte. For ID 0x18D8F94C, (ID >> 8) is 0x18D8F9, so pgnExtract is 0xD800 and
                // SAExtract is 0xF9.
                UInt32 pgnExtract = ((can_msg.ID >> 8) & (UInt32)0xff00);
                UInt32 SAExtract = ((can_msg.ID >> 8) & (UInt32)0xff);
                // Lets step it up and go on to find the expected pgn - for DM15 pgn=55296 commanded adr 254
                if (pgnExtract == (UInt32)(0xd800) && SAExtract == (UInt32)(0xf9))
                {
                    // The 11-bit length is split across two bytes: the low 8 bits are in DATA[0]
                    // and bits 8..10 are in the top three bits of DATA[1]. For DATA[0]=0xA5 and
                    // DATA[1]=0x40, the length is 0xA5 | (0x40 << 3) = 0x2A5, which is 677.
                    myDM15msg.length = (int)can_msg.DATA[0];
                    myDM15msg.length = myDM15msg.length | ((can_msg.DATA[1] & 0xE0) << 3);
                    // The status is the 3-bit field in bits 1..3 of DATA[1]. This is the same
                    // position where the requests place cmd.
                    myDM15msg.status = (can_msg.DATA[1] & 0xE) >> 1;
                    // The error is 24 bits, little-endian, in DATA[2..4]. DATA[5] is not read
                    // here.
                    myDM15msg.error = (long)can_msg.DATA[2];
                    myDM15msg.error = myDM15msg.error | ((long)can_msg.DATA[3] << 8);
                    myDM15msg.error = myDM15msg.error | ((long)can_msg.DATA[4] << 16);
                    // The 16-bit seed is little-endian in DATA[6..7]. It is packed the same way
                    // user_seed is in the requests.
                    myDM15msg.seed = (int)can_msg.DATA[6];
                    myDM15msg.seed = myDM15msg.seed | ((int)can_msg.DATA[7] << 8);
                    gotmatch = true;

                }
                // Elapsed time is measured from when this method was entered, not from the last
                // frame received.
                currtime = DateTime.Now;
                diftime = (currtime.Subtract(prtime));
            } while (!gotmatch && diftime.Seconds < 30);

            dm15_msg = myDM15msg;
            return gotmatch;
        }

        // DM16 Special Receive functions
        // This receive function requests six data bytes followed by response
        // pri 19 pgn 55040 srcadd 249(DIAGNOSTIC)
        // This function is very critical in both operating systems
        public Boolean Receive_DM16_Message(out TPCANMsg can_msg, TPCANHandle m_pDevHandle)
        {
            TPCANMsg can_msg2;
            TPCANStatus error = TPCANStatus.PCAN_ERROR_UNKNOWN;
            Boolean gotmatch = false;
            // Timer sets time out to defined 30 seconds
            DateTime prtime = System.DateTime.Now;	// get current time so we can compare it
            DateTime currtime = DateTime.Now;
            TimeSpan diftime = currtime.Subtract(prtime);		// to see if an appropriate amount of time has elapsed

            do
            {
                error = OneShotANYTYPEReceiveCANMessage(out can_msg2, m_pDevHandle);
                // This matches frames with PDU format 0xD7 addressed to 0xF9. If no match arrives
                // within 30 seconds, can_msg holds the last frame read.
                UInt32 pgnExtract = ((can_msg2.ID >> 8) & (UInt32)0xff00);
                UInt32 SAExtract = ((can_msg2.ID >> 8) & (UInt32)0xff);
                // Lets step it up and go on to find the expected pgn - for DM16 pgn=55040 commanded adr 254
                if (pgnExtract == (UInt32)(0xd700) && SAExtract == (UInt32)(0xf9))
                {
                    gotmatch = true;

                }
                currtime = DateTime.Now;
                diftime = (currtime.Subtract(prtime));
            } while (!gotmatch && diftime.Seconds < 30);

            can_msg = can_msg2;
            return gotmatch;
        }

        // VX2 Special Receive functions
        // This receive function requests four data bytes following the first byte (CommandResponse)
        // This function is very critical in both operating systems
        public Boolean Receive_VX2MotorController_Message(out CANOpenMotorControllerResponse Cres_msg, TPCANHandle m_pDevHandle, UInt32 pgnMatch)
        {
            TPCANMsg can_msg;
            CANOpenMotorControllerResponse vx2MotorReturnMsg;

            vx2MotorReturnMsg.commandResponse = 0;
            vx2MotorReturnMsg.ODaddress = 0;
            vx2MotorReturnMsg.ODsubaddress = 0;
            vx2MotorReturnMsg.ODdata = new byte[4];
            vx2MotorReturnMsg.ODdata[0] = 0;
            vx2MotorReturnMsg.ODdata[1] = 0;
            vx2MotorReturnMsg.ODdata[2] = 0;
            vx2MotorReturnMsg.ODdata[3] = 0;

            TPCANStatus error = TPCANStatus.PCAN_ERROR_UNKNOWN;
            Boolean gotmatch = false;
            // Timer sets time out to defined 30 seconds
            DateTime prtime = System.DateTime.Now;	// get current time so we can compare it
            DateTime currtime = DateTime.Now;
            TimeSpan diftime = currtime.Subtract(prtime);		// to see if an appropriate amount of time has elapsed

            do
            {
                error = OneShotANYTYPEReceiveCANMessage(out can_msg, m_pDevHandle);
                // See if this is the message we were looking for
                UInt32 idExtract = can_msg.ID;
                if (idExtract == (UInt32)pgnMatch)
                {
                    // copy it and exit so it can be processed.
                    vx2MotorReturnMsg.commandResponse = (byte)can_msg.DATA[0];
                    // The object index is little-endian in DATA[1..2], which is the same layout
                    // the motor controller command frames use.
                    vx2MotorReturnMsg.ODaddress = (byte)can_msg.DATA[1];
                    vx2MotorReturnMsg.ODaddress = vx2MotorReturnMsg.ODaddress | (uint)(can_msg.DATA[2] << 8);
                    vx2MotorReturnMsg.ODsubaddress = can_msg.DATA[3];
                    vx2MotorReturnMsg.ODdata[0] = can_msg.DATA[4];
                    vx2MotorReturnMsg.ODdata[1] = can_msg.DATA[5];
                    vx2MotorReturnMsg.ODdata[2] = can_msg.DATA[6];
                    vx2MotorReturnMsg.ODdata[3] = can_msg.DATA[7];
                    gotmatch = true;
                }
                currtime = DateTime.Now;
                diftime = (currtime.Subtract(prtime));
            } while (!gotmatch && diftime.Seconds < 30);

            Cres_msg = vx2MotorReturnMsg;
            return gotmatch;
        }

        // This receive function will receive only TPCM_Control PGN = 0xecxx frames
        // This function is very critical in both operating systems
        // Here the Source ID has to be 249 for all the TPCM control messages sent by the dongle
        public Boolean Receive_TPCM_Message(out TPCANMsg can_msg, TPCANHandle m_pDevHandle)
        {
            TPCANMsg can_msg2 ;
            TPCANStatus error = TPCANStatus.PCAN_ERROR_UNKNOWN;
            Boolean gotmatch = false;
            // Timer sets time out to defined 30 seconds
            DateTime prtime = System.DateTime.Now;          // get current time so we can compare it
            DateTime currtime = DateTime.Now;
            TimeSpan diftime = currtime.Subtract(prtime);   // to see if an appropriate amount of time has elapsed

            do
            {
                error = OneShotANYTYPEReceiveCANMessage(out can_msg2, m_pDevHandle);
                // This accepts transport protocol connection-management frames (PDU format 0xEC)
                // whose destination byte is 0xF9.
                UInt32 pgnExtract = ((can_msg2.ID >> 8) & (UInt32)0xff00);
                UInt32 SAExtract =  ((can_msg2.ID >> 8) &  (UInt32)0xff);
                // Lets step it up and go on to find the expected pgn - for TPCM pgn=60416 commanded adr 249
                if (pgnExtract == (UInt32)(0xec00) && SAExtract == (UInt32)(0xf9))
                {
                    gotmatch = true;

                }
                currtime = DateTime.Now;
                diftime = (currtime.Subtract(prtime));
            } while (!gotmatch && diftime.Seconds < 30);

            can_msg = can_msg2;
            return gotmatch;
        }
        // *** CONSTRUCTION TEST MESSAGES ****

        // Receive REV Message for given sourcesystem
        public Boolean Receive_REV_Message(out TPCANMsg can_msg, TPCANHandle m_pDevHandle, UInt32 sourceSystem)
        {
            TPCANMsg can_msg2;
            TPCANStatus error = TPCANStatus.PCAN_ERROR_UNKNOWN;
            Boolean gotmatch = false;
            // Timer sets time out to defined 30 seconds
            DateTime prtime = System.DateTime.Now;          // get current time so we can compare it
            DateTime currtime = DateTime.Now;
            TimeSpan diftime = currtime.Subtract(prtime);   // to see if an appropriate amount of time has elapsed

            do
            {
                error = OneShotANYTYPEReceiveCANMessage(out can_msg2, m_pDevHandle);
                // This time the full 16-bit PGN and the source address are taken from the ID. For
                // ID 0x18FEDA4C, the PGN is 0xFEDA and the source is 0x4C.
                UInt32 pgnExtract = ((can_msg2.ID >> 8) & (UInt32)0xffff);
                UInt32 SAExtract = ((can_msg2.ID) & (UInt32)0xff);
                // Lets step it up and go on to find the expected pgn - for REV pgn=65242 
                if (pgnExtract == (UInt32)(0xfeda) && SAExtract == (byte)sourceSystem)
                {
                    gotmatch = true;
                }
                // We dont care if it errors or not,
                // we just keep trying until the timer goes off.
                currtime = DateTime.Now;
                diftime = (currtime.Subtract(prtime));
            } while (!gotmatch && diftime.Seconds < 30);

            can_msg = can_msg2;
            return gotmatch;
        }

        // Recieve PGN Message for given source system and PGN
        public Boolean Receive_PGN_Message(out TPCANMsg can_msg, TPCANHandle m_pDevHandle, UInt16 rcvPGN, UInt32 sourceSystem)
        {
            TPCANMsg can_msg2;
            TPCANStatus error = TPCANStatus.PCAN_ERROR_UNKNOWN;
            Boolean gotmatch = false;
            // Timer sets time out to defined 30 seconds
            DateTime prtime = System.DateTime.Now;          // get current time so we can compare it
            DateTime currtime = DateTime.Now;
            TimeSpan diftime = currtime.Subtract(prtime);   // to see if an appropriate amount of time has elapsed

            do
            {
                error = OneShotANYTYPEReceiveCANMessage(out can_msg2, m_pDevHandle);
                UInt32 pgnExtract = ((can_msg2.ID >> 8) & (UInt32)0xffff);
                UInt32 SAExtract = ((can_msg2.ID) & (UInt32)0xff);
                // Lets step it up and go on to find the expected pgn
                if (pgnExtract == (UInt32)rcvPGN && SAExtract == (byte)sourceSystem)
                {
                    gotmatch = true;
                }
                // We dont care if it errors or not,
                // we just keep trying until the timer goes off.
                currtime = DateTime.Now;
                diftime = (currtime.Subtract(prtime));
            } while (!gotmatch && diftime.Seconds < 30);

            can_msg = can_msg2;
            return gotmatch;

        }
        

        // *************************************************************************//

        // Special status parsing message for outputting CAN API hardware or software system errors
        public void PostStatusErrorMessage(TPCANStatus status, System.String context)
        {
            System.Text.StringBuilder errstr = new System.Text.StringBuilder(1024);
            System.String statusstr;

            // The second argument 0 selects the default language for the text. The 1024-character
            // buffer receives the PCAN-Basic error text.
            status = PCANBasic.GetErrorText(status, 0, errstr);
            statusstr = context + "Status: " + errstr.ToString();
            // We must do all TOOL updates though delegate function.
            vMainFrm.BeginInvoke(vMainFrm.m_selrovelGUIUpdateDelegate, statusstr, 0);
        }

        // Special status parsing message for outputting CAN API hardware or software system errors
        public System.String RetrieveStatusErrorMessage(TPCANStatus status, System.String context)
        {
            System.Text.StringBuilder errstr = new System.Text.StringBuilder(1024);
            System.String statusstr;

            status = PCANBasic.GetErrorText(status, 0, errstr);
            statusstr = context + "Status: " + errstr.ToString();

            return statusstr;
        }

        /// <summary>
        /// Holds a decoded memory-access reply. edcp_ext is never filled by Receive_DM15_Message.
        /// </summary>
        public struct CANMsg_dm15_msg_tag
        {
            public int length;			// Length of Data e.g. 4 or 5 to be sent
            public int status;			// Initialization state e.g. 0-idle, 1-cmd rcvd, 2-start success, data running running,
                                        // 3-timeout, 6-cmd rcvd
            public long error;			// Bit fields for enabled errors by id.
            public int edcp_ext;		// Diagnostic Protocol Extension
            public int seed;			// Seed for the Unlock Key
            public CANMsg_dm15_msg_tag(int initLength, int initStatus, long initError, int initedcp_ext, int initseed)
            {
                length = initLength;
                status = initStatus;
                error = initError;
                edcp_ext = initedcp_ext;
                seed = initseed;
            }
        }

        /// <summary>
        /// Holds a decoded motor controller reply. With the default struct constructor ODdata is
        /// null, and only the parameterized constructor allocates its 4 bytes.
        /// </summary>
        public struct CANOpenMotorControllerResponse
        {
            public byte commandResponse;
            public UInt32 ODaddress;
            public byte ODsubaddress;
            public byte[] ODdata;
            /// <summary>
            /// ODdata always gets 4 zeroed bytes here, matching the 4 data bytes of a reply frame.
            /// </summary>
            public CANOpenMotorControllerResponse(byte cmd, UInt32 addr, byte subaddress)
            {
                commandResponse = cmd;
                ODaddress = addr;
                ODsubaddress = subaddress;
                ODdata = new byte[4];
                ODdata[0] = 0;
                ODdata[1] = 0;
                ODdata[2] = 0;
                ODdata[3] = 0;
            }
        }


    }
}
