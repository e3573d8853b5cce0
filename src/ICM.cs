/*
 * Downloads firmware over CAN through a PCAN adapter, sending progress and error text to the main
 * form with BeginInvoke. SelrovelVX1NiICMFirmwareDownload first calls SelrovelVX1LiICMStartboot,
 * which silences the motor controller and charger and then repeats the boot-loader command. It
 * next loads the Intel hex file named by ApplicationFile. It then programs 8 bytes at a time, each
 * block taking a memory access request, a DM15 reply, the data via
 * selrovelVX1LiICMTransferRawData, and a second DM15 reply. SelrovelVX1LiICMStopboot sends the
 * commands that resume traffic. Every frame is built, sent and received by the shared CANMessages
 * object, using PCANDeviceHandle, which starts at 0.
 */
namespace SelveTec
{
    using System;
    using System.Threading;
    using Peak.Can.Basic;
    using System.Windows.Forms;

    class ICM
    {
        /// <summary>
        /// Every progress update goes through BeginInvoke with m_selrovelGUIUpdateDelegate, passing
        /// a text and a percentage, so updates reach the form's thread without this code blocking
        /// on it.
        /// </summary>
        private SelrovelMainForm m_vMainForm;
        private CANMessages can_msgs;
        private byte m_pcanDevHandle;
        private FirmwareDownloadImage fd;
        /// <summary>
        /// The current programming address, advanced by 8 per pass of the download loop.
        /// </summary>
        private UInt32 Addr;
        /// <summary>
        /// Counts the 8-byte blocks programmed in the current download. It is reset to 0 at the
        /// start of each download.
        /// </summary>
        UInt32 mem_erase = 0;
        /// <summary>
        /// Besides errors, the methods store their progress texts here, so after a successful run
        /// it holds the last progress message.
        /// </summary>
        private string m_strErrorCode = string.Empty;
        private string m_strFileName = string.Empty;

        public ICM(SelrovelMainForm Frm)
        {
            m_vMainForm = Frm;
            can_msgs = new CANMessages(m_vMainForm);
            m_pcanDevHandle = 0;
        }

        public string GetErrorCode
        {
            get { return m_strErrorCode; }
            set { m_strErrorCode = value; }
        }
        public byte PCANDeviceHandle
        {
            get{
                return m_pcanDevHandle;
            }
            set{
                m_pcanDevHandle = value;
            }
        }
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
        /// Any failure returns false straight away, and this method never calls
        /// SelrovelVX1LiICMStopboot, so resuming traffic is left to the caller.
        /// </summary>
        public bool SelrovelVX1NiICMFirmwareDownload()
        {
            TPCANMsg Message;
            TPCANStatus status = TPCANStatus.PCAN_ERROR_OK;

            if (!SelrovelVX1LiICMStartboot())
            {
                m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, "Error Starting BootLoader...", 0);
                return false;
            }

            fd = new FirmwareDownloadImage(m_vMainForm);
            if (fd.LoadIntelHexImage(m_strFileName) != enFirmwareLoadErrorCodes.NO_ERRORS)
            {
                m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, "Error Loading Application...", 0);
                return false;
            }

            status = TPCANStatus.PCAN_ERROR_OK;

            // The loop covers 0x800 up to, but not including, 0x2000. That is 0x1800 (6144) bytes,
            // or 768 passes of 8 bytes each.
            Addr = 0x800;  //2048 to 8192
            Int64 HighestAddress = fd.GetHighestAddress();
            mem_erase = 0;
            UInt32 totalBytes = 8192-Addr;

            #region programming loop
            do
            {
                // The percentage is the offset from 0x800 over 6144. For example, at Addr 0xE00
                // the offset is 0x600 (1536), which gives 25.
                m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, 
                                "ICM Firmware Download::Programming Address 0x" + Addr.ToString("X") + " of 0x" + 0x1800.ToString("X"), (int)((double)(Addr - 0x800) / (double)totalBytes * 100.0));

                // The request carries Addr shifted right by one, so byte address 0x800 is sent as
                // 0x400. The remaining arguments are the same on every pass.
                Message = can_msgs.GetICMMemoryAccessRequestCmd(Addr >> 1, 0x08, 0x02, 0x80, 0);
                status = can_msgs.SendCANMessage(Message, m_pcanDevHandle);
                if (status != TPCANStatus.PCAN_ERROR_OK)
                {
                    can_msgs.PostStatusErrorMessage(status, "ICM Memory Access Request Command Failure");
                    return false;
                }

