/*
 * Writes an Intel HEX firmware image to four BMS boards over a PCAN CAN bus, one board after
 * another, and reports progress and errors to the main form. SelrovelVX1NiBMSFirmwareDownload
 * drives the whole run: it loads the image, then for each board calls SelrovelVX1LiBMSStartboot,
 * sends a pass of memory access requests, and writes 8-byte blocks, each made of an access
 * request, a single-frame data transfer and a DM15 check. The fields boardNumber, dm15_msg,
 * cmd_msg and status are shared by these methods, so the helpers address whatever board
 * boardNumber holds when they run. ApplicationFile and PCANDeviceHandle must be set before the
 * download starts. SelrovelVX1LiBMSStopboot restores motor controller and charger traffic and has
 * to be called separately.
 */
using System;
using System.Windows.Forms;
using Peak.Can.Basic;  
using System.Threading ;

namespace SelveTec
{
    class BMS
    {
        /// <summary>
        /// The owning form; every status line goes out through its GUI update delegate as a text
        /// plus a progress percentage, queued with BeginInvoke without waiting.
        /// </summary>
        SelrovelMainForm             m_vMainForm ;
        /// <summary>
        /// Holds the latest failure or status text. Several methods also overwrite it with plain
        /// progress messages, so a value here does not by itself mean an error.
        /// </summary>
        string                      m_strErrorCode      = String.Empty ;
        string                      m_strFileName       = String.Empty;
        CANMessages                 can_msgs            = null ;
        byte                        m_pcanDevHandle     = 0;
        /// <summary>
        /// Reply slot filled by Receive_DM15_Message; only its status field is read, and status 4
        /// is the one value that lets any step continue.
        /// </summary>
        CANMessages.CANMsg_dm15_msg_tag dm15_msg        = new CANMessages.CANMsg_dm15_msg_tag ( 0 , -999 , 0 , 0 , 0 );
        FirmwareDownloadImage       fd                  = null ;
        /// <summary>
        /// Scratch request frame and send result reused by the access and boot helpers; each call
        /// overwrites them.
        /// </summary>
        TPCANMsg                    cmd_msg             ;
        TPCANStatus                 status              = TPCANStatus.PCAN_ERROR_OK;
            
        uint                        Addr                = 0;
        /// <summary>
        /// boardNumber is the download loop counter and also selects the target board inside the
        /// helpers, which read the field instead of taking it as an argument. flash_counter holds
        /// the address bits that decide when command 2 is sent.
        /// </summary>
        uint                        mem_erase,boardNumber ,flash_counter    = 0 ;


        /// <summary>
        /// Creates the message helper bound to the same form; the device handle stays 0 until
        /// PCANDeviceHandle is set.
        /// </summary>
        public BMS ( SelrovelMainForm Frm )
        {
            m_vMainForm = Frm ; 
            can_msgs = new CANMessages ( m_vMainForm );
            m_pcanDevHandle = 0 ; 
        }

        public string GetErrorCode
        {
            get { return m_strErrorCode ; }
            set { m_strErrorCode = value ; }
        }

        /// <summary>
        /// Handle passed to every send and receive; set it before starting a download.
        /// </summary>
        public byte PCANDeviceHandle
        {
            get { return m_pcanDevHandle ;}
            set { m_pcanDevHandle = value ;}
        }

        /// <summary>
        /// Path of the Intel HEX file; the setter only stores it, and the file is read when the
        /// download runs.
        /// </summary>
        public String ApplicationFile
        {
            get { return m_strFileName ;}
            set { m_strFileName = value ;}
        }

        /// <summary>
        /// Returns false at the first failure on any board and skips the boards after it. It
        /// returns true only when all four boards have finished, including the closing command 6.
        /// </summary>
        public bool SelrovelVX1NiBMSFirmwareDownload ( )
        {
            // The image is loaded once and reused for all four boards, so each board gets the same
            // bytes.
            fd = new FirmwareDownloadImage(m_vMainForm) ;
            if ( fd.LoadIntelHexImage ( m_strFileName ) != enFirmwareLoadErrorCodes.NO_ERRORS )
            {
                m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[] { "Error Loading Application...", 0 });
                return( false );
            }

            // Because boardNumber is a field, the helpers called inside this loop address boards 0
            // to 3 in turn.
            for(boardNumber = 0; boardNumber < 4; boardNumber++)
            {
                if(!SelrovelVX1LiBMSStartboot())
                {
                    m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[] { "Error Starting BootLoader..." + boardNumber.ToString("X"), 0 });
                    return(false);
                }

