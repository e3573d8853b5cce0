using System;

namespace SelveTec
{
    /// <summary>
    /// Drives one charger firmware update over a PCAN channel, posting progress to the main form
    /// through BeginInvoke so it can run off the UI thread.
    /// </summary>
    class Charger
    {
        SelrovelMainForm vMainFrm;
        FirmwareDownloadImage fdImage = null;
        byte m_pcanDevHandle = 0;
        string m_strErrorCode = string.Empty;

        /// <summary>
        /// Leaves the handle at zero and the image null, so the download methods need the
        /// three-argument constructor.
        /// </summary>
        public Charger(SelrovelMainForm vFrm)
        {
            vMainFrm = vFrm;
        }

        public string GetErrorCode{ get { return m_strErrorCode; } }

        public Charger(SelrovelMainForm vFrm, byte pHan, FirmwareDownloadImage fdImg)
        {
            vMainFrm = vFrm;
            m_pcanDevHandle = pHan;
            fdImage = fdImg;
        }

        /// <summary>
        /// Runs boot start, transfer, reboot and boot stop in order; returns false at the first
        /// failing step.
        /// </summary>
        public bool SelrovelFirmwareDownload()
        {
            //store the message object for workhorse CAN
            CANMessages can_msgs = new CANMessages(vMainFrm);
            // Every failure path returns, so the loop body runs once and the retry count never
            // reaches the limit of 5.
            bool retryProgram = false;
            int retrys = 0;

            //Start the Charger Programming
            do
            {
                // The motor controller and ICM must be quiet and the charger in its boot loader
                // before any memory access request.
                if( !StartBoot( m_pcanDevHandle, can_msgs ) )
                    {
                        vMainFrm.BeginInvoke(
                            vMainFrm.m_selrovelGUIUpdateDelegate,
                            new object[] { "Charger Boot Loader Startup failed..aborting charger programming", 0 });
                        StopBoot( m_pcanDevHandle, can_msgs );
                        return false;
                    }

                //start the flash cycle
                if( !TransferFirmware( m_pcanDevHandle, fdImage, can_msgs ) )
                    {
                        vMainFrm.BeginInvoke(
                            vMainFrm.m_selrovelGUIUpdateDelegate,
                            new object[] { "Charger Boot Loader Firmware transfer failed..aborting charger programming", 0 });
                        //stop boot process since we have failed
                        StopBoot( m_pcanDevHandle, can_msgs );
                        retrys++;
                        return false;
                    }

                //pass the Charger at this point
                retryProgram = true;

            } while( retryProgram == false && retrys < 5 );

            //issue the re-boot command
            vMainFrm.BeginInvoke(
                vMainFrm.m_selrovelGUIUpdateDelegate,
                new object[] { "Commanding a Reboot...", 100 });
            // TransferFirmware already sends a reboot and stops boot mode on success, so these
            // sends repeat both commands.
            if( !Reboot( m_pcanDevHandle, can_msgs ) )
            {
                vMainFrm.BeginInvoke(
                    vMainFrm.m_selrovelGUIUpdateDelegate,
                    new object[] { "Reboot of Charger failed", 100 });
                return false;
            }

            //stop the boot mode
            if( !StopBoot( m_pcanDevHandle, can_msgs ) )
            {
                vMainFrm.BeginInvoke(
                    vMainFrm.m_selrovelGUIUpdateDelegate,
                    new object[] { "CRITICAL ERROR! - Cannot stop boot mode", 100 } );
                return false;
            }

            return true;
        }

