/*
 * Manages bike-model selection and the picking and programming of firmware files for the main
 * form. Checking a bike radio saves the data file and rebuilds the master tab control from a
 * one-bit model mask: 1 for VX1Li, 2 for VX1Ni, 4 for VX2 and 8 for VX3Li. That mask is tested
 * against the feature masks in Utility.stMasterBikeSelectionData, and the handler then sets up
 * riding-history handling, the PGN chart and data capture for the model. Each browse handler
 * stores a chosen path in its own field, enables the matching Program button and calls
 * SaveDataFile. Each Program handler later reads that field, checks that the file exists, stops
 * background work, resets the PCAN channel and starts SelrovelFirmwareDownloadThreadFunc on a new
 * thread, after first setting fwdnldTarget. The progress bar, the download progress control and
 * the status line are single controls that are moved onto whichever firmware tab was built last.
 */
using System.Threading;
using ZedGraph;

namespace SelveTec
{
    using Microsoft.Win32;
    using Peak.Can.Basic;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Windows.Forms;

    public partial class SelrovelMainForm : Form
    {
        /// <summary>
        /// Programs BMS firmware over CAN in this order: check the path, check that the file
        /// exists, stop background work, reset the progress bar, reset the bus, then start the
        /// download thread. A null path or a missing file only writes a message and changes nothing
        /// else. A failed bus reset is reported after background processes have already been
        /// stopped, and this method does not restart them.
        /// </summary>
        private void btnVX1LiBMSFWFileProgram_Click(object sender, EventArgs e)
        {
            CANMessages messages;
            // status is read only after PCANBasic.Reset assigns it, so the initial value is never
            // seen on the paths that skip the reset.
            TPCANStatus status = TPCANStatus.PCAN_ERROR_UNKNOWN;
            // The status display is cleared first, so it shows only the messages from this
            // attempt.
            this.rtbGlobalStatusDisplay.Clear();
            // A null field means no file name has been assigned for this target yet; no other
            // check is made before the abort message.
            if (this.m_strVX1LiBMSFirmwareFileName == null)
            {
                this.rtbGlobalStatusDisplay.AppendText("ERROR - Invalid Hex File Name...Programming Aborted\n");
            }
            else
            {
                // FileInfo only describes the path, and Exists is checked at click time, so a file
                // removed after it was browsed is still caught here before anything is stopped.
                FileInfo info = new FileInfo(this.m_strVX1LiBMSFirmwareFileName);
                if (info == null)
                {
                    this.rtbGlobalStatusDisplay.AppendText(
                        "ERROR - BMS firmware File :  -- Unable to instantiate FileInfo object...Programming Aborted\n");
                }
                else if (!info.Exists)
                {
                    this.rtbGlobalStatusDisplay.AppendText("ERROR - BMS firmware file: [" +
                                                           this.m_strVX1LiBMSFirmwareFileName +
                                                           "] doesn't exist...Programming Aborted\n");
                }
                else
                {
                    //
                    //	Stop any background processes, such as system status, and so forth.
                    //
                    this.StopBackgroundProcesses();
                    //
                    //	Initialize GUI controls for firmware programming...
                    //
                    this.BatteryChargerProgramPB.Minimum = 0;
                    // The bar is set to a 0 to 100 scale with Value 0, so a bar left filled by an
                    // earlier run starts empty for this download.
                    this.BatteryChargerProgramPB.Maximum = 100;
                    this.BatteryChargerProgramPB.Value = 0;
                    //
                    //	PCAN reset required before programming...
                    //
                    status = PCANBasic.Reset(this.m_pcanDevHandle);
                    // Any status other than PCAN_ERROR_OK ends the attempt before a thread is
                    // created, and the status and text are passed to CANMessages to post.
                    if (status != TPCANStatus.PCAN_ERROR_OK)
                    {
                        messages = new CANMessages(this);
                        messages.PostStatusErrorMessage(status, "Error Resetting CAN Bus");
                    }
                    else
                    {
                        //
                        //	We do the actual firmware updating in a separate thread...
                        //
                        this.m_threadFWDldDelegate = new ThreadStart(this.SelrovelFirmwareDownloadThreadFunc);
                        // A new Thread is built on every click because a Thread object can be
                        // started only once; m_threadFirmwareDownload always refers to the latest
                        // one.
                        this.m_threadFirmwareDownload = new Thread(this.m_threadFWDldDelegate);
                        //
                        //	Catch exceptions, if any of them are caught, simply post the 
                        //	state to the user and exit the routine...
                        //
                        try
                        {
                            // fwdnldTarget is assigned before Start, so the value is already in
                            // place when the new thread begins; every Program button in this file
                            // starts the same thread routine.
                            this.fwdnldTarget = FirmwareDownloadTarget.FW_DNLD_VX1LIBMS;
                            this.m_threadFirmwareDownload.Start();
                            // The bike-model radios are disabled only after Start returns, so if
                            // Start throws they stay enabled and the user can still switch models.
                            this.SetEnableBikeModelSelectionRadios(false);
                        }
                        catch (ThreadStateException ex)
                        {
                            // Thread.Start throws ThreadStateException if the thread was already
                            // started; the message goes to both the status display and a modal
                            // box.
                            this.rtbGlobalStatusDisplay.AppendText("Thread State Exception: " + ex.Message + "\n");
                            MessageBox.Show(ex.Message, "Thread State Exception", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        catch (OutOfMemoryException exception3)
                        {
                            // An OutOfMemoryException from Start is reported the same way, and
                            // because the radio line never ran, the radios stay enabled.
                            this.rtbGlobalStatusDisplay.AppendText("Out of Memory Exception: " + exception3.Message +
                                                                   "\n");
                            MessageBox.Show(exception3.Message, "Out of Memory Exception", MessageBoxButtons.OK,
                                            MessageBoxIcon.Hand);
                        }
                        catch (Exception exception4)
                        {
                            // This general catch has to come after the specific ones. If
                            // SetEnableBikeModelSelectionRadios is what throws, the download
                            // thread is already running when this message appears.
                            this.rtbGlobalStatusDisplay.AppendText("General Exception: " + exception4.Message + "\n");
                            MessageBox.Show(exception4.Message, "General Exception", MessageBoxButtons.OK,
                                            MessageBoxIcon.Hand);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing but call InitDashBoardTimeControls again each time the button is clicked.
        /// </summary>
        private void btnUpdateLocalTime_Click(object sender, System.EventArgs e)
        {
            InitDashBoardTimeControls();
        }

        /// <summary>
        /// No action is taken when this text changes.
        /// </summary>
        private void tbUserReadConfigScaleFactor_TextChanged(object sender, System.EventArgs e)
        {
            
        }

        private void tbUserReadConfigBitRange_TextChanged(object sender, System.EventArgs e)
        {

        }
    

        /// <summary>
        /// CheckedChanged fires both for the radio that loses the check and for the one that gains
        /// it, so the Checked test lets only the newly selected model rebuild. While
        /// m_bInitBikeSelected is set, the handler does nothing, even for the checked radio.
        /// </summary>
        private void rbVX1NIBikeChoice_CheckedChanged(object sender, EventArgs e)
        {
            if (rbVX1NIBikeChoice.Checked && (!m_bInitBikeSelected) )
            {
                // SaveDataFile runs before any model-specific rebuild, while the settings of the
                // previous model are still in place.
                SaveDataFile();

                // InitializeTabs picks its mask from the radio states and not from an argument, so
                // it relies on this radio already being checked (it is here). IsCanActive decides
                // whether controls on the added pages start enabled.
                this.InitializeTabs(this.IsCanActive);
                // The riding-history delegate and manager for VX1Ni are set before data capture is
                // configured further down.
                initializeBikeConfiguration(BikeTypeEnums.VX1Ni);
                this.FirmwareVersionIndicator(SourceAddresses.DIAGNOSTIC_SA, false,null);
                // The model ID is assigned before the chart lookup, which takes no model argument
                // of its own. GetError is then appended after every lookup, with no check of
                // whether it reports a problem.
                this.pgn_man.CurrentBikeModelID = "VX1Ni";
                this.pgn_man.FindPGNChartByBikeModelID(false);
                this.rtbGlobalStatusDisplay.AppendText(this.pgn_man.GetError + "\n");
                // Data capture is configured only after the PGN chart lookup for the new model,
                // and the data item list box is filled last.
                this.ConfigureSystemForDataCapture();
                this.LoadDataItemListBox();
            }
        }

        /// <summary>
        /// Same sequence as the VX1Ni handler. InitializeTabs resolves this radio to mask 1, and
        /// initializeBikeConfiguration installs the Li riding-history processing.
        /// </summary>
        private void rbVX1LiBikeChoice_CheckedChanged(object sender, EventArgs e)
        {
            if (rbVX1LiBikeChoice.Checked && (!m_bInitBikeSelected))
            {
                SaveDataFile();

                this.InitializeTabs(this.IsCanActive);
                initializeBikeConfiguration(BikeTypeEnums.VX1Li);
                this.FirmwareVersionIndicator(SourceAddresses.DIAGNOSTIC_SA, false,null);
                this.pgn_man.CurrentBikeModelID = "VX1Li";
                this.pgn_man.FindPGNChartByBikeModelID(false);
                this.rtbGlobalStatusDisplay.AppendText(this.pgn_man.GetError + "\n");
                this.ConfigureSystemForDataCapture();
                this.LoadDataItemListBox();
            }
        }

        /// <summary>
        /// Same sequence again, with InitializeTabs using mask 4. initializeBikeConfiguration makes
        /// no change for VX2, so the riding-history delegate and manager from the previously
        /// selected model remain in place.
        /// </summary>
        private void rbVX2BikeChoice_CheckedChanged(object sender, EventArgs e)
        {
            if (rbVX2BikeChoice.Checked && (!m_bInitBikeSelected))
            {
                SaveDataFile();

                this.InitializeTabs(this.IsCanActive);
                initializeBikeConfiguration(BikeTypeEnums.VX2);
                this.FirmwareVersionIndicator(SourceAddresses.DIAGNOSTIC_SA, false,null);
                this.pgn_man.CurrentBikeModelID = "VX2";
                this.pgn_man.FindPGNChartByBikeModelID(false);
                this.rtbGlobalStatusDisplay.AppendText(this.pgn_man.GetError + "\n");
                this.ConfigureSystemForDataCapture();
                this.LoadDataItemListBox();
            }
        }


        /// <summary>
        /// Same sequence with mask 8. VX3Li gets the same Li riding-history processing and manager
        /// arguments as VX1Li.
        /// </summary>
        private void rbVX3LiBikeChoice_CheckedChanged(object sender, EventArgs e)
        {
            if (rbVX3LiBikeChoice.Checked && (!m_bInitBikeSelected))
            {
                SaveDataFile();

                this.InitializeTabs(this.IsCanActive);
                initializeBikeConfiguration(BikeTypeEnums.VX3Li);
                this.FirmwareVersionIndicator(SourceAddresses.DIAGNOSTIC_SA, false,null);
                this.pgn_man.CurrentBikeModelID = "VX3Li";
                this.pgn_man.FindPGNChartByBikeModelID(false);
                this.rtbGlobalStatusDisplay.AppendText(this.pgn_man.GetError + "\n");
                this.ConfigureSystemForDataCapture();
                this.LoadDataItemListBox();
            }
        }

        /// <summary>
        /// This is a utility function that takes a tabpage control and enables/disables the controls
        /// on it.
        /// </summary>
        private void UpdateTabControlEnable(TabPage tb, bool bEnableFlag)
        {
            // Only the direct children of the page are changed. In WinForms a disabled container
            // also disables the controls it holds, so nested controls follow their group. The loop
            // only sets Enabled, so reading Count once is enough.
            int nCount = tb.Controls.Count;
            for (int i = 0; i < nCount; i++)
            {
                tb.Controls[i].Enabled = bEnableFlag;
            }
        }

        /// <summary>
        /// This utility function is used to intialize the Selrovel Diagnostic Tool so
        /// only the functions for a particular bike type selected will be active.
        /// </summary>
        private void InitializeTabsForBikeSelection(UInt16 uMask, bool bEnableFlag)
        {
            // Each feature mask holds one bit per model, and a page is added only when the model's
            // bit is set. For example, a mask of 0x0B ANDed with 2 gives 2, so the page is added
            // for VX1Ni; ANDed with 4 it gives 0, so VX2 gets no page.
            if ((int) (Utility.stMasterBikeSelectionData.uiBikeSelectionServiceData & uMask) == uMask)
            {
                // Inside the service page, each group box is shown or hidden by its own mask in
                // stServiceData using the same bit test, so one page can carry different groups
                // for different models.
                if ((int) (Utility.stMasterBikeSelectionData.stServiceData.uiCellVoltages & uMask) == uMask)
                {
                    grpBoxLiCellVoltages.Visible = true;
                }
                else
                {
                    grpBoxLiCellVoltages.Visible = false;
                }
                if ((int) (Utility.stMasterBikeSelectionData.stServiceData.uiCellTemps & uMask) == uMask)
                {
                    grpBoxCellTemperatures.Visible = true;
                }
                else
                {
                    grpBoxCellTemperatures.Visible = false;
                }
                if ((int) (Utility.stMasterBikeSelectionData.stServiceData.uiRecording & uMask) == uMask)
                {
                    grpBoxCellDataRecording.Visible = true;
                }
                else
                {
                    grpBoxCellDataRecording.Visible = false;
                }
                if ((int) (Utility.stMasterBikeSelectionData.stServiceData.uiModes & uMask) == uMask)
                {
                    grpBoxCellChargerModes.Visible = true;
                }
                else
                {
                    grpBoxCellChargerModes.Visible = false;
                }
                if ((int) (Utility.stMasterBikeSelectionData.stServiceData.uiTotalVoltages & uMask) == uMask)
                {
                    grpBoxBatTotalVoltages.Visible = true;
                }
                else
                {
                    grpBoxBatTotalVoltages.Visible = false;
                }
                if ((int) (Utility.stMasterBikeSelectionData.stServiceData.uiLimits & uMask) == uMask)
                {
                    grpBoxLimitsConfiguration.Visible = true;
                }
                else
                {
                    grpBoxLimitsConfiguration.Visible = false;
                }
                // Controls are enabled or disabled before the page is added. Pages appear in the
                // order of these checks, so the service page comes first when the model has it.
                this.UpdateTabControlEnable(tabpgServiceClone, bEnableFlag);
                this.tabControlMaster.TabPages.Add(tabpgServiceClone);
            }
            // The tilt page is always enabled with true rather than bEnableFlag, so its controls
            // stay usable even when the enable flag passed in is false.
            if ((Utility.stMasterBikeSelectionData.uiBikeSelectionTiltData&uMask) == uMask)
            {
                this.UpdateTabControlEnable(tabpgVX3TiltClone, true);
                this.tabControlMaster.TabPages.Add(tabpgVX3TiltClone);
            }
            if ((int) (Utility.stMasterBikeSelectionData.uiBikeSelectionDataSummaryData & uMask) == uMask)
            {
                this.UpdateTabControlEnable(tabDataSummary, bEnableFlag);
                this.tabControlMaster.TabPages.Add(tabpgDataSummaryClone);

                // Mask 2 is VX1Ni. Both battery pages are removed first, and removing a page that
                // is not in the collection has no effect, so exactly one battery page remains
                // however many times models are switched.
                if (uMask == 2)
                {
                    //  Remove the Li Battery information tab and insert the Ni battery information
                    //  tab.
                    this.tabBatterySummary.TabPages.Remove(tabDataSummaryBatteryVX1NiClone);
                    this.tabBatterySummary.TabPages.Remove(tabDataSummaryBatteryVX1LiClone);   
                    
                    this.UpdateTabControlEnable(tabDataSummaryBatteryVX1NiClone, true);
                    this.tabBatterySummary.TabPages.Add(tabDataSummaryBatteryVX1NiClone);
                    
                    // Adding gbBatteryTemperatures to this page takes it off any parent it had
                    // before, since a WinForms control has only one parent.
                    this.tabDataSummaryBatteryVX1NiClone.Controls.Add(gbBatteryTemperatures);
                }
                else
                {
                    //  Remove the Ni Battery information tab and insert the Li battery information
                    //  tab.
                    this.tabBatterySummary.TabPages.Remove(tabDataSummaryBatteryVX1NiClone);
                    // Every mask other than 2 gets the Li battery page, after the same removal of
                    // both pages.
                    this.tabBatterySummary.TabPages.Remove(tabDataSummaryBatteryVX1LiClone);

                    this.UpdateTabControlEnable(tabDataSummaryBatteryVX1NiClone, bEnableFlag);
                    this.UpdateTabControlEnable(tabDataSummaryBatteryVX1LiClone, true);
                    this.tabBatterySummary.TabPages.Add(tabDataSummaryBatteryVX1LiClone);

                    // gblipack is moved onto the Li page in the same way, leaving its previous
                    // parent.
                    this.tabDataSummaryBatteryVX1LiClone.Controls.Add(gblipack);
                }
            }
            if ((int) (Utility.stMasterBikeSelectionData.uiBikeSelectionEncoderData & uMask) == uMask)
            {
                this.UpdateTabControlEnable(tabpgEncoderClone, bEnableFlag);
                this.tabControlMaster.TabPages.Add(tabpgEncoderClone);
            }
            if ((int) (Utility.stMasterBikeSelectionData.uiBikeSelectionCmdConfigData & uMask) == uMask)
            {
                this.UpdateTabControlEnable(tabpgCmdsClone, bEnableFlag);
                this.tabControlMaster.TabPages.Add(tabpgCmdsClone);
            }
            if ((int) (Utility.stMasterBikeSelectionData.uiBikeSelectionFWDownloadData & uMask) == uMask)
            {
                // FWDownloadPB, DownloadProgress and tbStatusLine are moved onto this model's
                // download page. A control has one parent, so they appear only on the download
                // page built last. They are added before UpdateTabControlEnable runs, so they also
                // receive bEnableFlag. A mask other than 1, 2, 4 or 8 gets no download page even
                // when its bit is set.
                if (uMask == 2)
                {
                    this.tabpgVX1NiFWDownloadClone.Controls.Add(FWDownloadPB);
                    this.tabpgVX1NiFWDownloadClone.Controls.Add(DownloadProgress);
                    this.tabpgVX1NiFWDownloadClone.Controls.Add(tbStatusLine);
                    this.UpdateTabControlEnable(tabpgVX1NiFWDownloadClone, bEnableFlag);
                    this.tabControlMaster.TabPages.Add(tabpgVX1NiFWDownloadClone);
                }
                else if (uMask == 1)
                {
                    this.tabpgVX1LiFWDownloadClone.Controls.Add(FWDownloadPB);
                    this.tabpgVX1LiFWDownloadClone.Controls.Add(DownloadProgress);
                    this.tabpgVX1LiFWDownloadClone.Controls.Add(tbStatusLine);
                    this.UpdateTabControlEnable(tabpgVX1LiFWDownloadClone, bEnableFlag);
                    this.tabControlMaster.TabPages.Add(tabpgVX1LiFWDownloadClone);
                }
                else if (uMask == 4)
                {
                    this.tabpgVX2FWDownloadClone.Controls.Add(FWDownloadPB);
                    this.tabpgVX2FWDownloadClone.Controls.Add(DownloadProgress);
                    this.tabpgVX2FWDownloadClone.Controls.Add(tbStatusLine);
                    this.UpdateTabControlEnable(tabpgVX2FWDownloadClone, bEnableFlag);
                    this.tabControlMaster.TabPages.Add(tabpgVX2FWDownloadClone);
                }
                else if (uMask == 8)
                {
                    this.tabpgVX3LiFWDownloadClone.Controls.Add(FWDownloadPB);
                    this.tabpgVX3LiFWDownloadClone.Controls.Add(DownloadProgress);
                    this.tabpgVX3LiFWDownloadClone.Controls.Add(tbStatusLine);
                    this.UpdateTabControlEnable(tabpgVX3LiFWDownloadClone, bEnableFlag);
                    this.tabControlMaster.TabPages.Add(tabpgVX3LiFWDownloadClone);
                }
            }
            // The remaining pages follow the same rule: bit test, enable, then append, in the
            // order the checks are listed.
            if ((int) (Utility.stMasterBikeSelectionData.uiBikeSelectionCANBusTestData & uMask) == uMask)
            {
                this.UpdateTabControlEnable(tabpgCANBusTestClone, bEnableFlag);
                this.tabControlMaster.TabPages.Add(tabpgCANBusTestClone);
            }
            if ((int) (Utility.stMasterBikeSelectionData.uiBikeSelectionPlotData & uMask) == uMask)
            {
                this.UpdateTabControlEnable(tabpgPlotClone, bEnableFlag);
                this.tabControlMaster.TabPages.Add(tabpgPlotClone);
            }
            if ((int) (Utility.stMasterBikeSelectionData.uiBikeSelectionRidingHistoryData & uMask) == uMask)
            {
                this.UpdateTabControlEnable(tabpgRidingHistoryClone, bEnableFlag);
                this.tabControlMaster.TabPages.Add(tabpgRidingHistoryClone);
            }
            if ((int) (Utility.stMasterBikeSelectionData.uiBikeSelectionViewPGNData & uMask) == uMask)
            {
                this.UpdateTabControlEnable(tabpgViewPGNClone, bEnableFlag);
                this.tabControlMaster.TabPages.Add(tabpgViewPGNClone);
            }
            if ((int) (Utility.stMasterBikeSelectionData.uiBikeSelectionDashboardData & uMask) == uMask)
            {
                this.UpdateTabControlEnable(tabpgDashBoardClone, bEnableFlag);
                this.tabControlMaster.TabPages.Add(tabpgDashBoardClone);
            }
            // About and Status are appended for every model, whatever the masks hold, so they
            // always end the tab list.
            this.tabControlMaster.TabPages.Add(tabpgAboutClone);
            this.tabControlMaster.TabPages.Add(tabpgStatusClone);
        }

        /// <summary>
        /// Chooses the riding-history processing for a model. VX1Li and VX3Li share
        /// ProcessRidingHistoryDataLi and a manager built with 176, 2048, 24, while VX1Ni uses
        /// ProcessRidingHistoryDataNi with 178, 2048, 10. Each call replaces the object held in
        /// rideHistManager. VX2, and any enum value without a case, leaves both fields as they
        /// were.
        /// </summary>
        private void initializeBikeConfiguration(BikeTypeEnums which)
        {
            switch (which)
            {
                case BikeTypeEnums.VX1Li:
                    this.m_selrovelRidingHistoryDelegate = new ProcessRidingHistoryDelegate(ProcessRidingHistoryDataLi);
                    rideHistManager = new RidingHistoryDataManager(176, 2048, 24);
                    break;

                case BikeTypeEnums.VX1Ni:
                    this.m_selrovelRidingHistoryDelegate = new ProcessRidingHistoryDelegate(ProcessRidingHistoryDataNi);
                    rideHistManager = new RidingHistoryDataManager(178, 2048, 10);
                    break;

                case BikeTypeEnums.VX2:
                    break;

                case BikeTypeEnums.VX3Li:
                    this.m_selrovelRidingHistoryDelegate = new ProcessRidingHistoryDelegate(ProcessRidingHistoryDataLi);
                    rideHistManager = new RidingHistoryDataManager(176, 2048, 24);
                    break;
            }
        }

        /// <summary>
        /// Rebuilds the master tab control for whichever bike radio is checked, testing them in the
        /// order VX1Ni, VX1Li, VX2, VX3Li. If none is checked, the control stays empty, without
        /// even the About and Status pages.
        /// </summary>
        private void InitializeTabs(bool bEnableFlag)
        {
            //
            //	First, clear all tabs...
            //
            tabControlMaster.Controls.Clear();

            // Controls.Clear on a TabControl removes its pages without disposing them, so the same
            // clone pages can be added back by InitializeTabsForBikeSelection.
            if (rbVX1NIBikeChoice.Checked)
            {
                this.InitializeTabsForBikeSelection(2, bEnableFlag);
            }
            else if (rbVX1LiBikeChoice.Checked)
            {
                this.InitializeTabsForBikeSelection(1, bEnableFlag);
            }
            else if (rbVX2BikeChoice.Checked)
            {
                this.InitializeTabsForBikeSelection(4, bEnableFlag);
            }
            else if (rbVX3LiBikeChoice.Checked)
            {
                this.InitializeTabsForBikeSelection(8, bEnableFlag);
            }
        }

        /// <summary>
        /// The dialog opens in m_strWorkingDirectory on every click. A cancelled dialog leaves the
        /// stored path, the Program button and the text box exactly as they were.
        /// </summary>
        private void btnVX2FWDownloadICMBrowse_Click(object sender, EventArgs e)
        {
            //
            //	First set proper initial directory (i.e., folder)
            //
            this.opnFileDlgFirmware.InitialDirectory = this.m_strWorkingDirectory;
            DialogResult result = this.opnFileDlgFirmware.ShowDialog();
            if (result == DialogResult.OK)
            {
                //
                //	Return the file name back to a string argument
                //
                m_strVX2ICMFirmwareFileName = this.opnFileDlgFirmware.FileName;
                //
                //	Enable the Program button...
                //
                btnVX2FWDownloadICMProg.Enabled = true;
                //
                //	Post the filename to the status...
                //
                this.tbVX2FWDownloadICMHexFile.Text = m_strVX2ICMFirmwareFileName;
                // SaveDataFile runs only after the new path has been stored and shown, and only
                // when the dialog returned OK.
                SaveDataFile();
            }
        }

        /// <summary>
        /// Same flow as the BMS Program handler, with FW_DNLD_VX2ICM as the target. It also resets
        /// BatteryChargerProgramPB, the same bar the other Program handlers use.
        /// </summary>
        private void btnVX2FWDownloadICMProg_Click(object sender, EventArgs e)
        {
            CANMessages messages;
            TPCANStatus status = TPCANStatus.PCAN_ERROR_UNKNOWN;
            this.rtbGlobalStatusDisplay.Clear();
            if (this.m_strVX2ICMFirmwareFileName == null)
            {
                this.rtbGlobalStatusDisplay.AppendText("ERROR - Invalid Hex File Name...Programming Aborted\n");
            }
            else
            {
                // Exists is checked at click time, so a file removed since browsing aborts here
                // before background processes are stopped.
                FileInfo info = new FileInfo(this.m_strVX2ICMFirmwareFileName);
                if (info == null)
                {
                    this.rtbGlobalStatusDisplay.AppendText(
                        "ERROR - VX2 ICM Firmware Download -- Unable to instantiate FileInfo object...Programming Aborted\n");
                }
                else if (!info.Exists)
                {
                    this.rtbGlobalStatusDisplay.AppendText("ERROR - VX2 ICM Firmware File: [" +
                                                           this.m_strVX2ICMFirmwareFileName +
                                                           "] doesn't exist...Programming Aborted\n");
                }
                else
                {
                    //
                    //	Stop any background processes, such as system status, and so forth.
                    //
                    this.StopBackgroundProcesses();
                    //
                    //	Initialize GUI controls for firmware programming...
                    //
                    this.BatteryChargerProgramPB.Minimum = 0;
                    this.BatteryChargerProgramPB.Maximum = 100;
                    this.BatteryChargerProgramPB.Value = 0;
                    //
                    //	PCAN reset required before programming...
                    //
                    status = PCANBasic.Reset(this.m_pcanDevHandle);
                    // A failed reset is posted through CANMessages after StopBackgroundProcesses
                    // has already run, and no thread is created.
                    if (status != TPCANStatus.PCAN_ERROR_OK)
                    {
                        messages = new CANMessages(this);
                        messages.PostStatusErrorMessage(status, "Error Resetting CAN Bus");
                    }
                    else
                    {
                        //
                        //	We do the actual firmware updating in a separate thread...
                        //
                        this.m_threadFWDldDelegate = new ThreadStart(this.SelrovelFirmwareDownloadThreadFunc);
                        this.m_threadFirmwareDownload = new Thread(this.m_threadFWDldDelegate);
                        //
                        //	Catch exceptions, if any of them are caught, simply post the 
                        //	state to the user and exit the routine...
                        //
                        try
                        {
                            // The target is set before Start, so the shared thread routine sees
                            // the ICM target when it begins.
                            this.fwdnldTarget = FirmwareDownloadTarget.FW_DNLD_VX2ICM;
                            this.m_threadFirmwareDownload.Start();
                            this.SetEnableBikeModelSelectionRadios(false);
                        }
                        catch (ThreadStateException ex)
                        {
                            this.rtbGlobalStatusDisplay.AppendText("Thread State Exception: " + ex.Message + "\n");
                            MessageBox.Show(ex.Message, "Thread State Exception", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        catch (OutOfMemoryException exception3)
                        {
                            this.rtbGlobalStatusDisplay.AppendText("Out of Memory Exception: " + exception3.Message +
                                                                   "\n");
                            MessageBox.Show(exception3.Message, "Out of Memory Exception", MessageBoxButtons.OK,
                                            MessageBoxIcon.Hand);
                        }
                        catch (Exception exception4)
                        {
                            this.rtbGlobalStatusDisplay.AppendText("General Exception: " + exception4.Message + "\n");
                            MessageBox.Show(exception4.Message, "General Exception", MessageBoxButtons.OK,
                                            MessageBoxIcon.Hand);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same browse pattern as the ICM handler, storing into m_strVX3LiChargerFirmwareFileName
        /// and enabling the charger Program button.
        /// </summary>
        private void btnVX3LiFWDownloadChargerBrowse_Click(object sender, EventArgs e)
        {
            //
            //	First set proper initial directory (i.e., folder)
            //
            this.opnFileDlgFirmware.InitialDirectory = this.m_strWorkingDirectory;
            DialogResult result = this.opnFileDlgFirmware.ShowDialog();
            if (result == DialogResult.OK)
            {
                //
                //	Return the file name back to a string argument
                //
                m_strVX3LiChargerFirmwareFileName = this.opnFileDlgFirmware.FileName;
                //
                //	Enable the Program button...
                //
                btnVX3LiFWDownloadChargerProg.Enabled = true;
                //
                //	Post the filename to the status...
                //
                this.tbVX3LiFWDownloadChargerHexFile.Text = m_strVX3LiChargerFirmwareFileName;
                SaveDataFile();
            }
        }

        /// <summary>
        /// Differs from the other Program handlers by loading the file as an Intel hex image into
        /// fdImage before stopping anything. Work continues only when LoadIntelHexImage returns
        /// NO_ERRORS. Any other result ends the method without a message from here, and background
        /// processes and the bus are left untouched.
        /// </summary>
        private void btnVX3LiFWDownloadChargerProg_Click(object sender, EventArgs e)
        {
            CANMessages messages;
            TPCANStatus status = TPCANStatus.PCAN_ERROR_UNKNOWN;
            this.rtbGlobalStatusDisplay.Clear();

            // fdImage is replaced on every click, even when the path turns out to be null, so any
            // image loaded by an earlier click is no longer held in this field.
            this.fdImage = new FirmwareDownloadImage(this);
            
            if (this.m_strVX3LiChargerFirmwareFileName == null)
            {
                this.rtbGlobalStatusDisplay.AppendText(
                    "ERROR - Invalid Battery Charger Hex File Name...Programming Aborted\n");
            }
            else
            {
                FileInfo info = new FileInfo(this.m_strVX3LiChargerFirmwareFileName);
                if (info == null)
                {
                    this.rtbGlobalStatusDisplay.AppendText(
                        "ERROR - Vx3 Battery Charger Firmware Download -- Unable to instantiate FileInfo object...Programming Aborted\n");
                }
                else if (!info.Exists)
                {
                    this.rtbGlobalStatusDisplay.AppendText("ERROR - Vx3 Battery Charger Firmware File: [" +
                                                           this.m_strVX3LiChargerFirmwareFileName +
                                                           "] doesn't exist...Programming Aborted\n");
                }
                else if (this.fdImage.LoadIntelHexImage(this.m_strVX3LiChargerFirmwareFileName) ==
                         enFirmwareLoadErrorCodes.NO_ERRORS)
                {
                    //
                    //	Stop any background processes, such as system status, and so forth.
                    //
                    this.StopBackgroundProcesses();
                    //
                    //	Initialize GUI controls for firmware programming...
                    //
                    this.BatteryChargerProgramPB.Minimum = 0;
                    // The bar is reset to 0 on a 0 to 100 scale only after the hex image has
                    // loaded without errors.
                    this.BatteryChargerProgramPB.Maximum = 100;
                    this.BatteryChargerProgramPB.Value = 0;
                    //
                    //	PCAN reset required before programming...
                    //
                    status = PCANBasic.Reset(this.m_pcanDevHandle);
                    // As in the other handlers, a failed reset stops the attempt after background
                    // processes are already stopped.
                    if (status != TPCANStatus.PCAN_ERROR_OK)
                    {
                        messages = new CANMessages(this);
                        messages.PostStatusErrorMessage(status, "Error Resetting CAN Bus");
                    }
                    else
                    {
                        //
                        //	We do the actual firmware updating in a separate thread...
                        //
                        this.m_threadFWDldDelegate = new ThreadStart(this.SelrovelFirmwareDownloadThreadFunc);
                        this.m_threadFirmwareDownload = new Thread(this.m_threadFWDldDelegate);
                        //
                        //	Catch exceptions, if any of them are caught, simply post the 
                        //	state to the user and exit the routine...
                        //
                        try
                        {
                            // fwdnldTarget is assigned before Start, and the radios are disabled
                            // only if Start succeeds.
                            this.fwdnldTarget = FirmwareDownloadTarget.FW_DNLD_VX1NICHARGER;
                            this.m_threadFirmwareDownload.Start();
                            this.SetEnableBikeModelSelectionRadios(false);
                        }
                        catch (ThreadStateException ex)
                        {
                            this.rtbGlobalStatusDisplay.AppendText("Thread State Exception: " + ex.Message + "\n");
                            MessageBox.Show(ex.Message, "Thread State Exception", MessageBoxButtons.OK,
                                            MessageBoxIcon.Hand);
                        }
                        catch (OutOfMemoryException exception3)
                        {
                            this.rtbGlobalStatusDisplay.AppendText("Out of Memory Exception: " +
                                                                   exception3.Message + "\n");
                            MessageBox.Show(exception3.Message, "Out of Memory Exception", MessageBoxButtons.OK,
                                            MessageBoxIcon.Hand);
                        }
                        catch (Exception exception4)
                        {
                            this.rtbGlobalStatusDisplay.AppendText("General Exception: " + exception4.Message + "\n");
                            MessageBox.Show(exception4.Message, "General Exception", MessageBoxButtons.OK,
                                            MessageBoxIcon.Hand);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This picks the motor controller firmware file. The path is stored in
        /// m_strVX3LiMCFirmwareFileName, which is read by btnVX3LiFWDownloadMCProg_Click.
        /// </summary>
        private void btnVX3LiFWDownloadMCBrowse_Click(object sender, EventArgs e)
        {
            //
            //	First set proper initial directory (i.e., folder)
            //
            this.opnFileDlgFirmware.InitialDirectory = this.m_strWorkingDirectory;
            // Only an OK result stores the path. Any other result leaves
            // m_strVX3LiMCFirmwareFileName and the Program button unchanged.
            DialogResult result = this.opnFileDlgFirmware.ShowDialog();
            if (result == DialogResult.OK)
            {
                //
                //	Return the file name back to a string argument
                //
                m_strVX3LiMCFirmwareFileName = this.opnFileDlgFirmware.FileName;
                //
                //	Enable the Program button...
                //
                btnVX3LiFWDownloadMCProg.Enabled = true;
                //
                //	Post the filename to the status...
                //
                this.tbVX3LiFWDownloadMCHexFile.Text = m_strVX3LiMCFirmwareFileName;
                SaveDataFile();
            }
        }

        /// <summary>
        /// Checks the path and the file first, then reads the file as a TI image through a
        /// StreamReader. A load failure writes a message and returns before
        /// StopBackgroundProcesses, so nothing is stopped or reset. On success the rest follows the
        /// shared flow with the motor controller target.
        /// </summary>
        private void btnVX3LiFWDownloadMCProg_Click(object sender, EventArgs e)
        {
            CANMessages messages;
            TPCANStatus status = TPCANStatus.PCAN_ERROR_UNKNOWN;
            this.rtbGlobalStatusDisplay.Clear();
            if (this.m_strVX3LiMCFirmwareFileName == null)
            {
                this.rtbGlobalStatusDisplay.AppendText("ERROR - Invalid Hex File Name...Programming Aborted\n");
            }
            else
            {
                FileInfo info = new FileInfo(this.m_strVX3LiMCFirmwareFileName);
                if (info == null)
                {
                    this.rtbGlobalStatusDisplay.AppendText(
                        "ERROR - VX3 Motor Controller Firmware Download -- Unable to instantiate FileInfo object...Programming Aborted\n");
                }
                else if (!info.Exists)
                {
                    this.rtbGlobalStatusDisplay.AppendText("ERROR -VX3 Motor Controller Firmware File: [" +
                                                           this.m_strVX3LiMCFirmwareFileName +
                                                           "] doesn't exist...Programming Aborted\n");
                }
                else
                {

                    // The reader is opened only after Exists is confirmed, which keeps a missing
                    // file from throwing at this point.
                    StreamReader frmwrFile = new StreamReader(this.m_strVX3LiMCFirmwareFileName);

                    //  Create an instance of the firmware download image...
                    FirmwareDownloadImage fwImage = new FirmwareDownloadImage(this);
                    // fwImage is a local object separate from the fdImage field used by the
                    // charger handler.
                    if (fwImage.LoadSelrovelTIimageFile(frmwrFile) != enFirmwareLoadErrorCodes.NO_ERRORS)
                    {
                        this.rtbGlobalStatusDisplay.AppendText("ERROR - VX3 Motor Controller Firmware File: [" +
                                                               this.m_strVX3LiMCFirmwareFileName +
                                                               "] failed to load...Programming Aborted\n");
                        // The early return happens before background work is stopped and before
                        // the bus reset, so a bad image leaves the running system as it was.
                        return;
                    }

                    //
                    //	Stop any background processes, such as system status, and so forth.
                    //
                    this.StopBackgroundProcesses();
                    //
                    //	Initialize GUI controls for firmware programming...
                    //
                    this.BatteryChargerProgramPB.Minimum = 0;
                    this.BatteryChargerProgramPB.Maximum = 100;
                    this.BatteryChargerProgramPB.Value = 0;
                    //
                    //	PCAN reset required before programming...
                    //
                    status = PCANBasic.Reset(this.m_pcanDevHandle);
                    // A reset failure is reported after the image has loaded and background
                    // processes have been stopped, and no thread is started.
                    if (status != TPCANStatus.PCAN_ERROR_OK)
                    {
                        messages = new CANMessages(this);
                        messages.PostStatusErrorMessage(status, "Error Resetting CAN Bus");
                    }
                    else
                    {
                        //
                        //	We do the actual firmware updating in a separate thread...
                        //
                        this.m_threadFWDldDelegate = new ThreadStart(this.SelrovelFirmwareDownloadThreadFunc);
                        this.m_threadFirmwareDownload = new Thread(this.m_threadFWDldDelegate);
                        //
                        //	Catch exceptions, if any of them are caught, simply post the 
                        //	state to the user and exit the routine...
                        //
                        try
                        {
                            // This VX3Li motor controller button passes the
                            // FW_DNLD_VX3LI_MOTORCONTROLLER target to the shared thread routine.
                            this.fwdnldTarget = FirmwareDownloadTarget.FW_DNLD_VX3LI_MOTORCONTROLLER;
                            this.m_threadFirmwareDownload.Start();
                            this.SetEnableBikeModelSelectionRadios(false);
                        }
                        catch (ThreadStateException ex)
                        {
                            this.rtbGlobalStatusDisplay.AppendText("Thread State Exception: " + ex.Message + "\n");
                            MessageBox.Show(ex.Message, "Thread State Exception", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        catch (OutOfMemoryException exception3)
                        {
                            this.rtbGlobalStatusDisplay.AppendText("Out of Memory Exception: " + exception3.Message +
                                                                   "\n");
                            MessageBox.Show(exception3.Message, "Out of Memory Exception", MessageBoxButtons.OK,
                                            MessageBoxIcon.Hand);
                        }
                        catch (Exception exception4)
                        {
                            this.rtbGlobalStatusDisplay.AppendText("General Exception: " + exception4.Message + "\n");
                            MessageBox.Show(exception4.Message, "General Exception", MessageBoxButtons.OK,
                                            MessageBoxIcon.Hand);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same browse pattern for the tilt controller: the path goes to
        /// m_strVX3LiTiltFirmwareFileName and the tilt Program button is enabled.
        /// </summary>
        private void btnVX3LiFWDownloadTiltControllerBrowse_Click(object sender, EventArgs e)
        {
            //
            //	First set proper initial directory (i.e., folder)
            //
            this.opnFileDlgFirmware.InitialDirectory = this.m_strWorkingDirectory;
            DialogResult result = this.opnFileDlgFirmware.ShowDialog();
            if (result == DialogResult.OK)
            {
                //
                //	Return the file name back to a string argument
                //
                m_strVX3LiTiltFirmwareFileName = this.opnFileDlgFirmware.FileName;
                //
                //	Enable the Program button...
                //
                btnVX3LiFWDownloadTiltControllerProg.Enabled = true;
                //
                //	Post the filename to the status...
                //
                this.tbVX3LiFWDownloadTiltControllerHexFile.Text = m_strVX3LiTiltFirmwareFileName;
                // The data file is saved only after an OK result, with the new tilt path already
                // stored and shown.
                SaveDataFile();
            }
        }
    }
}
