/*
 * Handles the riding-history upload and display, the Li charger firmware download, and the XML
 * import and export of configuration sets. The upload and firmware buttons stop background
 * processing, reset the PCAN queues and start a worker through the shared m_threadFWDldDelegate
 * and m_threadFirmwareDownload fields. The upload button stays disabled until
 * ProcessRidingHistoryDataLi or ProcessRidingHistoryDataNi finishes. These two methods decode a
 * dump of 16-bit words into per-block records kept in rideHistManager, rebuild the list view and
 * write a hex dump to ridingHistory.txt. The list views, the save handler and the unit and pack
 * radios all read those stored blocks the same way: set rideHistManager.CurrentIndex to the block
 * matching the NHA address, then call GetNextReverseBlock once per block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Peak.Can.Basic;
using System.Threading;

using ZedGraph;

using SelveTec;

namespace SelveTec
{
    /// <summary>
    /// Main GUI Application class
    /// </summary>
    public partial class SelrovelMainForm : Form
    {
        //*********************************************************************************
        /// <summary>
        /// Initiates VX-1 Li Battery Charger Firmware Download 
        /// </summary>
        /// <param name="sender">unused</param>
        /// <param name="e">unused</param>
        private void btnLiBatteryChargerProg_Click(object sender, EventArgs e)
        {

            // canStatus is only overwritten by the queue reset, and that reset runs only after the
            // hex image has loaded without errors.
            TPCANStatus canStatus = TPCANStatus.PCAN_ERROR_UNKNOWN;

            // The status box is cleared first, so every message shown after this click belongs to
            // this attempt.
            rtbGlobalStatusDisplay.Clear();

            // A new FirmwareDownloadImage replaces fdImage on every click, before any of the
            // checks below, so even an aborted attempt discards the previous image object.
            fdImage = new FirmwareDownloadImage(this);

            // A null file name means no charger hex file has been chosen; the click then only
            // reports the error and changes nothing else.
            if (m_strVX1LiChargerFirmwareFileName == null)
            {
                rtbGlobalStatusDisplay.AppendText("ERROR - Invalid Li Battery Charger Hex File Name...Programming Aborted\n");
            }
            else
            {
                // FileInfo is used only to test that the chosen path exists before the hex file is
                // parsed.
                System.IO.FileInfo fi = new System.IO.FileInfo(m_strVX1LiChargerFirmwareFileName);

                if (fi == null)
                {
                    rtbGlobalStatusDisplay.AppendText("ERROR - Li Battery Charger Firmware Download -- Unable to instantiate FileInfo object...Programming Aborted\n");
                }
                else if (fi.Exists == false)
                {
                    // The path is echoed in the message so the missing file can be identified.
                    rtbGlobalStatusDisplay.AppendText("ERROR - Battery Charger Firmware File: [" + m_strVX1LiChargerFirmwareFileName + "] doesn't exist...Programming Aborted\n");
                }
                //****************************************************************************************************************
                // Only Li charger can't do a firmware download in degraded mode right now, so no need to check for degraded mode.
                //****************************************************************************************************************
                else if (fdImage.LoadIntelHexImage(m_strVX1LiChargerFirmwareFileName) == enFirmwareLoadErrorCodes.NO_ERRORS)
                {
                    // Background processing is stopped only after the image has parsed, so a
                    // missing or malformed hex file leaves normal CAN traffic running.
                    StopBackgroundProcesses();

                    // The charger progress bar is set to a 0 to 100 range and cleared before the
                    // download begins.
                    BatteryChargerProgramPB.Minimum = 0;
                    BatteryChargerProgramPB.Maximum = 100;
                    BatteryChargerProgramPB.Value = 0;

                    // Reset the input and output queues
                    canStatus = PCANBasic.Reset(m_pcanDevHandle);
                    // If clearing the driver queues fails, the error is posted through CANMessages
                    // and the method ends without creating a thread.
                    if (canStatus != TPCANStatus.PCAN_ERROR_OK)
                    {
                        CANMessages canMessages = new CANMessages(this);
                        canMessages.PostStatusErrorMessage(canStatus, "Error Resetting CAN Bus");
                    }
                    else
                    {
                        // The delegate and thread are held in fields that the riding-history
                        // upload also uses, so these fields reference only the most recently
                        // created worker.
                        m_threadFWDldDelegate = new ThreadStart(SelrovelFirmwareDownloadThreadFunc);
                        m_threadFirmwareDownload = new Thread(m_threadFWDldDelegate);
                        // The target is assigned before Start, so the new thread can never see the
                        // previous target. The bike model radios are disabled only after Start
                        // returns, so if Start throws they stay enabled.
                        try
                        {
                            // Indicates to thread which controller to download firmware to.
                            fwdnldTarget = FirmwareDownloadTarget.FW_DNLD_VX1LICHARGER;

                            // Start the thread
                            m_threadFirmwareDownload.Start();

                            SetEnableBikeModelSelectionRadios(false);
                        }
                        catch (ThreadStateException esl)
                        {
                            // Each failure is written to the status box and also shown in a
                            // blocking message box.
                            rtbGlobalStatusDisplay.AppendText("Thread State Exception: " + esl.Message + "\n");
                            MessageBox.Show(esl.Message, "Thread State Exception", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        }
                        catch (OutOfMemoryException eoom)
                        {
                            rtbGlobalStatusDisplay.AppendText("Out of Memory Exception: " + eoom.Message + "\n");
                            MessageBox.Show(eoom.Message, "Out of Memory Exception", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        }
                        catch (Exception exc)
                        {
                            // Any other exception from Start, or from disabling the radios, ends
                            // here after the more specific handlers above.
                            rtbGlobalStatusDisplay.AppendText("General Exception: " + exc.Message + "\n");
                            MessageBox.Show(exc.Message, "General Exception", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        }
                    }
                }
            }
        }



        //*********************************************************************************
        private void tbUserReadConfigSA_TextChanged_1(object sender, EventArgs e)
        {

        }



        //*********************************************************************************
        private void btnUploadRidingHistory_Click(object sender, EventArgs e)
        {
            // Disabling the button first blocks a second upload while one is in progress.
            // ProcessRidingHistoryDataLi and ProcessRidingHistoryDataNi turn it back on when they
            // finish, and the reset-failure branch below turns it on at once.
            btnUploadRidingHistory.Enabled = false;

            // Background processing is stopped before the queues are reset, and this method
            // restarts it only if the reset fails.
            StopBackgroundProcesses();

            TPCANStatus canStatus = TPCANStatus.PCAN_ERROR_UNKNOWN;

            // Reset the input and output queues
            canStatus = PCANBasic.Reset(m_pcanDevHandle);
            if (canStatus != TPCANStatus.PCAN_ERROR_OK)
            {
                // A reset failure undoes the two earlier steps: the button is enabled again and
                // background processing restarts, so the form returns to its idle state.
                MessageBox.Show("Unable to Reset Xmit and Receive Queues of CAN bus driver", "PCAN Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                btnUploadRidingHistory.Enabled = true;
                StartBackgroundProcesses();
            }
            else
            {
                // The MotorController is built for the RIDING_HISTORY reason, and its upload
                // function is run on the shared download thread fields.
                MotorController mc = new MotorController(this, MotorControllerInterfaceReason.RIDING_HISTORY);

                m_threadFWDldDelegate = new ThreadStart(mc.SelrovelMCHistoryUploadThreadFunc);
                m_threadFirmwareDownload = new Thread(m_threadFWDldDelegate);

                // All MotorController settings are assigned after the thread object is created but
                // before Start, so they are in place when the worker runs. The values are an empty
                // Excel name, starting address 0 and a capture length of 2048, the same count as
                // the byte-offset limit of the dump loops in the Process methods.
                mc.SaveExcelFileName = string.Empty;
                mc.HistoryStartingAddress = 0;
                mc.HistoryLengthOfCapture = 2048;
                mc.PCANDeviceHandle = m_pcanDevHandle;
                try
                {
                    // Start the thread
                    m_threadFirmwareDownload.Start();
                }
                catch (SystemException se)
                {
                    // Any SystemException thrown by Start, such as a thread state or out-of-memory
                    // error, is shown in a message box.
                    MessageBox.Show(se.Message, "Thread Start Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
        }

        //************************************************************
        /// <summary>
        /// Processes Riding History Data received from Li BMS Controller upload
        /// 
        /// Li BMS Riding History is covered by Section 4.3.15 of "VX-1 Vehicle Systems Software and Communications Details" 
        /// revision "B"  
        /// </summary>
        /// <param name="buffer">received EEPROM memory dump data</param>
        /// <param name="length">length of received buffer</param>
        public void ProcessRidingHistoryDataLi(ushort[] buffer, int length)
        {
            // The dump is an array of 16-bit words, but every block address in it is a byte
            // address, so each read divides the byte address by 2. For example, byte address 0x100
            // is buffer[128].
            int byteOffset = 0;
            double temp;

            // The upload progress bar is reset to 0 before the decoded data is shown.
            progBarRidingHistoryUpload.Value = 0;

            // Retrieve the NHA address from the Li riding history data
            rideHistManager.NHA_Address = buffer[87];

            // Make sure to get a valid NHA address from the data...
            if (rideHistManager.GetIndexMatchingNHA(rideHistManager.NHA_Address) == -99)
            {
                // The NHA word is checked against the known block start addresses, and -99 from
                // GetIndexMatchingNHA means no match. m_bValidNHA then makes the list views start
                // at block 0 and keep the save button disabled.
                m_bValidNHA = false;
                MessageBox.Show("NHA address: 0x" + rideHistManager.NHA_Address.ToString("X").PadLeft(4, '0') + " read from memory doesn't match any starting addresses on record");
            }
            else
            {
                m_bValidNHA = true;
            }

            // The VIN box is rebuilt from words 64 to 72, two characters per word with the low
            // byte first. For example, a word 0x4231 adds '1' and then 'B'.
            tbVin.Text = "";

            // Changed to 9 to show last Vin character as well...
            for (int i = 0; i < 9; i++)
            {
                char lobyte, hibyte;
                lobyte = (char)(buffer[64 + i] & 0xff);
                hibyte = (char)((buffer[64 + i] >> 8) & 0xff);

                tbVin.Text += lobyte;
                tbVin.Text += hibyte;
            }

            // Word 49 is shown as its raw unsigned value, with no scaling.
            tbMaxCurrent.Text = buffer[49].ToString();

            // Battery temperature (word 74) is shown raw. Cell voltage (word 75) is scaled by
            // 0.0015, so a raw 2400 gives about 3.6.
            tbRidingHistoryBatTemp.Text = buffer[74].ToString();
            tbRidingHistoryCellVoltage.Text = (buffer[75] * 0.0015).ToString();

            // Words 76 (low) and 77 (high) form a 32-bit count, which is scaled by 0.488 and
            // divided by 3600. For example, high 1 and low 0 give 65536 × 0.488 / 3600 ≈ 8.88.
            ushort lowAh = buffer[76];
            ushort hiAh = buffer[77];
            temp = (double)((0.488 * ((hiAh * 65536) + lowAh)) / 3600);
            // hiAh * 65536 is computed in int, so in the default unchecked context a high word of
            // 0x8000 or more wraps negative. The clamp then shows the value as 0.00.
            if (temp < 0.0)
            {
                temp = 0.0;
            }
            tbRidingHistoryCurrentAcc.Text = string.Format("{0:0.00}", temp);

            // The discharge total uses words 80 and 81 with the same scaling and clamp. Its format
            // {0:00.00} pads to at least two integer digits, so 8.88 shows as 08.88.
            ushort lowDisAh = buffer[80];
            ushort hiDisAh = buffer[81];
            temp = (double)((0.488 * ((hiDisAh * 65536) + lowDisAh)) / 3600);
            if (temp < 0.0)
            {
                temp = 0.0;
            }
            tbRidingHistorydischarge.Text = string.Format("{0:00.00}", temp);

            // Each block's start address comes from the table held by rideHistManager, not from
            // the dump. The decoded values are written back into that same block slot by
            // SetRidingHistoryBlock.
            int blockCount = rideHistManager.NumberOfBlocks;

            // One RIDING_HISTORY_DATA is filled on each pass and handed to SetRidingHistoryBlock
            // with that pass's index.
            RidingHistoryDataManager.RIDING_HISTORY_DATA processedBlock = new RidingHistoryDataManager.RIDING_HISTORY_DATA();

            for (int j = 0; j < blockCount; j++)
            {
                // Only m_uiBlockStartAddress of the stored block is used here, and it is truncated
                // to 16 bits.
                RidingHistoryDataManager.RIDING_HISTORY_DATA rh_block = rideHistManager.GetRidingHistoryBlock(j);

                //*************************************
                // Access the Riding History Data Block
                //*************************************
                ushort ridingHistoryStartAddress = (ushort)rh_block.m_uiBlockStartAddress;
                // Get the "OnTimeSeconds"
                int time_sec = buffer[ridingHistoryStartAddress / 2];
                // Block layout by byte offset from the block start: +0 on-time seconds, +2
                // distance, +4 and +6 low and high amp-hour words, +8 fault code, +10 fuel start
                // and end bytes, +12 battery temperature, +14 high and low cell bytes, +16 riding
                // seconds, +18 packed date.
                processedBlock.m_iOnTimeSeconds = time_sec;
                // Get the kilometers
                double kmTmp = buffer[(ridingHistoryStartAddress + 2) / 2] / 20.0;
                // Distance in km is the raw value / 20, and miles are km × 0.625. A raw 200 gives
                // 10 km and 6.25 mi.
                processedBlock.m_dblDistanceKm = kmTmp;
                processedBlock.m_dblDistanceMi = kmTmp *= 0.625;
                // Get amp hrs
                double ampHrs = (double)((0.488 * ((buffer[(ridingHistoryStartAddress + 6) / 2] * 65536) + buffer[(ridingHistoryStartAddress + 4) / 2])) / 3600);
                // Amp-hours use the same 32-bit scaling as the totals above, with the high word at
                // +6 and the low word at +4. The same clamp handles a wrapped negative product.
                if (ampHrs < 0.0)
                {
                    ampHrs = 0.0;
                }
                processedBlock.m_dblAmpHrs = ampHrs;
                // Get the motor controller fault code
                int faultCode = buffer[(ridingHistoryStartAddress + 8) / 2];
                processedBlock.m_iFaultCode = faultCode;
                // Get fuel gauge starting value
                byte fuelStart = (byte)((buffer[(ridingHistoryStartAddress + 10) / 2] & 0xFF00) >> 8);
                // The fuel word holds the start value in its high byte and the end value in its
                // low byte. For example, 0x6497 gives start 100 and end 151.
                processedBlock.m_bFuelGaugeStart = fuelStart;
                // Get fuel gauge ending value
                byte fuelEnd = (byte)(buffer[(ridingHistoryStartAddress + 10) / 2] & 0x00FF);
                processedBlock.m_bFuelGaugeEnd = fuelEnd;
                //*********************************************************************
                // Calculate the Ah a vehicle may have been charged by, given the fuel
                // gauge rise and the type of battery installed (30 or 42 Ah)
                //*********************************************************************
                double chg = 0.0;
                // Only a rise in the gauge counts as charge. The rise is taken as a fraction of
                // the full 255 scale and multiplied by 30 and by 42. Start 100 and end 151 give
                // 51/255 = 0.2, so 6.0 and 8.4. A flat or falling gauge stores 0 for both values.
                if ((fuelEnd - fuelStart) > 0)
                {
                    chg = (((double)(fuelEnd - fuelStart) / 255.0) * 30.0);
                    processedBlock.m_dblChargeAmpHrs30 = chg;
                    chg = (((double)(fuelEnd - fuelStart) / 255.0) * 42.0);
                    processedBlock.m_dblChargeAmpHrs42 = chg;
                }
                else
                {
                    chg = 0;
                    processedBlock.m_dblChargeAmpHrs30 = chg;
                    processedBlock.m_dblChargeAmpHrs42 = chg;
                }
                // Get the maximum Battery Temperature during the block
                int maxBatteryTemperature = buffer[(ridingHistoryStartAddress + 12) / 2];
                // Temperature is stored as read; the list view prints it unchanged.
                processedBlock.m_iBatteryTemperature = maxBatteryTemperature;
                // Get the Max Cell Voltage
                // Remember Cell Voltage is multiplied by 15 bits and we need it in terms of
                // 24 bits for display
                byte maxCellVoltage = (byte)(((buffer[(ridingHistoryStartAddress + 14) / 2] & 0xFF00) >> 8));
                // The high cell value is the high byte of the +14 word and the low cell value is
                // its low byte. The display multiplies each by 0.024, so a byte of 150 shows as
                // 3.60.
                processedBlock.m_bHiCellVoltage = maxCellVoltage;
                // Get the Low Cell Voltage
                byte lowCellVoltage = (byte)(buffer[(ridingHistoryStartAddress + 14) / 2] & 0x00FF);
                processedBlock.m_bLowCellVoltage = lowCellVoltage;
                // Get the Riding Time of the block
                int ridingTimeInSec = buffer[(ridingHistoryStartAddress + 16) / 2];
                processedBlock.m_iRidingTimeInSecs = ridingTimeInSec;
                //***********************************************************
                // Date Code - bit field and meaning (from requirement 
                // document, Release "A", page 36
                //
                // year    - 7 bits (0 - 127) add 2000 for actual date (old significance bits 15:9)
                // month   - 4 bits (1 - 12) (old significance bits 8:5)
                // day     - 5 bits (1 - 31) (old significance bits 4:0)
                //***********************************************************
                // Get the year
                byte year = (byte)((buffer[(ridingHistoryStartAddress + 18) / 2] & 0xFE00) >> 9);
                // Get the month
                byte month = (byte)((buffer[(ridingHistoryStartAddress + 18) / 2] & 0x01E0) >> 5);
                // Get the day
                byte day = (byte)(buffer[(ridingHistoryStartAddress + 18) / 2] & 0x001F);
                // Build a time stamp string
                string tmp = month.ToString().PadLeft(2, '0') + "/" + day.ToString().PadLeft(2, '0') + "/" + year.ToString().PadLeft(2, '0');
                // Date example: the word 0x30B1 splits into year 24 (bits 15..9), month 5 (bits
                // 8..5) and day 17 (bits 4..0), giving "05/17/24". The year is printed as stored,
                // so values from 100 to 127 take three digits.
                processedBlock.m_strTimeStamp = tmp;
                // Build a string to output "On Time" seconds as 12:12:12-string formatted
                int hr = (int)(time_sec / 3600);
                time_sec -= (hr * 3600);
                int min = (int)(time_sec / 60);
                time_sec -= (min * 60);
                int sec = time_sec;
                tmp = hr.ToString().PadLeft(2, '0') + ":" + min.ToString().PadLeft(2, '0') + ":" + sec.ToString().PadLeft(2, '0');
                processedBlock.m_strOnTimeString = tmp;
                // Build a string to output "Riding Time" seconds as 12:12:12-formatted string
                time_sec = ridingTimeInSec;
                // time_sec was consumed by the on-time split, so it is reloaded from
                // ridingTimeInSec before the same split is run for the riding time.
                hr = (int)(time_sec / 3600);
                time_sec -= (hr * 3600);
                min = (int)(time_sec / 60);
                time_sec -= (min * 60);
                sec = time_sec;
                tmp = hr.ToString().PadLeft(2, '0') + ":" + min.ToString().PadLeft(2, '0') + ":" + sec.ToString().PadLeft(2, '0');
                processedBlock.m_strRidingTimeString = tmp;
                // Save the start address of the block
                processedBlock.m_uiBlockStartAddress = ridingHistoryStartAddress;

                // The block is stored at index j, the same slot its start address was read from.
                rideHistManager.SetRidingHistoryBlock(processedBlock, j);
            }

            //*******************
            // Refresh the GUI
            //*******************
            RefreshRidingHistoryDisplayLi();

            //*****************************************************
            // Write out the original riding history block to file
            //*****************************************************
            System.IO.StreamWriter sw;
            // The raw dump always goes to ridingHistory.txt in the working directory. Append is
            // false, so it overwrites any earlier dump.
            string path = m_strWorkingDirectory + @"\ridingHistory.txt";

            try
            {
                sw = new System.IO.StreamWriter(path, false);
                // Each line pairs a byte offset with the word stored there, both in hex. Offsets
                // run from 0x000 to 0x7FE in steps of 2, so 1024 words are read and the buffer
                // must hold at least that many.
                for (byteOffset = 0; byteOffset < 2048; byteOffset += 2)
                {
                    sw.WriteLine("0x" + byteOffset.ToString("X").PadLeft(3, '0') + "    0x" + buffer[byteOffset / 2].ToString("X").PadLeft(4, '0'));
                }
                sw.Close();
            }
            catch (Exception ex)
            {
                // A file error is only reported; the method still goes on to re-enable the upload
                // button.
                MessageBox.Show("File Access Exception: " + ex.Message, "File Access Error");
            }

            // This turns the upload button, disabled by btnUploadRidingHistory_Click, back on.
            btnUploadRidingHistory.Enabled = true;
        }


        //************************************************************
        /// <summary>
        /// Processes Riding History Data received from Ni BMS Controller upload
        /// 
        /// Ni BMS Riding History is covered by Section 4.3.15 of "VX-1 Vehicle Systems Software and Communications
        /// Details" revision "B"
        /// </summary>
        /// <param name="buffer">received EEPROM memory dump data</param>
        /// <param name="length">length of received buffer</param>
        public void ProcessRidingHistoryDataNi(ushort[] buffer, int length)
        {
            // Uses the same word positions as the Li decoder for the VIN and the two amp-hour
            // totals, but reads the NHA from word 88 instead of 87. Temperature and cell voltage
            // show "N/A Ni", and the maximum current box is left unchanged.
            int byteOffset = 0;
            double temp;

            progBarRidingHistoryUpload.Value = 0;

            // Retrieve the NHA address from the Ni riding history data
            rideHistManager.NHA_Address = buffer[88];

            // Make sure to get a valid NHA address from the data...
            if (rideHistManager.GetIndexMatchingNHA(rideHistManager.NHA_Address) == -99)
            {
                // The same -99 no-match rule as the Li decoder decides m_bValidNHA.
                m_bValidNHA = false;
                MessageBox.Show("NHA address: 0x" + rideHistManager.NHA_Address.ToString("X").PadLeft(4, '0') + " read from memory doesn't match any starting addresses on record");
            }
            else
            {
                m_bValidNHA = true;
            }

            tbVin.Text = "";
            for (int i = 0; i < 9; i++)
            {
                char lobyte, hibyte;
                lobyte = (char)(buffer[64 + i] & 0xff);
                hibyte = (char)((buffer[64 + i] >> 8) & 0xff);

                tbVin.Text += lobyte;
                tbVin.Text += hibyte;
            }

            tbRidingHistoryBatTemp.Text = "N/A Ni";
            tbRidingHistoryCellVoltage.Text = "N/A Ni";

            ushort lowAh = buffer[76];
            ushort hiAh = buffer[77];
            temp = (double)((0.488 * ((hiAh * 65536) + lowAh)) / 3600);
            if (temp < 0.0)
            {
                temp = 0.0;
            }
            tbRidingHistoryCurrentAcc.Text = string.Format("{0:0.00}", temp);

            ushort lowDisAh = buffer[80];
            ushort hiDisAh = buffer[81];
            temp = (double)((0.488 * ((hiDisAh * 65536) + lowDisAh)) / 3600);
            if (temp < 0.0)
            {
                temp = 0.0;
            }
            tbRidingHistorydischarge.Text = string.Format("{0:00.00}", temp);


            int blockCount = rideHistManager.NumberOfBlocks;

            RidingHistoryDataManager.RIDING_HISTORY_DATA processedBlock = new RidingHistoryDataManager.RIDING_HISTORY_DATA();

            for (int j = 0; j < blockCount; j++)
            {
                RidingHistoryDataManager.RIDING_HISTORY_DATA rh_block = rideHistManager.GetRidingHistoryBlock(j);

                //*************************************
                // Access the Riding History Data Block
                //*************************************
                ushort ridingHistoryStartAddress = (ushort)rh_block.m_uiBlockStartAddress;
                // Get the "OnTimeSeconds"
                int time_sec = buffer[ridingHistoryStartAddress / 2];
                // Only the +0 on-time and +8 fault code words have fixed meanings in a Ni block.
                // Bit 15 of the +2 word decides how the +4 and +6 words are read.
                processedBlock.m_iOnTimeSeconds = time_sec;

                //*******************************
                // Get the kilometers or cur_temp
                //*******************************
                if (buffer[(ridingHistoryStartAddress + 2) / 2] >= 0x8000)
                {
                    // When bit 15 of the +2 word is set, both distances become 1000.
                    // RefreshRidingHistoryDisplayNi tests for that value to print CHRG.
                    processedBlock.m_dblDistanceKm = 1000;
                    processedBlock.m_dblDistanceMi = 1000;
                    // The temperature code is the low 15 bits, cast to byte, so only the low 8
                    // bits reach LookupTempDegC. For example, 0x8034 passes 0x34.
                    byte curtemp = (byte)((int)(buffer[(ridingHistoryStartAddress + 2) / 2] & 0x7FFF));
                    processedBlock.m_iBatteryTemperature = (int)LookupTempDegC(curtemp);
                    // In this kind of block, the +4 and +6 words carry the fuel start and end
                    // values in their low bytes.
                    byte fuelStart = (byte)(buffer[(ridingHistoryStartAddress + 4) / 2] & 0x00FF);
                    processedBlock.m_bFuelGaugeStart = fuelStart;
                    byte fuelEnd = (byte)(buffer[(ridingHistoryStartAddress + 6) / 2] & 0xff);
                    processedBlock.m_bFuelGaugeEnd = fuelEnd;
                    // Blocks with bit 15 set record no amp-hours, so 0 is stored.
                    processedBlock.m_dblAmpHrs = 0;
                }
                else
                {
                    // Otherwise the +2 word is distance (raw / 20 km, × 0.625 for miles) and +4
                    // and +6 are the low and high amp-hour words. Fuel and temperature are then
                    // stored as 0.
                    double kmTmp = buffer[(ridingHistoryStartAddress + 2) / 2] / 20.0;
                    processedBlock.m_dblDistanceKm = kmTmp;
                    processedBlock.m_dblDistanceMi = kmTmp *= 0.625;

                    //******************
                    // Get amp hrs
                    //******************
                    double ampHrs = (double)((0.488 * ((buffer[(ridingHistoryStartAddress + 6) / 2] * 65536) + buffer[(ridingHistoryStartAddress + 4) / 2])) / 3600);
                    if (ampHrs < 0.0)
                    {
                        ampHrs = 0.0;
                    }
                    processedBlock.m_dblAmpHrs = ampHrs;
                    processedBlock.m_bFuelGaugeEnd = 0;
                    processedBlock.m_bFuelGaugeStart = 0;
                    processedBlock.m_iBatteryTemperature = 0;
                }
                // Get the motor controller fault code
                int faultCode = buffer[(ridingHistoryStartAddress + 8) / 2];
                processedBlock.m_iFaultCode = faultCode;
                // Ni blocks carry no cell voltages, riding time or date, so these are stored as 0
                // or empty strings. An empty time stamp in block 0 is what
                // RefreshRidingHistoryDisplayLi tests for.
                processedBlock.m_bHiCellVoltage = (byte)0;
                processedBlock.m_bLowCellVoltage = (byte)0;
                // Get the Riding Time of the block
                int ridingTimeInSec = 0;
                processedBlock.m_iRidingTimeInSecs = ridingTimeInSec;
                processedBlock.m_strRidingTimeString = String.Empty;
                processedBlock.m_strTimeStamp = String.Empty;

                // Build a string to output "On Time" seconds as 12:12:12-string formatted
                int hr = (int)(time_sec / 3600);
                time_sec -= (hr * 3600);
                int min = (int)(time_sec / 60);
                time_sec -= (min * 60);
                int sec = time_sec;
                string tmp = hr.ToString().PadLeft(2, '0') + ":" + min.ToString().PadLeft(2, '0') + ":" + sec.ToString().PadLeft(2, '0');
                processedBlock.m_strOnTimeString = tmp;
                // Save the start address of the block
                processedBlock.m_uiBlockStartAddress = ridingHistoryStartAddress;

                rideHistManager.SetRidingHistoryBlock(processedBlock, j);
            }

            //*******************
            // Refresh the GUI
            //*******************
            RefreshRidingHistoryDisplayNi();
            //*****************************************************
            // Write out the original riding history block to file
            //*****************************************************
            System.IO.StreamWriter sw;
            // The Ni dump uses the same file name and line format as the Li dump, so each replaces
            // the other.
            string path = m_strWorkingDirectory + @"\ridingHistory.txt";

            try
            {
                sw = new System.IO.StreamWriter(path, false);
                for (byteOffset = 0; byteOffset < 2048; byteOffset += 2)
                {
                    sw.WriteLine("0x" + byteOffset.ToString("X").PadLeft(3, '0') + "    0x" + buffer[byteOffset / 2].ToString("X").PadLeft(4, '0'));
                }
                sw.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("File Access Exception: " + ex.Message, "File Access Error");
            }

            // The upload button is re-enabled here, even after a dump write failure.
            btnUploadRidingHistory.Enabled = true;
        }



        //*********************************************************************************
        /// <summary>
        /// Displays Ni Piva II riding history to ListBox
        /// </summary>
        private void RefreshRidingHistoryDisplayNi()
        {
            // Rebuilds the list from the stored blocks. The list is cleared, and the walk starts
            // at the block matching the NHA address, or at block 0 when there was no match. One
            // row is added per block.
            lstViewRidingHistory.Items.Clear();

            int blockCount = rideHistManager.NumberOfBlocks;

            int index = 0;

            // Save is enabled only when the NHA matched, so a dump whose starting block is unknown
            // cannot be saved from this view.
            if (m_bValidNHA)
            {
                index = rideHistManager.GetIndexMatchingNHA(rideHistManager.NHA_Address);
                btnRidingHistorySave.Enabled = true;
            }
            else
            {
                btnRidingHistorySave.Enabled = false;
            }

            // CurrentIndex must be set before the loop because GetNextReverseBlock continues from
            // it. The loop calls it exactly NumberOfBlocks times, once per row.
            rideHistManager.CurrentIndex = index;

            for (int i = 0; i < blockCount; i++)
            {
                RidingHistoryDataManager.RIDING_HISTORY_DATA block = rideHistManager.GetNextReverseBlock();
                ListViewItem item = new ListViewItem(block.m_strTimeStamp);
                item.SubItems.Add(block.m_strOnTimeString);
                // A distance of 1000 in both units is the marker ProcessRidingHistoryDataNi sets
                // for blocks whose +2 word had bit 15 set. Those rows show CHRG instead of a
                // distance.
                if ((block.m_dblDistanceKm == 1000) && (block.m_dblDistanceMi == 1000))
                {
                    item.SubItems.Add("CHRG ");
                }
                else if (m_enRHDUnits == RIDING_HISTORY_DISTANCE_UNITS.KM)
                {
                    item.SubItems.Add(string.Format("{0:00.00}", block.m_dblDistanceKm));
                }
                else
                {
                    item.SubItems.Add(string.Format("{0:00.00}", block.m_dblDistanceMi));
                }
                // Columns follow the same 12-column order as the Li view. Ni rows always have "0"
                // for charge amp-hours and "N/A" for ride time.
                item.SubItems.Add(string.Format("{0:00.00}", block.m_dblAmpHrs));
                item.SubItems.Add(block.m_iFaultCode.ToString());
                item.SubItems.Add(block.m_bFuelGaugeStart.ToString());
                item.SubItems.Add(block.m_bFuelGaugeEnd.ToString());
                item.SubItems.Add("0");
                item.SubItems.Add(block.m_iBatteryTemperature.ToString());
                // Cell bytes are scaled by 0.024 for display. Blocks decoded by
                // ProcessRidingHistoryDataNi store 0, so they show 0.00.
                item.SubItems.Add(string.Format("{0:0.00}", (block.m_bHiCellVoltage * 0.024)));
                item.SubItems.Add(string.Format("{0:0.00}", (block.m_bLowCellVoltage * 0.024)));
                item.SubItems.Add("N/A");

                lstViewRidingHistory.Items.AddRange(new ListViewItem[] { item });
            }
        }


        /// <summary>
        /// Displays Li Piva III riding history to ListBox
        /// </summary>
        private void RefreshRidingHistoryDisplayLi()
        {
            // Uses the same index walk as the Ni view. The list stays empty when block 0 has no
            // time stamp and a Li bike is selected. The charge column depends on the selected pack
            // size.
            lstViewRidingHistory.Items.Clear();

            int blockCount = rideHistManager.NumberOfBlocks;

            // An empty time stamp in block 0 is taken as an empty history. With a Li bike
            // selected, nothing is listed and the save button is left in its current state.
            if ((rideHistManager.GetRidingHistoryBlock(0).m_strTimeStamp == String.Empty) && (rbVX1LiBikeChoice.Checked == true || rbVX3LiBikeChoice.Checked == true))
            {
                // Do not show empty history file as something of interest
            }
            else
            {
                int index = 0;

                if (m_bValidNHA)
                {
                    index = rideHistManager.GetIndexMatchingNHA(rideHistManager.NHA_Address);
                    btnRidingHistorySave.Enabled = true;
                }
                else
                {
                    btnRidingHistorySave.Enabled = false;
                }

                rideHistManager.CurrentIndex = index;

                for (int i = 0; i < blockCount; i++)
                {
                    RidingHistoryDataManager.RIDING_HISTORY_DATA block = rideHistManager.GetNextReverseBlock();
                    ListViewItem item = new ListViewItem(block.m_strTimeStamp);
                    item.SubItems.Add(block.m_strOnTimeString);
                    // Distance uses whichever unit m_enRHDUnits holds, so the unit radios only
                    // need to call this refresh.
                    if (m_enRHDUnits == RIDING_HISTORY_DISTANCE_UNITS.KM)
                    {
                        item.SubItems.Add(string.Format("{0:00.00}", block.m_dblDistanceKm));
                    }
                    else
                    {
                        item.SubItems.Add(string.Format("{0:00.00}", block.m_dblDistanceMi));
                    }
                    item.SubItems.Add(string.Format("{0:00.00}", block.m_dblAmpHrs));
                    item.SubItems.Add(block.m_iFaultCode.ToString());
                    item.SubItems.Add(block.m_bFuelGaugeStart.ToString());
                    item.SubItems.Add(block.m_bFuelGaugeEnd.ToString());
                    // The charge column shows the 30 or 42 Ah figure only when the fuel gauge
                    // rose; otherwise it shows "0". With start 100 and end 151 it shows 06.00 or
                    // 08.40.
                    if ((block.m_bFuelGaugeEnd - block.m_bFuelGaugeStart) > 0)
                    {
                        if (m_enPackAmpHrs == CHARGER_PACK_AMPHRS.THIRTY)
                        {
                            item.SubItems.Add(string.Format("{0:00.00}", block.m_dblChargeAmpHrs30));
                        }
                        else
                        {
                            item.SubItems.Add(string.Format("{0:00.00}", block.m_dblChargeAmpHrs42));
                        }
                    }
                    else
                    {
                        item.SubItems.Add("0");
                    }
                    item.SubItems.Add(block.m_iBatteryTemperature.ToString());
                    item.SubItems.Add(string.Format("{0:0.00}", (block.m_bHiCellVoltage * 0.024)));
                    item.SubItems.Add(string.Format("{0:0.00}", (block.m_bLowCellVoltage * 0.024)));
                    // Riding time is the hh:mm:ss string built during decoding.
                    item.SubItems.Add(block.m_strRidingTimeString);

                    lstViewRidingHistory.Items.AddRange(new ListViewItem[] { item });
                }
            }
        }

        //*********************************************************************************
        /// <summary>
        /// Saves Riding History data in ListView to file
        /// </summary>
        private void btnRidingHistorySave_Click(object sender, EventArgs e)
        {
            // Background processing is paused for the whole dialog and write. It is restarted at
            // the end whatever the outcome, including a cancelled dialog.
            StopBackgroundProcesses();

            SaveFileDialog sfd = new SaveFileDialog();

            sfd.InitialDirectory = m_strWorkingDirectory;
            sfd.Title = "Save Riding History Data";
            sfd.Filter = "data text files (*.txt)|*.txt|All files (*.*)|*.*";
            sfd.FilterIndex = 0;
            DialogResult result = sfd.ShowDialog();

            if (result == DialogResult.OK)
            {
                string fileName = sfd.FileName;
                try
                {
                    System.IO.StreamWriter sw = new System.IO.StreamWriter(fileName, false);

                    // Each header label is 14 characters wide so it lines up above the 14-wide
                    // data fields written below.
                    string header = "Time Stamp    ";
                    header += "On Time       ";
                    header += "Distance      ";
                    header += "AmpHrs        ";
                    header += "Fault Code    ";
                    header += "Fuel Start    ";
                    header += "Fuel End      ";
                    header += "Charge AmpHrs ";
                    header += "High Bat Temp ";
                    header += "Hi Cell Volt  ";
                    header += "Low Cell Volt ";
                    header += "Ride Time     ";

                    sw.WriteLine(header);

                    // Rows come from the same NHA-based index walk as the list views, so the file
                    // lists blocks in the same order. The save button state is set again from
                    // m_bValidNHA.
                    int blockCount = rideHistManager.NumberOfBlocks;
                    int index = 0;

                    if (m_bValidNHA)
                    {
                        index = rideHistManager.GetIndexMatchingNHA(rideHistManager.NHA_Address);
                        btnRidingHistorySave.Enabled = true;
                    }
                    else
                    {
                        btnRidingHistorySave.Enabled = false;
                    }

                    rideHistManager.CurrentIndex = index;

                    for (int i = 0; i < blockCount; i++)
                    {
                        header = string.Empty;

                        RidingHistoryDataManager.RIDING_HISTORY_DATA block = rideHistManager.GetNextReverseBlock();

                        // Each field is padded to 14 characters. PadRight never truncates, so a
                        // longer value pushes the later columns to the right.
                        header = block.m_strTimeStamp.PadRight(14, ' ');
                        header += block.m_strOnTimeString.PadRight(14, ' ');
                        // The unit and pack-size settings are read at save time, so the file
                        // follows the current radio selection.
                        if (m_enRHDUnits == RIDING_HISTORY_DISTANCE_UNITS.KM)
                        {
                            header += string.Format("{0:00.00}", block.m_dblDistanceKm).PadRight(14, ' ');
                        }
                        else
                        {
                            header += string.Format("{0:00.00}", block.m_dblDistanceMi).PadRight(14, ' ');
                        }
                        header += string.Format("{0:00.00}", block.m_dblAmpHrs).PadRight(14, ' ');
                        header += block.m_iFaultCode.ToString().PadRight(14, ' ');
                        header += block.m_bFuelGaugeStart.ToString().PadRight(14, ' ');
                        header += block.m_bFuelGaugeEnd.ToString().PadRight(14, ' ');
                        // Charge amp-hours follow the same fuel-rise rule as the Li list view.
                        if ((block.m_bFuelGaugeEnd - block.m_bFuelGaugeStart) > 0)
                        {
                            if (m_enPackAmpHrs == CHARGER_PACK_AMPHRS.THIRTY)
                            {
                                header += string.Format("{0:00.00}", block.m_dblChargeAmpHrs30).PadRight(14, ' ');
                            }
                            else
                            {
                                header += string.Format("{0:00.00}", block.m_dblChargeAmpHrs42).PadRight(14, ' ');
                            }
                        }
                        else
                        {
                            header += "0".PadRight(14, ' ');
                        }
                        header += block.m_iBatteryTemperature.ToString().PadRight(14, ' ');
                        header += string.Format("{0:0.00}", (block.m_bHiCellVoltage * 0.024)).PadRight(14, ' ');
                        header += string.Format("{0:0.00}", (block.m_bLowCellVoltage * 0.024)).PadRight(14, ' ');
                        header += block.m_strRidingTimeString.PadRight(14, ' ');


                        sw.WriteLine(header);
                    }

                    // If a write throws, Close is skipped and the error is reported.
                    sw.Close();
                }
                catch (Exception ex)
                {
                    // Failures to create or write the file are shown in a message box.
                    MessageBox.Show("File Access Exception: " + ex.Message, "File Access Error");
                }
            }

            StartBackgroundProcesses();
        }


        //*********************************************************************************
        /// <summary>
        /// Riding History Miles Unit radio button selection event
        /// </summary>
        /// <param name="sender">Unused</param>
        /// <param name="e">Unused</param>
        private void rbRidingHistoryDistanceMiUnit_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires both for the radio losing the check and for the one gaining it,
            // so acting only when Checked is true handles each switch once. The view is rebuilt in
            // the Li or Ni layout depending on the bike choice, then the settings are saved.
            if (rbRidingHistoryDistanceMiUnit.Checked)
            {
                m_enRHDUnits = RIDING_HISTORY_DISTANCE_UNITS.MI;
                if (rbVX1LiBikeChoice.Checked == true || rbVX3LiBikeChoice.Checked == true)
                    RefreshRidingHistoryDisplayLi();
                else
                    RefreshRidingHistoryDisplayNi();

                if (!m_bInitializing)
                {
                    SaveDataFile();
                }
                else
                {
                    // Cannot save data if not called from OnLoad routine...
                }
            }
        }


        //*********************************************************************************
        /// <summary>
        /// Riding History Kilometers Unit selection event
        /// </summary>
        private void rbRidingHistoryDistanceKmUnit_CheckedChanged(object sender, EventArgs e)
        {
            // Follows the same pattern as the miles handler for kilometers: store the unit,
            // rebuild the matching view, then save outside initialization.
            if (rbRidingHistoryDistanceKmUnit.Checked)
            {
                m_enRHDUnits = RIDING_HISTORY_DISTANCE_UNITS.KM;
                if (rbVX1LiBikeChoice.Checked == true || rbVX3LiBikeChoice.Checked == true)
                    RefreshRidingHistoryDisplayLi();
                else
                    RefreshRidingHistoryDisplayNi();

                if (!m_bInitializing)
                {
                    SaveDataFile();
                }
                else
                {
                    // Cannot save data if not called from OnLoad routine...
                }
            }
        }


        //*********************************************************************************
        /// <summary>
        /// Riding History pack capacity select 42 A-H radio button
        /// </summary>
        private void rbRidingHistoryPackCharge42Amps_CheckedChanged(object sender, EventArgs e)
        {
            // Selects the 42 Ah figure for the charge column. Both figures were already computed
            // for every block, so only the view is rebuilt. The Ni view does not use this setting.
            if (rbRidingHistoryPackCharge42Amps.Checked)
            {
                m_enPackAmpHrs = CHARGER_PACK_AMPHRS.FORTY_TWO;
                if (rbVX1LiBikeChoice.Checked == true || rbVX3LiBikeChoice.Checked == true)
                    RefreshRidingHistoryDisplayLi();
                else
                    RefreshRidingHistoryDisplayNi();

                if (!m_bInitializing)
                {
                    SaveDataFile();
                }
                else
                {
                    // Cannot save data if not called from OnLoad routine...
                }
            }
        }

        //*********************************************************************************
        /// <summary>
        /// Riding History pack capacity select 30 A-H radio button
        /// </summary>
        private void rbRidingHistoryPackCharge30Amps_CheckedChanged(object sender, EventArgs e)
        {
            // Works the same as the 42 Ah handler but selects the 30 Ah figure.
            if (rbRidingHistoryPackCharge30Amps.Checked)
            {
                m_enPackAmpHrs = CHARGER_PACK_AMPHRS.THIRTY;
                if (rbVX1LiBikeChoice.Checked == true || rbVX3LiBikeChoice.Checked == true)
                    RefreshRidingHistoryDisplayLi();
                else
                    RefreshRidingHistoryDisplayNi();

                if (!m_bInitializing)
                {
                    SaveDataFile();
                }
                else
                {
                    // Cannot save data if not called from OnLoad routine...
                }
            }
        }


        //*********************************************************************************
        /// <summary>
        /// Exports the PGN read configuration to XML
        /// </summary>
        /// <param name="sender">unused</param>
        /// <param name="e">unused</param>
        private void btnUserReadConfigSave_Click(object sender, EventArgs e)
        {

            // Stop the background processes so we don't xmit or rec during file browsing
            StopBackgroundProcesses();


            // tempFileName is shared by the PGN read and CAN command save and import handlers, so
            // the dialog suggests the last file used by any of them.
            SaveFileDialog sfd = new SaveFileDialog();

            sfd.InitialDirectory = m_strWorkingDirectory;
            sfd.Title = "Save PGN Read Configuration";
            sfd.Filter = "data text files (*.xml)|*.xml|All files (*.*)|*.*";
            sfd.FilterIndex = 0;
            sfd.FileName = tempFileName;

            DialogResult result = sfd.ShowDialog();

            if (result == DialogResult.OK)
            {
                tempFileName = sfd.FileName;
                try
                {
                    // Update our internal data model
                    guiReadMan.RefreshControls();

                    // A false return from the export is shown using guiReadMan.ErrorMessage.
                    // Thrown exceptions get a separate message below.
                    if (!guiReadMan.ExportReadCtrlSetToXMLFile(tempFileName))
                    {
                        MessageBox.Show(guiReadMan.ErrorMessage, "File Access Error");
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("File Access Exception: " + ex.Message, "File Access Error");
                }
            }
            StartBackgroundProcesses();
        }


        //*********************************************************************************
        /// <summary>
        /// Imports PGN read configuration from XML file
        /// </summary>
        /// <param name="sender">unused</param>
        /// <param name="e">unused</param>
        private void btnUserReadConfigImport_Click(object sender, EventArgs e)
        {
            // Import loads the XML into guiReadMan, refreshes the controls and exports again. Any
            // exception in these steps is caught and no message is shown.
            StopBackgroundProcesses();

            OpenFileDialog ofd = new OpenFileDialog();

            ofd.InitialDirectory = m_strWorkingDirectory;
            ofd.Title = "Import PGN Read Configuration";
            ofd.Filter = "data text files (*.xml)|*.xml|All files (*.*)|*.*";
            ofd.FilterIndex = 0;

            DialogResult result = ofd.ShowDialog();

            if (result == DialogResult.OK)
            {
                // tempFileName is updated before the load, so it keeps the chosen name even if the
                // load throws.
                tempFileName = ofd.FileName;
                try
                {
                    // Update our internal data model
                    guiReadMan.LoadReadCtrlSetFromXMLFile(tempFileName);

                    // Update our GUI to reflect change...
                    guiReadMan.RefreshControls();

                    // Save it to default XML file
                    guiReadMan.ExportReadCtrlSetToXMLFile(String.Empty);
                }
                catch (Exception)
                {
                }
            }
            StartBackgroundProcesses();
        }


        //*********************************************************************************
        /// <summary>
        /// Exports the CAN command configuration to XML file
        /// </summary>
        /// <param name="sender">unused</param>
        /// <param name="e">unused</param>
        private void btnSaveCmdConfig_Click(object sender, EventArgs e)
        {

            // Mirrors the PGN read save, using guiMan and the CAN command set instead.
            StopBackgroundProcesses();

            SaveFileDialog sfd = new SaveFileDialog();

            sfd.InitialDirectory = m_strWorkingDirectory;
            sfd.Title = "Save CAN Command Configuration";
            sfd.Filter = "data text files (*.xml)|*.xml|All files (*.*)|*.*";
            sfd.FilterIndex = 0;
            sfd.FileName = tempFileName;

            DialogResult result = sfd.ShowDialog();

            if (result == DialogResult.OK)
            {
                tempFileName = sfd.FileName;
                try
                {
                    // update our internal data model
                    guiMan.RefreshControls();

                    if (!guiMan.ExportCmdCtrlSetToXMLFile(tempFileName))
                    {
                        MessageBox.Show(guiMan.ErrorMessage, "File Access Error");
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("File Access Exception: " + ex.Message, "File Access Error");
                }
            }
            StartBackgroundProcesses();
        }

        //*********************************************************************************
        /// <summary>
        /// Imports the CAN command configuration from XML file
        /// </summary>
        /// <param name="sender">unused</param>
        /// <param name="e">unused</param>
        private void btnImportCmdConfig_Click(object sender, EventArgs e)
        {
            // Mirrors the PGN read import for the CAN command set; exceptions here are also caught
            // without a message.
            StopBackgroundProcesses();

            OpenFileDialog ofd = new OpenFileDialog();

            ofd.InitialDirectory = m_strWorkingDirectory;
            ofd.Title = "Import Cmd Configuration";
            ofd.Filter = "data text files (*.xml)|*.xml|All files (*.*)|*.*";
            ofd.FilterIndex = 0;

            DialogResult result = ofd.ShowDialog();

            if (result == DialogResult.OK)
            {
                tempFileName = ofd.FileName;
                try
                {
                    // Update our internal data model
                    guiMan.LoadCmdCtrlSetFromXMLFile(tempFileName);

                    // Update our GUI to reflect change...
                    guiMan.RefreshControls();

                    // Save it to default XML file
                    guiMan.ExportCmdCtrlSetToXMLFile(String.Empty);
                }
                catch (Exception)
                {
                }
            }
            StartBackgroundProcesses();
        }


        //*********************************************************************************
        /// <summary>
        /// Browses for a file containing Intel Li BMS firmware image
        /// </summary>
        /// <param name="sender">unused</param>
        /// <param name="e">unused</param>
        private void btnVX1LiBMSFWFileBrowse_Click(object sender, EventArgs e)
        {

            // The dialog reopens in the working directory each time. Only an OK result stores the
            // path, enables the program button, shows the path and writes the data file;
            // cancelling leaves everything as it was.
            opnFileDlgFirmware.InitialDirectory = m_strWorkingDirectory;

            DialogResult result = opnFileDlgFirmware.ShowDialog();

            if (result == DialogResult.OK) // Test result.
            {
                m_strVX1LiBMSFirmwareFileName = opnFileDlgFirmware.FileName;
                btnVX1LiBMSFWFileProgram.Enabled = true;
                tbVX1LiBMSFirmwareFile.Text = m_strVX1LiBMSFirmwareFileName;

                // Save the settings to the user configuration data file
                SaveDataFile();
            }
        }

    }
}
