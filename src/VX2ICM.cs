/*
 * Programs an ICM's firmware over a PCAN channel. The Intel hex image named by ApplicationFile is
 * loaded, the unit is told to reboot into its boot loader, and memory is written in 8-byte blocks.
 * Each block is preceded by an address-pointer request and followed by a DM15 reply check.
 * SelrovelVX2ICMFirmwareDownload drives the sequence, calling SelrovelVX2ICMStartboot,
 * selrovelVX2ICMTAccess and selrovelVX2ICMTransferRawData in turn. The shared CANMessages object,
 * device handle and dm15_msg field carry state between them, and progress and errors go to the
 * main form through BeginInvoke. PCANDeviceHandle and ApplicationFile must be set before a
 * download.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using Peak.Can.Basic;


namespace SelveTec
{
    /// <summary>
    /// 2012-10-28 auto flash file according to addr range
    /// </summary>
    class VX2ICM
    {
        private SelrovelMainForm m_vMainForm;//main
        private CANMessages can_msgs;//init IO operation
        /// <summary>
        /// The constructor sets this to 0, and every send and receive uses it, so PCANDeviceHandle
        /// must be set before any transfer.
        /// </summary>
        private byte m_pcanDevHandle;//comm channel
        private FirmwareDownloadImage fd;//get hex from file & parse
        /// <summary>
        /// Current block address in bytes. It moves in steps of 8 and is halved only when sent in a
        /// pointer request.
        /// </summary>
        private uint Addr;//addr programming 
        private uint mem_erase;// op eraser: boot mode ok eraser use 0x3f
        private uint boardNumber;//check config
        private uint flash_counter;//trys
        private TPCANMsg cmd_msg;// op interface

        private TPCANStatus status = TPCANStatus.PCAN_ERROR_OK;//default status
        /// <summary>
        /// Overwritten by every DM15 receive; the checks compare the status of the latest reply
        /// with 4.
        /// </summary>
        CANMessages.CANMsg_dm15_msg_tag dm15_msg = new CANMessages.CANMsg_dm15_msg_tag(0, -999, 0, 0, 0);//bus status

        private string m_strErrorCode=string.Empty;//post fault string err code
        private string m_strFileName=string.Empty;//file location+file name
        /// <summary>
        /// Holds one 8-byte block at a time, refilled for each address before it is sent.
        /// </summary>
        private byte[] dataBuffer = new byte[8];//data upgrade buffer
        /// <summary>
        /// Sent in place of image bytes for the block at address 0, in both the first and the third
        /// pass.
        /// </summary>
        private byte[] bootloadergoto = new byte[8] { 0x0A, 0x16, 0x8A, 0x15, 0x00, 0x28, 0xFF, 0x03 };//goto address 
        /// <summary>
        /// Sent for blocks 8 to 56 in the first pass; the third pass replaces them with the image
        /// bytes for those addresses.
        /// </summary>
        private byte[] erasememory = new byte[8] { 0xFF, 0x3F, 0xFF, 0x3F, 0xFF, 0x3F, 0xFF, 0x3F };//eraser address range



        /// <summary>
        /// main Program interface
        /// </summary>
        /// <param name="Frm"></param>
        public VX2ICM(SelrovelMainForm Frm)
        {
            m_vMainForm = Frm;
            // Each instance builds its own CANMessages tied to the main form.
            can_msgs = new CANMessages(m_vMainForm);
            m_pcanDevHandle = 0;
            
        }
        /// <summary>
        /// get string info
        /// </summary>
        public string GetErrorCode
        {
            get
            {
                // Holds the latest status text, including progress notes from Startboot and
                // Stopboot, not only errors. Send failures report through PostStatusErrorMessage
                // and leave this text unchanged.
                return m_strErrorCode;
            }
            set
            {
                m_strErrorCode = value;
            }
        }
        //set communication handle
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
        //set image file ,by full file name+location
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
        //download main entery
        public bool SelrovelVX2ICMFirmwareDownload()
        {
            // The hex image is loaded again on each download, so a changed ApplicationFile is
            // picked up. A load error stops the download before anything is sent to the unit.
            fd = new FirmwareDownloadImage(m_vMainForm);
            // 12288 is 0x3000. It is the end of the range written from the image and the divisor
            // of the progress percentage; for example, Addr 6144 shows 50.
            uint endAddress = 12288;//need eraser address end : 0x3000
            if (fd.LoadIntelHexImage(m_strFileName) != enFirmwareLoadErrorCodes.NO_ERRORS)
            {
                m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[2] { "Error Loading Application...", 0 });
                return false;
            }

            // This fails only when a send fails. A missing reply after the boot command still lets
            // programming go on.
            if (!SelrovelVX2ICMStartboot())
            {
                m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[2] { "Error Starting BootLoader..." + boardNumber.ToString("X"), 0 });
                return false;
            }

            //first
            Addr = 0;//start eraser section 3000
            // Each 8-byte block goes through three steps in order: a pointer request
            // (selrovelVX2ICMTAccess), the data transfer, and then a DM15 reply with status 4.
            // Leaving out the reply check would send the next block before this one is accepted.
            do
            {
                // The first pass covers addresses 0 to 56, eight blocks. Block 0 gets the
                // bootloadergoto bytes and the other blocks get the erasememory bytes, none of
                // them from the image. The progress value stays 0 here, since 56 / 12288 * 100
                // truncates to 0.
                m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[2] { "Vx2 ICM  Firmware Download::Programming Address 0x" + Addr.ToString("X") + " of 0x" + 0x3000.ToString("X"), (int)((((double)Addr) / (double)endAddress) * 100) });
                if (!selrovelVX2ICMTAccess(Addr, 1))
                {
                    // The pointer request has already posted its own error text; the caller sees
                    // only false.
                    return false;//false-> should retry again
                }
                long eraseAddr = Addr;
                for (int x = 0; x < 8; x++)
                {
                    if (Addr == 0)//goto 0X3002
                        dataBuffer[x] = bootloadergoto[x];
                    else
                    {
                        dataBuffer[x] = erasememory[x];
                    }
                }
                if (!selrovelVX2ICMTransferRawData(dataBuffer, 8))
                {
                    m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[2] { "Error transferring data to VX2 ICM while Programming to address: 0x" + eraseAddr.ToString("X") + "Board Number" + boardNumber.ToString("X"), 0 });
                    return false;
                }    
                // This DM15 reply follows the data transfer and is separate from the one
                // selrovelVX2ICMTAccess waits for after the pointer request.
                if (!can_msgs.Receive_DM15_Message(out dm15_msg, m_pcanDevHandle))
                {
                    m_strErrorCode = "Unable to receive a dm_15 response for access to address: 0x" + Addr.ToString("X");
                    m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[2] { m_strErrorCode, 0 });
                    return false;
                }
                if (dm15_msg.status != 4)
                {
                    m_strErrorCode = "Cannot proceed with programming at address: 0x" + Addr.ToString("X");
                    m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[2] { m_strErrorCode, 0 });
                    return false;
                }

                Addr += 8;
                mem_erase++;
            } while (Addr < 64);//eraser section end:0X3040

            //2nd
            Addr = 64;
            do
            {
                // The second pass writes image bytes from 64 up to block 12280, the last one
                // starting below 12288, which makes 1528 blocks. fd.GetByte supplies each byte by
                // its absolute address.
                m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[2] { "Vx2 ICM  Firmware Download::Programming Address 0x" + Addr.ToString("X") + " of 0x" + 0x3000.ToString("X"), (int)((((double)Addr) / (double)endAddress) * 100) });
                if (!selrovelVX2ICMTAccess(Addr, 1))
                {
                    return false;
                }
                long normalAddr = Addr;
                for (int x = 0; x < 8; x++)
                {
                    dataBuffer[x] = fd.GetByte(Addr + x);

                }
                if (!selrovelVX2ICMTransferRawData(dataBuffer, 8))
                {
                    m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[2] { "Error transferring data to VX2 ICM while Programming to address: 0x" + normalAddr.ToString("X") + "Board Number" + boardNumber.ToString("X"), 0 });
                    return false;
                }
                if (!can_msgs.Receive_DM15_Message(out dm15_msg, m_pcanDevHandle))
                {
                    m_strErrorCode = "Unable to receive a dm_15 response for access to address: 0x" + Addr.ToString("X");
                    m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[2] { m_strErrorCode, 0 });
                    return false;
                }
                if (dm15_msg.status != 4)
                {
                    m_strErrorCode = "Cannot proceed with programming at address: 0x" + Addr.ToString("X");
                    m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[2] { m_strErrorCode, 0 });
                    return false;
                }
                Addr += 8;

            } while (Addr < endAddress);
            // 3rd
            Addr = 0;
            do
            {
                // The third pass rewrites blocks 0 to 56. Block 0 again gets the bootloadergoto
                // bytes, while blocks 8 to 56 now get their image bytes in place of the
                // erasememory pattern. This runs only after all blocks from 64 upward have been
                // accepted.
                m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[2] { "Vx2 ICM  Firmware Download::Programming Address 0x" + Addr.ToString("X") + " of 0x" + 0x3000.ToString("X"), (int)((((double)Addr) / (double)endAddress) * 100) });
                if (!selrovelVX2ICMTAccess(Addr, 1))
                {
                    return false;
                }
                long eraseAddr = Addr;
                for (int x = 0; x < 8; x++)
                {
                    if (Addr == 0)//goto 0X3002
                        dataBuffer[x] = bootloadergoto[x];
                    else
                    {
                        dataBuffer[x] = fd.GetByte(Addr + x);
                    }
              
                }
                if (!selrovelVX2ICMTransferRawData(dataBuffer, 8))
                {
                    m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[2] { "Error transferring data to VX2 ICM while Programming to address: 0x" + eraseAddr.ToString("X") + "Board Number" + boardNumber.ToString("X"), 0 });
                    return false;
                }
                if (!can_msgs.Receive_DM15_Message(out dm15_msg, m_pcanDevHandle))
                {
                    m_strErrorCode = "Unable to receive a dm_15 response for access to address: 0x" + Addr.ToString("X");
                    m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[2] { m_strErrorCode, 0 });
                    return false;
                }
                if (dm15_msg.status != 4)
                {
                    m_strErrorCode = "Cannot proceed with programming at address: 0x" + Addr.ToString("X");
                    m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[2] { m_strErrorCode, 0 });
                    return false;
                }

                Addr += 8;
                mem_erase++;

            } while (Addr < 64);

            //end of part

            m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[2] { "VX2 ICM Firmware Download: complete run ICM command", 0 });//end of programming run application
            // Command 6 instead of 1 goes out after the third loop, with Addr left at 64 by that
            // loop. True comes back only when its DM15 reply has status 4.
            if (!selrovelVX2ICMTAccess(Addr, 6))
            {
                return false;
            }

            return true;//false:not complete,need retry

        }
        //Request to access ICM address pointer
        public bool selrovelVX2ICMTAccess(uint addrpointer, int cmd)
        {
            // The request carries half the byte address; byte address 64, for example, goes out as
            // 0x20. One DM15 reply with status 4 must follow. A send failure, a missing reply or
            // any other status returns false.
            cmd_msg = can_msgs.GetVX2ICMMemoryAccessRequestCmd(addrpointer >> 1, 8, cmd, 128, 0);
            status = can_msgs.SendCANMessage(cmd_msg, m_pcanDevHandle);

            if (status != TPCANStatus.PCAN_ERROR_OK)
            {

                can_msgs.PostStatusErrorMessage(status, " VX2 ICM Memory Access Request Command Failure");
                return false;//false if can't make change when no connect or any other failure
            }

            if (!can_msgs.Receive_DM15_Message(out dm15_msg,m_pcanDevHandle))
            {
                m_strErrorCode = "Unable to receive a dm_15 response for set pointer address: 0x" + addrpointer.ToString("X");
                m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[2] { m_strErrorCode, 0 });
                return false;
            }
            if (dm15_msg.status != 4)
            {
                m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[2] { "Cannot proceed with Programming at address: 0x" + addrpointer.ToString("X"), 0 });
                return false;
            }

            return true;
        }
        //transfer data
        public bool selrovelVX2ICMTransferRawData(byte[] data, int len)
        {
            // Up to 8 bytes go out as one frame. Longer data uses a request, then a reply whose
            // first byte must be 0x11, then numbered packets of 7 data bytes each, then a final
            // reply whose first byte must be 0x13. Example: 20 bytes go in packets 1, 2 and 3,
            // starting at offsets 0, 7 and 14.
            TPCANMsg msg;
            TPCANStatus result = TPCANStatus.PCAN_ERROR_UNKNOWN;
            string sendString = null;
            
            if (len > 8)//single frame or multi rames
            {
                //multi packet frame
                msg = can_msgs.GetICMMultiPacketMemXferRequest(len);//mul-packet
                result = can_msgs.SendCANMessage(msg,m_pcanDevHandle);
                if (result != TPCANStatus.PCAN_ERROR_OK)
                {
                    can_msgs.PostStatusErrorMessage(result, "Memory Transfer request");
                    return false;
                }
                //check response
                if (!can_msgs.Receive_TPCM_Message(out msg,m_pcanDevHandle))
                {
                    sendString = "Did not receive a CTS response";
                    m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[2] { sendString, 0 });

                    return false;
                }
                if (msg.DATA[0] != (byte)0x11)
                {
                    m_strErrorCode = "A CTS response was received with status code: 0x" + msg.DATA[0].ToString("X").PadLeft(2, '0') + " Expecting code 0x11";
                    m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[2] { m_strErrorCode, 0 });
                    return false;
                }

                //send sequenced data

                int iPacket = 1;
                int iData = 0;
                int totalData = 0;
                int iDataTransferred;
                while (iData < len)
                {
                    iDataTransferred = 0;
                    msg = can_msgs.GetICM8ByteSequencedDataMessage(data, iPacket, iData, len, out iDataTransferred);
                    totalData += iDataTransferred;
                    result = can_msgs.SendCANMessage(msg, m_pcanDevHandle);
                    
                    if (result != TPCANStatus.PCAN_ERROR_OK)
                    {
                        can_msgs.PostStatusErrorMessage(result, "Send sequenced Data Message ");
                        return false;
                    }
                    // Steps by 7 no matter what iDataTransferred reports, so the loop ends once
                    // the offset reaches len.
                    iData += 7;
                    iPacket++;
                    // Each packet is followed by a 5 ms pause before the next one is built and
                    // sent.
                    Thread.Sleep(5);
                }
                //wait for sequeenced data ack
                 if (!can_msgs.Receive_TPCM_Message(out msg, m_pcanDevHandle))
                {
                    m_strErrorCode = "Sequenced Data Message Time Out for data index: " + iData.ToString();
                    m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[2] { m_strErrorCode, 0 });
                    return false;
                }
                if (msg.DATA[0] != (byte)0x13)
                {
                    m_strErrorCode = "Message received but cannot continue with data download effective for data index: " + iData.ToString();
                    m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[2] { m_strErrorCode, 0 });
                    return false;
                }

            }
            else//single packet frame with section 8bytes
            {
                // The download always passes len 8, so only this branch runs there. No reply is
                // awaited here; the caller reads the DM15 reply itself.
                msg = can_msgs.GetVX2ICM8gbyteSingleDataMessage(data);
                result = can_msgs.SendCANMessage(msg, m_pcanDevHandle);
                if (result != TPCANStatus.PCAN_ERROR_OK)
                {

                    can_msgs.PostStatusErrorMessage(result, "PCAN Driver failed to post Single Packet Data message\n");
                    return false;
                }
            }

            return true;
        }
        //put ICM send signal reboot at boot mode,should stop charger and mc firstly,and pass all command.
        //must cooperate with isAliveHeart to drive into boot mode but not return 
        public bool SelrovelVX2ICMStartboot()
        {
            // Sends the boot command 40 times, 100 ms apart, about 4 seconds in all, and returns
            // false only if a send fails. The DM15 wait afterwards only decides which status text
            // is shown; with or without a reply, the method returns true.
            m_strErrorCode = "Attempting to instruct VX2 ICM application to reboot into the boot loader...";
            m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[2] { m_strErrorCode, 0 });

            cmd_msg = can_msgs.GetVX2ICMBootLoadModeCmd();
            for (int i = 0; i < 40; i++)//loop 40 count
            {
                //there is a race condition in which if the motor contoller sends a message to the
                //charger just after the boot mode has been sent
                //,you exit the program. I'll have to wait and see how often this happens
                status = can_msgs.SendCANMessage(cmd_msg, m_pcanDevHandle);
                if (status != TPCANStatus.PCAN_ERROR_OK)
                {
                    can_msgs.PostStatusErrorMessage(status, "ICM Boot Start Error");
                    return false;
                }
                Thread.Sleep(100);
            }
            if (!can_msgs.Receive_DM15_Message(out dm15_msg, m_pcanDevHandle))
            {
                m_strErrorCode = "Maybe already in boot mode. ICM -> boot mode transition not seen";
                m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[2] { m_strErrorCode, 0 });
            }
            else
            {
                m_strErrorCode = "Boot Loader Responded in Boot mode now";
                m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[2] { m_strErrorCode, 0 });
            }

            return true;
        }
        //stop boot mode: resume motor controller and charger traffic
        public bool SelrovelVX2ICMStopboot()
        {
            // Sends the start-traffic command to the motor controller, then to the charger,
            // stopping at the first send failure. No reply is awaited for either.
            // SelrovelVX2ICMFirmwareDownload does not call this method.
            TPCANMsg msg;
            TPCANStatus result = TPCANStatus.PCAN_ERROR_OK;
            m_strErrorCode = "Attempting to resume Motor Controller traffic...";
            m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[2] { m_strErrorCode, 0 });

            msg = can_msgs.GetStartMotorControllerTrafficCmd();
            result = can_msgs.SendCANMessage(msg,m_pcanDevHandle);
            if (result != TPCANStatus.PCAN_ERROR_OK)
            {
                can_msgs.PostStatusErrorMessage(result, "Vx2 ICM boot error stopping MC");
                return false;
            }
            msg = can_msgs.GetStartChargerTrafficCmd();
            result = can_msgs.SendCANMessage(msg, m_pcanDevHandle);
            if (result != TPCANStatus.PCAN_ERROR_OK)
            {
                can_msgs.PostStatusErrorMessage(result, "VX2  Stop Boot, Charger Start Traffic Error");
                return false;
            }
            return true;
        }

    }
}
