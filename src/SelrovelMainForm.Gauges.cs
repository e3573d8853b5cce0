/*
 * Turns raw values from vehicle telegrams into what the form shows: coloured cell-voltage text
 * boxes, tell-tale lamp states and motor temperatures from a lookup table. It also resets the
 * counters used by the CAN read thread and starts that thread. It sends a fuel-gauge preset
 * message through the PCAN device handle and reports any failed send. When sampling stops, it
 * either plots a static data block or saves the current plot, with the sample period and chart
 * identity, to a data file in the plot directory.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.ConstrainedExecution;
using System.Security.Permissions;
using System.Threading;
using System.Windows.Forms;
using ZedGraph;

using Peak.Can.Basic;
using TPCANHandle = System.UInt16;

namespace SelveTec
{
    public partial class SelrovelMainForm : Form
    {
        /*Function to Update a TextBox with green, yellow and red colors depending on the value of variable*/
        /*min and max are minimum and maximum thresholds*/
        /*FALSE State is used if some error in telegram is detected (checksum var.length etc)*/
        public void UpdateCellVoltageControl(TextBox txtBox, double value, double min, double max, Boolean flag)
        {
            // The value is shown with three decimals, for example 3.2 becomes "3.200"; "X.XXX"
            // marks a value that could not be trusted.
            if (flag == true)
            { txtBox.Text = String.Format("{0:0.000}", value); }
            else
            { txtBox.Text = "X.XXX"; };

            if (flag == true)
            {
                // The comparisons are strict, so a value exactly equal to min or max counts as in
                // range and turns green. With min 3.0 and max 4.2, a value of 2.9 gives yellow and
                // 4.3 gives red.
                if (value < min)
                {
                    txtBox.BackColor = System.Drawing.Color.Yellow;
                    txtBox.ForeColor = System.Drawing.Color.Black;
                }
                else if (value > max)
                {
                    txtBox.BackColor = System.Drawing.Color.Red;
                    txtBox.ForeColor = System.Drawing.Color.White;
                }
                else
                {
                    txtBox.BackColor = System.Drawing.Color.LightGreen;
                    txtBox.ForeColor = System.Drawing.Color.Black;
                }
            }
            else
            {
                // A bad telegram also uses a red background, but with black text instead of the
                // white used for an over-range value.
                txtBox.BackColor = System.Drawing.Color.Red;
                txtBox.ForeColor = System.Drawing.Color.Black;
            }
        }

        /// <summary>
        /// Maps a masked two-bit field to a lamp state. Any value other than 0x00, 0x01 or 0x02,
        /// such as 0x03, falls through the switch and stays OFF.
        /// </summary>
        public TellTaleStates GetTellTaleStatus(byte maskedValue)
        {
            TellTaleStates retValue = TellTaleStates.OFF;

            switch (maskedValue)
            {
                case 0x00:
                    retValue = TellTaleStates.OFF;
                    break;
                case 0x01:
                    retValue = TellTaleStates.ON;
                    break;
                case 0x02:
                    retValue = TellTaleStates.FLASHING;
                    break;
            }
            return retValue;
        }

        public double LookupTempDegC(byte value)
        {
            double[] rawMotorTempLookUpTable = new double[125] {60.0, 59.4, 58.6, 57.8, 58.0, 56.1, 55.6, 55.3, 55.0, 54.1, 53.3, 52.8, 52.2, 51.4, 50.6, 50.0, 49.7, 49.4, 48.6, 47.8, 47.2, 47.0,
        46.7, 45.8, 45.0, 44.4, 44.2, 43.9, 43.0, 42.2, 41.7, 41.4, 41.1, 40.3, 39.4, 38.9, 38.7, 38.5, 38.3, 37.5, 36.7, 36.1, 36.0, 35.8, 35.6, 34.7, 33.9, 33.3, 33.2, 33.0, 32.8, 31.9, 31.1, 30.9, 30.6, 30.4, 30.2, 30.0,
        29.2, 28.3, 27.8, 27.6, 27.4, 27.2, 26.4, 25.6, 25.3, 25.0, 24.8, 24.6, 24.4, 23.6, 22.8, 22.5, 22.2, 22.0, 21.9, 21.7, 20.9, 20.0, 19.7, 19.4, 19.2, 19.2, 18.9, 18.1, 17.2, 17.0, 16.7, 16.5, 16.3, 16.1, 15.3, 14.4, 13.9, 13.7, 13.5, 13.3, 12.5, 11.7, 11.4, 11.1, 10.9, 10.8, 10.6,
         9.7,  9.3,  8.9,  8.6,  8.3,  8.2,  8.1,  8.0,  7.9,  7.8,  7.4,  7.0,  6.1,  5.6,  5.3,  5.0,  4.1,  3.3,  2.2,  1.7};

            // The 125-entry table covers raw values 57 to 181 only: 57 reads index 0 and 181 reads
            // index 124. Anything outside that range returns -1, so callers must treat -1 as "no
            // reading" rather than as a temperature.
            if (value >= 57 && value <= 181)
            {
                return rawMotorTempLookUpTable[value - 57];
            }
            else
                return -1;
        }

        /// <summary>
        /// Decodes one status byte into eight VX2 indicators, one bit each from bit 0 (right brake)
        /// up to bit 7 (horn). For example, mask 0x05 sets bits 0 and 2, so the right brake and
        /// left turn indicators go ON and the other six go OFF. This path only ever assigns ON or
        /// OFF, never FLASHING.
        /// </summary>
        private void setVX2telltalestates(Byte mask)
        {
            int fieldValue = 0;
            fieldValue = mask & 0x01;
            if(fieldValue==1)
                VX2RightBrakeIndicator = TellTaleStates.ON;
            else
                VX2RightBrakeIndicator = TellTaleStates.OFF;
            fieldValue = (mask>>1) & 0x01;
            if (fieldValue == 1)
                VX2LeftBreakIndicator = TellTaleStates.ON;
            else
                VX2LeftBreakIndicator = TellTaleStates.OFF;
            fieldValue = (mask >> 2) & 0x01;
            if (fieldValue == 1)
                VX2LeftTurnIndicator = TellTaleStates.ON;
            else
                VX2LeftTurnIndicator = TellTaleStates.OFF;
            fieldValue = (mask >> 3) & 0x01;
            if (fieldValue == 1)
                VX2RightTurnIndicator = TellTaleStates.ON;
            else
                VX2RightTurnIndicator = TellTaleStates.OFF;
            fieldValue = (mask >> 4) & 0x01;
            if (fieldValue == 1)
                VX2KillIndicator = TellTaleStates.ON;
            else
                VX2KillIndicator = TellTaleStates.OFF;
            fieldValue = (mask >> 5) & 0x01;
            if (fieldValue == 1)
                VX2MainBeamIndicator = TellTaleStates.ON;
            else
                VX2MainBeamIndicator = TellTaleStates.OFF;
            fieldValue = (mask >> 6) & 0x01;
            if (fieldValue == 1)
                VX2KickStandIndicator = TellTaleStates.ON;
            else
                VX2KickStandIndicator = TellTaleStates.OFF;
            fieldValue = (mask >> 7) & 0x01;
            if (fieldValue == 1)
                VX2HornIndicator = TellTaleStates.ON;
            else
                VX2HornIndicator = TellTaleStates.OFF;
        }

        /// <summary>
        /// The fuel gauge starts empty on a 0 to 100 scale, so fuel levels must be given as
        /// percentages.
        /// </summary>
        private void InitFuelGauge()
        {
            verticalGaugeScooterFuel.MainValue = 0;
            verticalGaugeScooterFuel.MainScale.Min = 0;
            verticalGaugeScooterFuel.MainScale.Max = 100;
        }

        private void InitThrottleGauge()
        {
        }

        private void InitGauges()
        {
            InitFuelGauge();
            InitThrottleGauge();
        }

        /// <summary>
        /// The counters and the stored fuel levels are zeroed before the thread starts, so a
        /// restarted read thread does not carry over counts or a previous fuel level.
        /// </summary>
        private void StartCANReadThread()
        {
            m_writeCmdCounter = 0;
            m_errorCount = 0;

            m_fuelGaugeLevel = 0;
            m_prevfuelGaugeLevel = 0;
            m_readTargetCounter = 0;

            // The new thread runs SelrovelCANBusThreadFunc. A start failure is only shown in a
            // message box, and the method returns normally either way.
            m_threadDelegate = new ThreadStart(SelrovelCANBusThreadFunc);
            m_threadRead = new Thread(m_threadDelegate);
            // Creates and starts the thread
            try
            {
                m_threadRead.Start();
            }
            catch (System.Threading.ThreadStateException ey)
            {
                MessageBox.Show(ey.Message, "Thread State Exception Error",
                          MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (System.OutOfMemoryException em)
            {
                MessageBox.Show(em.Message, "Out of Memory Exception Error",
                          MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void UpdateGauges()
        {
        }

        /// <summary>
        /// Builds the preset command for the given level, sends it on m_pcanDevHandle and hands any
        /// status other than PCAN_ERROR_OK to PostStatusErrorMessage with a label naming the
        /// message.
        /// </summary>
        private void PresetFuelGaugeLevel(byte lvl)
        {
            TPCANMsg CANMsg;
            TPCANStatus stsResult;

            CANMessages cansend = new CANMessages(this);
            CANMsg = cansend.GetFuelGaugePresetCmd(lvl);
            stsResult = cansend.SendCANMessage(CANMsg, m_pcanDevHandle);

            if (stsResult != TPCANStatus.PCAN_ERROR_OK)
            {
                cansend.PostStatusErrorMessage(stsResult, "Send Fuel Gauge Preset Msg");
            }
        }

        /// <summary>
        /// Returns false both when no firmware download thread was ever created and when it has
        /// already finished.
        /// </summary>
        private bool IsFirmwareThreadRunning()
        {
            if (m_threadFirmwareDownload != null)
            {
                if (m_threadFirmwareDownload.IsAlive == true)
                { return true; }
            }
            return false;
        }

        /// <summary>
        /// Clearing bSampleData stops sample collection, and the button text goes back to its idle
        /// label.
        /// </summary>
        private void TerminateDataCollection()
        {
            bSampleData = false;
            this.btnDataPlotSamplingButton.Text = "Start Sampling";

            zedPlotObject.BringGraphingSurfaceToFront();
            zedPlotObject.TestInProgress = false;

            // Only static graphs are drawn here, all at once from the collected block; a plotting
            // failure shows the plot object's error text.
            if (zedPlotObject.AssignedGraphType == GraphType.STATIC)
            {
                if (zedPlotObject.PlotAStaticDataBlock() != ZedGraphPlottingData.ZedPlotErrorCodes.NO_ERROR)
                {
                    MessageBox.Show(zedPlotObject.GetError, "Plot Error",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
            }
        }
        
        /// <summary>
        /// Returns early, after a message box, if the plot data directory cannot be read or does
        /// not exist, so nothing is written in those cases.
        /// </summary>
        public void SaveCurrentDataStream(string strFileName)
        {
            DirectoryInfo dirInf = null;
            try
            {
                dirInf = new DirectoryInfo(m_strCurrentPlotDataDirectory);
            }
            catch(System.SystemException ey)
            {
                MessageBox.Show(ey.ToString(), "DirectoryInfo Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);

                return;
            }
            
            if (dirInf.Exists == false)
            {
                MessageBox.Show("Directory: [" + m_strCurrentPlotDataDirectory + "] does not exist", "Missing Directry Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                
                return;
            }

            // An empty name is replaced by a timestamped file in the plot directory. The month,
            // day, year, hour, minute and second are joined with underscores and are not
            // zero-padded, so a minute of 5 appears as "_5".
            if (strFileName == String.Empty)
            {
                System.DateTime now = System.DateTime.Now;

                strFileName = m_strCurrentPlotDataDirectory + "\\TempDataFile" +
                    now.Month.ToString() + "_" +
                    now.Day.ToString() + "_" +
                    now.Year.ToString() + "_" +
                    now.Hour.ToString() + "_" +
                    now.Minute.ToString() + "_" +
                    now.Second.ToString() + ".dat";

            }

            CapturedDataFile savedDataFile = new CapturedDataFile();

            savedDataFile.FileName = strFileName;
            savedDataFile.Comments = "Currently No Comments";
            // The sample period text box must hold an integer here, because Int32.Parse is called
            // on its text.
            savedDataFile.SamplingPeriod = Int32.Parse(this.tbDataPlotSamplePeriod.Text);
            savedDataFile.PlotObject = this.zedPlotObject;

            // The bike model ID and PGN file version come from the chart currently selected in
            // pgn_man and are stored with the data.
            savedDataFile.BikeIDCode = pgn_man.SelectedChart.BikeModelID;
            savedDataFile.PGNChartFileVersion = pgn_man.SelectedChart.PGNFileVersion;

            if (savedDataFile.SaveCapturedData() == true)
            {
                MessageBox.Show("Successfully Saved Data", "File Save Successful",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.None);
            }
            else
            {
                MessageBox.Show(savedDataFile.ErrorCode, "Failure to Save Data",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }
    }
}