        /// <summary>
        /// Order matters: silence the MC, then the ICM, then flood the boot mode command; any send
        /// error aborts.
        /// </summary>
        public bool StartBoot( byte m_pcanDevHandle, CANMessages can_msgs )
        {
            //Create the TPCAN message object
            Peak.Can.Basic.TPCANMsg m_canMessage;
            Peak.Can.Basic.TPCANStatus m_readStatus;
            m_readStatus = Peak.Can.Basic.TPCANStatus.PCAN_ERROR_UNKNOWN;

            //Create the message to silence the MC
            vMainFrm.BeginInvoke(
                vMainFrm.m_selrovelGUIUpdateDelegate,
                new object[] { "Silencing Motor Controller...", 0 });
            m_canMessage = can_msgs.GetSilenceMotorControllerTrafficCmd();
            m_readStatus = can_msgs.SendCANMessage( m_canMessage, m_pcanDevHandle );
            //check for a bad status
            if( m_readStatus != Peak.Can.Basic.TPCANStatus.PCAN_ERROR_OK )
            {
                can_msgs.PostStatusErrorMessage( m_readStatus, "Start Boot: Silence Motor Controller:" );
                return false;
            }

            //Create the message to silence the ICM
            vMainFrm.BeginInvoke(
                vMainFrm.m_selrovelGUIUpdateDelegate,
                new object[] { "Silencing ICM...", 0 });
            m_canMessage = can_msgs.GetSilenceICMTrafficCmd();
            m_readStatus = can_msgs.SendCANMessage( m_canMessage, m_pcanDevHandle );
            //check for a bad status
            if( m_readStatus != Peak.Can.Basic.TPCANStatus.PCAN_ERROR_OK )
            {
                can_msgs.PostStatusErrorMessage( m_readStatus, "Start Boot: Silence ICM:" );
                return false;
            }

            // The boot command goes out 30 times 10 ms apart, about 300 ms, so the charger sees
            // one while it can accept it; these failures post no status.
            int counter = 0;

            //we need to tell the charger to enter boot loader mode
            //we will repeat it 30 times
            do
            {
                m_canMessage = can_msgs.GetChargerBootLoadModeCmd();
                //send to the CAN device
                m_readStatus = can_msgs.SendCANMessage( m_canMessage, m_pcanDevHandle );
                //check for a bad status
                if( m_readStatus != Peak.Can.Basic.TPCANStatus.PCAN_ERROR_OK )
                    return false;

                ++counter;
                System.Threading.Thread.Sleep( 10 );

            } while( counter < 30 );

            return true;
        }

