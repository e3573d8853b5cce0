/*
 * Programs a motor controller over a PCAN interface, one 8-byte request at a time: CANMessages
 * builds each frame, sends it on the stored device handle and reads the reply, mostly on
 * identifier 0x581. Parameter download loads a DCF file, unlocks access with
 * SetMotorControllerAccessLevel and switches to pre-operational mode. It then writes each entry,
 * stores the parameters and goes back online. Firmware download loads an Intel hex image and
 * enters the bootloader through SelrovelVX2MCStartboot. It then streams the image in checksummed
 * blocks, resets, exchanges a checksum and goes back online. Every method reuses the cmd_msg,
 * Cres_msg and status fields, and progress text goes to the form through BeginInvoke.
 */
using System;
using Peak.Can.Basic;

namespace SelveTec
{
    /// <summary>
    /// Keeps the device handle, the file path and the working values of the current download in
    /// fields. One instance therefore carries one transfer at a time, and PCANDeviceHandle and
    /// ApplicationFile must be set before a download is called.
    /// </summary>
    class VX2MC
    {
        #region Enumerations

        /// <summary>
        /// States for the bootloader entry sequence. The loop in SelrovelVX2MCStartboot stops at
        /// IN_BOOTLOAD or BOOTERROR.
        /// </summary>
        public enum BOOTPROGRESSSTATE : uint
        {
            /// <summary>
            /// The loop in SelrovelVX2MCStartboot steps through SET_USER_ID, SET_PASSWORD,
            /// SET_MC_MODE_PREOP and SET_MC_TO_BOOTLOAD in that order. None of its branches assigns
            /// any of the other intermediate values.
            /// </summary>
            SET_USER_ID = 0,
            SET_PASSWORD = 1,
            READ_ACCESS_LEVEL = 2,
            READ_MC_MODE = 3,
            SET_MC_MODE_PREOP = 4,
            READ_MODE_STATUS = 5,
            READ_TRACTION_STATUS = 6,
            SET_MC_TO_BOOTLOAD = 7,
            VERIFY_IN_BOOT = 8,
            /// <summary>
            /// SelrovelVX2MCStartboot returns true only when the loop ends on IN_BOOTLOAD; ending
            /// on BOOTERROR gives false.
            /// </summary>
            IN_BOOTLOAD = 0x18,
            BOOTERROR = 0x19
        }
        #endregion

        #region Private data

        /// <summary>
        /// The form receives every status line through its m_selrovelGUIUpdateDelegate. can_msgs
        /// builds the frames and performs each send and receive, always on m_pcanDevHandle.
        /// </summary>
        private SelrovelMainForm m_vMainForm;
        private CANMessages can_msgs;
        private byte m_pcanDevHandle;
        /// <summary>
        /// Both download methods replace this with a new FirmwareDownloadImage at their start, so
        /// data parsed from an earlier file does not carry into the next download.
        /// </summary>
        private FirmwareDownloadImage fd;

        // Command messages to VX2 controller
        byte[] USERID = { 0x2b, 0x00, 0x50, 0x03, 0x00, 0x00, 0xef, 0xfa };
        byte[] PASSWORD = { 0x2b, 0x00, 0x50, 0x02, 0x00, 0x00, 0xef, 0xfa };
        /// <summary>
        /// This read is answered with code 0x4f in SetMotorControllerAccessLevel, while the writes
        /// around it are answered with 0x60.
        /// </summary>
        byte[] READ_ACCESS_LEVEL = { 0x40, 0x00, 0x50, 0x01, 0x00, 0x00, 0x00, 0x00 };
        byte[] READ_MODE = { 0x40, 0x20, 0x27, 0x02, 0x00, 0x00, 0x00, 0x00 };
        byte[] SET_PREOP_MODE = { 0x2f, 0, 0x28, 0x00, 0x01 ,0xcd,0xef,0xfa };
        byte[] PUT_IN_BOOT = { 0x2f, 0x00, 0x54, 0, 176, 205 ,0xef,0xfa };
        /// <summary>
        /// SelrovelVX2MCStartboot treats ODdata[2] equal to 0xff in the reply to this request as
        /// meaning the controller is already in boot mode, and skips the entry sequence.
        /// </summary>
        byte[] CHECK_IF_IN_BOOT = { 0x40,0x18, 0x10, 2, 0, 0, 0, 0 };
        byte[] PROGRAM_RESET = { 0x2f, 0x32, 0x5a, 0, 1, 0xcd,0xef,0xfa };
        byte[] READ_CHECKSUM_VALUE = { 0x40, 0x31, 0x5a, 0,0,0, 0, 0 };
        byte[] SET_ONLINE_MODE = { 0x2f, 0, 0x28, 0, 0, 0xcd,0xef,0xfa };
        byte[] WRITE_CHECKSUM_DUM = { 0x2b, 0x31, 0x5a, 0 ,0xa1, 0x01,0xef,0xfa};
        byte[] STORE_DCF_PARAMETERS = { 0x23,0x10, 0x10, 1,0x73,0x61,0x76,0x65 };
        byte[] READ_SW_REVISION = { 0x40, 0x0a, 0x10, 0, 0, 0, 0, 0 };
        /// <summary>
        /// SelrovelVX2MCFirmwareRevision sends READ_FIRST_REVMSG and then READ_LAST_REVMSG after
        /// READ_SW_REVISION; their replies carry the characters it returns.
        /// </summary>
        byte[] READ_FIRST_REVMSG = { 0x60, 0, 0, 0, 0, 0, 0, 0 };
        byte[] READ_LAST_REVMSG = { 0x70, 0, 0, 0, 0, 0, 0, 0 };
        /// <summary>
        /// The reply to this request gives the 16-bit value returned by SelrovelVX2MCDCFRevision.
        /// </summary>
        byte[] READ_DCF_CHECKSUM = { 0x40, 0x20, 0x56, 0, 0, 0, 0, 0 };
             
      
        // File name with path
        private string m_strFileName = string.Empty;

        // Error message buffer
        private string m_strErrorCode = string.Empty;
        
        UInt32 Addr = 0;
        UInt32 mem_erase = 0;
        uint NumberOfSegments;
        uint LowestAddress;
        uint highestAddress;
        uint SegmentAddress;

        uint numberOfPageBytes;
        /// <summary>
        /// pageCounter and offsetAddress together point at the next image byte during a firmware
        /// download. The offset runs up to 65535, then the page advances and the offset restarts at
        /// that page's lowest address.
        /// </summary>
        uint pageCounter = 0;
        uint segmentCount;
        uint offsetAddress;