                Addr = 0x700 ;
                long dw_lastaddress             = fd.GetHighestAddress(); 
                mem_erase                       = 0 ; 
                // totalBytes is 0x2000 - 0x700 = 0x1900 (6400); it is the divisor for the progress
                // percentage in both programming loops.
                uint totalBytes                 = 0x2000 - Addr ;

                // Sends 100 access requests with command 0 at 0x40-byte steps: 0x700, 0x740, ...
                // up to 0x700 + 99*0x40 = 0x1FC0, so the steps span the range the programming loop
                // writes up to 0x2000.
                for(int l=0 ; l <100 ;l++)
                {
                    if(!selrovelVX1LiBMSTAccess( Addr , 0 ))
                        return ( false ); 

                     Addr = Addr + 0x0040 ;
                }

                // Programming starts at 0x708, not 0x700; the block at 0x700 is written by the
                // second loop after the rest of the image.
                Addr = (uint)0x0708 ;
                

                do 
                {
                    // Progress is (Addr - 0x700) / 0x1900 * 100, truncated. For example, 0x1000
                    // gives 0x900 / 0x1900 = 36%.
                    m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[] { "Bms board " + boardNumber.ToString("X") + " Firmware Download::Programming Address 0x" + Addr.ToString("X") + " of 0x" + (8192).ToString("X"),
                        ((int)((((double)(Addr-0x0700))/(double)(totalBytes))*100))});

                    // Each 8-byte block is preceded by an access request with command 1 at its
                    // address, and that request must itself be answered with DM15 status 4.
                    if ( !selrovelVX1LiBMSTAccess ( Addr , 1 ))       // write commands
                        return ( false ) ;

                    uint  dw_cur_addr        = Addr  ;
                    byte [] blockData = new byte [8];


                    for( int z = 0 ; z < 0x08 ; z++ )
                    {
                        // Bytes come from the loaded image at Addr to Addr+7; the cast narrows the
                        // value from GetByte to a byte.
                        blockData [ z ] = (byte) fd.GetByte ( ((int)Addr+z) ) ;
                    }

                    