        /// <summary>
        /// Writes the image from 0x2000 up to the highest address in 128-byte blocks, each through
        /// a DM15 access grant, a multi-packet transfer and a DM15 completion check.
        /// </summary>
        public bool TransferFirmware( byte m_pcanDevHandle, FirmwareDownloadImage fdImage, CANMessages can_msgs )
        {
            Peak.Can.Basic.TPCANStatus m_readStatus = Peak.Can.Basic.TPCANStatus.PCAN_ERROR_UNKNOWN;
            Peak.Can.Basic.TPCANMsg m_canMessage;

            //stream now to transfer out the firmware
            string strMessage = null;
            //get the end of the image to program, one past its highest address
            long highAddress = fdImage.GetHighestAddress() + 1;
            //set the starting address
            long currAddress = 0x2000L;

            // check if the high address is a multiple of 128 (0x80)
            // if not move it up by the necessary amount
            if( 0 != ( highAddress & 0x7f ))
            {
                // clear the last 7 bits
                highAddress = highAddress & ~0x7fL;
                // add the 128 bytes
                highAddress += 0x80;
            }
            // Rounding up to 128 bytes, e.g. 0x3F10 becomes 0x3F80, so the last partial block is
            // still sent whole.
            vMainFrm.BeginInvoke(
                vMainFrm.m_selrovelGUIUpdateDelegate,
                    new object[] { "Programming...", 0 });

            // One buffer reused for every block; each pass overwrites all 128 bytes.
            byte[] _data = new byte[128];

            //loop as long as the program is not complete
            while( currAddress < highAddress )
            {
                // Progress is the share of the span above 0x2000; if the image ends at or below
                // 0x2000 the loop does not run, so no zero divide occurs.
                strMessage = "Programming Address: 0x" + currAddress.ToString( "X" ) + " of " + highAddress.ToString( "X" );
                //increment the progress
                double spanBytes = highAddress - 0x2000;
                int percent = (int) ((( currAddress - 0x2000 ) / spanBytes) * 100);
                // Address is halved because the charger counts 16-bit words: byte address 0x2080
                // is requested as 0x1040.
                vMainFrm.BeginInvoke(
                    vMainFrm.m_selrovelGUIUpdateDelegate,
                        new object[] { strMessage, percent }
                    );

                //send a message over CAN
                m_canMessage = can_msgs.GetChargerMemoryAccessRequestCmd( currAddress >> 1, 128, 2, 128, 0 );
                //send to the CAN device
                m_readStatus = can_msgs.SendCANMessage( m_canMessage, m_pcanDevHandle );
                //check for a bad status
                if( m_readStatus != Peak.Can.Basic.TPCANStatus.PCAN_ERROR_OK)
                {
                    // Leaving here skips StopBoot; the caller does it.
                    can_msgs.PostStatusErrorMessage( m_readStatus, "Get Memory Access Request Error" );
                    return false;
                }

                //get the answer DM_15
                SelveTec.CANMessages.CANMsg_dm15_msg_tag m_canAnswer = new CANMessages.CANMsg_dm15_msg_tag( 0, -999, 0, 0, 0 );
                //decode the can message
                if( !can_msgs.Receive_DM15_Message( out m_canAnswer, m_pcanDevHandle ))
                {
                    //post the error and return false
                    strMessage = "Unable to receive a dm_15 response for access to address: 0x" + currAddress.ToString( "X" );
                    vMainFrm.BeginInvoke(
                        vMainFrm.m_selrovelGUIUpdateDelegate,
                            new object[] { strMessage, 0 });
                    return false;
                }

                //determine the status of the Get Access message
                //if 0, proceed on
                //else abort
                if( 0 != m_canAnswer.status )
                {
                    // Status 0 means access was granted for this block.
                    vMainFrm.PostStatusOnSingleLine( "Cannot proceed with Programming at address: 0x" + currAddress.ToString( "X" ) + "\n" );
                    return false;
                }

                //send the TPCM_DATA message that data is queued up
                for( int i = 0; i < 128; ++i )
                    _data[i] = fdImage.GetByte(currAddress + i);
                //send the data
                if( !TransferRawData( _data, m_pcanDevHandle, 128, can_msgs ))
                {
                    strMessage = "Failed to transfer 128 bytes starting at address: 0x" + currAddress.ToString( "X" );
                    vMainFrm.BeginInvoke(
                        vMainFrm.m_selrovelGUIUpdateDelegate,
                            new object[] { strMessage, 0 });
                    return false;
                }

                //get the Communications Status message
                //decode the can message
                if( !can_msgs.Receive_DM15_Message( out m_canAnswer, m_pcanDevHandle ))
                {
                    //post the error and return false
                    strMessage = "Unable to receive a dm_15 response for access to address: 0x" + currAddress.ToString( "X" );
                    vMainFrm.BeginInvoke(
                        vMainFrm.m_selrovelGUIUpdateDelegate,
                            new object[] { strMessage, 0 });
                    return false;
                }
                // After the data, status 4 is the only value taken as completion for this block.
                if( 4 != m_canAnswer.status )
                {
                    strMessage = "Cannot proceed with Programming at address: 0x" + currAddress.ToString( "X" );
                    vMainFrm.BeginInvoke(
                        vMainFrm.m_selrovelGUIUpdateDelegate,
                        new object[] { strMessage, 0 });
                    return false;
                }

                //increment the address
                currAddress += 128;
            }

            //the download is complete, send the command for the boot loader
            //to reboot and run the application
            vMainFrm.BeginInvoke(
                vMainFrm.m_selrovelGUIUpdateDelegate,
                new object[] { "Programming Complete. Instructing Charger boot loader to start application\n", 100 });

            // The boot loader only starts the application after this command.
            if( !Reboot( m_pcanDevHandle, can_msgs ) )
            {
                strMessage = "Attempt to send reboot message failed";
                vMainFrm.BeginInvoke(
                    vMainFrm.m_selrovelGUIUpdateDelegate,
                        new object[] { strMessage, 0 });
                return false;
            }

            //restore the traffic for the ICM and MC
            if( !StopBoot( m_pcanDevHandle, can_msgs ) )
            {
                //post the error message
                strMessage = "Attempt to resume MC and ICM traffic failed";
                vMainFrm.BeginInvoke(
                    vMainFrm.m_selrovelGUIUpdateDelegate,
                        new object[] { strMessage, 0 });
                return false;
            }

            //pass
            return true;
        }