        byte[] msgData = new byte[4];
        byte[] pgmData = new byte[8];
        /// <summary>
        /// Block length in bytes, 0x300 = 768. The last block of a download overwrites it with the
        /// remainder count, so SelrovelVX2MCFirmwareDownload sets it back to 0x300 before computing
        /// the block layout.
        /// </summary>
        uint BLOCK_SIZE = 0x300;
        bool blockSend = false;
        bool pageSend = false;
        /// <summary>
        /// Per-block byte sum of the four address bytes, the two size bytes and every data byte.
        /// After the last data frame it is replaced by its 16-bit complement and sent.
        /// </summary>
        uint BlockChecksum;
        uint BigChecksum;
        /// <summary>
        /// Flat address of the next byte to send. It starts at startAddress and rises by one per
        /// data byte, so each block's start address continues from where the previous block ended.
        /// </summary>
        uint CombinedAddress;
        uint endAddress;
        /// <summary>
        /// endAddress is the last address to program and is included in the transfer: the block
        /// count and remainder computed from it cover end minus start plus one bytes.
        /// </summary>
        uint endOffset;
        uint endSegment;
        uint startAddress;
        uint startOffset;
        uint startSegment;

        uint codeChecksum;
        /// <summary>
        /// numberOfBlocks counts the full 768-byte blocks. The download loop runs one extra pass
        /// for the remainder held in numberOfbytesOnTheEnd.
        /// </summary>
        uint numberOfBlocks;
        uint numberOfbytesOnTheEnd;

        // can messages 
        private CANMessages.CANOpenMotorControllerResponse controller_res_msg = new CANMessages.CANOpenMotorControllerResponse(0x00, 0x00, 0x00);
        private CANMessages.CANMsg_dm15_msg_tag dm15_msg = new CANMessages.CANMsg_dm15_msg_tag(0, -999, 0, 0, 0);
        /// <summary>
        /// Holds the most recently built frame; every method overwrites it before sending.
        /// </summary>
        private TPCANMsg cmd_msg;
        /// <summary>
        /// Every receive call writes the reply into this field, so it always reflects the latest
        /// exchange of whichever method ran last.
        /// </summary>
        private CANMessages.CANOpenMotorControllerResponse Cres_msg = new CANMessages.CANOpenMotorControllerResponse(0x00, 0, 0);
        /// <summary>
        /// Result of the latest SendCANMessage call; each send overwrites it.
        /// </summary>
        private TPCANStatus status = TPCANStatus.PCAN_ERROR_OK;
        private byte[] dataBuffer = new byte[8];

        private byte[] bootloadergoto = new byte[] {0x0a,0x16,0x8a,0x15,0x00,0x28,0xff,0x03 };
        private byte[] erasememory = new byte[] { 0xff, 0x3f, 0xff, 0x3f, 0xff, 0x3f, 0xff, 0x3f };



        #endregion


        #region Public functions
        /// <summary>
        /// Binds the instance to the form used for status output and creates the CANMessages helper
        /// for it. The device handle starts at 0 until PCANDeviceHandle is set.
        /// </summary>
        public VX2MC(SelrovelMainForm Frm)
        {
            m_vMainForm = Frm;
            can_msgs = new CANMessages(m_vMainForm);

            m_pcanDevHandle = 0x00;
        }

        /// <summary>
        /// Latest status text. Both download methods overwrite it, with success messages too, so it
        /// is not limited to errors.
        /// </summary>
        public string GetErrorCode
        {
            get
            {
                return m_strErrorCode;
            }
            set
            {
                m_strErrorCode = value;
            }
        }
        /// <summary>
        /// Handle passed to every send and receive. Changing it between calls redirects later
        /// exchanges to that device.
        /// </summary>
        public byte PCANDeviceHandle
        {
            get
            {
                return m_pcanDevHandle;
            }
            set
            {
                m_pcanDevHandle = value;
            }
        }
        /// <summary>
        /// Path read by both download methods: a DCF file for SelrovelVX2DCFDownload and an Intel
        /// hex image for SelrovelVX2MCFirmwareDownload.
        /// </summary>
        public string ApplicationFile
        {
            get
            {
                return m_strFileName;
            }
            set
            {
                m_strFileName = value;
            }
        }
        /// <summary>
        /// Sends READ_DCF_CHECKSUM and builds the result from the first two data bytes of the
        /// reply. Without a reply it returns 0, which cannot be told apart from a real value of 0.
        /// </summary>
        public ushort SelrovelVX2MCDCFRevision()
        {
            ushort dcfrevision = 0;
            cmd_msg = can_msgs.GetVX2MotorControllerDatamsg(READ_DCF_CHECKSUM);
            status = can_msgs.SendCANMessage(cmd_msg, m_pcanDevHandle);
            if(can_msgs.Receive_VX2MotorController_Message(out Cres_msg, m_pcanDevHandle, 0x581))
            {
                // Little-endian assembly: ODdata[0] = 0x34 and ODdata[1] = 0x12 give 0x34 + 0x12 *
                // 256 = 0x1234.
                dcfrevision = (ushort)((ushort)Cres_msg.ODdata[0] + ((ushort)Cres_msg.ODdata[1] * 256));
            }
            return dcfrevision;
        }