                    // A length of 8 selects the single-frame branch of
                    // selrovelVX1LiBMSTransferRawData, so the block goes out as one CAN frame
                    // addressed with boardNumber.
                    if (!selrovelVX1LiBMSTransferRawData(blockData, 0x08))
                    {
                        m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[] { "Error transferring data to VX1Li BMS while Programming to address: 0x" + dw_cur_addr.ToString("X") + "Board Number" + boardNumber.ToString("X"), 0 });
                        return (false);
                    }

                 
                    // A second DM15 reply, arriving after the data frame, must also report status
                    // 4 before the loop moves on.
                    if(!can_msgs.Receive_DM15_Message(out dm15_msg, m_pcanDevHandle))
                    {
                        m_strErrorCode = "Unable to receive a dm_15 response for access to address: 0x" + Addr.ToString("X");
                        m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[] { m_strErrorCode, 0 });
                        return (false);
                    }

                    if(!(dm15_msg.status == 4))
                    {
                        m_strErrorCode = "Cannot proceed with programming at address: 0x" + Addr.ToString("X");
                        m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[] { m_strErrorCode, 0 });

                        return (false);
                    }

                    //  optimize a bit here .reduce the amount of unnecessary calls
                    flash_counter =  ((Addr >> 0x1) & 0x0f) ; 
                    // Addr is always a multiple of 8, so (Addr >> 1) & 0xF is 0, 4, 8 or 0xC. It
                    // is 4 or 0xC exactly when Addr mod 16 is 8, so command 2 follows every second
                    // block. For example, 0x708 gives 0x384 & 0xF = 4 and sends it, while 0x710
                    // gives 8 and does not.
                    if ((flash_counter == 0x4)||(flash_counter == 0xc) )
                    {
                       

                        if ( !selrovelVX1LiBMSTAccess ( Addr , 2 ))       // write commands
                            return (false );

                    }


                    // Steps one block; the loop ends after the block at 0x1FF8, so the last byte
                    // written is at 0x1FFF.
                    Addr = (uint)(Addr + 0x08);
                    mem_erase++; 

                } while(Addr < 0x2000);   


                // This second pass covers only 0x700 and 0x708 (the loop stops at 0x710), so the
                // first 8 bytes are written after all others. Writing 0x708 again lets the same
                // flash_counter rule send command 2 for the 0x700 to 0x70F pair.
                Addr = (uint)0x0700;
        
                             
                

                do 
                {
                    m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[] { "Bms board" + boardNumber.ToString("X") + "Firmware Download::Programming Address 0x" + Addr.ToString("X") + " of 0x" + (0x1900).ToString("X"),
                        ((int)((((double)(Addr-0x0700))/(double)(totalBytes))*100))});

                    if ( !selrovelVX1LiBMSTAccess ( Addr , 1 ))       // write commands
                        return ( false ) ;

                    uint  dw_cur_addr        = Addr  ;
                    byte [] blockData = new byte [8];


                    for( int z = 0 ; z < 0x08 ; z++ )
                    {
                        blockData [ z ] = (byte) fd.GetByte ( ((int)Addr+z) ) ;
                    }

                    

                    if (!selrovelVX1LiBMSTransferRawData(blockData, 0x08))
                    {
                        m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[] { "Error transferring data to VX1Li BMS while Programming to address: 0x" + dw_cur_addr.ToString("X") + "Board Number" + boardNumber.ToString("X"), 0 });
                        return (false);
                    }

                 
                    if(!can_msgs.Receive_DM15_Message(out dm15_msg, m_pcanDevHandle))
                    {
                        m_strErrorCode = "Unable to receive a dm_15 response for access to address: 0x" + Addr.ToString("X");
                        m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[] { m_strErrorCode, 0 });
                        return (false);
                    }

                    if(!(dm15_msg.status == 4))
                    {
                        m_strErrorCode = "Cannot proceed with programming at address: 0x" + Addr.ToString("X");
                        m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[] { m_strErrorCode, 0 });

                        return (false);
                    }

                    //  optimize a bit here .reduce the amount of unnecessary calls
                    flash_counter =  ((Addr >> 0x1) & 0x0f) ; 
                    if ((flash_counter == 0x4)||(flash_counter == 0xc) )
                    {
                       

                        if ( !selrovelVX1LiBMSTAccess ( Addr , 2 ))       // write commands
                            return (false );

                    }


                    Addr = (uint)(Addr + 0x08);
                    mem_erase++; 

                } while(Addr < 0x710);   
                


                m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[] { "Bms Firmware Download: complete run BMS command", 0 });

                // When the second loop exits, Addr is 0x710, so the closing command 6 is sent with
                // pointer 0x710 >> 1 = 0x388.
                if ( !selrovelVX1LiBMSTAccess ( Addr , 6 ))       // write commands
                    return (false);
            }

            return (true);
        }

        /// <summary>
        /// Builds a memory access request for the current boardNumber, sends it and waits for one
        /// DM15 reply. It returns true only when the send succeeds, a reply arrives and its status
        /// is 4.
        /// </summary>
        public bool selrovelVX1LiBMSTAccess ( uint addrpointer , int cmd )
        {
            // The request carries half the byte address, so 0x708 becomes 0x384; the length 0x08
            // and the other constant arguments are the same for every command.
            cmd_msg = can_msgs.GetBMSMemoryAccessRequestCmd ( (addrpointer >> 1) , 0x08 , cmd , 0x80, 0,boardNumber);
            status = can_msgs.SendCANMessage ( cmd_msg , m_pcanDevHandle ) ;
            if(status != TPCANStatus.PCAN_ERROR_OK)
            {
                can_msgs.PostStatusErrorMessage ( status , "BMS Memory Access Request Command Failure board number " + boardNumber.ToString("X") ) ;
                return false ; 
            }

                
            if ( !can_msgs.Receive_DM15_Message ( out dm15_msg ,m_pcanDevHandle ) )
            {
                m_strErrorCode = "Unable to receive a dm_15 response for set pointer address: 0x" + addrpointer.ToString("X") + " Board Number " + boardNumber.ToString("X");
                m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[] { m_strErrorCode, 0 });
                return ( false ); 
            }

            // Any status other than 4 stops the caller; this branch posts its text straight to the
            // form without storing it in m_strErrorCode.
            if ( dm15_msg.status != 4 )
            {
                m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[] { "Cannot proceed with Programming at address: 0x" + addrpointer.ToString("X") + "Board Number" + boardNumber.ToString("X"), 0 });
                return ( false ) ;
            }
            return ( true ) ; 
        }

        /// <summary>
        /// Sends data either as one single frame (len up to 8) or as a transport session. The
        /// session is a request, a reply whose first byte must be 0x11, sequenced frames, then a
        /// final reply whose first byte must be 0x13. It returns false on the first send failure,
        /// missing reply or wrong code.
        /// </summary>
        public bool selrovelVX1LiBMSTransferRawData(byte [] data , int len)
        {
            TPCANMsg msg;
            TPCANStatus res = TPCANStatus.PCAN_ERROR_UNKNOWN;
            string command = null ;

            if(len > 8)                 //  more than one packet processing
            {
                // send a TPCM_RTS
                msg = can_msgs.GetICMMultiPacketMemXferRequest(len);
                res = can_msgs.SendCANMessage(msg,m_pcanDevHandle);
                if ( res != TPCANStatus.PCAN_ERROR_OK )
                {
                    can_msgs.PostStatusErrorMessage(res , "Memory Transfer request");
                    return false ; 
                }


                if ( !can_msgs.Receive_TPCM_Message ( out msg ,m_pcanDevHandle ) )
                {
                    command = "Did not receive a CTS response";
                    m_vMainForm.BeginInvoke ( m_vMainForm.m_selrovelGUIUpdateDelegate , new object [] {command,0} ) ;
                    return false ;
                }

                if ( ( msg.DATA [ 0 ] != 0x11 ))
                {
                    m_strErrorCode = "A CTS response was received with status code: 0x" + msg.DATA [0].ToString("X").PadLeft(2,'0') + " Expecting code 0x11" ;
                    m_vMainForm.BeginInvoke ( m_vMainForm.m_selrovelGUIUpdateDelegate , new object []{m_strErrorCode , 0}); 
                    return false ;                    
                }


                int    seqNum        = 1;
                int    sizeToSend    = 0;
                int    dataIndex     = 0;
                int    total_sent    = 0;

           

                // Each sequenced frame carries up to 7 data bytes, so dataIndex steps by 7 and
                // seqNum counts up from 1. For example, len 20 sends frames at indexes 0, 7 and 14
                // with sequence numbers 1 to 3.
                while ( dataIndex < len )
                {
                    sizeToSend = 0;                        
                    msg = can_msgs.GetICM8ByteSequencedDataMessage(data , seqNum , dataIndex ,len , out sizeToSend ) ;
                    total_sent += sizeToSend;

                    res = can_msgs.SendCANMessage ( msg , m_pcanDevHandle ) ;
                    if ( res != TPCANStatus.PCAN_ERROR_OK )
                    {
                        can_msgs.PostStatusErrorMessage(res , "Send sequenced Data Message ");
                        return false ; 
                    }

                    dataIndex += 0x07 ;
                    seqNum += 1;

                    // A 5 ms pause separates consecutive sequenced frames.
                    System.Threading.Thread.Sleep(5); 


                }
                // The closing reply is awaited only after all frames are out; a timeout message
                // reports dataIndex, which by then is at or past len.
                if( !can_msgs.Receive_TPCM_Message ( out msg ,m_pcanDevHandle ) )
                {
                    m_strErrorCode = "Sequenced Data Message Time Out for data index: " + dataIndex.ToString() ;
                    m_vMainForm.BeginInvoke ( m_vMainForm.m_selrovelGUIUpdateDelegate , new object [] {m_strErrorCode , 0 }); 
                    return false ; 
                }


                if ( ( msg.DATA [ 0 ] != 0x13))
                {
                    m_strErrorCode = "Message received but cannot continue with data download effective for data index: " + dataIndex.ToString() ;
                    m_vMainForm.BeginInvoke ( m_vMainForm.m_selrovelGUIUpdateDelegate , new object [] {m_strErrorCode , 0 }); 
                    return false ;                    
                }

            }
            else
            {
                //  single frame message
                msg = can_msgs.GetBMS8gbyteSingleDataMessage ( data , boardNumber ) ;
                // In the single-frame path, the frame is built from data and boardNumber without
                // len, and no reply is awaited here; the caller checks the DM15 reply afterwards.
                res = can_msgs.SendCANMessage ( msg , m_pcanDevHandle ) ;
                if ( res != TPCANStatus.PCAN_ERROR_OK )
                {
                    can_msgs.PostStatusErrorMessage ( res , "PCAN Driver failed to post Single Packet Data message\n" );
                    return false ; 
                }
            }

            return true ;            
        }

        /// <summary>
        /// Silences motor controller and charger traffic, waits 100 ms, then sends the boot loader
        /// command for boardNumber 40 times at 100 ms intervals, about 4 seconds in all. Only CAN
        /// send failures return false; a missing DM15 reply afterwards is reported, but the method
        /// still returns true.
        /// </summary>
        public bool SelrovelVX1LiBMSStartboot ( )
        {          
            m_strErrorCode = "Attempting to silence Motor Controller...";
            m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[] { m_strErrorCode, 0 });

            cmd_msg = can_msgs.GetSilenceMotorControllerTrafficCmd();
            status = can_msgs.SendCANMessage ( cmd_msg , m_pcanDevHandle ) ;
            if ( status != TPCANStatus.PCAN_ERROR_OK )
            {
                can_msgs.PostStatusErrorMessage ( status , "VX1Li BMS Start Boot, MC Silence Traffic Error" ) ;
                return false ; 
            }

            m_strErrorCode = "Motor Controller Silence Command Successfully delivered to CAN Bus...";
            m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[] { m_strErrorCode, 0 });

            m_strErrorCode = "Attempting to silence charger...";
            m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[] { m_strErrorCode, 0 });

            cmd_msg = can_msgs.GetSilenceChargerTrafficCmd();
            status = can_msgs.SendCANMessage ( cmd_msg , m_pcanDevHandle ) ;
            if ( status != TPCANStatus.PCAN_ERROR_OK )
            {
                can_msgs.PostStatusErrorMessage ( status , "VX1Li BMS Start Boot, Charger Silence Traffic Error" ) ;
                return false ; 
            }

            m_strErrorCode = "Charger Silence Command Successfully delivered to CAN Bus...";
            m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[] { m_strErrorCode, 0 });

            // Leaves a 100 ms gap between the silence commands and the first boot command.
            Thread.Sleep ( 100 ) ;

            m_strErrorCode = "Attempting to instruct BMS application to reboot into the boot loader...";
            m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[] { m_strErrorCode, 0 });

            // The frame is built once and resent unchanged on every pass of the loop.
            cmd_msg = can_msgs.GetBMSBootLoadModeCmd(boardNumber);
            for(int i =0;i < 40;i++)
            {
                status = can_msgs.SendCANMessage ( cmd_msg , m_pcanDevHandle ) ;
                if ( status != TPCANStatus.PCAN_ERROR_OK )
                {
                    can_msgs.PostStatusErrorMessage ( status , "BMS Boot Start Error" ) ;
                    return false ; 
                }

                Thread.Sleep ( 100 ) ;
            }

            if ( !can_msgs.Receive_DM15_Message ( out dm15_msg , m_pcanDevHandle ) )
            {
                m_strErrorCode = "Maybe already in boot mode. BMS-> boot mode transition not seen" ;
                m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[] { m_strErrorCode, 0 });
            }
            else
            {
                m_strErrorCode = "Boot Loader Responded in Boot mode now Board Number " + boardNumber.ToString("X") ;
                m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[] { m_strErrorCode, 0 });
            }

            return ( true ) ; 
        }

        /// <summary>
        /// Undoes the silencing done at boot start: it resumes motor controller traffic, then
        /// charger traffic, and stops at the first send failure. The download method does not call
        /// it, so the caller has to invoke it after programming.
        /// </summary>
        public bool SelrovelVX1LiBMSStopboot ( )
        {
            TPCANMsg          msg;
            TPCANStatus       res      = TPCANStatus.PCAN_ERROR_OK;
           
            m_strErrorCode = "Attempting to resume Motor Controller traffic...";
            m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[] { m_strErrorCode, 0 });
            msg = can_msgs.GetStartMotorControllerTrafficCmd();
            res = can_msgs.SendCANMessage(msg, m_pcanDevHandle);
            if (res != TPCANStatus.PCAN_ERROR_OK)
            {
                can_msgs.PostStatusErrorMessage(res , "VX1Li BMS Stop Boot, MC Start Traffic Error");
                return false;
            }

            msg = can_msgs.GetStartChargerTrafficCmd();
            res = can_msgs.SendCANMessage(msg,m_pcanDevHandle);
            if ( res != TPCANStatus.PCAN_ERROR_OK )
            {
                can_msgs.PostStatusErrorMessage(res , "VX1Li BMS Stop Boot, Charger Start Traffic Error");
                return false;
            }
            return true;
        }
    }
}