        /// <summary>
        /// Over 8 bytes uses the multi-packet path: request, wait for CTS (0x11), send 7-byte
        /// sequenced frames, then wait for end-of-message ack (0x13). 8 or fewer goes as one frame
        /// with no reply awaited.
        /// </summary>
        public bool TransferRawData( byte[] data, byte m_pcanDevHandle, int len, CANMessages can_msgs )
        {
            Peak.Can.Basic.TPCANMsg _my_can, reply;
            Peak.Can.Basic.TPCANStatus m_readStatus = Peak.Can.Basic.TPCANStatus.PCAN_ERROR_UNKNOWN;
            string strMessage = null;

            //check if we are writing more than 1 packet
            if( len > 8 )
            {
                //create the message
                _my_can = can_msgs.GetChargerMultiPacketMemXferRequest( len );
                //commit the message to the buss
                m_readStatus = can_msgs.SendCANMessage( _my_can, m_pcanDevHandle );
                //check for a bad status
                if( m_readStatus != Peak.Can.Basic.TPCANStatus.PCAN_ERROR_OK )
                {
                    can_msgs.PostStatusErrorMessage( m_readStatus, "Memory Transfer request" );
                    return false;
                }

                //reads a TPCM_DATA message
                //decode the can message
                if( !can_msgs.Receive_TPCM_Message( out reply, m_pcanDevHandle ))
                {
                    strMessage = "Did not receive a CTS response";
                    vMainFrm.BeginInvoke(
                        vMainFrm.m_selrovelGUIUpdateDelegate,
                            new object[] { strMessage, 0 });
                    return false;
                }
                //verify that the first byte is 0x11 which means its a CTS
                if( reply.DATA[0] != 0x11 )
                {
                    strMessage = "A CTS response was received with status code: 0x" 
                        + reply.DATA[0].ToString("X").PadLeft(2,'0')
                        + " Expecting code 0x11";
                    vMainFrm.BeginInvoke( vMainFrm.m_selrovelGUIUpdateDelegate, 
                        new object[] { strMessage, 0 });
                    return false;
                }

                //send the sequenced data
                int seq = 0x01;
                // Frames step through the data 7 bytes at a time starting at sequence 1; 128 bytes
                // take 19 frames, the last carrying 2 bytes.
                int origOffset = 0;
                // This sum of extra bytes is not used for framing; only origOffset drives the
                // loop.
                int offset = 0;
                int extraBytes = 0;
                do
                {
                    //create the message
                    _my_can = can_msgs.GetCharger8ByteSequencedDataMessage( data, seq, origOffset, len, out extraBytes );
                    //increment the offset amount
                    offset += extraBytes;
                    //commit the message to the buss
                    m_readStatus = can_msgs.SendCANMessage( _my_can, m_pcanDevHandle );
                    //check for a bad status
                    if( m_readStatus != Peak.Can.Basic.TPCANStatus.PCAN_ERROR_OK )
                    {
                        can_msgs.PostStatusErrorMessage( m_readStatus, "Send sequenced Data Message " );
                        return false;
                    }
                    //adjust the origOffset amount
                    origOffset += 7;
                    //adjust the sequence number
                    ++seq;
                    //sleep for a moment
                    System.Threading.Thread.Sleep(5);

                } while( origOffset < len );

                //wait for a reply indicating we are done transferring data
                if( !can_msgs.Receive_TPCM_Message( out reply, m_pcanDevHandle ))
                {
                    // The index reported is the offset after the last frame, not the one that
                    // failed.
                    vMainFrm.PostStatusOnSingleLine( "Sequenced Data Message Time Out for data index: " + origOffset.ToString() + "\n" );
                    return false;
                }
                //check the status byte... should be 0x13
                if( reply.DATA[0] != 0x13 )
                {
                    vMainFrm.PostStatusOnSingleLine( "Message received but cannot continue with data download effective for data index: " + origOffset.ToString() + "\n" );
                    return false;
                }
            }
            else
            {
                //write the single packet out of the APS
				_my_can = can_msgs.GetCharger8byteSingleDataMessage(data);
                m_readStatus = can_msgs.SendCANMessage( _my_can, m_pcanDevHandle );

                //verify we wrote to the serial bus before proceeding
                if( m_readStatus != Peak.Can.Basic.TPCANStatus.PCAN_ERROR_OK )
                {
                    can_msgs.PostStatusErrorMessage( m_readStatus,
                        "PCAN Driver failed to post Single Packet Data message\n" );
                    return false;
                }
            }

            //pass
            return true;
        }