        /// <summary>
        /// Collects revision characters from two replies in a chain of three request/reply
        /// exchanges. Each step runs only if the previous receive succeeded, so a missing reply
        /// leaves the rest of the array as '\0'.
        /// </summary>
        public char[] SelrovelVX2MCFirmwareRevision()
        {
            char[] revision = new char[11];
            cmd_msg = can_msgs.GetVX2MotorControllerDatamsg(READ_SW_REVISION);
            status = can_msgs.SendCANMessage(cmd_msg, m_pcanDevHandle);
            // The content of the reply to READ_SW_REVISION is not read; it only allows the next
            // request to be sent.
            if (can_msgs.Receive_VX2MotorController_Message(out Cres_msg, m_pcanDevHandle, 0x581))
            {
                cmd_msg = can_msgs.GetVX2MotorControllerDatamsg(READ_FIRST_REVMSG);
                status = can_msgs.SendCANMessage(cmd_msg, m_pcanDevHandle);
                if (can_msgs.Receive_VX2MotorController_Message(out Cres_msg, m_pcanDevHandle, 0x581))
                {
                    // The first seven characters come from the reply fields in frame order: the
                    // two ODaddress bytes low then high, ODsubaddress, then ODdata[0] to
                    // ODdata[3].
                    revision[0] = (char)(Cres_msg.ODaddress & 0xff);
                    revision[1] = (char)((Cres_msg.ODaddress >> 8) &0xff);
                    revision[2] = (char)Cres_msg.ODsubaddress;
                    revision[3] = (char)Cres_msg.ODdata[0];
                    revision[4] = (char)Cres_msg.ODdata[1];
                    revision[5] = (char)Cres_msg.ODdata[2];
                    revision[6] = (char)Cres_msg.ODdata[3];
                    cmd_msg = can_msgs.GetVX2MotorControllerDatamsg(READ_LAST_REVMSG);
                    status = can_msgs.SendCANMessage(cmd_msg, m_pcanDevHandle);
                    if (can_msgs.Receive_VX2MotorController_Message(out Cres_msg, m_pcanDevHandle, 0x581))
                    {
                        // The last reply adds only its two ODaddress bytes, low then high, as
                        // characters 7 and 8.
                        revision[7] = (char)(Cres_msg.ODaddress & 0xff);
                        revision[8] = (char)((Cres_msg.ODaddress >> 8) & 0xff);
                    }
                }
            }
            // Elements 9 and 10 are never written and stay '\0', as do any left unfilled after a
            // failed receive.
            return revision;
        }
        
        /// <summary>
        /// Writes every DcfData entry and then every DcfEnd entry to the controller in
        /// pre-operational mode, then stores the parameters and sets the controller online. It
        /// returns false on a load error, an access failure, a rejected pre-operational switch or a
        /// rejected store. A failed final online switch only posts a message.
        /// </summary>
        public bool SelrovelVX2DCFDownload()
        {
            byte[] cmd_buffer = new byte[8];

            // Each status update posts a text and a percentage to the form through BeginInvoke,
            // which returns without waiting for the form to apply it.
            m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, "VX2 Motorcontroller Parameter Download ",0);
            

            // Load DCF file
            fd = new FirmwareDownloadImage(m_vMainForm);
            // Process the DCF file
            if (fd.loadVX2MotorControllerDCF(m_strFileName) != enFirmwareLoadErrorCodes.NO_ERRORS)
            {
                
                m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, "Error Loading Application...",0);           
                return false;
            }

