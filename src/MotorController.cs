/*
 * Talks to a motor controller over a PCAN CAN bus. It reads a range of controller EEPROM into word
 * buffers, zeroes a range of EEPROM, and downloads firmware. The firmware path loads an
 * application image and clear, erase and program algorithm images from disk, puts the controller
 * into boot mode by silencing ICM and charger traffic, then sends the three algorithms and the
 * application in that order. Bus operations go through a CANMessages helper and the byte handle in
 * PCANDeviceHandle, so callers set the handle, file path and address range before starting a
 * method. Progress and results reach the UI through BeginInvoke on delegates held by the main
 * form.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.IO;                    // required for Streamreader
using Peak.Can.Basic;

namespace SelveTec
{
    class MotorController
    {
        private SelrovelMainForm m_vMainForm;
        /// <summary>
        /// Fixed at construction. In the upload, FILEOUTPUT adds a completion message box and
        /// RIDING_HISTORY hands the word buffer to the form's riding-history delegate. The value
        /// also travels with every upload progress update.
        /// </summary>
        private MotorControllerInterfaceReason m_uploadReason;

        /// <summary>
        /// The four images are recreated on each firmware download call. fdApplication holds the
        /// image read from ApplicationFile. The other three hold algorithms loaded from fixed file
        /// names under the form's working directory.
        /// </summary>
        private FirmwareDownloadImage fdApplication = null;
        private FirmwareDownloadImage fdCLR24_X1 = null;
        private FirmwareDownloadImage fdERA24_X1 = null;
        private FirmwareDownloadImage fdPRG24_X1 = null;

        /// <summary>
        /// Shared CAN helper, built in the constructor with the main form. All sends and receives
        /// in this class use it except SelrovelVX1NiMCStartBoot, which makes its own.
        /// </summary>
        private CANMessages can_msgs = null;

        private string m_strFilePath = null;
        private UInt16 m_uiStartingAddress = 0;
        private UInt16 m_uiLengthOfHistoryUpload = 0;
        private byte m_pcanDevHandle = 0;
        /// <summary>
        /// Both buffers are written at the same index, one entry per 16-bit word received. Their
        /// 4096 entries therefore cover an upload range of up to 8192 addresses; more words than
        /// that throws IndexOutOfRangeException. The double copy and the UInt16 copy carry the same
        /// values.
        /// </summary>
        private double[] m_uiMCeepromBuffer = new double[4096];    // create variable of size not just needed now, but max; upload code too
        private UInt16[] m_ui16eepromBuffer = new UInt16[4096];
        /// <summary>
        /// Next free slot in both buffers, advanced once per word received during the upload.
        /// </summary>
        private int m_iBufferIndex = 0;

        private string m_strSaveExcelFileName = null;

        public MotorController(SelrovelMainForm frm, MotorControllerInterfaceReason reason)
        {
            m_vMainForm = frm;
            m_uploadReason = reason;
            this.can_msgs = new CANMessages( m_vMainForm );
        }

        public string ApplicationFile
        {
            get { return m_strFilePath; }
            set { m_strFilePath = value; }
        }

        /// <summary>
        /// Start and length bound both EEPROM operations. The upload reads from start up to start
        /// plus length, stepping by two. The clear writes every address from start up to the length
        /// value itself.
        /// </summary>
        public UInt16 HistoryStartingAddress
        {
            get { return m_uiStartingAddress; }
            set { m_uiStartingAddress = value; }
        }

        public UInt16 HistoryLengthOfCapture
        {
            get { return m_uiLengthOfHistoryUpload; }
            set { m_uiLengthOfHistoryUpload = value; }
        }

        /// <summary>
        /// Passed to every send and receive, so it must be set before any bus method runs.
        /// </summary>
        public byte PCANDeviceHandle
        {
            get { return m_pcanDevHandle; }
            set { m_pcanDevHandle = value; }
        }

        public string SaveExcelFileName
        {
            get { return m_strSaveExcelFileName; }
            set { m_strSaveExcelFileName = value; }
        }

        /// <summary>
        /// Reads the EEPROM range one word per request. For each address it sends a dump command
        /// and waits for a reply on PGN 0x0000EFF9. Any send or receive failure shows a message box
        /// and ends the transfer. Afterward the RIDING_HISTORY case hands the buffer to the form,
        /// and two seconds later the background-process delegate is posted.
        /// </summary>
        public void SelrovelMCHistoryUploadThreadFunc()
        {
            TPCANMsg msgCANMessage;
            TPCANStatus CANstatus = TPCANStatus.PCAN_ERROR_UNKNOWN;
            string strError = null;
            int iPercent = 0;
            bool bRetry = false;
            int iRetryAttempt = 0;

            // Progress 0 is posted before the first request goes out.
            m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelMCHistoryUploadDelegate, new object[] { "Beginning Transfer", 0, m_uploadReason });

            // Each word covers two addresses, so percent must reach 100 after length/2 words. For
            // length 0x800 the factor is 200/2048 ≈ 0.0977, and after 1024 words 1024 × 0.0977 =
            // 100.
            double iBuf_adder = 200.0 / m_uiLengthOfHistoryUpload;

            // Every exit from the for loop either sets iRetryAttempt to 100 after a failure or
            // reaches the completion branch, which sets bRetry. The do-while body therefore runs
            // once per call.
            do
            {
                UInt16 ui16Address;
                // Each request returns one 16-bit word, and the address advances by two per
                // request.
                for (ui16Address = m_uiStartingAddress; ui16Address < (m_uiStartingAddress + m_uiLengthOfHistoryUpload); ui16Address += 2)
                {
                    msgCANMessage = can_msgs.GetMCEEPROMMemoryDumpCommand(ui16Address);
                    CANstatus = can_msgs.SendCANMessage(msgCANMessage, m_pcanDevHandle);
                    if( CANstatus != TPCANStatus.PCAN_ERROR_OK )
                    {
                        MessageBox.Show(can_msgs.RetrieveStatusErrorMessage(CANstatus, "MC EEPROM Read Command"), "PCAN Message Send Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        iRetryAttempt = 100;
                        break;
                    }

                    TPCANMsg msgMessageReceive;
                    // A missing reply within the helper's wait argument of 5 aborts the whole
                    // upload, not just this address.
                    if( can_msgs.Receive_PGN_Message( out msgMessageReceive, m_pcanDevHandle, 0x0000EFF9, 5) == false )
                    {
                        strError = "Unable to receive a PGN response for access to address: 0x" + ui16Address.ToString("X");
                        MessageBox.Show(strError, "PGN message receive error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        iRetryAttempt = 100;
                        break;
                    }
                    // Little-endian assembly: DATA[2] = 0x34 and DATA[3] = 0x12 give 0x1234.
                    UInt16 ui16DataIn = msgMessageReceive.DATA[2];
                    ui16DataIn |= (UInt16)((msgMessageReceive.DATA[3] & 0xFF) << 8);

                    m_uiMCeepromBuffer[m_iBufferIndex] = (double)ui16DataIn;
                    m_ui16eepromBuffer[m_iBufferIndex++] = ui16DataIn;
                    iPercent = (int)(m_iBufferIndex * iBuf_adder);

                    // Progress is posted each time the stored count is a multiple of 100 (100,
                    // 200, ...), or when the count equals the length value.
                    if ((m_iBufferIndex % 100 == 0) || (m_iBufferIndex == m_uiLengthOfHistoryUpload))
                        m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelMCHistoryUploadDelegate, new object[] { "Transfer in progress...", iPercent, m_uploadReason });
                }
                // Success is recognised only when the counter reached or passed start + length. A
                // break, or a loop that never ran (length zero), leaves it elsewhere, so no
                // completion is reported.
                if (ui16Address >= m_uiStartingAddress + m_uiLengthOfHistoryUpload)
                {
                    // MessageBox.Show blocks this thread until the user closes it, so the 100
                    // percent update is posted only after that.
                    if (m_uploadReason == MotorControllerInterfaceReason.FILEOUTPUT)
                        MessageBox.Show("Transfer Complete", "Upload Successful", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelMCHistoryUploadDelegate, new object[] { "Transfer completed...", 100, m_uploadReason });
                    bRetry = true;
                    iRetryAttempt = 100;
                }
            } while (!bRetry && (iRetryAttempt < 5));

            // Runs whether or not the transfer finished, so the form gets the buffer as filled so
            // far. The value 0x800 is passed through unchanged.
            if (m_uploadReason == MotorControllerInterfaceReason.RIDING_HISTORY)
                m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelRidingHistoryDelegate, new object[] { m_ui16eepromBuffer, 0x800 });

            // The background-process delegate is posted two seconds after the upload ends, on both
            // success and failure paths.
            Thread.Sleep(2000);
            m_vMainForm.BeginInvoke( m_vMainForm.m_selrovelBGProcessStartDelegate );
        }

        /// <summary>
        /// Writes zero to each address from HistoryStartingAddress while the address is below
        /// HistoryLengthOfCapture, one address per command. A length at or below the start
        /// therefore writes nothing. A failed send shows a message box, but the loop goes on to the
        /// next address. Afterward one fixed write is sent, then after two seconds the
        /// background-process delegate is posted.
        /// </summary>
        public void ClearMCEEMemorythreadFunc()
        {
            UInt16 ui16Address;
            UInt16 ui16DataOut = 0;
            TPCANMsg msgCANMessage;
            TPCANStatus CANstatus = TPCANStatus.PCAN_ERROR_UNKNOWN;

            for (ui16Address = m_uiStartingAddress; ui16Address < m_uiLengthOfHistoryUpload; ui16Address++)
            {
                msgCANMessage = can_msgs.SetMCEEPROMMemoryCommand(ui16Address, ui16DataOut);
                CANstatus = can_msgs.SendCANMessage(msgCANMessage, m_pcanDevHandle);
                if (CANstatus != TPCANStatus.PCAN_ERROR_OK)
                {
                    MessageBox.Show(can_msgs.RetrieveStatusErrorMessage(CANstatus, "MC EEPROM Write Command"), "PCAN Message Send Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            // This write is sent even when earlier writes in the loop failed.
            msgCANMessage = can_msgs.SetMCEEPROMMemoryCommand(176, 178);
            CANstatus = can_msgs.SendCANMessage(msgCANMessage, m_pcanDevHandle);
            if (CANstatus != TPCANStatus.PCAN_ERROR_OK)
            {
                MessageBox.Show(can_msgs.RetrieveStatusErrorMessage(CANstatus, "MC EEPROM Write Command"), "PCAN Message Send Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            Thread.Sleep(2000);
            m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelBGProcessStartDelegate);
        }

        /// <summary>
        /// Returns false at the first failed step, after posting a reason to the GUI, and returns
        /// true only after the application transfer succeeds. Every local file is loaded and
        /// checked before the controller is asked to boot. The clear and erase algorithms must be
        /// acknowledged by the bootloader before the program algorithm and the application are
        /// sent.
        /// </summary>
        public bool SelrovelVX1NiMCFirmwareDownload()
        {
            StreamReader objStreamReader = null;

            // Fresh images on every call, each emptied by ClearBuffer, so nothing from an earlier
            // download carries over.
            fdApplication = new FirmwareDownloadImage( m_vMainForm );
            fdCLR24_X1 = new FirmwareDownloadImage( m_vMainForm );
            fdERA24_X1 = new FirmwareDownloadImage( m_vMainForm );
            fdPRG24_X1 = new FirmwareDownloadImage( m_vMainForm );

            fdApplication.ClearBuffer();
            fdCLR24_X1.ClearBuffer();
            fdERA24_X1.ClearBuffer();
            fdPRG24_X1.ClearBuffer();

            // A missing file returns here before anything is sent on the bus. Opening can still
            // fail, and the catch below reports that with the exception text.
            if (Utility.DoesFileExist(m_strFilePath) == false)
            {
                m_vMainForm.BeginInvoke( m_vMainForm.m_selrovelGUIUpdateDelegate, new object[] { "File: [" + m_strFilePath + "] was not located", 0 });
                return false;
            }

            try
            {
                objStreamReader = new StreamReader(m_strFilePath);
            }
            catch (Exception e)
            {
                m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[] { "Unable to open a stream to file: [" + m_strFilePath + "], error: " + e.Message, 0 });
                return false;
            }

            // Parses the application image from the open reader into fdApplication.
            // TransferApplicationFile later reads its FileSize and bytes through GetByte.
            if (fdApplication.LoadSelrovelTIimageFile(objStreamReader) != enFirmwareLoadErrorCodes.NO_ERRORS)
            {
                m_vMainForm.BeginInvoke( m_vMainForm.m_selrovelGUIUpdateDelegate, new object[] { "File: [" + m_strFilePath + "] failed to load into Local Memory Buffer", 0 });
                return false;
            }

            objStreamReader.Close();

            // Now load the Motor Controller Algorithms for MC programming
            fdCLR24_X1.ClearFilePath = m_vMainForm.m_strWorkingDirectory + "\\Firmware Download Utility Files\\CLR24_X1.HEX";
            fdERA24_X1.EraseFilePath = m_vMainForm.m_strWorkingDirectory + "\\Firmware Download Utility Files\\ERA24_X1.HEX";
            fdPRG24_X1.ProgramFilePath = m_vMainForm.m_strWorkingDirectory + "\\Firmware Download Utility Files\\PRG24_X1.HEX";

            // All three files are checked and each result is posted before any return, so the user
            // sees every missing file at once. For a missing file the posted text comes from
            // Utility.GetErrorMessage.
            bool bClrExists = Utility.DoesFileExist(fdCLR24_X1.ClearFilePath);
            if (bClrExists == false)
            {
                m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[] { Utility.GetErrorMessage, 0 });
            }
            else
            {
                m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[] { "File: [" + fdCLR24_X1.ClearFilePath + "] successfully located", 0 });
            }

            bool bEraExists = Utility.DoesFileExist(fdERA24_X1.EraseFilePath);
            if (bEraExists == false)
            {
                m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[] { Utility.GetErrorMessage, 0 });
            }
            else
            {
                m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[] { "File: [" + fdERA24_X1.EraseFilePath + "] successfully located", 0 }); 
            }

            bool bPrgExists = Utility.DoesFileExist(fdPRG24_X1.ProgramFilePath);
            if (bPrgExists == false)
            {
                m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[] { Utility.GetErrorMessage, 0 });
            }
            else
            {
                m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[] { "File: [" + fdPRG24_X1.ProgramFilePath + "] successfully located", 0 });
            }

            if ((bClrExists == false) || (bEraExists == false) || (bPrgExists == false))
                return false;

            // Each algorithm loads from the path set above into its own image. A failure here
            // still returns before the boot request, so the controller has not been touched.
            if (fdCLR24_X1.AlogrithmImageLoad(fdCLR24_X1.ClearFilePath) != enFirmwareLoadErrorCodes.NO_ERRORS)
            {
                m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[] { "Error loading Clear Algorithm into Local Memory Buffer", 0 });
                return false;
            }
            if (fdERA24_X1.AlogrithmImageLoad(fdERA24_X1.EraseFilePath) != enFirmwareLoadErrorCodes.NO_ERRORS)
            {
                m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[] { "Error loading Erase Algorithm into Local Memory Buffer", 0 });
                return false;
            }
            if (fdPRG24_X1.AlogrithmImageLoad(fdPRG24_X1.ProgramFilePath) != enFirmwareLoadErrorCodes.NO_ERRORS)
            {
                m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[] { "Error loading Program Algorithm into Local Memory Buffer", 0 });
                return false;
            }

            m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[] { "Starting MC Boot loader...", 0 });
            // From here on the controller has been asked to enter boot mode. Later failures return
            // false without this method calling SelrovelVX1NiMCStopBoot.
            if (SelrovelVX1NiMCStartBoot() == false)
            {
                m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[] { "Starting of MC Bootloader failed...", 0 });
                return false;
            }

            m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[] { "Transferring Clear Algorithm...", 0 });
            // Clear and erase are sent with respflag true, so each must be answered with a zero
            // status byte before the next step. The program algorithm below is sent with respflag
            // false and is not waited for.
            if (TransferAlgorithmData(fdCLR24_X1, true) == false)
            {
                m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[] { "Transfer of Clear Algorithm failed...", 0 }); 
                return false;
            }
            m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[] { "Transfer of Clear Algorithm successful...", 0 }); 

            m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[] { "Transferring Erase Algorithm...", 0 });
            if (TransferAlgorithmData(fdERA24_X1, true) == false)
            {
                m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[] { "Transfer of Erase Algorithm failed...", 0 });
                return false;
            }
            m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[] { "Transfer of Erase Algorithm Successful...", 0 });

            m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[] { "Transferring Programming Algorithm...", 0 });
            if (TransferAlgorithmData(fdPRG24_X1, false) == false)
            {
                m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[] { "Transfer of Program Algorithm failed...", 0 });
                return false;
            }
            m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[] { "Transfer of Program Algorithm Successful...", 0 });

            m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[] { "Transferring Application...", 0 });
            if (TransferApplicationFile(fdApplication) == false)
            {
                m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[] { "Application download failed...", 0 });
                return false;
            }

            m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[] { "Download completed successfully!!!...", 0 });
            return true;
        }

        /// <summary>
        /// Sends the image in blocks of 64 bytes, as 32 two-byte messages. Each block is preceded
        /// by a word-address message and a block-start message, then followed by a wait for a PGN
        /// 0x0000D8F9 reply; only the reply's arrival is checked, not its contents. Every block but
        /// the last is closed with a 0x20 0x00 message, and a 0x00 0x00 message ends the download.
        /// The start command only supplies the message, and DATA[0] and DATA[1] are rewritten
        /// before every send.
        /// </summary>
        public bool TransferApplicationFile(FirmwareDownloadImage fdi)
        {
            TPCANStatus CANstatus = TPCANStatus.PCAN_ERROR_OK;

            uint ui32Address;
            // FileSize is a byte count, and the start command receives it truncated to 16 bits.
            uint ui32AppFileSize = (uint)(fdi.FileSize);

            TPCANMsg tpPacket = can_msgs.GetMCDataTransferStartCmd((UInt16)ui32AppFileSize);

            // zero out before sending out first packet
            ui32Address = 0;

            do
            {
                // Percent is the share of bytes already sent: at address 0x80 of 0x100 it shows
                // 50.
                m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[] { "Programming Address: 0x" + ui32Address.ToString("X") + " of " + ui32AppFileSize.ToString("X"), (int)(((double)ui32Address / (double)ui32AppFileSize) * 100.0) });

                // send address packet
                tpPacket.DATA[0] = (byte)((ui32Address >> 1) & 0xff);
                // The address goes out as a word address, low byte first. Byte address 0x80
                // becomes word 0x40, giving DATA[0] = 0x40 and DATA[1] = 0x00.
                tpPacket.DATA[1] = (byte)((ui32Address >> 1) >> 8);
                CANstatus = can_msgs.SendCANMessage(tpPacket, m_pcanDevHandle);
                if (CANstatus != TPCANStatus.PCAN_ERROR_OK)
                {
                    can_msgs.PostStatusErrorMessage(CANstatus, "MC Application Start Address Transfer Error");
                    return false;
                }

                // send 32-word block start packet
                tpPacket.DATA[0] = 0x1F;
                tpPacket.DATA[1] = 0x00;
                CANstatus = can_msgs.SendCANMessage(tpPacket, m_pcanDevHandle);
                if (CANstatus != TPCANStatus.PCAN_ERROR_OK)
                {
                    can_msgs.PostStatusErrorMessage(CANstatus, "MC Application Start Address Transfer Error");
                    return false;
                }

                // download the high: low pairs

                int j = 0;
                // The count is fixed at 32 messages per block, and ui32Address advances by 64,
                // even for the last block.
                do
                {
                    tpPacket.DATA[0] = fdi.GetByte(ui32Address++);
                    tpPacket.DATA[1] = fdi.GetByte(ui32Address++);

                    CANstatus = can_msgs.SendCANMessage(tpPacket, m_pcanDevHandle);
                    if (CANstatus != TPCANStatus.PCAN_ERROR_OK)
                    {
                        can_msgs.PostStatusErrorMessage(CANstatus, "MC Application Data Byte Send Error");
                        return false;
                    }

                    j++;
                } while (j < 32);

                //Check to make sure we are good to continue to the rest of the 32-byte packets
                TPCANMsg tpMessage;
                // The controller must answer each block within the helper's wait argument of 5
                // before the next block is sent.
                if (can_msgs.Receive_PGN_Message(out tpMessage, m_pcanDevHandle, 0x0000D8F9, 5) == false)
                {
                    m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[] { "No response from MC after transfer of 32 words of Application data...", 0 });
                    return false;
                }

                // Worked case: a 200-byte image sends blocks at 0, 64, 128 and 192, and the
                // address ends at 256. Trailers therefore follow only the first three blocks, and
                // the loop then exits.
                if (ui32Address < ui32AppFileSize)
                {
                    // send 32-word block end packet
                    tpPacket.DATA[0] = 0x20;
                    tpPacket.DATA[1] = 0x00;
                    CANstatus = can_msgs.SendCANMessage(tpPacket, m_pcanDevHandle);
                    if (CANstatus != TPCANStatus.PCAN_ERROR_OK)
                    {
                        can_msgs.PostStatusErrorMessage(CANstatus, "MC Application 32 word trailer send error");
                        return false;
                    }
                }

            } while (ui32Address < ui32AppFileSize);

            // send download done packet
            tpPacket.DATA[0] = 0x00;
            // Sent once, after the final block's reply, with no trailer before it.
            tpPacket.DATA[1] = 0x00;
            CANstatus = can_msgs.SendCANMessage(tpPacket, m_pcanDevHandle);
            if (CANstatus != TPCANStatus.PCAN_ERROR_OK)
            {
                can_msgs.PostStatusErrorMessage(CANstatus, "MC Application done trailer send error");
                return false;
            }

            m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[] { "Programming Complete...", 0 });

            return true;
        }

        /// <summary>
        /// Sends a start command holding FileSize, then a size message with the word count minus
        /// one, then the image two bytes per message until the index reaches FileSize. With
        /// respflag true it waits for a PGN 0x0000D8F9 reply and succeeds only if that reply's
        /// DATA[0] is 0x00. With false it returns true once the last message is sent.
        /// </summary>
        public bool TransferAlgorithmData(FirmwareDownloadImage fdi, bool respflag)
        {
            TPCANStatus CANstatus = TPCANStatus.PCAN_ERROR_OK;

            TPCANMsg tpPacket = can_msgs.GetMCDataTransferStartCmd((UInt16)fdi.FileSize);
            CANstatus = can_msgs.SendCANMessage(tpPacket, m_pcanDevHandle);
            if (CANstatus != TPCANStatus.PCAN_ERROR_OK)
            {
                can_msgs.PostStatusErrorMessage(CANstatus, "MC Data Transfer start command Error");
                return false;
            }

            long size = fdi.FileSize;
            size /= 2;      // number of words for the AVR
            // Example: a 512-byte file is 256 words, sent as 255, so DATA[0] = 0xFF and DATA[1] =
            // 0x00.
            size--;
            tpPacket.DATA[0] = (byte)((byte)(size & 0xFF));
            tpPacket.DATA[1] = (byte)((byte)((size >> 8) & 0xFF));

            CANstatus = can_msgs.SendCANMessage(tpPacket, m_pcanDevHandle);
            if (CANstatus != TPCANStatus.PCAN_ERROR_OK)
            {
                can_msgs.PostStatusErrorMessage(CANstatus, "Error Transferring size information to MC");
                return false;
            }

            int index = 0;
            // The do-while sends one message before its first test, and each message takes two
            // bytes, so a 512-byte image takes 256 messages.
            do
            {
                tpPacket.DATA[0] = fdi.GetByte(index++);
                tpPacket.DATA[1] = fdi.GetByte(index++);

                CANstatus = can_msgs.SendCANMessage(tpPacket, m_pcanDevHandle);
                if (CANstatus != TPCANStatus.PCAN_ERROR_OK)
                {
                    can_msgs.PostStatusErrorMessage(CANstatus, "MC Alogorithm Data Byte Cmd Error");
                    return false;
                }
            } while (index < fdi.FileSize);

            if (respflag == true)
            {
                m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[] { "Listening for response...", 0 });

                // look for indication that data transfer was succesfull
                TPCANMsg tpMessage;
                if (can_msgs.Receive_PGN_Message(out tpMessage, m_pcanDevHandle, 0x0000D8F9, 5) == false)
                {
                    m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[] { 
                        "No response from MC after transfer of " + fdi.FileSize.ToString() + " Bytes of Algorithm Data...", 0 });

                    return false;
                }

                m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[] { "MC Bootloader response received...", 0 });
                // A nonzero first byte is reported as a download error, and its value is not shown
                // to the user.
                if (tpMessage.DATA[0] != 0x00)
                {
                    m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[] { 
                        "Boot loader response received, but a download error was indicated...", 0 });
                    return false;
                }

                m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[] { "Boot loader response recieved..Algorithm download successful...", 0 });
            } // if wait for response

            return true;
        }

        /// <summary>
        /// Restores the ICM and charger traffic that SelrovelVX1NiMCStartBoot silences.
        /// </summary>
        public bool SelrovelVX1NiMCStopBoot()
        {
            // The ICM restart is sent before the charger restart. If it fails the method returns
            // at once, so charger traffic is not restarted.
            TPCANMsg msgCANMessage;
            TPCANStatus CANstatus = TPCANStatus.PCAN_ERROR_UNKNOWN;

            msgCANMessage = can_msgs.GetStartICMTrafficCmd();
            CANstatus = can_msgs.SendCANMessage(msgCANMessage, m_pcanDevHandle);
            if (CANstatus != TPCANStatus.PCAN_ERROR_OK)
            {
                can_msgs.PostStatusErrorMessage(CANstatus, "Start ICM Error");
                return false;
            }

            msgCANMessage = can_msgs.GetStartChargerTrafficCmd();
            CANstatus = can_msgs.SendCANMessage(msgCANMessage, m_pcanDevHandle);
            if (CANstatus != TPCANStatus.PCAN_ERROR_OK)
            {
                can_msgs.PostStatusErrorMessage(CANstatus, "Start Charger Error");
                return false;
            }
            return true;
        }

        public bool SelrovelVX1NiMCStartBoot()
        {
            TPCANMsg msgCANMessage;
            TPCANStatus CANstatus = TPCANStatus.PCAN_ERROR_UNKNOWN;

            // This local helper shadows the can_msgs field, so the boot-entry commands go through
            // a second CANMessages instance built on the same form.
            CANMessages can_msgs = new CANMessages(m_vMainForm);

            // ICM and charger silence are both sent before the boot-mode request. The first failed
            // send returns false with the later commands unsent.
            msgCANMessage = can_msgs.GetSilenceICMTrafficCmd();
            CANstatus = can_msgs.SendCANMessage(msgCANMessage, m_pcanDevHandle);
            if (CANstatus != TPCANStatus.PCAN_ERROR_OK)
            {
                can_msgs.PostStatusErrorMessage(CANstatus, "Selrovel Motor Controller ICM Traffic Silence Command");
                return false;
            }

            msgCANMessage = can_msgs.GetSilenceChargerTrafficCmd();
            CANstatus = can_msgs.SendCANMessage(msgCANMessage, m_pcanDevHandle);
            if (CANstatus != TPCANStatus.PCAN_ERROR_OK)
            {
                can_msgs.PostStatusErrorMessage(CANstatus, "Selrovel Motor Controller Charger Traffic Silence Command");
                return false;
            }
            m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[] { "Selrovel Motor Controller Charger Traffic Silence Command Accepted", 0 });

            msgCANMessage = can_msgs.GetNiMCBootLoadModeCmd();
            CANstatus = can_msgs.SendCANMessage(msgCANMessage, m_pcanDevHandle);
            if (CANstatus != TPCANStatus.PCAN_ERROR_OK)
            {
                can_msgs.PostStatusErrorMessage(CANstatus, "Selrovel Motor Controller Boot Request Command");
                return false;
            }
            m_vMainForm.BeginInvoke(m_vMainForm.m_selrovelGUIUpdateDelegate, new object[] { "Selrovel Motor Controller Boot Request Command Accepted", 0 });

            // Pauses 100 ms after the boot-mode request before the caller begins sending algorithm
            // data.
            Thread.Sleep(100);

            return true;
        }
    }
}
