/*
 * Runs the main form's service actions over the PCAN adapter held in m_pcanDevHandle. The download
 * buttons share one sequence: a browse handler stores and saves a file path and enables its
 * Program button. The Program handler checks the file, stops background work, resets the CAN
 * queues, sets fwdnldTarget and starts SelrovelFirmwareDownloadThreadFunc on a new thread in the
 * shared thread fields. The VX1 manual-input section sends simulated throttle frames from a timer,
 * using DashThrottle and a rolling counter. The remaining handlers each send single commands or
 * EEPROM reads and writes: VIN, encoder, calibration, fuel gauge and charger settings.
 */
using System;
using System.Text;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Net.Sockets;
using System.Threading;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Peak.Can.Basic;


namespace SelveTec
{
    public partial class SelrovelMainForm : Form
    {
        #region VX3 Lithium Firmware Download Event Handler

        /// <summary>
        /// Handler for the VX3 Lithium tilt controller programming click event.
        /// Downloads the firmware image via CAN bus into the system.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnVX3LiFWDownloadTiltControllerProg_Click(object sender, EventArgs e)
        {
            TPCANStatus canCmdStatus = TPCANStatus.PCAN_ERROR_UNKNOWN;

            rtbGlobalStatusDisplay.Clear();
            fdImage = new FirmwareDownloadImage(this);

            // A null name means no file was picked with the browse button, so the handler stops
            // before any background work is halted or the CAN bus is touched.
            if (m_strVX3LiTiltFirmwareFileName == null)
            {
                rtbGlobalStatusDisplay.AppendText("ERROR - Invalid Battery Charger Hex File Name...Programming Aborted\n");
                return;
            }

            FileInfo fileInfo = new FileInfo(m_strVX3LiTiltFirmwareFileName);
            if (fileInfo == null)
            {
                rtbGlobalStatusDisplay.AppendText("ERROR - VX3 Tilt Firmware Download -- Unable to instantiate FileInfo object...Programming Aborted\n");
                return;
            }
            if (!fileInfo.Exists)
            {
                rtbGlobalStatusDisplay.AppendText("ERROR - VX3 Tilt Firmware File: [" + m_strVX3LiTiltFirmwareFileName + "] doesn't exist...Programming Aborted\n");
                return;
            }
            
            // The hex file is parsed into fdImage before anything else changes. Any result other
            // than NO_ERRORS skips the whole download branch, writes no message here, and leaves
            // background work running.
            enFirmwareLoadErrorCodes aresult = fdImage.LoadIntelHexImage(m_strVX3LiTiltFirmwareFileName);

            if (aresult == enFirmwareLoadErrorCodes.NO_ERRORS)
            { 
                // Background work is halted before the CAN reset. If the reset fails below, the
                // handler returns with that work still stopped.
                StopBackgroundProcesses();

                // The same progress bar serves every download target and is reset to a 0..100
                // range on each start.
                BatteryChargerProgramPB.Minimum = 0;
                BatteryChargerProgramPB.Maximum = 100;
                BatteryChargerProgramPB.Value = 0;

                // reset the CAN bus drivers for transmission
                canCmdStatus = PCANBasic.Reset(m_pcanDevHandle);

                // A failed reset is reported through CANMessages and no download thread is
                // created.
                if (canCmdStatus != TPCANStatus.PCAN_ERROR_OK)
                {
                    CANMessages canMsgs = new CANMessages(this);
                    canMsgs.PostStatusErrorMessage(canCmdStatus, "Error Resetting CAN Bus");
                    return;
                }

                // The delegate and thread fields are replaced on every click. The riding-history
                // clear also reuses them, so they always reference only the most recently created
                // worker.
                m_threadFWDldDelegate = new ThreadStart(this.SelrovelFirmwareDownloadThreadFunc);
                m_threadFirmwareDownload = new Thread(m_threadFWDldDelegate);
                try
                {
                    // Every download button shares one thread function, and this field is what
                    // tells it the tilt controller is the target.
                    fwdnldTarget = FirmwareDownloadTarget.FW_DNLD_VX3LI_TILT;
                    m_threadFirmwareDownload.Start();

                    // disable the selection of a bike model in order to prevent a wrong firmware image being
                    // downloaded.  May want other protections in case of cross-over excessive network activity
                    SetEnableBikeModelSelectionRadios(false);
                }
                catch (ThreadStateException exThread)
                {
                    // Start throws ThreadStateException for a thread already started and
                    // OutOfMemoryException when memory runs short. In each catch, the call after
                    // Start was skipped, so the bike model radios stay enabled.
                    rtbGlobalStatusDisplay.AppendText("Thread State Exception: " + exThread.Message + "\n");
                    System.Windows.Forms.MessageBox.Show(exThread.Message, "Thread State Exception", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                }
                catch (OutOfMemoryException exOom)
                {
                    rtbGlobalStatusDisplay.AppendText("Out of Memory Exception: " + exOom.Message + "\n");
                    System.Windows.Forms.MessageBox.Show(exOom.Message, "Out of Memory Exception", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                }
                catch (Exception exfdown)
                {
                    rtbGlobalStatusDisplay.AppendText("General Exception: " + exfdown.Message + "\n");
                    System.Windows.Forms.MessageBox.Show(exfdown.Message, "General Exception", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                }
            }

        }

        /// <summary>
        /// Browse button click for the VX3 Lithium Battery Charger
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnVX3LiFWDownloadICBrowse_Click(object sender, EventArgs e)
        {
            // The dialog opens in the working directory each time. On Cancel, the stored path, the
            // Program button and the text box keep their previous state.
            opnFileDlgFirmware.InitialDirectory = m_strWorkingDirectory;
            DialogResult fileOpen = opnFileDlgFirmware.ShowDialog();

            if (fileOpen == DialogResult.OK)
            {
                m_strVX3LiICFirmwareFileName = opnFileDlgFirmware.FileName;
                btnVX3LiFWDownloadICProg.Enabled = true;
                tbVX3LiFWDownloadICHexFile.Text = m_strVX3LiICFirmwareFileName;

                // The path is saved only after a confirmed selection.
                SaveDataFile();
            }
            else
                return;
        }


        private void btnVX3LiFWDownloadICProg_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Browse button click for the VX3 Lithium Battery Monitoring System (BMS)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnVX3LiFWDownloadBMSBrowse_Click(object sender, EventArgs e)
        {
            opnFileDlgFirmware.InitialDirectory = m_strWorkingDirectory;
            DialogResult fileOpen = opnFileDlgFirmware.ShowDialog();

            if (fileOpen == DialogResult.OK)
            {
                m_strVX3LiBMSFirmwareFileName = opnFileDlgFirmware.FileName;
                btnVX3LiFWDownloadBMSProg.Enabled = true;
                tbVX3LiFWDownloadBMSHexFile.Text = m_strVX3LiBMSFirmwareFileName;

                SaveDataFile();
            }
            else
                return;
        }

        /// <summary>
        /// Start firmware download for the BMS on the VX3 Lithium
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnVX3LiFWDownloadBMSProg_Click(object sender, EventArgs e)
        {
            TPCANStatus canCmdStatus = TPCANStatus.PCAN_ERROR_UNKNOWN;

            rtbGlobalStatusDisplay.Clear();

            // No hex image is parsed in this handler. The checks only confirm that a path was
            // chosen and that the file exists before the bus is taken over.
            if (m_strVX3LiBMSFirmwareFileName == null)
            {
                rtbGlobalStatusDisplay.AppendText("ERROR - Invalid Hex File Name...Programming Aborted\n");
                return;
            }

            FileInfo fileInfo = new FileInfo(m_strVX3LiBMSFirmwareFileName);
            if (fileInfo == null)
            {
                rtbGlobalStatusDisplay.AppendText("ERROR - BMS firmware File :  -- Unable to instantiate FileInfo object...Programming Aborted\n");
                return;
            }
            if (!fileInfo.Exists)
            {
                rtbGlobalStatusDisplay.AppendText("ERROR - BMS firmware file: [" + m_strVX3LiBMSFirmwareFileName + "] doesn't exist...Programming Aborted\n");
                return;
            }

            // Every early return above happens before this call, so a bad file name leaves
            // background work running. From this point on it is stopped.
            StopBackgroundProcesses();

            BatteryChargerProgramPB.Minimum = 0;
            BatteryChargerProgramPB.Maximum = 100;
            BatteryChargerProgramPB.Value = 0;

            // reset the CAN bus drivers for transmission
            canCmdStatus = PCANBasic.Reset(m_pcanDevHandle);

            if (canCmdStatus != TPCANStatus.PCAN_ERROR_OK)
            {
                CANMessages canMsgs = new CANMessages(this);
                canMsgs.PostStatusErrorMessage(canCmdStatus, "Error Resetting CAN Bus");
                return;
            }

            m_threadFWDldDelegate = new ThreadStart(this.SelrovelFirmwareDownloadThreadFunc);
            m_threadFirmwareDownload = new Thread(m_threadFWDldDelegate);
            try
            {
                // Selects the BMS path of the shared thread function before the thread runs.
                fwdnldTarget = FirmwareDownloadTarget.FW_DNLD_VX3LI_BMS;
                m_threadFirmwareDownload.Start();

                // disable the selection of a bike model in order to prevent a wrong firmware image being
                // downloaded.  May want other protections in case of cross-over excessive network activity
                SetEnableBikeModelSelectionRadios(false);
            }
            catch (ThreadStateException exThread)
            {
                // The catches only report the failure. SetEnableBikeModelSelectionRadios(false) is
                // never reached, so model selection remains enabled.
                rtbGlobalStatusDisplay.AppendText("Thread State Exception: " + exThread.Message + "\n");
                System.Windows.Forms.MessageBox.Show(exThread.Message, "Thread State Exception", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
            }
            catch (OutOfMemoryException exOom)
            {
                rtbGlobalStatusDisplay.AppendText("Out of Memory Exception: " + exOom.Message + "\n");
                System.Windows.Forms.MessageBox.Show(exOom.Message, "Out of Memory Exception", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
            }
            catch (Exception exfdown)
            {
                rtbGlobalStatusDisplay.AppendText("General Exception: " + exfdown.Message + "\n");
                System.Windows.Forms.MessageBox.Show(exfdown.Message, "General Exception", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
            }
        }
        #endregion


        #region VX2 Firmware Download Event Handlers

        private void btnVX2FWDownloadMCBrowse_Click(object sender, EventArgs e)
        {
            // Same pattern as the VX3 browse handlers, but the path goes to the VX2 motor
            // controller firmware field and its own Program button.
            opnFileDlgFirmware.InitialDirectory = m_strWorkingDirectory;
            DialogResult fileOpen = opnFileDlgFirmware.ShowDialog();

            if (fileOpen == DialogResult.OK)
            {
                m_strVX2MCFirmwareFileName = opnFileDlgFirmware.FileName;
                btnVX2FWDownloadMCProg.Enabled = true;
                tbVX2FWDownloadMCHexFile.Text = m_strVX2MCFirmwareFileName;

                SaveDataFile();
            }
            else
                return;
        }

        private void btnVX2FWDownloadMCProg_Click(object sender, EventArgs e)
        {
            TPCANStatus canCmdStatus = TPCANStatus.PCAN_ERROR_UNKNOWN;
            // create a new FirmwareDownloadImage object
            fdImage = new FirmwareDownloadImage(this);
            // The new FirmwareDownloadImage replaces any previous one in the shared fdImage field;
            // this handler loads no file into it.
            rtbGlobalStatusDisplay.Clear();

            if (m_strVX2MCFirmwareFileName == null)
            {
                // Status goes through PostStatusOnSingleLine here, whereas the VX3 handlers append
                // to rtbGlobalStatusDisplay directly.
                PostStatusOnSingleLine("ERROR - Invalid Hex File Name...Programming Aborted\n");
                return;
            }

            FileInfo fileInfo = new FileInfo(m_strVX2MCFirmwareFileName);
            if (fileInfo == null)
            {
                PostStatusOnSingleLine("ERROR - Unable to instantiate FileInfo object...Programming Aborted\n");
                return;
            }
            if (!fileInfo.Exists)
            {
                PostStatusOnSingleLine("ERROR - Firmware File: [" + m_strVX2MCFirmwareFileName + "] doesn't exist...Programming Aborted\n");
                return;
            }

            // Halted only after all file checks pass, ahead of the queue reset.
            StopBackgroundProcesses();

            BatteryChargerProgramPB.Minimum = 0;
            BatteryChargerProgramPB.Maximum = 100;
            BatteryChargerProgramPB.Value = 0;

            // reset the CAN bus drivers for transmission
            canCmdStatus = PCANBasic.Reset(m_pcanDevHandle);

            if (canCmdStatus != TPCANStatus.PCAN_ERROR_OK)
            {
                CANMessages canMsgs = new CANMessages(this);
                canMsgs.PostStatusErrorMessage(canCmdStatus, "Error Resetting CAN Bus");
                return;
            }

            m_threadFWDldDelegate = new ThreadStart(this.SelrovelFirmwareDownloadThreadFunc);
            m_threadFirmwareDownload = new Thread(m_threadFWDldDelegate);
            try
            {
                // Set before Start, because SelrovelFirmwareDownloadThreadFunc selects its target
                // from this field.
                fwdnldTarget = FirmwareDownloadTarget.FW_DNLD_VX2MCFW;
                m_threadFirmwareDownload.Start();

                // disable the selection of a bike model in order to prevent a wrong firmware image being
                // downloaded.  May want other protections in case of cross-over excessive network activity
                SetEnableBikeModelSelectionRadios(false);
            }
            catch (ThreadStateException exThread)
            {
                // In this handler failures go only to a message box, not to the status display,
                // and the bike model radios stay enabled.
                MessageBox.Show(exThread.Message, "Thread State Exception", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (OutOfMemoryException exOom)
            {
                MessageBox.Show(exOom.Message, "Out of Memory Exception", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (Exception exfdown)
            {
                MessageBox.Show(exfdown.Message, "General Exception", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Brwose button for the DCF file of the VX2 Motor Controller
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnVX2DCFDownloadMCBrowse_click(object sender, EventArgs e)
        {
            // The DCF path is kept in its own field, apart from the motor controller firmware
            // path, so both can be selected at once.
            opnFileDlgFirmware.InitialDirectory = m_strWorkingDirectory;
            DialogResult fileOpen = opnFileDlgFirmware.ShowDialog();

            if (fileOpen == DialogResult.OK)
            {
                m_strVX2MCDCFFirmwareFilename = opnFileDlgFirmware.FileName;
                btnVX2FWDownloadMCdcfProg.Enabled = true;
                tbVX2MCdcfDownload.Text = m_strVX2MCDCFFirmwareFilename;

                SaveDataFile();
            }
            else
                return;
        }

        /// <summary>
        /// Download the selected DCF file to the VX2 Motor Controller
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnVX2FWDownloadMCdcfProg_click(object sender, EventArgs e)
        {
            TPCANStatus canCmdStatus = TPCANStatus.PCAN_ERROR_UNKNOWN;
            // As in the VX2 firmware handler, fdImage is replaced without loading a file here.
            fdImage = new FirmwareDownloadImage(this);
            rtbGlobalStatusDisplay.Clear();

            if (m_strVX2MCDCFFirmwareFilename == null)
            {
                PostStatusOnSingleLine("ERROR - Invalid File Name...Programming Aborted\n");
                return;
            }

            FileInfo fileInfo = new FileInfo(m_strVX2MCDCFFirmwareFilename);
            if (fileInfo == null)
            {
                PostStatusOnSingleLine("ERROR - Unable to instantiate FileInfo object...Programming Aborted\n");
                return;
            }
            if (!fileInfo.Exists)
            {
                PostStatusOnSingleLine("ERROR - Firmware File: [" + m_strVX2MCDCFFirmwareFilename + "] doesn't exist...Programming Aborted\n");
                return;
            }

            StopBackgroundProcesses();

            BatteryChargerProgramPB.Minimum = 0;
            BatteryChargerProgramPB.Maximum = 100;
            BatteryChargerProgramPB.Value = 0;

            // reset the CAN bus drivers for transmission
            canCmdStatus = PCANBasic.Reset(m_pcanDevHandle);

            if (canCmdStatus != TPCANStatus.PCAN_ERROR_OK)
            {
                CANMessages canMsgs = new CANMessages(this);
                canMsgs.PostStatusErrorMessage(canCmdStatus, "Error Resetting CAN Bus");
                return;
            }

            m_threadFWDldDelegate = new ThreadStart(this.SelrovelFirmwareDownloadThreadFunc);
            m_threadFirmwareDownload = new Thread(m_threadFWDldDelegate);
            try
            {
                // This value is what distinguishes the DCF download from the VX2 MC firmware
                // download, which uses the same checks and thread function.
                fwdnldTarget = FirmwareDownloadTarget.FW_DNLD_VX2MCDCF;
                m_threadFirmwareDownload.Start();

                // disable the selection of a bike model in order to prevent a wrong firmware image being
                // downloaded.  May want other protections in case of cross-over excessive network activity
                SetEnableBikeModelSelectionRadios(false);
            }
            catch (ThreadStateException exThread)
            {
                MessageBox.Show(exThread.Message, "Thread State Exception", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (OutOfMemoryException exOom)
            {
                MessageBox.Show(exOom.Message, "Out of Memory Exception", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (Exception exfdown)
            {
                MessageBox.Show(exfdown.Message, "General Exception", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        #endregion

        #region VX1 Manual Input Event Handlers

        /// <summary>
        /// The control mode radio button is checked or cleared.
        /// When checked, take throttle control away from the dash via CAN bus
        /// and start sending simulated throttle messages; otherwise restore
        /// normal throttle control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbControlMode_CheckedChanged(object sender, EventArgs e)
        {
            CANMessages canMsgs = new CANMessages(this);
            TPCANStatus canCmdStatus;

            // CheckedChanged fires both when the button is checked and when it is cleared, so this
            // test decides which transition occurred.
            if (rbControlMode.Checked)
            {
                MessageBox.Show("Caution the Rear wheel must be elevated. Throttle control use slider below ");
                // The GetICMThrottleControl(false) command is sent before the timer starts, so
                // simulated frames follow it.
                m_pcanGeneralMsg = canMsgs.GetICMThrottleControl(false);
                canCmdStatus = canMsgs.SendCANMessage(m_pcanGeneralMsg, m_pcanDevHandle);
                // Seeds the value the first DashTimer tick transmits. It stays at 625 until the
                // throttle slider raises ValueChanged.
                DashThrottle = 625;
                DashTimer.Enabled = true;
                DashTimer.Start();
                
            }
            else
            {
                MessageBox.Show("Normal Throttle control is enabled");
                // Sends GetICMThrottleControl(true) and then stops the timer, which ends the
                // simulated frames.
                m_pcanGeneralMsg = canMsgs.GetICMThrottleControl(true);
                canCmdStatus = canMsgs.SendCANMessage(m_pcanGeneralMsg, m_pcanDevHandle);
                DashTimer.Enabled = false;
                DashTimer.Stop();
            }
        }

        private void rbMonitorMode_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void cbRightBrake_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void cbLeftBrake_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void cbRightSignal_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void cbLeftSignal_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void cbKillSwitch_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void cbHorn_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void cbKickStand_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void cbSeatSwitch_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void cbHighBeamSwitch_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void cbLowBeamSwitch_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Sends one 8-byte simulated throttle frame per tick, built from DashThrottle, the brake,
        /// kill switch and kickstand boxes, and a rolling counter. The other switch boxes are not
        /// read here.
        /// </summary>
        private void DashTimer_Tick(object sender, EventArgs e)
        {
            CANMessages canMsgs = new CANMessages(this);
            TPCANStatus canCmdStatus;
            byte[] thro = new byte[8];

            // Byte 3 gathers switch flags: right brake 0x01, left brake 0x04, kill switch 0x10 and
            // kickstand 0x40.
            thro[3] = 0;
            // The counter advances before it is used and wraps from 255 to 0, so successive frames
            // carry 254, 255, 0, 1.
            if (throttleCount == 255) throttleCount = 0;
            else throttleCount++;

            if (cbRightBrake.Checked)
                thro[3] |= (0x01);

            if (cbLeftBrake.Checked)
                thro[3] |= (0x04);

            if (cbKillSwitch.Checked)
                thro[3] |= (0x10);


            if (cbKickStand.Checked)
                thro[3] |= (0x40);
            // Byte 7 carries the counter value just computed for this frame.
            thro[7] = throttleCount;
            // The throttle is little-endian in bytes 0 and 1. For example, 625 is 0x0271, giving
            // byte 0 = 0x71 and byte 1 = 0x02, and byte 4 is their sum cast to byte, 0x73.
            thro[0] = (byte)(DashThrottle & 0x00FF);
            thro[1] = (byte)((DashThrottle & 0xFF00) >> 8);
            thro[4] = (byte)((thro[0] + thro[1]));
            thro[6] = 0;

            // Byte 5 is the low 8 bits of the flags plus the counter. For example, right brake and
            // kickstand give 0x41 = 65; with counter 200 the sum 265 masks to 9.
            thro[5] = (byte)((thro[3] + thro[7]) & 0xff);


            // VX1LIGetSimulatedThrottleControl wraps the eight bytes into the message sent on the
            // current device handle.
            m_pcanGeneralMsg = canMsgs.VX1LIGetSimulatedThrottleControl(thro);
            canCmdStatus = canMsgs.SendCANMessage(m_pcanGeneralMsg, m_pcanDevHandle);
        }

        private void trackBarThrottle_ValueChanged(object sender, EventArgs e)
        {
            // DashTimer_Tick reads DashThrottle on every tick, so a slider move reaches the bus at
            // the next tick; the text box mirrors the value.
            DashThrottle = (ushort)trackBarThrottle.Value;
            tbthrottlecontrol.Text = DashThrottle.ToString();
        }

        private void ReadVX2FWRev_Click(object sender, EventArgs e)
        {
            char[] mcFwRev = new char[10];
            ushort davemcdcf;

            VX2MC vx2mc = new VX2MC(this);
            // The device handle is set on the VX2MC object before either revision query runs.
            vx2mc.PCANDeviceHandle = m_pcanDevHandle;

            mcFwRev = vx2mc.SelrovelVX2MCFirmwareRevision();
            // A null result means no firmware revision was read, so the indicator gets the false
            // flag and N/A.
            if (mcFwRev != null)
            {
                string sMcFwRev = new string(mcFwRev);
                FirmwareVersionIndicator(SourceAddresses.MC_SA, true, sMcFwRev);
            }
            else
            {
                FirmwareVersionIndicator(SourceAddresses.MC_SA, false, "N/A");
            }
            davemcdcf = vx2mc.SelrovelVX2MCDCFRevision();
            // A DCF revision of 0 is treated as unavailable. Otherwise it is shown as four
            // lowercase hex digits, for example 258 as 0102 and 0x1A2B as 1a2b.
            if (davemcdcf != 0)
            {
                FirmwareVersionIndicator(SourceAddresses.VX2_MC_DCF, true, davemcdcf.ToString("x4"));
            }
            else
            {
                FirmwareVersionIndicator(SourceAddresses.VX2_MC_DCF, true, "N/A");
            }
        }

        private void grpBoxLiBMS_Enter(object sender, EventArgs e)
        {

        }

        private void gbFaults_Enter(object sender, EventArgs e)
        {

        }

        private void setFuelGauge_Click(object sender, EventArgs e)
        {
            

            TPCANMsg canMsg;
            canMsg = new TPCANMsg();
            canMsg.DATA = new byte[8];
            TPCANStatus canCmdStatus;
            CANMessages canMsgs = new CANMessages(this);
            double temp;

            // The control value is taken as a percentage and scaled to 0..255. For example, 100
            // gives 255, and 50 gives 127.5, which the byte cast truncates to 127.
            byte req = (byte)(fuelGaugeValue.Value);

            temp = req * 255d / 100d;

            req = (byte)temp;
            canMsg = canMsgs.GetFuelGaugePresetCmd(req);
            // This command is written straight through PCANBasic.Write rather than through
            // SendCANMessage.
            canCmdStatus = PCANBasic.Write(m_pcanDevHandle, ref canMsg);

            if (canCmdStatus != TPCANStatus.PCAN_ERROR_OK)
            {

            }
        }

        private void btnTestDS_click(object sender, EventArgs e)
        {

            // The update fields are zeroed only when checkCAN returns true; otherwise nothing
            // changes.
            if (checkCAN() == true)
            {
                uiIcmUpdate = 0;
                uiBms0Update = 0;
                uiBms1Update = 0;
                uiBms2Update = 0;
                uiBms3Update = 0;
                uiChargerUpdate = 0;
                uiIcUpdate = 0;
                uiMCUpdate = 0;
                uiTempUpdate = 0;


            }
        }
        #endregion

        private void btnClearRidingHistory_Click(object sender, EventArgs e)
        {
            // The button stays disabled if the reset or the thread start fails, because both paths
            // return before it is re-enabled.
            btnClearRidingHistory.Enabled = false;

            StopBackgroundProcesses();

            TPCANStatus canCmdStatus = TPCANStatus.PCAN_ERROR_UNKNOWN;

            // reset the CAN bus drivers for transmission
            canCmdStatus = PCANBasic.Reset(m_pcanDevHandle);

            if (canCmdStatus != TPCANStatus.PCAN_ERROR_OK)
            {
                MessageBox.Show("Unable to Reset Xmit and Receive Queues of CAN bus driver", "PCAN Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The clear runs on the thread fields that the firmware downloads use, so this
            // replaces any reference held there.
            MotorController mc = new MotorController(this, MotorControllerInterfaceReason.RIDING_HISTORY);
            m_threadFWDldDelegate = new ThreadStart(mc.ClearMCEEMemorythreadFunc);
            m_threadFirmwareDownload = new Thread(m_threadFWDldDelegate);
            // These are set after the Thread object is built but before Start, so the worker sees
            // start address 148 and length 2048.
            mc.HistoryStartingAddress = 148;
            mc.HistoryLengthOfCapture = 2048;
            mc.PCANDeviceHandle = m_pcanDevHandle;
            try
            {
                m_threadFirmwareDownload.Start();
            }
            catch (System.SystemException exDatalog)
            {
                MessageBox.Show(exDatalog.Message, "Thread Start Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            // Re-enabled as soon as Start returns, while the clear may still be running on the
            // worker thread.
            btnClearRidingHistory.Enabled = true;
        }

        private void btnSetVin_Click(object sender, EventArgs e)
        {
            CANMessages canMsgs = new CANMessages(this);
            Peak.Can.Basic.TPCANMsg canMsg;
            TPCANStatus canCmdStatus = TPCANStatus.PCAN_ERROR_UNKNOWN;
            ushort idx = 0;
            ushort mecAddress = 128;
            ushort wVinBytes;

            // Packs the VIN text two characters per 16-bit word, the first in the low byte and the
            // second in the high, into EEPROM addresses 128, 130 through 142. For example, "AB"
            // becomes 0x4241. Only the low 8 bits of each character are kept.
            for (ushort i = 0; i < 8; i++)
            {
                // The index used is i + idx, which covers characters 2i and 2i+1. Together
                // with the increment below, pass 0 reads characters 0 and 1 and pass 7 reads
                // characters 14 and 15.
                wVinBytes = (ushort)(tbVin.Text[i + idx] & 0x00ff);
                idx++;
                wVinBytes |= (ushort)((tbVin.Text[i + idx] << 8) & 0xff00);
                canMsg = canMsgs.SetMCEEPROMMemoryCommand(mecAddress, wVinBytes);
                canCmdStatus = canMsgs.SendCANMessage(canMsg, m_pcanDevHandle);
                // A failed send is reported, but the loop still goes on to the next word and
                // address.
                if (canCmdStatus != TPCANStatus.PCAN_ERROR_OK)
                {
                    System.Windows.Forms.MessageBox.Show(canMsgs.RetrieveStatusErrorMessage(canCmdStatus, "MC EEPROM VIN"), "PCAN Message Send Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                mecAddress += 2;
            }
            // only do one pattern byte
            wVinBytes = (ushort)((tbVin.Text[8 + idx] << 8) & 0xff00);
            // After the loop idx is 8, so the line above reads character 16 (the seventeenth) into
            // the high byte with a zero low byte, written at address 144. Text shorter than 17
            // characters throws IndexOutOfRangeException partway through the sends.
            canMsg = canMsgs.SetMCEEPROMMemoryCommand(mecAddress, wVinBytes);
            canCmdStatus = canMsgs.SendCANMessage(canMsg, m_pcanDevHandle);
            if (canCmdStatus != TPCANStatus.PCAN_ERROR_OK)
            {
                System.Windows.Forms.MessageBox.Show(canMsgs.RetrieveStatusErrorMessage(canCmdStatus, "MC EEPROM VIN"), "PCAN Message Send Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }

        }

        private void btnTiltCalibrate_Click(object sender, EventArgs e)
        {
            CANMessages canMsgs = new CANMessages(this);
            Peak.Can.Basic.TPCANMsg canMsg;

            canMsg = new Peak.Can.Basic.TPCANMsg();
            // The returned command replaces the empty message built above and is written directly
            // with PCANBasic.Write; only a non-OK status produces a message box.
            canMsg = canMsgs.GetLiTiltCalibrationRollCmd();
            TPCANStatus canCmdStatus = PCANBasic.Write(m_pcanDevHandle, ref canMsg);

            if (canCmdStatus != TPCANStatus.PCAN_ERROR_OK)
            {
                string szMsgStatus = canMsgs.RetrieveStatusErrorMessage(canCmdStatus, "Tilt Calibrate Command");
                MessageBox.Show(szMsgStatus, "CAN Msg Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        private void btnCalibratePitch_Click(object sender, EventArgs e)
        {
            CANMessages canMsgs = new CANMessages(this);
            Peak.Can.Basic.TPCANMsg canMsg;

            canMsg = new Peak.Can.Basic.TPCANMsg();
            // Same single-write pattern as the roll calibration, using the pitch command.
            canMsg = canMsgs.GetLiTiltCalibrationPitchCmd();
            TPCANStatus canCmdStatus = PCANBasic.Write(m_pcanDevHandle, ref canMsg);

            if (canCmdStatus != TPCANStatus.PCAN_ERROR_OK)
            {
                string szMsgStatus = canMsgs.RetrieveStatusErrorMessage(canCmdStatus, "Pitch calibration command");
                MessageBox.Show(szMsgStatus, "CAN Msg Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        private void btntesttiltlock_Click(object sender, EventArgs e)
        {
            CANMessages canMsgs = new CANMessages(this);
            Peak.Can.Basic.TPCANMsg canMsg;

            canMsg = new Peak.Can.Basic.TPCANMsg();
            // One tilt check command is written directly; no reply is read.
            canMsg = canMsgs.GetTiltCheckCmd();
            TPCANStatus canCmdStatus = PCANBasic.Write(m_pcanDevHandle, ref canMsg);

            if (canCmdStatus != TPCANStatus.PCAN_ERROR_OK)
            {
                string szMsgStatus = canMsgs.RetrieveStatusErrorMessage(canCmdStatus, "Testing Tilt Lock");
                MessageBox.Show(szMsgStatus, "CAN Msg Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        private void btnTestBrake_Click(object sender, EventArgs e)
        {
            CANMessages canMsgs = new CANMessages(this);
            Peak.Can.Basic.TPCANMsg canMsg;

            canMsg = new Peak.Can.Basic.TPCANMsg();
            // One parking brake check command is written directly; no reply is read.
            canMsg = canMsgs.GetParkingBreakCheckCmd();
            TPCANStatus canCmdStatus = PCANBasic.Write(m_pcanDevHandle, ref canMsg);

            if (canCmdStatus != TPCANStatus.PCAN_ERROR_OK)
            {
                string szMsgStatus = canMsgs.RetrieveStatusErrorMessage(canCmdStatus, "Testing Tilt Lock");
                MessageBox.Show(szMsgStatus, "CAN Msg Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        private void btnReadEncoder_Click(object sender, EventArgs e)
        {
            CANMessages canMsgs = new CANMessages(this);
            Peak.Can.Basic.TPCANMsg canMsg;

            TPCANStatus canCmdStatus = TPCANStatus.PCAN_ERROR_UNKNOWN;

            // Requests a dump of EEPROM address 102, the same address btnWriteEncoder writes.
            canMsg = canMsgs.GetMCEEPROMMemoryDumpCommand(102);
            canCmdStatus = canMsgs.SendCANMessage(canMsg, m_pcanDevHandle);

            // A send failure is reported, but the handler still waits for a reply below.
            if (canCmdStatus != TPCANStatus.PCAN_ERROR_OK)
            {
                MessageBox.Show(canMsgs.RetrieveStatusErrorMessage(canCmdStatus, "MC EEPROM Read Encoder"), "PCAN Message Send Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }

            Peak.Can.Basic.TPCANMsg rxCanMsg = new Peak.Can.Basic.TPCANMsg();

            // Called with 61433 and 5. A false result aborts with a message, and the text box is
            // left unchanged.
            if (canMsgs.Receive_PGN_Message(out rxCanMsg, m_pcanDevHandle, 61433, 5) == false)
            {
                MessageBox.Show("PGN message receive error");
                return;
            }

            // The value is little-endian in data bytes 2 and 3. For example, 0x34 and 0x12 give
            // 0x1234, shown as 4660.
            ushort encoderValue = rxCanMsg.DATA[2];
            encoderValue |= (ushort)((rxCanMsg.DATA[3] & 0xff) << 8);
            tbManualEncoder.Text = encoderValue.ToString();
        }

        private void btnWriteEncoder_Click(object sender, EventArgs e)
        {
            
            CANMessages canMsgs = new CANMessages(this);
            Peak.Can.Basic.TPCANMsg canMsg;

            TPCANStatus canCmdStatus = TPCANStatus.PCAN_ERROR_UNKNOWN;


            // Text that is not a number or lies outside 0..65535 is rejected.
            // NumberStyles.Number also accepts group separators, using the current culture.
            ushort temp;
            if (!ushort.TryParse(tbManualEncoder.Text, System.Globalization.NumberStyles.Number, CultureInfo.CurrentCulture, out temp))
            {
                MessageBox.Show("Invalid encoder value");
                return;
            }


            // The parsed value is written to address 102, where btnReadEncoder reads it back.
            canMsg = canMsgs.SetMCEEPROMMemoryCommand(102, temp);



            canCmdStatus = canMsgs.SendCANMessage(canMsg, m_pcanDevHandle);

            if (canCmdStatus != TPCANStatus.PCAN_ERROR_OK)
            {
                MessageBox.Show(canMsgs.RetrieveStatusErrorMessage(canCmdStatus, "MC EEPROM Write Encoder"), "PCAN Message Send Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);

            }

        }
        /// <summary>
        /// Casts the ChargerCommands value to its ushort number and sends it as the charger aH
        /// configuration; a failed send is shown in a message box.
        /// </summary>
        private void sendChargerCmd(ChargerCommands cv)
        {
            CANMessages canMsgs = new CANMessages(this);
            Peak.Can.Basic.TPCANMsg canMsg;
            TPCANStatus canCmdStatus = TPCANStatus.PCAN_ERROR_UNKNOWN;

            canMsg = canMsgs.SetChargerAHConfiguration((ushort)cv);
            canCmdStatus = canMsgs.SendCANMessage(canMsg, m_pcanDevHandle);

            if (canCmdStatus != TPCANStatus.PCAN_ERROR_OK)
            {
                System.Windows.Forms.MessageBox.Show(canMsgs.RetrieveStatusErrorMessage(canCmdStatus, "Charger aH setting fail"), "PCAN Message Send Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }



        private void rbCharger800w_CheckedChanged(object sender, EventArgs e)
        {
            // Selecting the other charger radio raises CheckedChanged here as this one clears. The
            // Checked test makes only the newly selected button send.
            if (rbCharger800w.Checked)
            {
                
                CANMessages canMsgs = new CANMessages(this);
                Peak.Can.Basic.TPCANMsg canMsg;
                TPCANStatus canCmdStatus = TPCANStatus.PCAN_ERROR_UNKNOWN;

                // Sends the fixed power configuration word 8195 for this selection.
                canMsg = canMsgs.SetChargerPowerConfiguration(8195);
                canCmdStatus = canMsgs.SendCANMessage(canMsg, m_pcanDevHandle);

                if (canCmdStatus != TPCANStatus.PCAN_ERROR_OK)
                {
                    System.Windows.Forms.MessageBox.Show(canMsgs.RetrieveStatusErrorMessage(canCmdStatus, "Charger Power setting fail"), "PCAN Message Send Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);

                }
            }
        }

        private void rbCharger1000w_CheckedChanged(object sender, EventArgs e)
        {
            if (rbCharger1000w.Checked)
            {
                CANMessages canMsgs = new CANMessages(this);
                Peak.Can.Basic.TPCANMsg canMsg;
                TPCANStatus canCmdStatus = TPCANStatus.PCAN_ERROR_UNKNOWN;

                // Sends the fixed power configuration word 59395 for this selection; failures are
                // reported as for the 800 W button.
                canMsg = canMsgs.SetChargerPowerConfiguration(59395);
                canCmdStatus = canMsgs.SendCANMessage(canMsg, m_pcanDevHandle);

                if (canCmdStatus != TPCANStatus.PCAN_ERROR_OK)
                {
                    System.Windows.Forms.MessageBox.Show(canMsgs.RetrieveStatusErrorMessage(canCmdStatus, "Charger Power setting fail"), "PCAN Message Send Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);

                }
            }
        }
    }
}
