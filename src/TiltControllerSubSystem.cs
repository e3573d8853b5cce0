/*
 * Runs a firmware download to a tilt controller over a PCAN bus and reports progress to the main
 * form. VX1LiSelrovelFirmwareDownload calls the other methods in order: VX1LiStartBoot silences
 * the motor controller and ICM and puts the controller into boot-load mode, and
 * VX1LiTransferFirmware writes the image in 128-byte blocks. VX1LiReboot starts the application,
 * and VX1LiStopBoot restarts the silenced traffic. Every step shares one device handle and one
 * CANMessages instance, and each returns false at its first failed send or bad reply. Status text
 * and a percentage go to the form through BeginInvoke, so the UI thread does the display.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using Peak.Can.Basic;
namespace SelveTec
{
    class TiltControllerSubSystem
    {
        //Class members ...
        private SelrovelMainForm m_vMainFrm = null;
        /// <summary>
        /// PCAN channel handle given to every send and receive; the public methods take a parameter
        /// of the same name that hides this field inside them.
        /// </summary>
        private byte m_pcanDevHandle = 0;
        /// <summary>
        /// Source image: its highest address sets how far programming runs, and GetByte supplies
        /// each block's bytes.
        /// </summary>
        FirmwareDownloadImage fdImage = null;
        //constructor
        public TiltControllerSubSystem(SelrovelMainForm vFrm, byte pHan, FirmwareDownloadImage fdImg )
        {
            m_vMainFrm = vFrm;
            m_pcanDevHandle = pHan;
            fdImage = fdImg;
 

        }
        /// <summary>
        /// Runs start boot, transfer, reboot and stop boot in that order, returning false at the
        /// first step that fails. A single CANMessages object is created here and passed to each
        /// step.
        /// </summary>
        public bool VX1LiSelrovelFirmwareDownload()
        { //beginning of tilt controller selrovel firmware download...

            CANMessages can_msgs = new CANMessages(m_vMainFrm);
            bool TransferSuccessful = false;
            int iretry = 0;
            do
            {   //start of do while

                if (!VX1LiStartBoot(m_pcanDevHandle, can_msgs))
                {
                    // The object array holds the text to show and a progress percentage for the
                    // form's update delegate.
                    m_vMainFrm.BeginInvoke(m_vMainFrm.m_selrovelGUIUpdateDelegate, new object[] { "Tilt Controller Boot Loader Startup failed..aborting charger programming\n", 0 });
                    // Start boot may have silenced the motor controller before failing, so traffic
                    // restart is tried before returning.
                    VX1LiStopBoot(m_pcanDevHandle, can_msgs);
                    return false;
                }

                if (!VX1LiTransferFirmware(m_pcanDevHandle, fdImage, can_msgs))
                {
                    m_vMainFrm.BeginInvoke(m_vMainFrm.m_selrovelGUIUpdateDelegate, new object[] { "Tilt Controller Boot Loader Firmware transfer failed..aborting charger programming", 0 });
                    // The result is ignored because the transfer failure has already been reported
                    // and the method returns false either way.
                    if (!VX1LiStopBoot(m_pcanDevHandle, can_msgs))
                    {
                    }
                    iretry++;
                    return false;
                }
                TransferSuccessful = true;

            } while (TransferSuccessful == false && iretry < 5);

            // When the transfer succeeds, VX1LiTransferFirmware has already sent a reboot and
            // restarted traffic, so these two steps send them again.
            m_vMainFrm.BeginInvoke(m_vMainFrm.m_selrovelGUIUpdateDelegate, new object[] { "Commanding a Reboot...", 100 });
            if (!VX1LiReboot(m_pcanDevHandle, can_msgs))
            {
                m_vMainFrm.BeginInvoke(m_vMainFrm.m_selrovelGUIUpdateDelegate, new object[] { "Reboot of Tilt Controller failed", 100 });
                return false;
            }

            // Stop boot mode
            if (!VX1LiStopBoot(m_pcanDevHandle, can_msgs))
            {
                m_vMainFrm.BeginInvoke(m_vMainFrm.m_selrovelGUIUpdateDelegate, new object[] { "CRITICAL ERROR! - Cannot stop boot mode", 100 });
                return false;
            }

            return true;

        } // end of tilt controller selrovel firmware download...


        /// <summary>
        /// Silences the motor controller, then the ICM, and returns false at the first send the
        /// driver rejects. It then sends the boot-load-mode command 30 times, 10 ms apart, which is
        /// about 300 ms.
        /// </summary>
        public bool VX1LiStartBoot(byte m_pcanDevHandle, CANMessages can_msgs)
        {
            TPCANMsg can_msg;
            TPCANStatus can_status = TPCANStatus.PCAN_ERROR_UNKNOWN;

            m_vMainFrm.BeginInvoke(m_vMainFrm.m_selrovelGUIUpdateDelegate, new object[] { "Silencing Motor Controller...", 0 });
            can_msg = can_msgs.GetSilenceMotorControllerTrafficCmd();
            can_status = can_msgs.SendCANMessage(can_msg, m_pcanDevHandle);
            if (can_status != TPCANStatus.PCAN_ERROR_OK)
            {
                can_msgs.PostStatusErrorMessage(can_status, "Start Boot: Silence Motor Controller:");
                return false;
            }

            m_vMainFrm.BeginInvoke(m_vMainFrm.m_selrovelGUIUpdateDelegate, new object[] { "Silencing ICM...", 0 });
            can_msg = can_msgs.GetSilenceICMTrafficCmd();
            can_status = can_msgs.SendCANMessage(can_msg, m_pcanDevHandle);
            if (can_status != TPCANStatus.PCAN_ERROR_OK)
            {
                can_msgs.PostStatusErrorMessage(can_status, "Start Boot: Silence ICM:");
                return false;
            }

            //send boot load mode many times for about 300 milisec to ensure the controller 
            //starts boot load mode

            int iloop = 0;
            // A rejected send here returns false without calling PostStatusErrorMessage, unlike
            // the two silence steps above.
            do
            {
                can_msg = can_msgs.GetLiTiltBootLoadModeCmd();
                can_status = can_msgs.SendCANMessage(can_msg, m_pcanDevHandle);
                if (can_status != TPCANStatus.PCAN_ERROR_OK)
                {
                    return false;
                }
                iloop++;
                Thread.Sleep(10);
            }
            while (iloop < 30);

            return true;
        }



        /// <summary>
        /// Writes the image from 0x2000 up to its highest address, rounded up to a 128-byte
        /// boundary. For each block it sends a memory access request and needs a DM15 reply with
        /// status 0. It then sends the 128 bytes and needs a second DM15 reply with status 4. After
        /// the last block it sends the reboot and restarts traffic.
        /// </summary>
        public bool VX1LiTransferFirmware(byte m_pcanDevHandle, FirmwareDownloadImage fdImage, CANMessages can_msgs)
        {
            TPCANStatus can_status = TPCANStatus.PCAN_ERROR_UNKNOWN;
            TPCANMsg can_msg;
            
            //last_valid_address is one past the highest address where firmware code can be found

            string info = null;
            // One past the image's highest address sets the end of the write range.
            long last_valid_address = fdImage.GetHighestAddress() + 1;

            // 0x2000 is 8192, the zero point of the progress percentage computed below.
            long address = 0x2000;
            //Are there any leftover bytes in the 128 byte block?
            if ((last_valid_address & 0x007F) != 0)
            {
                // Rounds the end up to the next 128-byte boundary, so the last partial block is
                // still sent. Example: highest 0x2A10 gives 0x2A11, then clearing the low bits
                // gives 0x2A00, and adding 0x80 gives 0x2A80. That makes 21 blocks from 0x2000. An
                // end already on a boundary is left unchanged.
                last_valid_address &= ~0x7FL;
                last_valid_address += 0x80;
            }

            m_vMainFrm.BeginInvoke(m_vMainFrm.m_selrovelGUIUpdateDelegate, new object[] { "Programming...", 0 });
            byte[] buffer = new byte[128];  //this is where 128 comes from...
            while (address < last_valid_address)
            {
                info = "Programming Address: 0x" + address.ToString("X") + " of " + last_valid_address.ToString("X");
                // Example: address 0x2500 with end 0x2A80 gives (9472-8192)/(10880-8192)*100 =
                // 47.6, which the cast cuts to 47. Inside the loop the value stays below 100, and
                // 100 is posted after the loop.
                double dpercentage = ((double)address - 8192) / ((double)last_valid_address - 8192) * 100;
                int ipercentage = (int)dpercentage;
                m_vMainFrm.BeginInvoke(m_vMainFrm.m_selrovelGUIUpdateDelegate, new object[] { info, ipercentage });

                // The size of the byte array we transfer is 128
                can_msg = can_msgs.GetLiTiltMemoryAccessRequestCmd(address>>1, 128, 2, 128, 0); //>> 1 == /2  

                // The request built above carries address>>1, the byte address halved, so 0x2080
                // is sent as 0x1040.
                can_status = can_msgs.SendCANMessage(can_msg, m_pcanDevHandle);
                if (can_status != TPCANStatus.PCAN_ERROR_OK)
                {
                    can_msgs.PostStatusErrorMessage(can_status, "Get Memory Access Request Error");
                    return false;
                }

                // Initial values only; Receive_DM15_Message replaces them through its out
                // parameter.
                CANMessages.CANMsg_dm15_msg_tag access_msg = new CANMessages.CANMsg_dm15_msg_tag(0, -999, 0, 0, 0);
                // The first DM15 reply must carry status 0 before any data for this block is sent.
                if (!can_msgs.Receive_DM15_Message(out access_msg, m_pcanDevHandle))
                {
                    info = "Unable to receive a dm_15 response for access to address: 0x" + address.ToString("X");
                    m_vMainFrm.BeginInvoke(m_vMainFrm.m_selrovelGUIUpdateDelegate, new object[] { info, 0 });
                    return false;
                }
                if (access_msg.status != 0)
                {
                    m_vMainFrm.BeginInvoke(m_vMainFrm.m_selrovelGUIUpdateDelegate, new object[] { "Cannot proceed with Programming at address: 0x" + address.ToString("X"), 0 });
                    return false;
                }

                int i;
                for (i = 0; i < 128; i++)
                {
                    // In the last block, reads can reach past the image's highest address up to
                    // the rounded end, and those bytes are whatever GetByte returns.
                    buffer[i] = fdImage.GetByte(address + i);
                }

                // With len 128 this takes the multi-packet path of VX1LiTransferRawData.
                if (!VX1LiTransferRawData(buffer, m_pcanDevHandle, 128, can_msgs))
                {
                    info = "Failed to transfer 128 bytes starting at address: 0x" + address.ToString("X");
                    m_vMainFrm.BeginInvoke(m_vMainFrm.m_selrovelGUIUpdateDelegate, new object[] { info, 0 });
                    return false;
                }

                if (!can_msgs.Receive_DM15_Message(out access_msg, m_pcanDevHandle))
                {
                    info = "Unable to receive a dm_15 response for access to address: 0x" + address.ToString("X");
                    m_vMainFrm.BeginInvoke(m_vMainFrm.m_selrovelGUIUpdateDelegate, new object[] { info, 0 });
                    return false;
                }
                // After the data, the second DM15 reply must carry status 4. Any other value stops
                // programming.
                if (access_msg.status != 4)
                {
                    info = "Cannot proceed with Programming at address: 0x" + address.ToString("X");
                    m_vMainFrm.BeginInvoke(m_vMainFrm.m_selrovelGUIUpdateDelegate, new object[] { info, 0 });
                    return false;
                }

                // The next request address is therefore 128 bytes on, which is 64 once halved.
                address += 128;

            }
            
                // The reboot and traffic restart are part of this method's success, so a failure
                // in either makes the whole transfer return false.
                m_vMainFrm.BeginInvoke(m_vMainFrm.m_selrovelGUIUpdateDelegate, new object[] { "Programming Complete. Instructing Tilt Controller boot loader to start application\n", 100 });
                if (!VX1LiReboot(m_pcanDevHandle, can_msgs))
                {
                    info = "Attempt to send reboot message failed";
                    m_vMainFrm.BeginInvoke(m_vMainFrm.m_selrovelGUIUpdateDelegate, new object[] { info, 0 });
                    return false;
                }

                if (!VX1LiStopBoot(m_pcanDevHandle, can_msgs))
                {
                    info = "Attempt to resume MC and ICM traffic failed";
                    m_vMainFrm.BeginInvoke(m_vMainFrm.m_selrovelGUIUpdateDelegate, new object[] { info, 0 });
                    return false;
                }

            return true;
        }

        /// <summary>
        /// Above 8 bytes it sends a multi-packet transfer request and needs a TPCM reply whose
        /// first byte is 0x11. It then sends 7-byte sequenced packets and needs a final TPCM reply
        /// whose first byte is 0x13. At 8 bytes or less it sends one single data message.
        /// </summary>
        public bool VX1LiTransferRawData(byte[] data, byte m_pcanDevHandle, int len, CANMessages can_msgs)
        {
            TPCANMsg can_msg, tpcm_msg;
            TPCANStatus can_status = TPCANStatus.PCAN_ERROR_UNKNOWN;
            string info = null;
            //len is 128 for the firmware update

            if (len > 8)
            {
                can_msg = can_msgs.GetLiTiltControllerMultiPacketMemXferRequest(len);
                can_status = can_msgs.SendCANMessage(can_msg, m_pcanDevHandle);
                if (can_status != TPCANStatus.PCAN_ERROR_OK)
                {
                    can_msgs.PostStatusErrorMessage(can_status, "Memory Transfer request");
                    return false;
                }

                if (!can_msgs.Receive_TPCM_Message(out tpcm_msg, m_pcanDevHandle))
                {
                    info = "Did not receive a CTS response";
                    m_vMainFrm.BeginInvoke(m_vMainFrm.m_selrovelGUIUpdateDelegate, new object[] { info, 0 });
                    return false;
                }
                if (tpcm_msg.DATA[0] != 0x11)
                {
                    info = "A CTS response was received with status code: 0x" + tpcm_msg.DATA[0].ToString("X").PadLeft(2, '0')+ " Expecting code 0x11";
                    m_vMainFrm.BeginInvoke(m_vMainFrm.m_selrovelGUIUpdateDelegate, new object[] { info, 0 });
                    return false;
                }

                // Sequence numbers start at 1. For 128 bytes there are 19 packets numbered 1 to
                // 19, and the last one carries 2 bytes, because 18*7 is 126.
                int seq = 1, index = 0;
                int pcnt = 0; //data index (number of bytes placed in the packet)
                while (index < len)
                {
                    // The byte count returned in pcnt is not used. Index always grows by 7, so for
                    // len 128 it ends at 133, and that value appears in the messages below.
                    can_msg = can_msgs.GetLiTilt8ByteSequencedDataMessage(data, seq, index, len, out pcnt);

                    //we always fill this message with 7 bytes unless
                    //we run out of data bytes
                    index += 7;
                   
                    seq++;

                    can_status = can_msgs.SendCANMessage(can_msg, m_pcanDevHandle);
                    if (can_status != TPCANStatus.PCAN_ERROR_OK)
                    {
                        can_msgs.PostStatusErrorMessage(can_status, "Send sequenced Data Message ");
                        return false;
                    }
                    // With 19 packets per 128-byte block, these pauses add about 95 ms per block.
                    Thread.Sleep(5);  //delay between packets.
                }
                // the Tilt controller sends a
                //confirm data packet before we really end the transfer

                if (!can_msgs.Receive_TPCM_Message(out tpcm_msg, m_pcanDevHandle))
                {
                    m_vMainFrm.BeginInvoke(m_vMainFrm.m_selrovelGUIUpdateDelegate, new object[] { "Sequenced Data Message (TCPM - PGN 0xEC) Receive Time Out for data index: " + index.ToString(), 0 });
                    return false;
                }
                if (tpcm_msg.DATA[0] != 0x13)  // == a data block was loaded with no crc errors...
                {
                    m_vMainFrm.BeginInvoke(m_vMainFrm.m_selrovelGUIUpdateDelegate, new object[] { "TCPM (PGN - 0xEC) Message received but cannot continue with data download effective for data index: " + index.ToString() + 
                        " because message data byte 0 was not a value of 19 (decimal)", 0 });
                    return false;
                }
            }
            else
            {
                // Only data is passed, so len does not reach this message builder.
                can_msg = can_msgs.GetLiTilt8byteSingleDataMessage(data);
                can_status = can_msgs.SendCANMessage(can_msg, m_pcanDevHandle);
                if (can_status != TPCANStatus.PCAN_ERROR_OK)
                {
                    can_msgs.PostStatusErrorMessage(can_status, "PCAN Driver failed to post Single Packet Data message\n");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Undoes VX1LiStartBoot by restarting motor controller traffic, then ICM traffic. If the
        /// motor controller send fails, the ICM is not restarted.
        /// </summary>
        public bool VX1LiStopBoot(byte m_pcanDevHandle, CANMessages can_msgs)
        {
            TPCANMsg can_msg;
            TPCANStatus can_status = TPCANStatus.PCAN_ERROR_UNKNOWN;
            m_vMainFrm.BeginInvoke(m_vMainFrm.m_selrovelGUIUpdateDelegate, new object[] { "Starting Motor Controller Traffic...", 0 });
            can_msg = can_msgs.GetStartMotorControllerTrafficCmd();
            can_status = can_msgs.SendCANMessage(can_msg, m_pcanDevHandle);
            if (can_status != TPCANStatus.PCAN_ERROR_OK)
            {
                can_msgs.PostStatusErrorMessage(can_status, "Stop Boot: Starting Motor Controller Traffic:");
                return false;
            }

            m_vMainFrm.BeginInvoke(m_vMainFrm.m_selrovelGUIUpdateDelegate, new object[] { "Starting ICM traffic...", 0 });
            can_msg = can_msgs.GetStartICMTrafficCmd();
            can_status = can_msgs.SendCANMessage(can_msg, m_pcanDevHandle);
            if (can_status != TPCANStatus.PCAN_ERROR_OK)
            {
                can_msgs.PostStatusErrorMessage(can_status, "Stop Boot: Start ICM Traffic: ");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Uses the same memory access request as a block write, but with address 0, length 0 and 6
        /// where writes pass 2. No reply is awaited, so true only means the driver accepted the
        /// send.
        /// </summary>
        public bool VX1LiReboot(byte m_pcanDevHandle, CANMessages can_msgs)
        {
            TPCANMsg can_msg;
            TPCANStatus can_status = TPCANStatus.PCAN_ERROR_UNKNOWN;
            can_msg = can_msgs.GetLiTiltMemoryAccessRequestCmd(0x00, 0, 6, 128, 0);
            can_status = can_msgs.SendCANMessage(can_msg, m_pcanDevHandle);
            if (can_status != TPCANStatus.PCAN_ERROR_OK)
            {
                can_msgs.PostStatusErrorMessage(can_status, "Reboot: ");
                return false;
            }
            return true;
        }
}
}