        /// <summary>
        /// Resumes MC traffic, then ICM traffic; if the MC send fails the ICM stays silent.
        /// </summary>
        public bool StopBoot( byte m_pcanDevHandle, CANMessages can_msgs )
        {
            //Create the TPCAN message object
            Peak.Can.Basic.TPCANMsg m_canMessage;
            Peak.Can.Basic.TPCANStatus m_readStatus = Peak.Can.Basic.TPCANStatus.PCAN_ERROR_UNKNOWN;

            //Create the message to start the MC
            vMainFrm.BeginInvoke(
                vMainFrm.m_selrovelGUIUpdateDelegate,
                new object[] { "Starting Motor Controller Traffic...", 0 });
            m_canMessage = can_msgs.GetStartMotorControllerTrafficCmd();
            m_readStatus = can_msgs.SendCANMessage( m_canMessage, m_pcanDevHandle );
            //check for a bad status
            if( m_readStatus != Peak.Can.Basic.TPCANStatus.PCAN_ERROR_OK )
            {
                can_msgs.PostStatusErrorMessage( m_readStatus, "Stop Boot: Starting Motor Controller Traffic:" );
                return false;
            }

            //Create the message to start the ICM
            vMainFrm.BeginInvoke(
                vMainFrm.m_selrovelGUIUpdateDelegate,
                new object[] { "Starting ICM traffic...", 0 });
            m_canMessage = can_msgs.GetStartICMTrafficCmd();
            m_readStatus = can_msgs.SendCANMessage( m_canMessage, m_pcanDevHandle );
            //check for a bad status
            if( m_readStatus != Peak.Can.Basic.TPCANStatus.PCAN_ERROR_OK )
            {
                can_msgs.PostStatusErrorMessage( m_readStatus, "Stop Boot: Start ICM Traffic: " );
                return false;
            }

            //pass
            return true;
        }

        /// <summary>
        /// A memory access request at address 0 with command 6 is the reboot; success means only
        /// that the frame was sent.
        /// </summary>
        public bool Reboot( byte m_pcanDevHandle, CANMessages can_msgs )
        {
            //Create the TPCAN message object
            Peak.Can.Basic.TPCANMsg m_canMessage;
            Peak.Can.Basic.TPCANStatus m_readStatus = Peak.Can.Basic.TPCANStatus.PCAN_ERROR_UNKNOWN;

            //issue a Memory Access Request at Address 0x00000000, direction 6, 128 bytes
            m_canMessage = can_msgs.GetChargerMemoryAccessRequestCmd( 0x00000000, 0, 6, 128, 0 );
            //send to the CAN device
            m_readStatus = can_msgs.SendCANMessage( m_canMessage, m_pcanDevHandle );
            //check for a bad status
            if (m_readStatus != Peak.Can.Basic.TPCANStatus.PCAN_ERROR_OK)
            {
                can_msgs.PostStatusErrorMessage(m_readStatus, "Reboot: ");
                return false;
            }

            return true;
        }
    }
}