                // The constructor values are replaced by the out parameter of
                // Receive_DM15_Message.
                CANMessages.CANMsg_dm15_msg_tag structDM15MsgData = new CANMessages.CANMsg_dm15_msg_tag(0, -999, 0, 0, 0);
                if (!can_msgs.Receive_DM15_Message(out structDM15MsgData, m_pcanDevHandle))
                {
                    m_strErrorCode = "Unable to receive a dm_15 response for access to address: 0x" + Addr.ToString("X");
                    m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, m_strErrorCode, 0);
                    return false;
                }
                // The first reply must report status 0 before any data is sent for this block.
                if (structDM15MsgData.status != 0)
                {
                    m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, "Cannot proceed with Programming at address: 0x" + Addr.ToString("X"), 0);
                    return false;
                }

                UInt32 addrTemp = Addr;
                Byte[] data = new Byte[8] { 0, 0, 0, 0, 0, 0, 0, 0 };
                for (int i = 0; i < 8; i++)
                {
                    // Fills the frame with the 8 consecutive image bytes starting at Addr.
                    data[i] = fd.GetByte(Addr + i);
                }

                // With len 8 this always takes the single-frame path of
                // selrovelVX1LiICMTransferRawData.
                if (!selrovelVX1LiICMTransferRawData(data, 8))
                {
                    m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, "Error transferring data to VX1Li ICM while Programming to address: 0x" + addrTemp.ToString("X"), 0);
                    return false;
                }

                if (!can_msgs.Receive_DM15_Message(out structDM15MsgData, m_pcanDevHandle))
                {
                    m_strErrorCode = "Unable to receive a dm_15 response for access to address: 0x" + Addr.ToString("X");
                    m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, m_strErrorCode, 0);
                    return false;
                }
                // The reply after the data must report status 0x04, unlike the 0 required before
                // the data. Any other value stops the download at this address.
                if (structDM15MsgData.status != 0x04)
                {
                    m_strErrorCode = "Cannot proceed with Programming at address: 0x" + Addr.ToString("X");
                    m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, m_strErrorCode, 0);
                    return false;
                }

                Addr += 0x08;
                mem_erase++;
            }while (Addr < 0x2000);
            #endregion

            return true;
        }//SelrovelVX1NiICMFirmwareDownload.
        /// <summary>
        /// Payloads longer than 8 bytes use a multi-frame handshake. It sends a transfer request,
        /// waits for a TPCM reply whose first byte is 0x11, streams the data in 7-byte steps, and
        /// then requires a TPCM reply whose first byte is 0x13. Shorter payloads go out as one
        /// frame.
        /// </summary>
        public bool selrovelVX1LiICMTransferRawData(Byte[] data, int len)
        {
            TPCANMsg Message, Response;
            TPCANStatus status = TPCANStatus.PCAN_ERROR_UNKNOWN;
            string strError = null;
            if (len > 8)
            {
                Message = can_msgs.GetICMMultiPacketMemXferRequest(len);
                status = can_msgs.SendCANMessage(Message, m_pcanDevHandle);
                if (status != TPCANStatus.PCAN_ERROR_OK)
                {
                    can_msgs.PostStatusErrorMessage(status, "Memory Transfer request");
                    return false;
                }
                if (!can_msgs.Receive_TPCM_Message(out Response, m_pcanDevHandle))
                {
                    strError = "Did not receive a CTS response";
                    m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, strError, 0);
                    return false;
                }
                if (Response.DATA[0] != 0x11)
                {
                    m_strErrorCode = "A CTS response was received with status code: 0x" + Response.DATA[0].ToString("X").PadLeft(2, '0') + " Expecting code 0x11";
                    m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, m_strErrorCode, 0);
                    return false;
                }

                //CTS has been received, packet data is now delivered to VX1Li ICM
                Byte sequence = 0x01;
                int index = 0;
                int nBytes = 0;
                int totalSentBytes = 0;
                // For example, with len 20 the frames start at index 0, 7 and 14, with sequence
                // numbers 1 to 3, and the loop ends with index 21.
                while (index < len)
                {
                    nBytes = 0;
                    Message = can_msgs.GetICM8ByteSequencedDataMessage(data,sequence, index, len, out nBytes);
                    totalSentBytes += nBytes;
                    status = can_msgs.SendCANMessage(Message, m_pcanDevHandle);
                    if (status != TPCANStatus.PCAN_ERROR_OK)
                    {
                        can_msgs.PostStatusErrorMessage(status, "Send sequenced Data Message ");
                        return false;
                    }
                    // The index advances by a fixed 7 whatever nBytes reports. Because sequence is
                    // a byte, it wraps to 0 after 255 frames.
                    index += 7;
                    sequence++;
                    // A 5 ms pause is inserted between sequenced frames.
                    Thread.Sleep(5);
                }//while.

                //Data Transfer has completed.
                if (!can_msgs.Receive_TPCM_Message(out Response, m_pcanDevHandle))
                {
                    // After the loop, index is the first multiple of 7 that is not below len, so
                    // this message reports that value rather than len.
                    m_strErrorCode = "Sequenced Data Message Time Out for data index: " + (index).ToString();
                    m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, m_strErrorCode, 0);
                    return false;
                }

                if (Response.DATA[0] != 0x13)
                {
                    m_strErrorCode = "Message received but cannot continue with data download effective for data index: " + (index).ToString();
                    m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, m_strErrorCode, 0);
                    return false;
                }
            }
            else
            {
                    // In this branch len is not passed on; the whole array goes to
                    // GetICM8byteSingleDataMessage.
                    Message = can_msgs.GetICM8byteSingleDataMessage(data);
                    status = can_msgs.SendCANMessage(Message, m_pcanDevHandle);
                    if (status != TPCANStatus.PCAN_ERROR_OK)
                    {
                        can_msgs.PostStatusErrorMessage(status, "PCAN Driver failed to post Single Packet Data message\n");
                        return false;
                    }
            }

            return true;
        }
        /// <summary>
        /// The order is fixed: silence the motor controller, silence the charger, wait 100 ms, then
        /// send the boot-loader command. Any failed send returns false at once, leaving the devices
        /// silenced so far still silenced.
        /// </summary>
        public bool SelrovelVX1LiICMStartboot()
        {
            TPCANMsg Message;
            TPCANStatus status = TPCANStatus.PCAN_ERROR_OK;
            m_strErrorCode = "Attempting to silence Motor Controller...";
            m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, m_strErrorCode, 0);
            //Step 1.Send command to silence MC.
            Message = can_msgs.GetSilenceMotorControllerTrafficCmd();
            status = can_msgs.SendCANMessage(Message, m_pcanDevHandle);
            if (status != TPCANStatus.PCAN_ERROR_OK)
            {
                can_msgs.PostStatusErrorMessage(status, "VX1Li ICM Start Boot, MC Silence Traffic Error");
                return false;
            }
            m_strErrorCode = "Motor Controller Silence Command Successfully delivered to CAN Bus...";
            m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, m_strErrorCode, 0);
            
            m_strErrorCode = "Attempting to silence charger...";
            m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, m_strErrorCode, 0);
            //Step 2. Send command to silence Charger.
            Message = can_msgs.GetSilenceChargerTrafficCmd();
            status = can_msgs.SendCANMessage(Message, m_pcanDevHandle);
            if (status != TPCANStatus.PCAN_ERROR_OK)
            {
                can_msgs.PostStatusErrorMessage(status, "VX1Li ICM Start Boot, Charger Silence Traffic Error");
                return false;
            }
            m_strErrorCode = "Charger Silence Command Successfully delivered to CAN Bus...";
            m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, m_strErrorCode, 0);

            Thread.Sleep(100);

            //Step3. ICM Boot device now.
            m_strErrorCode = "Attempting to instruct ICM application to reboot into the boot loader...";
            m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, m_strErrorCode, 0);
            Message = can_msgs.GetICMBootLoadModeCmd();
            // The boot command is sent 30 times, 10 ms apart (about 300 ms in total), without
            // waiting for any reply. Success here only means every frame was accepted for sending.
            for (int i = 0; i < 30; i++)
            {
                status = can_msgs.SendCANMessage(Message, m_pcanDevHandle);
                if (status != TPCANStatus.PCAN_ERROR_OK)
                {
                    can_msgs.PostStatusErrorMessage(status, "ICM Boot Start Error");
                    return false;
                }
                Thread.Sleep(10);
            }

            return true;
        }
        /// <summary>
        /// Undoes SelrovelVX1LiICMStartboot by letting the motor controller and the charger send
        /// traffic again; if the first command fails, the charger is not restarted.
        /// </summary>
        public bool SelrovelVX1LiICMStopboot()
        {
            TPCANMsg Message;
            TPCANStatus status = TPCANStatus.PCAN_ERROR_OK;

            // This status text goes to the form just like the progress texts in
            // SelrovelVX1LiICMStartboot.
            m_strErrorCode = "Attempting to resume Motor Controller traffic...";
            m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, m_strErrorCode, 0);

            Message = can_msgs.GetStartMotorControllerTrafficCmd();
            status = can_msgs.SendCANMessage(Message, m_pcanDevHandle);
            if (status != TPCANStatus.PCAN_ERROR_OK)
            {
                can_msgs.PostStatusErrorMessage(status, "VX1Li ICM Stop Boot, MC Start Traffic Error");
                return false;
            }

            Message = can_msgs.GetStartChargerTrafficCmd();
            status = can_msgs.SendCANMessage(Message, m_pcanDevHandle);
            if (status != TPCANStatus.PCAN_ERROR_OK)
            {
                can_msgs.PostStatusErrorMessage(status, "VX1Li ICM Stop Boot, Charger Start Traffic Error");
                return false;
            }

            return true;
        }//Main-Stopboot function.
    }
}
