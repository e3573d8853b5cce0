/*
 * Turns device reports and CAN traffic into form updates: firmware version boxes, the BMS version
 * check, the status line, progress bars, dropped plot files and the CAN receive loop. Which text
 * box a report changes depends on the bike radio buttons, tested in the fixed order VX1 NI, VX1
 * Li, VX2, VX3 Li, so the first checked one wins. The four BMS cases share four version string
 * fields, and ValidateBMSVersion compares them. A background thread waits on the PCAN receive
 * event and uses Invoke to run m_canBusReadDelegate on the UI thread. ReadCANBusMessages drains
 * the queue and passes each frame to ProcessRcvMessage.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Security.Permissions;
using System.Windows.Forms;
using Peak.Can.Basic;//pcan de
using ZedGraph;
using TPCANHandle = System.Byte;

namespace SelveTec
{
    public partial class SelrovelMainForm : Form
    {

        #region VARIABLES
        #endregion

        /// <summary>
        /// Shows one node's firmware result. When flag is true the bike's box for that source
        /// address turns green and gets value. When flag is false the box turns red and shows
        /// "N/A". If no bike radio button is checked, nothing changes. Combinations with empty
        /// blocks, such as a charger report on VX2, also change nothing.
        /// </summary>
        public void FirmwareVersionIndicator(SourceAddresses sa, bool flag, string value)
        {
            switch (sa)
            {
                case SourceAddresses.CHARGER_SA:

                    if (flag)
                    {
                        // A null value still turns the box green but keeps whatever text it
                        // already had. The red branches always overwrite the text with "N/A".
                        if (rbVX1NIBikeChoice.Checked) { tbChargerFirmwareVersion.BackColor = Color.Green; if (value != null) tbChargerFirmwareVersion.Text = value; }
                        else if (rbVX1LiBikeChoice.Checked) { tbLiBatteryChargerFWVersion.BackColor = Color.Green; if (value != null) tbLiBatteryChargerFWVersion.Text = value; }
                        else if (rbVX2BikeChoice.Checked) { }
                        else if (rbVX3LiBikeChoice.Checked) { tbVX3LiFWDownloadChargerVersion.BackColor = Color.Green; if (value != null) tbVX3LiFWDownloadChargerVersion.Text = value; }

                    }
                    else
                    {
                        if (rbVX1NIBikeChoice.Checked) { tbChargerFirmwareVersion.BackColor = Color.Red; tbChargerFirmwareVersion.Text = "N/A"; }
                        else if (rbVX1LiBikeChoice.Checked) { tbLiBatteryChargerFWVersion.BackColor = Color.Red; tbLiBatteryChargerFWVersion.Text = "N/A"; }
                        else if (rbVX2BikeChoice.Checked) { }
                        else if (rbVX3LiBikeChoice.Checked) { tbVX3LiFWDownloadChargerVersion.BackColor = Color.Red; tbVX3LiFWDownloadChargerVersion.Text = "N/A"; }
                    }
                    break;
                case SourceAddresses.MC_SA:
                    if (flag)
                    {
                        if (rbVX1NIBikeChoice.Checked) { tbMCFirmwareVersion.BackColor = Color.Green; if (value != null) tbMCFirmwareVersion.Text = value; }
                        else if (rbVX1LiBikeChoice.Checked) { tbLiMCFirmwareVersion.BackColor = Color.Green; if (value != null) tbLiMCFirmwareVersion.Text = value; }
                        else if (rbVX2BikeChoice.Checked) { tbVX2MCFirmwareDownloadVersion.BackColor = Color.Green; if (value != null) tbVX2MCFirmwareDownloadVersion.Text = value; }
                        else if (rbVX3LiBikeChoice.Checked) { tbVX3LiFWDownloadMCVersion.BackColor = Color.Green; if (value != null) tbVX3LiFWDownloadMCVersion.Text = value; }
                    }
                    else
                    {
                        if (rbVX1NIBikeChoice.Checked) { tbMCFirmwareVersion.BackColor = Color.Red; tbMCFirmwareVersion.Text = "N/A"; }
                        else if (rbVX1LiBikeChoice.Checked) { tbLiMCFirmwareVersion.BackColor = Color.Red; tbLiMCFirmwareVersion.Text = "N/A"; }
                        else if (rbVX2BikeChoice.Checked) { tbVX2MCFirmwareDownloadVersion.BackColor = Color.Red; tbVX2MCFirmwareDownloadVersion.Text = "N/A"; }
                        else if (rbVX3LiBikeChoice.Checked) { tbVX3LiFWDownloadMCVersion.BackColor = Color.Red; tbVX3LiFWDownloadMCVersion.Text = "N/A"; }
                    }
                    break;
                case SourceAddresses.IC_SA:
                    if (flag)
                    {
                        if (rbVX1NIBikeChoice.Checked) { }
                        else if (rbVX1LiBikeChoice.Checked) { }
                        else if (rbVX2BikeChoice.Checked) { }
                        else if (rbVX3LiBikeChoice.Checked) { tbVX3LiFWDownloadICVersion.BackColor = Color.Green; if (value != null) tbVX3LiFWDownloadICVersion.Text = value; }
                    }
                    else
                    {
                        if (rbVX1NIBikeChoice.Checked) { }
                        else if (rbVX1LiBikeChoice.Checked) { }
                        else if (rbVX2BikeChoice.Checked) { }
                        else if (rbVX3LiBikeChoice.Checked) { tbVX3LiFWDownloadICVersion.BackColor = Color.Red; tbVX3LiFWDownloadICVersion.Text = "N/A"; }
                    }
                    break;
                case SourceAddresses.ICM_SA:
                    if (flag)
                    {
                        if (rbVX1NIBikeChoice.Checked) { tbICMFirmwareVersion.BackColor = Color.Green; if (value != null) tbICMFirmwareVersion.Text = value; }
                        else if (rbVX1LiBikeChoice.Checked) { tbVX1LiFWVersion.BackColor = Color.Green; if (value != null) tbVX1LiFWVersion.Text = value; }
                        else if (rbVX2BikeChoice.Checked) { tbVX2FWDownloadICMVersion.BackColor = Color.Green; if (value != null) tbVX2FWDownloadICMVersion.Text = value; }
                        else if (rbVX3LiBikeChoice.Checked) { tbVX3LiFWDownloadTiltControllerVersion.BackColor = Color.Green; if (value != null) tbVX3LiFWDownloadTiltControllerVersion.Text = value; }
                    }
                    else
                    {
                        if (rbVX1NIBikeChoice.Checked) { tbICMFirmwareVersion.BackColor = Color.Red; tbICMFirmwareVersion.Text = "N/A"; }
                        else if (rbVX1LiBikeChoice.Checked) { tbVX1LiFWVersion.BackColor = Color.Red; tbVX1LiFWVersion.Text = "N/A"; }
                        else if (rbVX2BikeChoice.Checked) {
                            // On VX2 a failed ICM report also clears the MC box. A failed MC
                            // report on VX2 clears only the MC box.
                            tbVX2FWDownloadICMVersion.BackColor = Color.Red; tbVX2FWDownloadICMVersion.Text = "N/A";
                            tbVX2MCFirmwareDownloadVersion.BackColor = Color.Red; tbVX2MCFirmwareDownloadVersion.Text = "N/A";
                        }
                        else if (rbVX3LiBikeChoice.Checked) { tbVX3LiFWDownloadTiltControllerVersion.BackColor = Color.Red; tbVX3LiFWDownloadTiltControllerVersion.Text = "N/A"; }
                    }
                    break;
                case SourceAddresses.BMS_SA:
                    // The slot is cleared before the bike is checked. A failure, or a bike without
                    // BMS boxes, leaves it empty, and ValidateBMSVersion then reports a mismatch
                    // until this board reports again.
                    m_strBMSVersionBD0 = string.Empty;
                    if (flag)
                    {
                        if (rbVX1NIBikeChoice.Checked) { }
                        else if (rbVX1LiBikeChoice.Checked) { 
                            // Stores this board's version and re-checks all four slots. The box
                            // stays red until every slot holds the same non-empty version.
                            m_strBMSVersionBD0 = value;
                            ValidateBMSVersion();
                        }
                        else if (rbVX2BikeChoice.Checked) { }
                        else if (rbVX3LiBikeChoice.Checked) { 
                            m_strBMSVersionBD0 = value;
                            ValidateBMSVersion();
                        }
                    }
                    else
                    {
                        // Any single board failure sets the shared BMS box to red straight away,
                        // without calling ValidateBMSVersion. The other boards' slots keep their
                        // values.
                        if (rbVX1NIBikeChoice.Checked) { }
                        else if (rbVX1LiBikeChoice.Checked) { tbVX1LiBMSSFWFileVersion.BackColor = Color.Red; tbVX1LiBMSSFWFileVersion.Text = "N/A"; }
                        else if (rbVX2BikeChoice.Checked) { }
                        else if (rbVX3LiBikeChoice.Checked) { tbVX3LiFWDownloadBMSVersion.BackColor = Color.Red; tbVX3LiFWDownloadBMSVersion.Text = "N/A"; }
                    }

                    break;
                // Uses the same pattern as BMS_SA, but fills the second slot, m_strBMSVersionBD1.
                case SourceAddresses.BMS_BD0_CELLS1_5_SA:
                    m_strBMSVersionBD1 = string.Empty;
                    if (flag)
                    {
                        if (rbVX1NIBikeChoice.Checked) { }
                        else if (rbVX1LiBikeChoice.Checked) { m_strBMSVersionBD1 = value; ValidateBMSVersion(); }
                        else if (rbVX2BikeChoice.Checked) { }
                        else if (rbVX3LiBikeChoice.Checked) { m_strBMSVersionBD1 = value; ValidateBMSVersion(); }
                    }
                    else
                    {
                        if (rbVX1NIBikeChoice.Checked) { }
                        else if (rbVX1LiBikeChoice.Checked) { tbVX1LiBMSSFWFileVersion.BackColor = Color.Red; tbVX1LiBMSSFWFileVersion.Text = "N/A"; }
                        else if (rbVX2BikeChoice.Checked) { }
                        else if (rbVX3LiBikeChoice.Checked) { tbVX3LiFWDownloadBMSVersion.BackColor = Color.Red; tbVX3LiFWDownloadBMSVersion.Text = "N/A"; }
                    }
                    break;
                // Uses the same pattern, filling slot m_strBMSVersionBD2.
                case SourceAddresses.BMS_BD0_CELLS6_10_SA:
                    m_strBMSVersionBD2 = string.Empty;
                    if (flag)
                    {
                        if (rbVX1NIBikeChoice.Checked) { }
                        else if (rbVX1LiBikeChoice.Checked) { m_strBMSVersionBD2 = value; ValidateBMSVersion(); }
                        else if (rbVX2BikeChoice.Checked) { }
                        else if (rbVX3LiBikeChoice.Checked) { m_strBMSVersionBD2 = value; ValidateBMSVersion(); }
                    }
                    else
                    {
                        if (rbVX1NIBikeChoice.Checked) { }
                        else if (rbVX1LiBikeChoice.Checked) { tbVX1LiBMSSFWFileVersion.BackColor = Color.Red; tbVX1LiBMSSFWFileVersion.Text = "N/A"; }
                        else if (rbVX2BikeChoice.Checked) { }
                        else if (rbVX3LiBikeChoice.Checked) { tbVX3LiFWDownloadBMSVersion.BackColor = Color.Red; tbVX3LiFWDownloadBMSVersion.Text = "N/A"; }
                    }
                    break;
                // Uses the same pattern, filling slot m_strBMSVersionBD3, the last of the four
                // compared.
                case SourceAddresses.BMS_BD1_CELLS11_15_SA:
                    m_strBMSVersionBD3 = string.Empty;
                    if (flag)
                    {
                        if (rbVX1NIBikeChoice.Checked) { }
                        else if (rbVX1LiBikeChoice.Checked) { m_strBMSVersionBD3 = value; ValidateBMSVersion(); }
                        else if (rbVX2BikeChoice.Checked) { }
                        else if (rbVX3LiBikeChoice.Checked) { m_strBMSVersionBD3 = value; ValidateBMSVersion(); }
                    }
                    else
                    {
                        if (rbVX1NIBikeChoice.Checked) { }
                        else if (rbVX1LiBikeChoice.Checked) { tbVX1LiBMSSFWFileVersion.BackColor = Color.Red; tbVX1LiBMSSFWFileVersion.Text = "N/A"; }
                        else if (rbVX2BikeChoice.Checked) { }
                        else if (rbVX3LiBikeChoice.Checked) { tbVX3LiFWDownloadBMSVersion.BackColor = Color.Red; tbVX3LiFWDownloadBMSVersion.Text = "N/A"; }
                    }
                    break;
                // On VX3 Li this writes the same tilt controller box as an ICM_SA report.
                // Whichever of the two arrives last decides its colour and text.
                case SourceAddresses.TILT_SA:
                    if (flag)
                    {
                        if (rbVX1NIBikeChoice.Checked) { }
                        else if (rbVX1LiBikeChoice.Checked) { }
                        else if (rbVX2BikeChoice.Checked) { }
                        else if (rbVX3LiBikeChoice.Checked) { tbVX3LiFWDownloadTiltControllerVersion.BackColor = Color.Green; if (value != null) tbVX3LiFWDownloadTiltControllerVersion.Text = value; }
                    }
                    else
                    {
                        if (rbVX1NIBikeChoice.Checked) { }
                        else if (rbVX1LiBikeChoice.Checked) { }
                        else if (rbVX2BikeChoice.Checked) { }
                        else if (rbVX3LiBikeChoice.Checked) { tbVX3LiFWDownloadTiltControllerVersion.BackColor = Color.Red; tbVX3LiFWDownloadTiltControllerVersion.Text = "N/A"; }
                    }
                    break;
                // Front and rear pack reports change nothing on the form.
                case SourceAddresses.FRONT_PACK_SA:
                    if (value != null) { }
                    break;
                case SourceAddresses.REAR_PACK_SA:
                    if (value != null) { }
                    break;
                // Ignores flag and value and sets every version box of the selected bike to red
                // "N/A". On VX2 only the ICM box is reset. The BMS version slots are not cleared
                // here.
                case SourceAddresses.DIAGNOSTIC_SA:
                    if (rbVX1NIBikeChoice.Checked)
                    {
                        tbChargerFirmwareVersion.Text = "N/A"; tbChargerFirmwareVersion.BackColor = Color.Red;
                        tbMCFirmwareVersion.Text = "N/A"; tbMCFirmwareVersion.BackColor = Color.Red;
                        tbICMFirmwareVersion.Text = "N/A"; tbICMFirmwareVersion.BackColor = Color.Red;
                    }
                    else if (rbVX1LiBikeChoice.Checked)
                    {
                        tbLiBatteryChargerFWVersion.Text = "N/A"; tbLiBatteryChargerFWVersion.BackColor = Color.Red;
                        tbLiMCFirmwareVersion.Text = "N/A"; tbLiMCFirmwareVersion.BackColor = Color.Red;
                        tbVX1LiFWVersion.Text = "N/A"; tbVX1LiFWVersion.BackColor = Color.Red;
                        tbVX1LiBMSSFWFileVersion.Text = "N/A"; tbVX1LiBMSSFWFileVersion.BackColor = Color.Red;
                    }
                    else if (rbVX2BikeChoice.Checked)
                    {
                        tbVX2FWDownloadICMVersion.Text = "N/A"; tbVX2FWDownloadICMVersion.BackColor = Color.Red;
                    }
                    else if (rbVX3LiBikeChoice.Checked)
                    {
                        tbVX3LiFWDownloadChargerVersion.Text = "N/A"; tbVX3LiFWDownloadChargerVersion.BackColor = Color.Red;
                        tbVX3LiFWDownloadMCVersion.Text = "N/A"; tbVX3LiFWDownloadMCVersion.BackColor = Color.Red;
                        tbVX3LiFWDownloadICVersion.Text = "N/A"; tbVX3LiFWDownloadICVersion.BackColor = Color.Red;
                        tbVX3LiFWDownloadTiltControllerVersion.Text = "N/A"; tbVX3LiFWDownloadTiltControllerVersion.BackColor = Color.Red;
                        tbVX3LiFWDownloadBMSVersion.Text = "N/A"; tbVX3LiFWDownloadBMSVersion.BackColor = Color.Red;
                    }
                    break;
                // Unlike the other cases, this does not depend on the bike choice, and it writes
                // value to the checksum box even when value is null.
                case SourceAddresses.VX2_MC_DCF:
                    if (flag) dcfchecksum.BackColor = System.Drawing.Color.Green;
                    else dcfchecksum.BackColor = System.Drawing.Color.Red;
                    dcfchecksum.Text = value;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Sets the BMS box green with the common version only when all four slots are equal and
        /// the first one is not empty. For example, slots "2.1", "2.1", "2.1" and "" fail, so the
        /// box shows red "N/A" until the fourth board reports "2.1". Only the VX1 Li and VX3 Li
        /// boxes are touched.
        /// </summary>
        private void ValidateBMSVersion()
        {
            if (m_strBMSVersionBD0 == m_strBMSVersionBD1 && m_strBMSVersionBD1 == m_strBMSVersionBD2 && m_strBMSVersionBD2 == m_strBMSVersionBD3 && m_strBMSVersionBD0 != string.Empty)
            {
                if (rbVX1LiBikeChoice.Checked)
                {
                    tbVX1LiBMSSFWFileVersion.BackColor = Color.Green; tbVX1LiBMSSFWFileVersion.Text = m_strBMSVersionBD0;
                }
                else if (rbVX3LiBikeChoice.Checked)
                {
                    tbVX3LiFWDownloadBMSVersion.BackColor = Color.Green; tbVX3LiFWDownloadBMSVersion.Text = m_strBMSVersionBD0;
                }
            }
            else
            {
                if (rbVX1LiBikeChoice.Checked) { tbVX1LiBMSSFWFileVersion.BackColor = Color.Red; tbVX1LiBMSSFWFileVersion.Text = "N/A"; }
                else if (rbVX3LiBikeChoice.Checked) { tbVX3LiFWDownloadBMSVersion.BackColor = Color.Red; tbVX3LiFWDownloadBMSVersion.Text = "N/A"; }
            }
        }

        /// <summary>
        /// Puts the six status indicators into their off state, starting with the CAN active
        /// indicator.
        /// </summary>
        public void InitAllIndicators()
        {
            CANActiveIndicator(false);
            BLRegenIndicator(false);
            Go_0_Indicator(false);
            ReverseIndicator(false);
            Ready0Indicator(false);
            VPEIndicator(false);
        }

        /// <summary>
        /// Shows one status message on the single status line. The download and receive classes
        /// call it from their threads, so it hands itself over to the UI thread.
        /// </summary>
        public void PostStatusOnSingleLine(String msg)
        {
            // On a worker thread this queues the same method on the UI thread with BeginInvoke and
            // returns at once, so the caller never waits for the repaint.
            if (InvokeRequired)
            {
                BeginInvoke(new UpdateStatusDisplayDelegate(PostStatusOnSingleLine), msg);
                return;
            }
            // Only trailing newline characters are removed. Carriage returns and other whitespace
            // stay.
            tbStatusLine.Text = msg.TrimEnd('\n');
        }

        /// <summary>
        /// FILEOUTPUT progress is ignored. For other reasons progBarSetPt must lie inside the bar's
        /// Minimum and Maximum, or setting Value throws.
        /// </summary>
        public void UpdateSelrovelMCHistoryUpLoadGUI(String str_msg, int progBarSetPt, MotorControllerInterfaceReason reason)
        {
            if (reason == MotorControllerInterfaceReason.FILEOUTPUT)
                return;
            progBarRidingHistoryUpload.Value = progBarSetPt;
        }

        /// <summary>
        /// Unlike PostStatusOnSingleLine, this does not marshal to the UI thread, so callers must
        /// already be on it.
        /// </summary>
        public void UpdateSelrovelFirmwareDownloadGUI(String str_msg, int setPt)
        {
            tbStatusLine.Text = str_msg;
            // Update forces an immediate repaint, so the text appears even while the UI thread is
            // busy in a long download step.
            tbStatusLine.Update();
            // The same message is also appended to the global log, which is scrolled to its end.
            rtbGlobalStatusDisplay.AppendText(str_msg + "\n");
            rtbGlobalStatusDisplay.ScrollToCaret();
            // setPt has to stay within 0..100, the range InitProgressBars sets, or the assignment
            // throws.
            BatteryChargerProgramPB.Value = setPt;
        }

        public void UpdateStatusDisplay(String str_msg)
        {
            rtbGlobalStatusDisplay.AppendText(str_msg + "\n");
            rtbGlobalStatusDisplay.ScrollToCaret();
        }

        /// <summary>
        /// Chooses the parser by file extension. The comparison is exact and case sensitive, so
        /// ".TEM" or ".Dat" files, and any other extension, are silently ignored.
        /// </summary>
        public void ParseDroppedFile(String strFileName)
        {
            System.IO.FileInfo fi = new System.IO.FileInfo(strFileName);

            if (fi.Extension == ".tem")
            {
                // The template parser fills the plot channel checklist through the ref argument.
                // Only on success are its sample count, sampling period and live display flag
                // copied to the controls and the path remembered.
                PlotTestTemplate testTemplate = new PlotTestTemplate(pgn_man.SelectedChart);
                testTemplate.FilePath = strFileName;

                if (!testTemplate.ParseTestTemplateFile(ref chklbSelrovelDataPlot))
                {
                    MessageBox.Show(testTemplate.ErrorCode, "Plot Test Template Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    tbTotalPlotSamples.Text = testTemplate.NumberOfPoints.ToString();
                    tbDataPlotSamplePeriod.Text = testTemplate.SamplingPeriod.ToString();
                    cbLiveDisplay.Checked = testTemplate.LiveDisplayEnable;
                    m_strCurrentPlotTestTemplateFile = strFileName;
                    tbPlotTestTemplate.Text = m_strCurrentPlotTestTemplateFile;
                }
            }
            else if (fi.Extension == ".dat")
            {
                ZedGraphPlottingData testZedGraphPlot = new ZedGraphPlottingData(strFileName, this);
                // The chart directory is assigned to the object and also passed to the init call.
                // ParseNewDroppedFile passes it only to the init call.
                testZedGraphPlot.PGNChartDirectory = m_strPGNChartFileDirectory;
                if (testZedGraphPlot.InitializeFileDataPlotObject(m_strPGNChartFileDirectory) == ZedGraphPlottingData.ZedPlotErrorCodes.NO_ERROR)
                {
                    // Plotting happens only when initialisation returns NO_ERROR. Any other code
                    // shows the object's error text instead.
                    testZedGraphPlot.PlotFileData();
                }
                else
                {
                    MessageBox.Show(testZedGraphPlot.GetError, "Data File Parsing Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        /// <summary>
        /// Follows the same flow as ParseDroppedFile, but calls the ParseNewTestTemplateFile and
        /// InitializeNewFileDataPlotObject routines.
        /// </summary>
        public void ParseNewDroppedFile(String strFileName)
        {
            System.IO.FileInfo fi = new System.IO.FileInfo(strFileName);

            if (fi.Extension == ".tem")
            {
                PlotTestTemplate testTemplate = new PlotTestTemplate(pgn_man.SelectedChart);
                testTemplate.FilePath = strFileName;

                if (!testTemplate.ParseNewTestTemplateFile(ref chklbSelrovelDataPlot))
                {
                    MessageBox.Show(testTemplate.ErrorCode, "Plot Test Template Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    tbTotalPlotSamples.Text = testTemplate.NumberOfPoints.ToString();
                    tbDataPlotSamplePeriod.Text = testTemplate.SamplingPeriod.ToString();
                    cbLiveDisplay.Checked = testTemplate.LiveDisplayEnable;
                    m_strCurrentPlotTestTemplateFile = strFileName;
                    tbPlotTestTemplate.Text = m_strCurrentPlotTestTemplateFile;
                }
            }
            else if (fi.Extension == ".dat")
            {
                ZedGraphPlottingData testZedGraphPlot = new ZedGraphPlottingData(strFileName, this);
                if (testZedGraphPlot.InitializeNewFileDataPlotObject(m_strPGNChartFileDirectory) == ZedGraphPlottingData.ZedPlotErrorCodes.NO_ERROR)
                {
                    testZedGraphPlot.PlotFileData();
                }
                else
                {
                    MessageBox.Show(testZedGraphPlot.GetError, "Data File Parsing Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Sets the charger progress bar to the 0..100 range and resets it to 0.
        /// UpdateChargerProgress and UpdateSelrovelFirmwareDownloadGUI rely on this range.
        /// </summary>
        public void InitProgressBars()
        {

            BatteryChargerProgramPB.Maximum = 100;
            BatteryChargerProgramPB.Minimum = 0;
            BatteryChargerProgramPB.Value = 0;
        }

        /// <summary>
        /// setPt must lie within 0..100, or setting Value throws.
        /// </summary>
        public void UpdateChargerProgress(int setPt)
        {
            BatteryChargerProgramPB.Value = setPt;
        }

        /// <summary>
        /// SendKeys types the text as keystrokes into whichever window is active. The words sent
        /// depend on bSampleData.
        /// </summary>
        public void SendSamplingStopStartMessage()
        {
            if (bSampleData)
                SendKeys.Send("Stop Sampling");
            else
                SendKeys.Send("Start Sampling");
        }

        /// <summary>
        /// Runs forever on a background thread. Each signal of the receive event leads to one
        /// synchronous Invoke of the read delegate on the UI thread.
        /// </summary>
        private void SelrovelCANBusThreadFunc()
        {
            // Sets the handle of the Receive Event
            //
            var handle = Convert.ToUInt64(m_canMsgEvent.SafeWaitHandle.DangerousGetHandle().ToInt64());
            // Registers the event's native handle with the PCAN channel as a 64-bit value, so the
            // driver signals m_canMsgEvent when frames arrive. A failure is only reported, and the
            // loop below still starts waiting.
            var result = PCANBasic.SetValue(m_pcanDevHandle, TPCANParameter.PCAN_RECEIVE_EVENT, ref handle, sizeof(UInt64));
            if (result != TPCANStatus.PCAN_ERROR_OK)
                MessageBox.Show("Not able to initialize receive event");
            while (true)
            {
                // Blocks until the driver signals. Frames that arrive during a read pass are
                // caught by the draining loop in ReadCANBusMessages.
                m_canMsgEvent.WaitOne();
                // Skips the Invoke while the form has no window handle. Invoke needs a handle to
                // reach the UI thread.
                if (IsHandleCreated)
                {

                    // Invoke waits until the UI thread finishes the read pass, so at most one pass
                    // runs at a time.
                    Invoke(m_canBusReadDelegate);

                }
            }
        }

        /// <summary>
        /// Drains the PCAN receive queue in one pass. A single event signal can stand for several
        /// queued frames, so reading goes on while each read returns PCAN_ERROR_OK. An empty queue
        /// or any other error ends the pass.
        /// </summary>
        private void ReadCANBusMessages()
        {
            TPCANMsg message;
            TPCANTimestamp timestamp;

            TPCANStatus canStatus;

            do
            {
                // Read removes one frame from the driver queue each time. Any status other than
                // PCAN_ERROR_OK, including an empty queue, ends the loop after this pass.
                canStatus = PCANBasic.Read(m_pcanDevHandle, out message, out timestamp);

                if (canStatus == TPCANStatus.PCAN_ERROR_OK)
                {
                    // The counters change only while the flag is false. Each accepted frame adds
                    // one to CanMessageCounts and resets m_iCANMessageTimeOutCounter to 0. The
                    // frame is processed either way.
                    if (CANReadThreadSemaphore == false)
                    {
                        CANReadThreadSemaphore = true;
                        CanMessageCounts++;
                        m_iCANMessageTimeOutCounter = 0;
                        CANReadThreadSemaphore = false;
                    }

                    // Process received message
                    //
                    ProcessRcvMessage(message, timestamp);
                }
            } while (canStatus == TPCANStatus.PCAN_ERROR_OK);
        }
    }
}