            // Access must be granted before the mode change below. SetMotorControllerAccessLevel
            // sends the user ID and password sequence and checks the access-level reply.
            m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, "VX2 taking Motorcontroller off line this takes 1 minute... ",0);
            //Set the mc access level
            if (!SetMotorControllerAccessLevel())
            {
                
                m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, "Error setting MC access level",0);
                return false;
            }

            // Set mc mode to pre operational
            cmd_msg = can_msgs.GetVX2MotorControllerDatamsg(SET_PREOP_MODE);
            // Only a reply with a code other than 0x60 aborts the download. When no reply arrives,
            // the download carries on.
            status = can_msgs.SendCANMessage(cmd_msg, m_pcanDevHandle);
            if (can_msgs.Receive_VX2MotorController_Message(out Cres_msg, m_pcanDevHandle, 0x581))
            {
                if (Cres_msg.commandResponse != 0x60)
                {
                    m_strErrorCode = "Could Not put Controller in pre op mode. ";
                    
                    m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, m_strErrorCode,0);

                    return false;
                }
            }

            // The number of entries parsed from the file; with zero entries this loop is skipped
            // and the method goes straight to the DcfEnd entries.
            UInt32 size = fd.GetDcfSize();                           // Get the number of messages to write
            UInt32 cnt = 0;

            for (; cnt < size; cnt++)
            {
                
                // The percentage is cnt / size * 100, so entry 5 of 20 shows 25. It stays below
                // 100 because cnt never reaches size inside the loop.
                m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, "VX2 Motor Controller DCF Parameter download " + cnt.ToString("X") + " of 0x" + size.ToString("X"),(int)(((double)cnt/(double)size)*100));
                // Frame layout: [0] command, [1..2] object id low then high, [3] sub id, [4..7]
                // value little-endian. For example, object 0x2010, sub 2 with a UINT16 value of
                // 0x1234 becomes {0x2b, 0x10, 0x20, 0x02, 0x34, 0x12, 0xef, 0xfa}.
                cmd_buffer[1] = (byte)(fd.DcfData[cnt].ObjId & 0x0ff);
                cmd_buffer[2] = (byte)((fd.DcfData[cnt].ObjId & 0xff00)>>0x08);
                cmd_buffer[3] = (byte)fd.DcfData[cnt].SubId;
                // cmd_buffer is reused across entries. These four lines reset the value bytes so a
                // shorter value never keeps bytes left from the previous, wider entry.
                cmd_buffer[0x04] = 0;
                cmd_buffer[0x05] = 0xcd;
                cmd_buffer[0x06] = 0xef;
                cmd_buffer[0x07] = 0xfa;
                // The first byte is chosen by width: 0x23 with four value bytes for 32-bit types,
                // 0x2b with two for 16-bit types, and 0x2f with one for every other type.
                if ((fd.DcfData[cnt].DataType == enDataTypes.UINT32) || (fd.DcfData[cnt].DataType == enDataTypes.INT32))
                {
                    cmd_buffer[0] = 0x23;
                    cmd_buffer[0x04] = (byte)(fd.DcfData[cnt].DataValue & 0x0ff);
                    cmd_buffer[0x05] = (byte)((fd.DcfData[cnt].DataValue & 0xff00)>>0x08);
                    cmd_buffer[0x06] = (byte)((fd.DcfData[cnt].DataValue & 0xff0000)>>0x10);
                    cmd_buffer[0x07] = (byte)((fd.DcfData[cnt].DataValue & 0xff000000)>>0x18);
                }
                else if ((fd.DcfData[cnt].DataType == enDataTypes.UINT16) || (fd.DcfData[cnt].DataType == enDataTypes.INT16))
                {
                    cmd_buffer[0] = 0x2b;
                    cmd_buffer[0x04] = (byte)(fd.DcfData[cnt].DataValue & 0x0ff);
                    cmd_buffer[0x05] = (byte)((fd.DcfData[cnt].DataValue & 0xff00) >> 0x08);
                }
                else
                {
                    cmd_buffer[0] = 0x2f;
                    cmd_buffer[0x04] = (byte)(fd.DcfData[cnt].DataValue & 0x0ff);
                }

                // The frame is built once and the same frame is resent on each attempt of the
                // retry loop below.
                cmd_msg = can_msgs.GetVX2MotorControllerDatamsg(cmd_buffer);
                // A packet is resent until it is answered with 0x60, and up to five failed attempts
                // are allowed. A rejection or a receive that returns nothing counts down. After
                // five failed attempts the loop moves on to the next entry without failing.
                int retry = 0x05;
                do
                {
                    status = can_msgs.SendCANMessage(cmd_msg, m_pcanDevHandle);
                    if (can_msgs.Receive_VX2MotorController_Message(out Cres_msg, m_pcanDevHandle, 0x581))
                    {
                        if (Cres_msg.commandResponse != 0x60)
                        {
                            retry --;
                        }
                        else
                        {
                            retry = 0;
                        }
                    }
                    else
                    {
                        retry --;
                    }
                } while (retry >0);
            }


            /* Write all non default DCF values. For instance bit 8 set on mbcontrol return to old default i.e. store not allowed */
            size = fd.GetDcfEndSize();                           // Get the number of messages to write
            // Same frame layout, width rule and five-attempt retry as the first loop. These
            // entries are written only after all of DcfData, and no progress text is posted for
            // them.
            cnt = 0;

            for (; cnt < size; cnt++)
            {

                cmd_buffer[1] = (byte)(fd.DcfEnd[cnt].ObjId & 0x0ff);
                cmd_buffer[2] = (byte)((fd.DcfEnd[cnt].ObjId & 0xff00) >> 0x08);
                cmd_buffer[3] = (byte)fd.DcfEnd[cnt].SubId;
                cmd_buffer[0x04] = 0;
                cmd_buffer[0x05] = 0xcd;
                cmd_buffer[0x06] = 0xef;
                cmd_buffer[0x07] = 0xfa;
                if ((fd.DcfEnd[cnt].DataType == enDataTypes.UINT32) || (fd.DcfEnd[cnt].DataType == enDataTypes.INT32))
                {
                    cmd_buffer[0] = 0x23;
                    cmd_buffer[0x04] = (byte)(fd.DcfEnd[cnt].DataValue & 0x0ff);
                    cmd_buffer[0x05] = (byte)((fd.DcfEnd[cnt].DataValue & 0xff00) >> 0x08);
                    cmd_buffer[0x06] = (byte)((fd.DcfEnd[cnt].DataValue & 0xff0000) >> 0x10);
                    cmd_buffer[0x07] = (byte)((fd.DcfEnd[cnt].DataValue & 0xff000000) >> 0x18);
                }
                else if ((fd.DcfEnd[cnt].DataType == enDataTypes.UINT16) || (fd.DcfEnd[cnt].DataType == enDataTypes.INT16))
                {
                    cmd_buffer[0] = 0x2b;
                    cmd_buffer[0x04] = (byte)(fd.DcfEnd[cnt].DataValue & 0x0ff);
                    cmd_buffer[0x05] = (byte)((fd.DcfEnd[cnt].DataValue & 0xff00) >> 0x08);
                }
                else
                {
                    cmd_buffer[0] = 0x2f;
                    cmd_buffer[0x04] = (byte)(fd.DcfEnd[cnt].DataValue & 0x0ff);
                }

                cmd_msg = can_msgs.GetVX2MotorControllerDatamsg(cmd_buffer);
                int retry = 0x05;
                do
                {
                    status = can_msgs.SendCANMessage(cmd_msg, m_pcanDevHandle);
                    if (can_msgs.Receive_VX2MotorController_Message(out Cres_msg, m_pcanDevHandle, 0x581))
                    {
                        if (Cres_msg.commandResponse != 0x60)
                        {
                            retry--;
                        }
                        else
                        {
                            retry = 0;
                        }
                    }
                    else
                    {
                        retry--;
                    }

                } while (retry > 0);
            }
            //Store the DCF parameters
            cmd_msg = can_msgs.GetVX2MotorControllerDatamsg(STORE_DCF_PARAMETERS);
            // Storing happens after both write loops, so the stored set includes the DcfEnd
            // values.
            status = can_msgs.SendCANMessage(cmd_msg, m_pcanDevHandle);
            if(can_msgs.Receive_VX2MotorController_Message(out Cres_msg, m_pcanDevHandle, 0x581))
            {
                // A reply with a code other than 0x60 returns false. No reply at all is not
                // treated as a failure.
                if(Cres_msg.commandResponse!=0x60)
                {
                    m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, "Error saving parameters   ",0);
                    return false;
                }
            }

            m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, "VX2 Motorcontroller DCF download complete put unit back on line ",0);
            // Set mc to Operational
            cmd_msg = can_msgs.GetVX2MotorControllerDatamsg(SET_ONLINE_MODE);
            // The online switch runs after a successful store; if the controller rejects it, the
            // text is posted but the method still returns true.
            status = can_msgs.SendCANMessage(cmd_msg, m_pcanDevHandle);
            if (can_msgs.Receive_VX2MotorController_Message(out Cres_msg, m_pcanDevHandle, 0x581))
            {
                if (Cres_msg.commandResponse != 0x60)
                {
                    m_strErrorCode = "Could Not put Controller back on line";
                    m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, m_strErrorCode,0);
                }
            }

            m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, "VX2 Motorcontroller DCF success ",0);
            return true;
        }

        /// <summary>
        /// Loads the hex image, puts the controller into the bootloader and sends the image from
        /// startAddress to endAddress in 768-byte blocks plus one remainder block. Each block is an
        /// address, a size and a start request, then 7-byte data frames, an end frame and a
        /// checksum. Reset, the checksum exchange and the online switch follow; problems in those
        /// final steps only post messages, and the method then returns true.
        /// </summary>
        public bool SelrovelVX2MCFirmwareDownload()
        {

            // Load Firmware
            fd = new FirmwareDownloadImage(m_vMainForm);
            if (fd.LoadLargeIntelHexImage(m_strFileName) != enFirmwareLoadErrorCodes.NO_ERRORS)
            {
                
                m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, "Error Loading Application...",0);
                return false;
            }         

            // Put the motor controller in the state to programming.
            if (!SelrovelVX2MCStartboot())
            {
                
                // A false result from SelrovelVX2MCStartboot covers both a missing reply to the
                // boot check and reaching BOOTERROR.
                m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, "Bootloader error ...",0);
                return false;
            }

            // The count from GetNumberofSegments is passed as the segment index for the end
            // values; index 0 gives the start values. Each address is a segment base plus an
            // offset.
            segmentCount = (uint)fd.GetNumberofSegments();
            endSegment = (uint)fd.GetsegmentAddress(segmentCount);
            endOffset = (uint)fd.GethighestSegAddress(segmentCount);

            endAddress = endSegment + endOffset;
            startSegment = (uint)fd.GetsegmentAddress(0);
            startOffset = (uint)fd.GetLowestSegAddress(0);
            startAddress = startSegment + startOffset;
            // The previous call left BLOCK_SIZE at its remainder count. It must be 0x300 before
            // the division, or block sizes would come from the old remainder.
            BLOCK_SIZE = 0x300;
            // Example: start 0x1000 and end 0x1700 give a span of 0x700 = 1792. That is 1792 / 768
            // = 2 full blocks and 1792 % 768 + 1 = 257 bytes in the last one, for 1793 bytes in
            // total, which includes the end address.
            numberOfBlocks = (endAddress - startAddress) / BLOCK_SIZE;
            numberOfbytesOnTheEnd = ((endAddress - startAddress) % BLOCK_SIZE) + 1;


            CombinedAddress = startAddress;
            BLOCK_SIZE = 0x300;
            offsetAddress = startOffset;
            // Reading restarts at page 0 and the start offset, in step with CombinedAddress, so
            // the byte read and the address sent always match.
            pageCounter = 0;
            codeChecksum = 0;
              

            // The bound is inclusive: passes 0 to numberOfBlocks - 1 send full blocks and the pass
            // where bc == numberOfBlocks sends the remainder. With the example above, three passes
            // send 768, 768 and 257 bytes.
            for (uint bc = 0; bc <= numberOfBlocks; bc++)
            {

                m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, "VX2 Motor Controller Firmware Download::Programming block " + bc.ToString("X") + " of 0x" + numberOfBlocks.ToString("X"), (int)(((double)bc / (double)numberOfBlocks) * 100));
                
                if (bc == numberOfBlocks)
                    BLOCK_SIZE = numberOfbytesOnTheEnd;

                /* necessary for calculations of checksum later*/
                BlockChecksum = 0;

                /*Download addresses to the controller */
                BlockChecksum += CombinedAddress & 0x000000ff;
                // The header part of the checksum adds the four address bytes and the two low size
                // bytes. For address 0x00001000 and size 0x300 that is 0x10 + 0x03 = 0x13 before
                // any data is added.
                BlockChecksum += (CombinedAddress & 0x0000ff00) >> 8;
                BlockChecksum += (CombinedAddress & 0x00ff0000) >> 16;
                BlockChecksum += (CombinedAddress & 0xff000000) >> 24;
                BlockChecksum += BLOCK_SIZE & 0x000000ff;
                BlockChecksum += (BLOCK_SIZE & 0x0000ff00) >> 8;

                // Block address frame: command 0x23 with the address bytes little-endian to 0x5a24
                // sub 5. Any reply other than 0x60, or no reply at all, aborts the download.
                LongIndianConversion(out msgData, CombinedAddress);
                cmd_msg = can_msgs.GetVX2MotorControllerCmdmsg(0x23, 0x5a24, 0x05, msgData);
                status = can_msgs.SendCANMessage(cmd_msg, m_pcanDevHandle);
                if (can_msgs.Receive_VX2MotorController_Message(out Cres_msg, m_pcanDevHandle, 0x581))
                {
                    if (Cres_msg.commandResponse != 0x60)
                    {
                        m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, "Error transferring transaction block address rejected by MC ",0);
                        return false;
                    }

                }
                else
                {
                    m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, "Error Can bus error transfering block address ",0);
                    return false;
                }

                // Block size frame: command 0x2b to 0x5a24 sub 6 with the size low byte first.
                // Here, unlike in the data frames, a missing reply aborts.
                ShortIndianConversion(out msgData, BLOCK_SIZE);
                cmd_msg = can_msgs.GetVX2MotorControllerCmdmsg(0x2b, 0x5a24, 0x06, msgData);
                status = can_msgs.SendCANMessage(cmd_msg, m_pcanDevHandle);
                if (can_msgs.Receive_VX2MotorController_Message(out Cres_msg, m_pcanDevHandle, 0x581))
                {
                    if (Cres_msg.commandResponse != 0x60)
                    {
                        m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, "Error transferring transaction block count rejected by MC ",0);
                        return false;
                    }
                }
                else
                {
                    m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, "Error Can bus error transfering block count ",0);
                    return false;
                }

                // msgData still holds the size bytes from the previous step and is sent again with
                // command 0xc2 to sub 7. This exchange must be answered with 0xa0 before the data
                // frames are sent.
                cmd_msg = can_msgs.GetVX2MotorControllerCmdmsg(0xc2, 0x5a24, 0x07, msgData);
                status = can_msgs.SendCANMessage(cmd_msg, m_pcanDevHandle);
                if (can_msgs.Receive_VX2MotorController_Message(out Cres_msg, m_pcanDevHandle, 0x581))
                {
                    if (Cres_msg.commandResponse != 0xa0)
                    {
                        m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, "Error transferring transaction block count rejected by MC ",0);
                        return false;
                    }
                }
                else
                {
                    m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, "Error Can bus error transfering block count ",0);
                    return false;
                }

                /*move in 7 byte data packages; Byte 0 identifies the transaction*/
            	uint bytesleft = BLOCK_SIZE;
	        	// The frame counter is written into byte 0 of every data frame and starts at 1.
	        	// With 768 bytes per block it reaches at most 110, so 0x80 + 110 = 0xEE in the
	        	// last frame still fits a byte; this holds up to 889 bytes per block.
	        	byte iteration = 0;
                blockSend = false;
                while(!blockSend) 
                {
                    iteration ++;
                    // A full frame carries seven image bytes. Exactly seven remaining bytes go
                    // through the else branch as the last frame, so the last frame always carries
                    // 1 to 7 bytes.
                    if(bytesleft > 7) 
                    {
                        for(byte mcb = 1; mcb < 8; mcb++) 
                        {
                            // The page index is cast to a byte, and each byte read also moves
                            // CombinedAddress and offsetAddress on by one.
                            pgmData[mcb] = fd.GetProgramMemory((byte)pageCounter, (UInt32)offsetAddress);

                            CombinedAddress ++;
                            offsetAddress ++;
                            // Past offset 65535 the next byte comes from the following page,
                            // starting at that page's lowest address, so the gap between segments
                            // is skipped.
                            if(offsetAddress > 65535)
                            {
                                pageCounter ++;
                                offsetAddress = (uint)fd.GetLowestSegAddress(pageCounter);
                            }
                            BlockChecksum += pgmData[mcb];
                            codeChecksum += pgmData[mcb];
                        }   
                        pgmData[0] = iteration;
                        cmd_msg = can_msgs.GetVX2MotorControllerDatamsg(pgmData);
                        status = can_msgs.SendCANMessage(cmd_msg, m_pcanDevHandle);
                        // Only a reply other than 0xa2 aborts; a data frame with no reply is not
                        // treated as a failure.
                        if (can_msgs.Receive_VX2MotorController_Message(out Cres_msg, m_pcanDevHandle, 0x581))
                        {
                            if (Cres_msg.commandResponse != 0xa2)
                            {
                                m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, "Error transferring program data  ",0);
                                return false;
                            }

                        }

                        bytesleft -= 7;
                    }
                    else
                    {
                        // Last data frame: only bytes 1 to bytesleft are filled from the image,
                        // and the checksum counts only those bytes.
                        for(byte mcb = 1; mcb < bytesleft+1; mcb++) 
                        {
				            pgmData[mcb] = fd.GetProgramMemory((byte)pageCounter, (UInt32)offsetAddress);

                            CombinedAddress ++;
                            offsetAddress ++;
                            if(offsetAddress > 65535)
                            {
                                pageCounter ++;
                                offsetAddress = (uint)fd.GetLowestSegAddress(pageCounter);
                            }
                            BlockChecksum += pgmData[mcb];
                            codeChecksum += pgmData[mcb];
                        }   
                        // The 0x80 bit marks the last data frame. For 768 bytes there are 109 full
                        // frames and 5 bytes left, so byte 0 is 0x80 + 110 = 0xEE; for 257 bytes
                        // it is 0x80 + 37 = 0xA5.
                        pgmData[0] = (byte)(0x80 + iteration);
                        cmd_msg = can_msgs.GetVX2MotorControllerDatamsg(pgmData);
                        status = can_msgs.SendCANMessage(cmd_msg, m_pcanDevHandle);
                        if (can_msgs.Receive_VX2MotorController_Message(out Cres_msg, m_pcanDevHandle, 0x581))
                        {
                            if (Cres_msg.commandResponse != 0xa2)
                            {
                                m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, "Error transferring block end program data  ",0);
                                return false;
                            }
                        }

                        // The end frame encodes how many bytes of the last frame are unused: 0xc0
                        // + ((7 - bytesleft) << 2) + 1. With 5 bytes left this is 0xc0 + 8 + 1 =
                        // 0xC9; with 7 bytes left it is 0xC1. The controller must answer it with
                        // 0xa1.
                        pgmData[0] = (byte)((0xc0+ ((7-bytesleft) << 2)) + 1);
                        for (byte mcb = 1; mcb < 8; mcb++)
                            pgmData[mcb] = 0;

                        cmd_msg = can_msgs.GetVX2MotorControllerDatamsg(pgmData);
                        status = can_msgs.SendCANMessage(cmd_msg, m_pcanDevHandle);
                        if (can_msgs.Receive_VX2MotorController_Message(out Cres_msg, m_pcanDevHandle, 0x581))
                        {
                            if (Cres_msg.commandResponse != 0xa1)
                            {
                                m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, "Error transferring program data  ",0);
                                return false;
                            }
                        }
                        // Gives the 16-bit ones' complement of the low 16 bits of the sum. A sum
                        // of 0x1234 yields 0xEDCB. Sums above 65535 wrap in uint arithmetic, and
                        // the result is still 0xFFFF minus the low 16 bits, because 2^32 is a
                        // multiple of 65536.
                        BlockChecksum = (65535 - BlockChecksum) % 65536;

                        // The checksum goes little-endian with command 0x2b to 0x5a24 sub 8.
                        // Setting blockSend afterwards ends this block's frame loop and moves on
                        // to the next block.
                        ShortIndianConversion(out msgData, BlockChecksum);
                        cmd_msg = can_msgs.GetVX2MotorControllerCmdmsg(0x2b, 0x5a24, 0x08, msgData);
                        status = can_msgs.SendCANMessage(cmd_msg, m_pcanDevHandle);
                        if (can_msgs.Receive_VX2MotorController_Message(out Cres_msg, m_pcanDevHandle, 0x581))
                        {
                            if (Cres_msg.commandResponse != 0x60)
                            {
                                m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, "Error transferring checksum data  ",0);
                                return false;
                            }
                        }

                        blockSend = true;
                    }
                }
            }
            
            // Sent once after all blocks. A missing reply only posts a message and the checksum
            // phase still runs.
            cmd_msg = can_msgs.GetVX2MotorControllerDatamsg(PROGRAM_RESET);
            status = can_msgs.SendCANMessage(cmd_msg, m_pcanDevHandle);

            if (!can_msgs.Receive_VX2MotorController_Message(out Cres_msg, m_pcanDevHandle, 0x581))
            {
                m_strErrorCode = "VX2 MC download Programming Algorithm reset failed";
                m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, m_strErrorCode,0);
            }


            ////////////////send basic flash checksum info //////////////////
            cmd_msg = can_msgs.GetVX2MotorControllerDatamsg(WRITE_CHECKSUM_DUM);
            // WRITE_CHECKSUM_DUM is sent first. Its reply only triggers a status text, and the
            // following read is sent whether or not that reply came.
            status = can_msgs.SendCANMessage(cmd_msg, m_pcanDevHandle);
            if (can_msgs.Receive_VX2MotorController_Message(out Cres_msg, m_pcanDevHandle, 0x581))
            {
                m_strErrorCode = "At Image Checksum Phase please wait...";
                m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, m_strErrorCode,0);
            }
            cmd_msg = can_msgs.GetVX2MotorControllerDatamsg(READ_CHECKSUM_VALUE);
            status = can_msgs.SendCANMessage(cmd_msg, m_pcanDevHandle);
            if (can_msgs.Receive_VX2MotorController_Message(out Cres_msg, m_pcanDevHandle, 0x581))
            {
                // When the read is answered with 0x4b, the four data bytes received are written
                // straight back with command 43 (0x2b) to 0x5a31 sub 0, without waiting for a
                // reply.
                if (Cres_msg.commandResponse == 0x4b)
                {
                    cmd_msg = can_msgs.GetVX2MotorControllerCmdmsg(43, 0x5a31, 00, Cres_msg.ODdata);
                    status = can_msgs.SendCANMessage(cmd_msg, m_pcanDevHandle);
                }
            }
            /////////////////////////////////////////////////

            if (SetMotorControllerAccessLevel())
            {
                // Set MC to Operational
                cmd_msg = can_msgs.GetVX2MotorControllerDatamsg(SET_ONLINE_MODE);
                // The online switch is attempted only if access is granted again. A rejection
                // posts the text but does not change the return value.
                status = can_msgs.SendCANMessage(cmd_msg, m_pcanDevHandle);
                if (can_msgs.Receive_VX2MotorController_Message(out Cres_msg, m_pcanDevHandle, 0x581))
                {
                    if (Cres_msg.commandResponse != 0x60)
                    {
                        m_strErrorCode = "Could Not put Controller back on line";
                        m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, m_strErrorCode,0);
                    }
                }
            }
            ///////////////////////////////
            m_strErrorCode = "Vx2 Motorcontroller programming success";
            // Reaching this point returns true even when the reset, checksum or online steps above
            // reported a problem.
            m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, m_strErrorCode,0);
            return true;
        }

        /// <summary>
        /// Unlocks access by sending USERID and PASSWORD, reading the access level, then sending
        /// USERID and PASSWORD again. It returns false when a reply arrives with an unexpected
        /// code; a step with no reply is passed over, so a silent bus still yields true.
        /// </summary>
        public bool SetMotorControllerAccessLevel()
        {

            // Clear the can msg buffer
            do
            {
            } while (can_msgs.Receive_VX2MotorController_Message(out Cres_msg, m_pcanDevHandle, 0x581));

            // Set User ID CAN command
            cmd_msg = can_msgs.GetVX2MotorControllerDatamsg(USERID);
            // The drain loop above reads until a receive returns false, so a reply left over from
            // an earlier exchange is not taken as the answer to this USERID request.
            status = can_msgs.SendCANMessage(cmd_msg, m_pcanDevHandle);
            if (can_msgs.Receive_VX2MotorController_Message(out Cres_msg, m_pcanDevHandle, 0x581))
            {
                if (Cres_msg.commandResponse != 0x60)
                {
                    return false;
                }
            }
            // Set Password CAN command
            cmd_msg = can_msgs.GetVX2MotorControllerDatamsg(PASSWORD);
            status = can_msgs.SendCANMessage(cmd_msg, m_pcanDevHandle);
            if (can_msgs.Receive_VX2MotorController_Message(out Cres_msg, m_pcanDevHandle, 0x581))
            {
                if (Cres_msg.commandResponse != 0x60)
                {
                    return false;
                }
            }

            // Read access level CAN command
            cmd_msg = can_msgs.GetVX2MotorControllerDatamsg(READ_ACCESS_LEVEL);
            status = can_msgs.SendCANMessage(cmd_msg, m_pcanDevHandle);
            if (can_msgs.Receive_VX2MotorController_Message(out Cres_msg, m_pcanDevHandle, 0x581))
            {
                // The access-level read is the only step checked against 0x4f; the writes before
                // and after it expect 0x60.
                if (Cres_msg.commandResponse != 0x4f)
                {
                    return false;
                }
            }

            // Set User ID CAN command
            cmd_msg = can_msgs.GetVX2MotorControllerDatamsg(USERID);
            // The user ID and password are sent a second time after the access level has been
            // read; both must again be answered with 0x60.
            status = can_msgs.SendCANMessage(cmd_msg, m_pcanDevHandle);
            if (can_msgs.Receive_VX2MotorController_Message(out Cres_msg, m_pcanDevHandle, 0x581))
            {
                if (Cres_msg.commandResponse != 0x60)
                {
                    return false;
                }
            }

            // Set Password CAN command
            cmd_msg = can_msgs.GetVX2MotorControllerDatamsg(PASSWORD);
            status = can_msgs.SendCANMessage(cmd_msg, m_pcanDevHandle);
            if (can_msgs.Receive_VX2MotorController_Message(out Cres_msg, m_pcanDevHandle, 0x581))
            {
                if (Cres_msg.commandResponse != 0x60)
                {
                    return false;
                }
            }

            return true;
        }
        #endregion

        #region Private functions
        /// <summary>
        /// Enters the bootloader unless the boot check already shows it active. Otherwise it runs
        /// the state loop until IN_BOOTLOAD or BOOTERROR. Progress messages update m_strErrorCode
        /// and are posted to the form.
        /// </summary>
        public bool SelrovelVX2MCStartboot()
        {

            BOOTPROGRESSSTATE enCurState = BOOTPROGRESSSTATE.SET_USER_ID;
            // RetryCnt counts attempts in the current state only. It is reset whenever a state
            // succeeds, and reaching 0x10 = 16 sets BOOTERROR.
            UInt32 RetryCnt = 0;

            m_strErrorCode = "Attempting to instruct VX2 Motor Controller  application to reboot into the boot loader...";
            
            m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, m_strErrorCode,0);

                /* check if it already in booting mode*/
            cmd_msg = can_msgs.GetVX2MotorControllerDatamsg(CHECK_IF_IN_BOOT);
            status = can_msgs.SendCANMessage(cmd_msg, m_pcanDevHandle);
            if (can_msgs.Receive_VX2MotorController_Message(out Cres_msg, m_pcanDevHandle, 0x581))
            {
                // Any reply whose ODdata[2] is not 0xff falls through to the full entry sequence
                // below.
                if (Cres_msg.ODdata[2] == 0xff)//indicating already in bootmode
                    return true;

            }
            else
            {
                // With no reply to the boot check, the method gives up at once and runs no part of
                // the sequence.
                return false;
            }
            
            // Runs until boot mode is reached or an error occurs. A missing reply, or a reply with
            // an unexpected code, keeps the same state and counts a retry. 16 counted retries in
            // one state end in BOOTERROR.
            while ((enCurState != BOOTPROGRESSSTATE.BOOTERROR) && 
                    (enCurState != BOOTPROGRESSSTATE.IN_BOOTLOAD)    )
            {
                // Each pass sends one request for the current state and either advances, counts a
                // retry or stays.
                switch(enCurState)
                {
                    case BOOTPROGRESSSTATE.SET_USER_ID:
                        // Set User ID CAN command
                        cmd_msg = can_msgs.GetVX2MotorControllerDatamsg(USERID);
                        status = can_msgs.SendCANMessage(cmd_msg, m_pcanDevHandle);
                        if (can_msgs.Receive_VX2MotorController_Message(out Cres_msg, m_pcanDevHandle, 0x581))
                        {
                            if (Cres_msg.commandResponse == 0x60)
                            {
                                enCurState = BOOTPROGRESSSTATE.SET_PASSWORD;
                                // Resetting the counter on success gives the next state its own 16
                                // attempts, so earlier retries do not shorten it.
                                RetryCnt = 0;
                            }
                            else if (++RetryCnt == 0x10)
                                enCurState = BOOTPROGRESSSTATE.BOOTERROR;

                        }
                        else
                        {
                            // The else branch reassigns the current state, so the next pass
                            // repeats the same request.
                            RetryCnt ++;       // Increment timeout counter
                            if (RetryCnt == 0x10)
                                enCurState = BOOTPROGRESSSTATE.BOOTERROR;
                            else
                                enCurState = BOOTPROGRESSSTATE.SET_USER_ID;
                        }
                        break;
                    case BOOTPROGRESSSTATE.SET_PASSWORD:
                        // Set Password CAN command
                        cmd_msg = can_msgs.GetVX2MotorControllerDatamsg(PASSWORD);
                        status = can_msgs.SendCANMessage(cmd_msg, m_pcanDevHandle);
                        if (can_msgs.Receive_VX2MotorController_Message(out Cres_msg, m_pcanDevHandle, 0x581))
                        {
                            if (Cres_msg.commandResponse == 0x60)
                            {
                                enCurState = BOOTPROGRESSSTATE.SET_MC_MODE_PREOP;
                                RetryCnt = 0;
                            }
                            else if (++RetryCnt == 0x10)
                                enCurState = BOOTPROGRESSSTATE.BOOTERROR;


                        }
                        else
                        {
                            RetryCnt ++;;           // Increment timeout counter
                            if (RetryCnt == 0x10)
                                enCurState = BOOTPROGRESSSTATE.BOOTERROR;
                            else
                                enCurState = BOOTPROGRESSSTATE.SET_PASSWORD;
                        }
                        break;

                    case BOOTPROGRESSSTATE.SET_MC_MODE_PREOP:
                        // Set mc mode to pre operational
                        cmd_msg = can_msgs.GetVX2MotorControllerDatamsg(SET_PREOP_MODE);
                        status = can_msgs.SendCANMessage(cmd_msg, m_pcanDevHandle);
                        if (can_msgs.Receive_VX2MotorController_Message(out Cres_msg, m_pcanDevHandle, 0x581))
                        {
                            if (Cres_msg.commandResponse == 0x60)
                            {
                                enCurState = BOOTPROGRESSSTATE.SET_MC_TO_BOOTLOAD;
                                RetryCnt = 0;
                                // Mode change is confirmed, so the user is told the next step can
                                // take about a minute.
                                m_strErrorCode = "Motor controller in Pre operational state putting in Boot mode this takes 1 minute";
                                m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, m_strErrorCode,0);
                            
                            }
                            else if (++RetryCnt == 0x10)
                                enCurState = BOOTPROGRESSSTATE.BOOTERROR;
                            

                        }
                        else
                        {
                            RetryCnt ++;       // Increment timeout counter
                            if (RetryCnt == 0x10)
                            {
                                enCurState = BOOTPROGRESSSTATE.BOOTERROR;
                            }
                            else
                                enCurState = BOOTPROGRESSSTATE.SET_MC_MODE_PREOP;
                        }
                        break;
                    case BOOTPROGRESSSTATE.SET_MC_TO_BOOTLOAD:
                        // Set mc to bootloader
                        cmd_msg = can_msgs.GetVX2MotorControllerDatamsg(PUT_IN_BOOT);
                        status = can_msgs.SendCANMessage(cmd_msg, m_pcanDevHandle);
                        // This reply is awaited on identifier 0x701 instead of 0x581. The state
                        // moves to IN_BOOTLOAD only when that receive returns false and
                        // commandResponse is 0x00; in every other case the state stays and the
                        // request is sent again on the next pass.
                        if (!can_msgs.Receive_VX2MotorController_Message(out Cres_msg, m_pcanDevHandle, 0x701))
                        {
                            if (Cres_msg.commandResponse == 0x00)
                            {
                                enCurState = BOOTPROGRESSSTATE.IN_BOOTLOAD;
                                m_strErrorCode = "Motor controller in Boot mode";
                                m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, m_strErrorCode,0);

                            }
                        }
                        break;
                    // These cases leave the state unchanged. No branch above assigns
                    // READ_ACCESS_LEVEL or READ_MC_MODE.
                    case BOOTPROGRESSSTATE.READ_ACCESS_LEVEL:
                        break;
                    case BOOTPROGRESSSTATE.READ_MC_MODE:
                        break;
        
                }
            }

            // IN_BOOTLOAD gives true; BOOTERROR gives false.
            if (enCurState == BOOTPROGRESSSTATE.IN_BOOTLOAD)
               return true;
            else
                return false;
            
        }

        /// <summary>
        /// Splits a 32-bit value into a new 4-byte array, least significant byte first: 0x12345678
        /// gives {0x78, 0x56, 0x34, 0x12}. Each call hands back a fresh array through the out
        /// parameter.
        /// </summary>
        private void LongIndianConversion(out byte[] outdt, UInt32 indata)
        {
            byte[] msg_data= new byte[4];
            msg_data[3] = (byte)((indata&0xff000000)>> 0x18);
            msg_data[2] = (byte)((indata & 0x00ff0000) >> 0x10);
            msg_data[1] = (byte)((indata & 0x0000ff00) >> 0x08);
            msg_data[0] = (byte)(indata & 0x000000ff);
            outdt = msg_data;
        }

        /// <summary>
        /// Keeps only the low 16 bits, least significant byte first, and zeroes the upper two
        /// bytes: 0x0300 gives {0x00, 0x03, 0x00, 0x00}. Bits above 16 are dropped.
        /// </summary>
        private void ShortIndianConversion(out byte[] outdw,UInt32 indata)
        {
            byte[] msg_data = new byte[4];
            msg_data[1] = (byte)((indata & 0x00ff00) >> 0x08);
            msg_data[0] = (byte)(indata & 0x0000ff);
            msg_data[2] = 0x00;
            msg_data[3] = 0x00;
            outdw = msg_data;
        }
        #endregion

    }
}
