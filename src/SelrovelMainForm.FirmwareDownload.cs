/*
 * Handles the form's firmware programming, fuel-gauge test, data-sampling and plotting controls,
 * plus the guards that run when the form closes. The three program handlers check that a file was
 * chosen, stop the CAN read thread and data timer, reset the PCAN queues, set fwdnldTarget and
 * then start SelrovelFirmwareDownloadThreadFunc on its own thread. That worker picks a device
 * object from fwdnldTarget, fdImage and the stored file paths, and runs that device's download.
 * When it finishes it queues its status text and the background-start delegate back onto the UI
 * thread with BeginInvoke. The sampling, fuel-gauge and plot handlers share bSampleData,
 * zedPlotObject and pgn_man with other parts of the form.
 */
using Peak.Can.Basic;
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using ZedGraph;
using System.IO.Ports;


namespace SelveTec
{
    public partial class SelrovelMainForm : Form
    {
        #region Form Events
        /// <summary>
        /// Runs before the form closes and can veto it through e.Cancel. An active download or
        /// upload thread blocks the close outright. While sampling, the user is asked to confirm
        /// and is offered a save of the data so far. Once the close goes ahead, the CAN read thread
        /// is torn down and the PCAN channel is released.
        /// </summary>
        private void SelrovelMainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            DialogResult result;

            // Any state other than Stopped cancels the close, so a download cannot be cut off
            // mid-transfer by shutting the window.
            if (m_threadFirmwareDownload != null)
            {
                if (m_threadFirmwareDownload.ThreadState != ThreadState.Stopped)
                {
                    MessageBox.Show("Firmware download or History upload activity detected...Form closing aborted.",
                        "Form Closing Cancelled", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    e.Cancel = true;
                    return; // bail
                }
            }

            // The Yes/No question comes first, so answering No leaves sampling and every resource
            // untouched.
            if (bSampleData == true)
            {
                result = MessageBox.Show("Selrovel Diagnostics tool is still collecting samples. Are you sure you want to shutdown?", "Operation in Progress Alert",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }

                result = MessageBox.Show("Before shutting down do you want to save the samples saved thus far in a temporary file?", "Data Integrity Alert",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    // The save runs on the UI thread before the read thread is aborted below, so
                    // the samples gathered so far are written before the close continues.
                    SaveCurrentDataStream(string.Empty);
                }
            }

            if (m_threadRead != null)
            {
                // Join after Abort blocks until the read thread has actually ended, so it can no
                // longer touch the PCAN handle when that handle is uninitialized below.
                m_threadRead.Abort();
                m_threadRead.Join();
                m_threadRead = null;
            }

            // Releases a current connected PCAN Channel
            //
            CANDatatimer.Stop();
            // The data timer is stopped first, so no timer tick can use the channel after it is
            // released.
            PCANBasic.Uninitialize(m_pcanDevHandle);
        }

        private void SelrovelMainForm_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Stores the chosen charger hex file path, shows it in the text box and enables the
        /// charger program button. Cancelling the dialog changes nothing.
        /// </summary>
        private void btnBatteryChargerBrowse_Click(object sender, EventArgs e)
        {
            opnFileDlgFirmware.InitialDirectory = this.m_strWorkingDirectory;
            DialogResult result = opnFileDlgFirmware.ShowDialog();

            if (result == DialogResult.OK)
            {

                m_strChargerFirmwareFileName = opnFileDlgFirmware.FileName;
                btnBatteryChargerProgram.Enabled = true;
                tbChargerHexFile.Text = m_strChargerFirmwareFileName;
                // Called only after the new path is stored in the field, so it sees the updated
                // value.
                SaveDataFile();
            }
            else
            {
            }
        }

        /// <summary>
        /// Restarts the CAN read thread and then the data timer, each guarded by its own try. A
        /// timer failure is reported without the read-thread prefix, and the bike model radios are
        /// re-enabled only when both steps succeed.
        /// </summary>
        private void StartBackgroundProcesses()
        {
            try
            {
                StartCANReadThread();
                rtbGlobalStatusDisplay.AppendText("Starting CAN Message Read Thread...\n");
                // This 750 ms pause runs on the calling thread and gives the read thread time to
                // begin before the timer starts.
                Thread.Sleep(750);

                try
                {
                    CANDatatimer.Start();
                    rtbGlobalStatusDisplay.AppendText("Starting CAN Data Timer...\n");
                    Thread.Sleep(100);

                    // Skipped when the timer start throws, so the radios stay disabled in that
                    // case.
                    SetEnableBikeModelSelectionRadios(true);
                }
                catch (Exception StartTimerException)
                {
                    MessageBox.Show(StartTimerException.Message);
                }

            } // end the try
            catch (Exception ThreadStartException)
            {
                MessageBox.Show("Read Thread start error: " + ThreadStartException.Message);
            }
        }

        /// <summary>
        /// Undoes StartBackgroundProcesses in reverse: radios are disabled first, then the timer is
        /// stopped, then the read thread is aborted. Each stop has its own try, so a timer failure
        /// does not prevent the thread stop.
        /// </summary>
        private void StopBackgroundProcesses()
        {
            SetEnableBikeModelSelectionRadios(false);

            try
            {
                CANDatatimer.Stop();
                rtbGlobalStatusDisplay.AppendText("Stopping CAN Data Timer...\n");
            }
            catch (Exception CANDatatimerException)
            {
                MessageBox.Show(CANDatatimerException.Message);
            }

            try
            {
                // A null field means the thread was never started or was already stopped, so the
                // second call does nothing here.
                if (m_threadRead != null)
                {
                    rtbGlobalStatusDisplay.AppendText("Stopping CAN Message Read Thread...\n");
                    m_threadRead.Abort();
                    m_threadRead.Join();
                    // Clearing the field lets the null test above and in the close handler treat
                    // the thread as gone.
                    m_threadRead = null;
                }
            }
            catch (Exception Final)
            {
                MessageBox.Show("CAN Message Read thread stop error: " + Final.Message);
            }
        }


        /// <summary>
        /// Programs the charger. The chosen file is parsed into fdImage as an Intel hex image, the
        /// background CAN processes are stopped, the PCAN queues are reset and the download worker
        /// is started with the charger target. The worker reads fdImage, so that image must be
        /// loaded before the thread starts.
        /// </summary>
        private void btnBatteryChargerProgram_Click(object sender, EventArgs e)
        {
            enFirmwareLoadErrorCodes eFirmwareLoadErrorCode;
            TPCANStatus stsResult = TPCANStatus.PCAN_ERROR_UNKNOWN;

            rtbGlobalStatusDisplay.Clear();

            // A new image is created on every click, before the file checks, so a rejected attempt
            // still replaces fdImage.
            fdImage = new FirmwareDownloadImage(this);

            // Null means no file has been chosen with the browse button since the form started.
            if (m_strChargerFirmwareFileName == null)
            {
                rtbGlobalStatusDisplay.AppendText("ERROR - Invalid Battery Charger Hex File Name...Programming Aborted\n");
            }
            else
            {
                FileInfo fiCheckForHexFileExistance = new FileInfo(this.m_strChargerFirmwareFileName);

                if (fiCheckForHexFileExistance == null)
                {
                    rtbGlobalStatusDisplay.AppendText("ERROR - Battery Charger Firmware Download -- Unable to instantiate FileInfo object...Programming Aborted\n");
                }
                else if (fiCheckForHexFileExistance.Exists == false)
                {
                    rtbGlobalStatusDisplay.AppendText("ERROR - Battery Charger Firmware File: [" + m_strChargerFirmwareFileName +
                                                      "] doesn't exist...Programming Aborted\n");
                }
                else
                {
                    // load the firmware hex file image.
                    eFirmwareLoadErrorCode = fdImage.LoadIntelHexImage(m_strChargerFirmwareFileName);

                    // On any load error the method ends here, before the background processes are
                    // stopped, so CAN reading keeps running.
                    if (eFirmwareLoadErrorCode == enFirmwareLoadErrorCodes.NO_ERRORS)
                    {
                        // Stopped before the reset so that the read thread and timer do not use
                        // the channel during the download.
                        StopBackgroundProcesses();
                        // initialize the PB counter varaibles
                        BatteryChargerProgramPB.Minimum = 0;
                        BatteryChargerProgramPB.Maximum = 100;
                        // This one progress bar is reset the same way by all three program
                        // handlers, whichever device is targeted.
                        BatteryChargerProgramPB.Value = 0;

                        // Resets the PCAN-USB hardware rx/tx queues
                        stsResult = PCANBasic.Reset(m_pcanDevHandle);

                        // if it fails, a message is shown
                        //
                        if (stsResult != TPCANStatus.PCAN_ERROR_OK)
                        {
                            // On reset failure the error is posted and no worker thread is
                            // created.
                            CANMessages canMessages = new CANMessages(this);
                            canMessages.PostStatusErrorMessage(stsResult, "Error Resetting CAN Bus");
                        }
                        else
                        {
                            // launch the thread.
                            m_threadFWDldDelegate = new ThreadStart(SelrovelFirmwareDownloadThreadFunc);
                            // The thread is kept in m_threadFirmwareDownload so the close handler
                            // can see that a download is running.
                            m_threadFirmwareDownload = new Thread(m_threadFWDldDelegate);

                            try
                            {
                                // setup the specific transfer data and fire the thread.
                                fwdnldTarget = FirmwareDownloadTarget.FW_DNLD_VX1NICHARGER;
                                // fwdnldTarget is assigned just before Start, so the worker's
                                // switch reads the charger target.
                                m_threadFirmwareDownload.Start();
                                // Runs only after Start succeeds, so the user cannot change the
                                // bike model while the worker runs.
                                SetEnableBikeModelSelectionRadios(false);
                            }
                            catch (System.Threading.ThreadStateException ThreadStateExcept)
                            {

                                rtbGlobalStatusDisplay.AppendText("Thread State Exception: " + ThreadStateExcept.Message + "\n");
                                MessageBox.Show(ThreadStateExcept.Message, "Thread State Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            catch (System.OutOfMemoryException OutOfMemExcept)
                            {
                                rtbGlobalStatusDisplay.AppendText("Out of Memory Exception: " + OutOfMemExcept.Message + "\n");
                                MessageBox.Show(OutOfMemExcept.Message, "Out of Memory Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            catch (System.Exception GeneralExcept)
                            {
                                rtbGlobalStatusDisplay.AppendText("General Exception: " + GeneralExcept.Message + "\n");
                                MessageBox.Show(GeneralExcept.Message, "General Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                    } // end if no firmware image load errors
                } // end else if the hex file exists
            } // end else if valid hex file name
        }

        /// <summary>
        /// Stores the chosen motor controller file path, shows it and enables the motor controller
        /// program button. Cancelling the dialog changes nothing.
        /// </summary>
        private void btnMotorControllerBrowse_Click(object sender, EventArgs e)
        {
            opnFileDlgFirmware.InitialDirectory = this.m_strWorkingDirectory;
            DialogResult result = opnFileDlgFirmware.ShowDialog();

            if (result == DialogResult.OK)
            {

                m_strMotorControllerFirmwareFileName = opnFileDlgFirmware.FileName;
                btnMotorControllerProgram.Enabled = true;
                tbMCHexFile.Text = m_strMotorControllerFirmwareFileName;
                SaveDataFile();
            }
            else
            {
            }
        }

        /// <summary>
        /// Same flow as the charger, but the file is read with LoadSelrovelTIimageFile into a
        /// throwaway image, and the worker thread reads the file again by path through
        /// MotorController.ApplicationFile.
        /// </summary>
        private void btnMotorControllerProgram_Click(object sender, EventArgs e)
        {
            enFirmwareLoadErrorCodes eFirmwareLoadErrorCode;
            TPCANStatus stsResult = TPCANStatus.PCAN_ERROR_UNKNOWN;

            rtbGlobalStatusDisplay.Clear();

            if (m_strMotorControllerFirmwareFileName == null)
            {
                rtbGlobalStatusDisplay.AppendText("ERROR - Invalid Hex File Name...Programming Aborted\n");
            }
            else
            {
                FileInfo fiCheckForHexFileExistance = new FileInfo(this.m_strMotorControllerFirmwareFileName);

                if (fiCheckForHexFileExistance == null)
                {
                    rtbGlobalStatusDisplay.AppendText("ERROR - Motor Controller Firmware Download -- Unable to instantiate FileInfo object...Programming Aborted\n");
                }
                else if (fiCheckForHexFileExistance.Exists == false)
                {
                    rtbGlobalStatusDisplay.AppendText("ERROR - Motor Controller Firmware File: [" + m_strMotorControllerFirmwareFileName +
                                                      "] doesn't exist...Programming Aborted\n");
                }
                else
                {

                    // The reader is handed straight to the loader, so the format check takes place
                    // here on the UI thread before anything is stopped.
                    StreamReader swFirmwareFile = new StreamReader(m_strMotorControllerFirmwareFileName);

                    FirmwareDownloadImage fdTMP = new FirmwareDownloadImage(this);

                    // fdTMP is used only for this check; fdImage is not touched by this handler.
                    if (fdTMP.LoadSelrovelTIimageFile(swFirmwareFile) != enFirmwareLoadErrorCodes.NO_ERRORS)
                    {
                        rtbGlobalStatusDisplay.AppendText("ERROR - Motor Controller Firmware File: [" + m_strMotorControllerFirmwareFileName +
                                                          "] failed to load...Programming Aborted\n");
                        // This early return comes before StopBackgroundProcesses, so a bad file
                        // leaves CAN reading running.
                        return;
                    }

                    // From here the steps match the charger handler: stop background work, reset
                    // the progress bar, reset PCAN, then start the worker.
                    StopBackgroundProcesses();
                    // initialize the PB counter varaibles
                    BatteryChargerProgramPB.Minimum = 0;
                    BatteryChargerProgramPB.Maximum = 100;
                    BatteryChargerProgramPB.Value = 0;

                    // Resets the PCAN-USB hardware rx/tx queues
                    stsResult = PCANBasic.Reset(m_pcanDevHandle);

                    // if it fails, a message is shown
                    //
                    if (stsResult != TPCANStatus.PCAN_ERROR_OK)
                    {
                        CANMessages canMessages = new CANMessages(this);
                        canMessages.PostStatusErrorMessage(stsResult, "Error Resetting CAN Bus");
                    }
                    else
                    {
                        // launch the thread.
                        m_threadFWDldDelegate = new ThreadStart(SelrovelFirmwareDownloadThreadFunc);
                        m_threadFirmwareDownload = new Thread(m_threadFWDldDelegate);

                        try
                        {

                            // setup the specific transfer data and fire the thread.
                            fwdnldTarget = FirmwareDownloadTarget.FW_DNLD_VX1NIMOTORCONTROLLER;
                            // The worker maps this target to m_strMotorControllerFirmwareFileName,
                            // because only the VX3Li motor controller target selects a different
                            // path.
                            m_threadFirmwareDownload.Start();
                            SetEnableBikeModelSelectionRadios(false);

                        }
                        catch (System.Threading.ThreadStateException ThreadStateExcept)
                        {

                            rtbGlobalStatusDisplay.AppendText("Thread State Exception: " + ThreadStateExcept.Message + "\n");
                            MessageBox.Show(ThreadStateExcept.Message, "Thread State Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        }
                        catch (System.OutOfMemoryException OutOfMemExcept)
                        {
                            rtbGlobalStatusDisplay.AppendText("Out of Memory Exception: " + OutOfMemExcept.Message + "\n");
                            MessageBox.Show(OutOfMemExcept.Message, "Out of Memory Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        catch (System.Exception GeneralExcept)
                        {
                            rtbGlobalStatusDisplay.AppendText("General Exception: " + GeneralExcept.Message + "\n");
                            MessageBox.Show(GeneralExcept.Message, "General Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }

                    }

                } // end else if the hex file exists
            } // end else if valid hex file name
        }


        /// <summary>
        /// Stores the chosen ICM file path, shows it in tbICMHexFile and enables the ICM program
        /// button.
        /// </summary>
        private void btnICMFirmwareDldBrowse_Click(object sender, EventArgs e)
        {
            opnFileDlgFirmware.InitialDirectory = this.m_strWorkingDirectory;
            DialogResult result = opnFileDlgFirmware.ShowDialog();

            if (result == DialogResult.OK)
            {

                m_strICMFirmwareFileName = opnFileDlgFirmware.FileName;
                btnICMFirmwareProg.Enabled = true;
                tbICMHexFile.Text = m_strICMFirmwareFileName;
                SaveDataFile();
            }
            else
            {

            }
        }

        /// <summary>
        /// Programs the ICM. Unlike the other two handlers, no image is loaded here; only the
        /// file's existence is checked, and the worker passes m_strICMFirmwareFileName to the ICM
        /// object.
        /// </summary>
        private void btnICMFirmwareProg_Click(object sender, EventArgs e)
        {
            TPCANStatus stsResult = TPCANStatus.PCAN_ERROR_UNKNOWN;

            rtbGlobalStatusDisplay.Clear();

            if (m_strICMFirmwareFileName == null)
            {
                rtbGlobalStatusDisplay.AppendText("ERROR - Invalid Hex File Name...Programming Aborted\n");
            }
            else
            {
                FileInfo fiCheckForHexFileExistance = new FileInfo(this.m_strICMFirmwareFileName);

                if (fiCheckForHexFileExistance == null)
                {
                    rtbGlobalStatusDisplay.AppendText("ERROR - Motor Controller Firmware Download -- Unable to instantiate FileInfo object...Programming Aborted\n");
                }
                else if (fiCheckForHexFileExistance.Exists == false)
                {
                    rtbGlobalStatusDisplay.AppendText("ERROR - Motor Controller Firmware File: [" + m_strICMFirmwareFileName +
                                                      "] doesn't exist...Programming Aborted\n");
                }
                else
                {

                    // Background processes are stopped once the file is known to exist, so a file
                    // the ICM object later rejects is reported only by the worker's failure
                    // message.
                    StopBackgroundProcesses();
                    // initialize the PB counter varaibles
                    BatteryChargerProgramPB.Minimum = 0;
                    BatteryChargerProgramPB.Maximum = 100;
                    BatteryChargerProgramPB.Value = 0;

                    // Resets the PCAN-USB hardware rx/tx queues
                    stsResult = PCANBasic.Reset(m_pcanDevHandle);

                    // if it fails, a message is shown
                    //
                    if (stsResult != TPCANStatus.PCAN_ERROR_OK)
                    {
                        CANMessages canMessages = new CANMessages(this);
                        canMessages.PostStatusErrorMessage(stsResult, "Error Resetting CAN Bus");
                    }
                    else
                    {

                        // launch the thread.
                        m_threadFWDldDelegate = new ThreadStart(SelrovelFirmwareDownloadThreadFunc);
                        m_threadFirmwareDownload = new Thread(m_threadFWDldDelegate);

                        try
                        {

                            // setup the specific transfer data and fire the thread.
                            fwdnldTarget = FirmwareDownloadTarget.FW_DNLD_VX1NI_ICM;
                            // This target shares a case with FW_DNLD_VX1LI_ICM in the worker, and
                            // both read the same file field.
                            m_threadFirmwareDownload.Start();
                            SetEnableBikeModelSelectionRadios(false);

                        }
                        catch (System.Threading.ThreadStateException ThreadStateExcept)
                        {

                            rtbGlobalStatusDisplay.AppendText("Thread State Exception: " + ThreadStateExcept.Message + "\n");
                            MessageBox.Show(ThreadStateExcept.Message, "Thread State Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        }
                        catch (System.OutOfMemoryException OutOfMemExcept)
                        {
                            rtbGlobalStatusDisplay.AppendText("Out of Memory Exception: " + OutOfMemExcept.Message + "\n");
                            MessageBox.Show(OutOfMemExcept.Message, "Out of Memory Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        catch (System.Exception GeneralExcept)
                        {
                            rtbGlobalStatusDisplay.AppendText("General Exception: " + GeneralExcept.Message + "\n");
                            MessageBox.Show(GeneralExcept.Message, "General Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }

                    }

                } // end else if the hex file exists
            } // end else if valid hex file name
        }

        /// <summary>
        /// Stores the path in m_strICFirmwareFileName only; no button is enabled and no text box is
        /// updated.
        /// </summary>
        private void btnICFirmwareBrowse_Click(object sender, EventArgs e)
        {
            opnFileDlgFirmware.InitialDirectory = this.m_strWorkingDirectory;
            DialogResult result = opnFileDlgFirmware.ShowDialog();

            if (result == DialogResult.OK)
            {
                m_strICFirmwareFileName = opnFileDlgFirmware.FileName;
                SaveDataFile();
            }
            else
            {

            }
        }

        private void btnICfirmwareProg_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The chosen path is written to the ICM file field, the ICM program button is enabled and
        /// tbICMHexFile is updated, so a following ICM program click uses this file.
        /// </summary>
        private void btnTiltCFirmwareBrowse_Click(object sender, EventArgs e)
        {
            opnFileDlgFirmware.InitialDirectory = this.m_strWorkingDirectory;
            DialogResult result = opnFileDlgFirmware.ShowDialog();

            if (result == DialogResult.OK)
            {

                m_strICMFirmwareFileName = opnFileDlgFirmware.FileName;
                btnICMFirmwareProg.Enabled = true;
                tbICMHexFile.Text = m_strICMFirmwareFileName;
                SaveDataFile();
            }
            else
            {

            }

        }

        private void btnTiltCFirmwareProg_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Body of the download thread, which runs off the UI thread. All status text goes through
        /// BeginInvoke on m_selrovelGUIUpdateDelegate, which queues the update on the UI thread
        /// without waiting. Every path, including a target that matches no case, ends by queuing
        /// m_selrovelBGProcessStartDelegate.
        /// </summary>
        private void SelrovelFirmwareDownloadThreadFunc()
        {
            Charger chargertgt;
            TiltControllerSubSystem TiltSubSystem;
            MotorController mctgt;
            ICM icmtgt;
            MotorController vx1limctgt; // VX1Li_MotorController
            BMS vx1libmstgt;            // VX1Li_BMS
            VX2ICM vx2icmtgt;           //VX2ICM
            VX2MC vx2mctgt;             // VX2MC
            VX2MC vx2dcftgt;

            // fwdnldTarget is read once here, so a later write from the UI does not change the
            // running case.
            switch (fwdnldTarget)
            {

                case FirmwareDownloadTarget.FW_DNLD_VX1NICHARGER:
                    // Both charger cases pass the shared fdImage, which the charger program
                    // handler loads before starting this thread.
                    chargertgt = new Charger(this, m_pcanDevHandle, fdImage);
                    if (chargertgt.SelrovelFirmwareDownload() == false)
                    {
                        this.BeginInvoke(m_selrovelGUIUpdateDelegate,
                                         new object[] { "Transfer Failed to VX1Ni Vehicle Charger", 0 });
                    }
                    else
                    {
                        this.BeginInvoke(m_selrovelGUIUpdateDelegate,
                                         new object[] { "Transfer Complete to VX1Ni Vehicle Charger", 0 });
                    }

                    break;

                // This case repeats the VX1Ni charger case exactly, including its status text.
                case FirmwareDownloadTarget.FW_DNLD_VX1LICHARGER:
                    chargertgt = new Charger(this, m_pcanDevHandle, fdImage);
                    if (chargertgt.SelrovelFirmwareDownload() == false)
                    {
                        this.BeginInvoke(m_selrovelGUIUpdateDelegate,
                                         new object[] { "Transfer Failed to VX1Ni Vehicle Charger", 0 });
                    }
                    else
                    {
                        this.BeginInvoke(m_selrovelGUIUpdateDelegate,
                                         new object[] { "Transfer Complete to VX1Ni Vehicle Charger", 0 });
                    }
                    break;

                case FirmwareDownloadTarget.FW_DNLD_VX3LI_TILT:
                    // Uses the shared fdImage with the tilt controller object and reports success
                    // or failure the same way as the charger.
                    TiltSubSystem = new TiltControllerSubSystem(this, m_pcanDevHandle, fdImage);
                    if (TiltSubSystem.VX1LiSelrovelFirmwareDownload() == false)
                    {
                        this.BeginInvoke(m_selrovelGUIUpdateDelegate,
                                             new object[] { "Transfer Failed to VX3 Vehicle Tilt Controller", 0 });
                    }
                    else
                    {
                        this.BeginInvoke(m_selrovelGUIUpdateDelegate,
                                             new object[] { "Transfer Complete to VX3 Vehicle Tilt Controller", 0 });
                    }
                    break;
                
                case FirmwareDownloadTarget.FW_DNLD_VX1NIMOTORCONTROLLER:
                case FirmwareDownloadTarget.FW_DNLD_VX3LI_MOTORCONTROLLER:
                    // The motor controller, ICM and BMS cases post text only on failure; a
                    // successful download produces no status message from this method.
                    mctgt = new MotorController(this, MotorControllerInterfaceReason.FIRMWARE_DOWNLOAD);
                    mctgt.PCANDeviceHandle = m_pcanDevHandle;
                    // Example: FW_DNLD_VX3LI_MOTORCONTROLLER picks m_strVX3LiMCFirmwareFileName;
                    // FW_DNLD_VX1NIMOTORCONTROLLER falls to m_strMotorControllerFirmwareFileName.
                    mctgt.ApplicationFile = (fwdnldTarget == FirmwareDownloadTarget.FW_DNLD_VX3LI_MOTORCONTROLLER) ? m_strVX3LiMCFirmwareFileName : m_strMotorControllerFirmwareFileName;
                    if (mctgt.SelrovelVX1NiMCFirmwareDownload() == false)
                    {
                        this.BeginInvoke(m_selrovelGUIUpdateDelegate,
                                         new object[] { "DownLoad to VX1Li Motor Controller Failed...", 0 });
                    }
                    // The stop-boot call runs whether or not the download succeeded.
                    mctgt.SelrovelVX1NiMCStopBoot();
                    break;

                case FirmwareDownloadTarget.FW_DNLD_VX1NI_ICM:
                case FirmwareDownloadTarget.FW_DNLD_VX1LI_ICM:
                    // Both ICM targets read m_strICMFirmwareFileName; the object is not given
                    // fdImage.
                    icmtgt = new ICM(this);
                    icmtgt.PCANDeviceHandle = m_pcanDevHandle;
                    icmtgt.ApplicationFile = m_strICMFirmwareFileName;
                    if (icmtgt.SelrovelVX1NiICMFirmwareDownload() == false)
                    {
                        this.BeginInvoke(m_selrovelGUIUpdateDelegate,
                                         new object[] { "DownLoad to VX1Ni Motor ICM Failed...", 0 });
                    }
                    // As with the motor controller, stop-boot is sent after both success and
                    // failure.
                    icmtgt.SelrovelVX1LiICMStopboot();
                    break;

                case FirmwareDownloadTarget.FW_DNLD_VX1LIMOTORCONTROLLER:
                    // Same sequence as the shared motor controller case, with the VX1Li file field
                    // and the same download and stop-boot calls.
                    vx1limctgt = new MotorController(this, MotorControllerInterfaceReason.FIRMWARE_DOWNLOAD);
                    vx1limctgt.PCANDeviceHandle = m_pcanDevHandle;
                    vx1limctgt.ApplicationFile = m_strVX1LiMCFirmwareFileName;
                    if (vx1limctgt.SelrovelVX1NiMCFirmwareDownload() == false)
                    {
                        this.BeginInvoke(m_selrovelGUIUpdateDelegate,
                                         new object[] { "DownLoad to VX1Li Motor Controller Failed...", 0 });
                    }
                    vx1limctgt.SelrovelVX1NiMCStopBoot();
                    break;

                case FirmwareDownloadTarget.FW_DNLD_VX1LIBMS:
                case FirmwareDownloadTarget.FW_DNLD_VX3LI_BMS:
                    // Both BMS targets share this path and differ only in the file chosen below.
                    vx1libmstgt = new BMS(this);
                    vx1libmstgt.PCANDeviceHandle = m_pcanDevHandle;
                    // Example: FW_DNLD_VX3LI_BMS takes m_strVX3LiBMSFirmwareFileName;
                    // FW_DNLD_VX1LIBMS takes m_strVX1LiBMSFirmwareFileName.
                    vx1libmstgt.ApplicationFile = fwdnldTarget == FirmwareDownloadTarget.FW_DNLD_VX3LI_BMS ? m_strVX3LiBMSFirmwareFileName : m_strVX1LiBMSFirmwareFileName;
                    if (vx1libmstgt.SelrovelVX1NiBMSFirmwareDownload() == false)
                    {
                        this.BeginInvoke(m_selrovelGUIUpdateDelegate,
                                         new object[] { "DownLoad to VX1Li BMS Failed...", 0 });
                    }
                    // Stop-boot follows the BMS download whatever its result.
                    vx1libmstgt.SelrovelVX1LiBMSStopboot();
                    break;

                case FirmwareDownloadTarget.FW_DNLD_VX2ICM:
                    vx2icmtgt = new VX2ICM(this);
                    vx2icmtgt.PCANDeviceHandle = m_pcanDevHandle;
                    vx2icmtgt.ApplicationFile = m_strVX2ICMFirmwareFileName;
                    if (vx2icmtgt.SelrovelVX2ICMFirmwareDownload() == false)
                    {
                        this.BeginInvoke(m_selrovelGUIUpdateDelegate,
                                         new object[] { "DownLoad to VX2 ICM Failed...", 0 });
                    }
                    vx2icmtgt.SelrovelVX2ICMStopboot();
                    break;

                case FirmwareDownloadTarget.FW_DNLD_VX2MCFW:
                    // The two VX2MC cases make no stop-boot call after the download, unlike the
                    // cases above.
                    vx2mctgt = new VX2MC(this);
                    vx2mctgt.PCANDeviceHandle = m_pcanDevHandle;
                    vx2mctgt.ApplicationFile = m_strVX2MCFirmwareFileName;
                    if (vx2mctgt.SelrovelVX2MCFirmwareDownload() == false)
                    {
                        this.BeginInvoke(m_selrovelGUIUpdateDelegate,
                                             new object[] { "DownLoad to VX2 Motor Controller Failed...", 0 });
                    }
                    break;

                case FirmwareDownloadTarget.FW_DNLD_VX2MCDCF:
                    // A separate VX2MC object sends the DCF file through SelrovelVX2DCFDownload
                    // instead of the firmware download.
                    vx2dcftgt = new VX2MC(this);
                    vx2dcftgt.PCANDeviceHandle = m_pcanDevHandle;
                    vx2dcftgt.ApplicationFile = m_strVX2MCDCFFirmwareFilename;
                    if (vx2dcftgt.SelrovelVX2DCFDownload() == false)
                    {
                        this.BeginInvoke(m_selrovelGUIUpdateDelegate,
                                             new object[] { "DownLoad DCF file to VX2 Motor Controller Failed...", 0 });
                    }
                    break;

            }

            // Queued last, after any status update above, so the UI thread handles the status text
            // before this delegate runs.
            this.BeginInvoke(m_selrovelBGProcessStartDelegate, new object[] { });
        }

        /// <summary>
        /// Toggles the fuel gauge test after checkCAN succeeds. Stopping the test clears the level
        /// and counter fields and writes a preset command with the level saved at start. Starting
        /// it saves the current level and clears the same fields.
        /// </summary>
        private void btnFuelGaugeTestToggle_Click(object sender, EventArgs e)
        {
            if (checkCAN() == true)
            {
                // FuelGaugeSemaphore is set true for the whole body and false at its end, so a
                // call made while it is set does nothing.
                if (!FuelGaugeSemaphore)
                {
                    TPCANMsg CANMsg;
                    CANMsg = new TPCANMsg();
                    CANMsg.DATA = new byte[8];
                    TPCANStatus stsResult;
                    CANMessages CanMsg = new CANMessages(this);

                    FuelGaugeSemaphore = true;
                    if (FuelGaugeTestEnable)
                    {
                        btnFuelGaugeTestToggle.Text = "Start Fuel Gauge Test";
                        FuelGaugeTestEnable = false;
                        //set the fuel gauge back to show the previous fuel gauge level (the one prior to starting fuel gauge test)
                        m_prevfuelGaugeLevel = 0;
                        m_fuelGaugeLevel = 0;
                        m_writeCmdCounter = 0;
                        m_errorCount = 0;
                        // m_savedfuelGaugeLevel holds the level captured when the test started, so
                        // this write sends that level back to the gauge.
                        CANMsg = CanMsg.GetFuelGaugePresetCmd(m_savedfuelGaugeLevel);
                        stsResult = PCANBasic.Write(m_pcanDevHandle, ref CANMsg);
                        if (stsResult != TPCANStatus.PCAN_ERROR_OK)
                        {
                        }
                    }
                    else
                    {
                        btnFuelGaugeTestToggle.Text = "Stop Fuel Gauge Test";
                        FuelGaugeTestEnable = true;
                        // The cast keeps only the low 8 bits in the default unchecked context; for
                        // example, 300 becomes 44.
                        m_savedfuelGaugeLevel = (byte)iSavedFuelGauge; //previous fuel gauge level
                        m_prevfuelGaugeLevel = 0;
                        m_fuelGaugeLevel = 0;
                        m_writeCmdCounter = 0;
                        m_errorCount = 0;
                    }

                    // Released on both branches, so the next click can toggle again.
                    FuelGaugeSemaphore = false;  //release the fuel gauge semaphore
                }
            }
        }

        /// <summary>
        /// Lets the user pick a data file, tags a new ZedGraphPlottingData with the selected bike
        /// model and the plot and PGN chart directories, and plots it only when initialization
        /// reports NO_ERROR.
        /// </summary>
        private void btnDataFileToPlotBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.InitialDirectory = this.m_strCurrentPlotDataDirectory;
            ofd.AddExtension = true;
            ofd.Title = "Select a Data file to plot";
            ofd.Multiselect = false;
            ofd.CheckFileExists = true;
            ofd.CheckPathExists = true;
            ofd.Filter = "dat files (*.dat)|*.dat|All files (*.*)|*.*";
            ofd.FilterIndex = 0;
            ofd.ValidateNames = true;


            DialogResult result = ofd.ShowDialog();
            if (result == DialogResult.OK)
            {
                tbDataFileToPlot.Text = ofd.FileName;

                // A new plotting object is made for each file chosen; zedPlotObject, used for live
                // sampling, is not touched.
                ZedGraphPlottingData dataFilePlot = new ZedGraphPlottingData(ofd.FileName, this);

                // The radios are tested in order and the first checked one wins.
                if (rbVX1NIBikeChoice.Checked == true)
                {
                    dataFilePlot.SetBikeModelID = "VX1Ni";
                }
                else if (rbVX1LiBikeChoice.Checked == true)
                {
                    dataFilePlot.SetBikeModelID = "VX1Li";
                }
                else if (rbVX2BikeChoice.Checked == true)
                {
                    dataFilePlot.SetBikeModelID = "VX2";
                }
                else if (rbVX3LiBikeChoice.Checked == true)
                {
                    dataFilePlot.SetBikeModelID = "VX3Li";
                }
                else
                {
                    // Reached when none of the four bike radios is checked.
                    dataFilePlot.SetBikeModelID = "Unknown";
                }
                dataFilePlot.SetPlotDataDirectory = this.m_strCurrentPlotDataDirectory;
                dataFilePlot.PGNChartDirectory = this.m_strPGNChartFileDirectory;

                // The chart directory is set on the object and also passed here, and only a
                // NO_ERROR result leads to plotting.
                if (dataFilePlot.InitializeFileDataPlotObject(this.m_strPGNChartFileDirectory)
                    == ZedGraphPlottingData.ZedPlotErrorCodes.NO_ERROR)
                {
                    dataFilePlot.PlotFileData();
                }
                else
                {
                    MessageBox.Show(dataFilePlot.GetError, "File Parsing Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }

        }


        /// <summary>
        /// Ends sampling the same way as the sampling button's stop branch, but leaves the bike
        /// model radios disabled.
        /// </summary>
        public void StopSampling()
        {
            bSampleData = false;
            btnDataPlotSamplingButton.Text = "Start Sampling";
            progBDataPlot.Value = 0;
            lblDataSamplingProgress.Text = "Operation Complete";
            TerminateDataCollection();        // free the memory and allow the samples to be processed
            
        }
        /// <summary>
        /// Starts or stops sampling depending on bSampleData, after checkCAN succeeds. The close
        /// handler reads bSampleData to decide whether to warn about unsaved samples.
        /// </summary>
        private void btnDataPlotSamplingButton_Click(object sender, EventArgs e)
        {
            // Reset on every click, before the CAN check, so even a failed check sets the x-axis
            // value back to 0.
            uiXAxisValue = 0;
            if (checkCAN() == true)
            {
                if (bSampleData == true)
                {
                    bSampleData = false;
                    btnDataPlotSamplingButton.Text = "Start Sampling";
                    progBDataPlot.Value = 0;
                    lblDataSamplingProgress.Text = "Operation Complete";
                    TerminateDataCollection();        // free the memory and allow the samples to be processed
                    SetEnableBikeModelSelectionRadios(true);
                }
                else
                {
                    // Radios are disabled before configuration, so the bike model cannot change
                    // while capture is set up.
                    SetEnableBikeModelSelectionRadios(false);
                    ConfigureSystemForDataCapture();
                    progBDataPlot.Value = 0;
                    lblDataSamplingProgress.Text = "Plot Data Buffer Fill Progress - 0 %";
                    // bSampleData is set only after ConfigureSystemForDataCapture returns, so a
                    // throw there leaves sampling off.
                    bSampleData = true;
                    zedPlotObject.TestInProgress = true;
                    btnDataPlotSamplingButton.Text = "Stop Sampling";
                }
            }
        }


        private void btnPlottingPGNSampling_Click(object sender, EventArgs e)
        {
        }

        private void btnActivatePlot_Click(object sender, EventArgs e)
        {
            // The result is compared with NO_ERROR, but neither outcome has any effect here.
            if (zedPlotObject.PlotAStaticDataBlock() == ZedGraphPlottingData.ZedPlotErrorCodes.NO_ERROR)
            {
                //if the plot plotted OK
            }
        }



        /// <summary>
        /// Prepares the plotting state for a new capture: clears zedPlotObject, reads its buffer
        /// size from tbTotalPlotSamples, resets the progress display and clears the selected
        /// chart's selections. Returns false, after showing an error, on a null plot object, an
        /// unparsable size or no selected chart; otherwise returns true.
        /// </summary>
        bool ResetPlottingResources()
        {
            //
            // pre-conditions: CAN Activity in ready state; signal generator off; UI monitoring thread stopped
            //            
            string errorMsg = string.Empty;

            if (zedPlotObject == null)
            {
                errorMsg = "Null zedPlotObject";
                MessageBox.Show(errorMsg);
                rtbGlobalStatusDisplay.AppendText(errorMsg + "\n");
                return false;
            }
            // ClearAll runs before the size is parsed, so a parse failure still leaves the plot
            // cleared with its old buffer size.
            zedPlotObject.ClearAll();

            try
            {
                //
                // m_plotBufferSize != the samples per second into the system. The Plot buffer size is passed to the zedplot object as the
                // size of the array of time=y-axis buffers. push parsed values into the time arrays until the time buffer size is reached.
                //
                zedPlotObject.BufferSize = int.Parse(tbTotalPlotSamples.Text);
            }
            catch (Exception parseException)
            {
                // int.Parse throws on empty text, non-digits or values beyond int range, such as
                // "abc" or "3000000000"; all of these end here with false.
                MessageBox.Show(parseException.Message, "Unable to parse buffersize", MessageBoxButtons.OK, MessageBoxIcon.Error);
                rtbGlobalStatusDisplay.AppendText("Unable to parse buffersize - " + parseException.Message + "\n");
                return false;
            }


            // reset the sample progress bar
            progBDataPlot.Value = 0;
            // The progress reset takes place before the chart check, so it also happens when the
            // method returns false below.
            lblDataSamplingProgress.Text = "Plot Data Buffer Fill Progress - 0 %";

            //reset the checkboxes
            if (pgn_man.SelectedChart == null) { MessageBox.Show("No Chart file selected thus no items to clear", "PGN Chart Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false; }
            
            // Reached only when a chart is selected, which guards this dereference.
            pgn_man.SelectedChart.ClearAllSelected();
            return true;
        } // ResetPlottingResources

        /// <summary>
        /// Follows exactly the same steps and failure returns as ResetPlottingResources; the one
        /// difference is the chart clearing call at the end.
        /// </summary>
        bool NewResetPlottingResources()
        {
            //
            // pre-conditions: CAN Activity in ready state; signal generator off; UI monitoring thread stopped
            //            
            string errorMsg = string.Empty;

            if (zedPlotObject == null)
            {
                errorMsg = "Null zedPlotObject";
                MessageBox.Show(errorMsg);
                rtbGlobalStatusDisplay.AppendText(errorMsg + "\n");
                return false;
            }
            zedPlotObject.ClearAll();

            try
            {
                //
                // m_plotBufferSize != the samples per second into the system. The Plot buffer size is passed to the zedplot object as the
                // size of the array of time=y-axis buffers. push parsed values into the time arrays until the time buffer size is reached.
                //
                zedPlotObject.BufferSize = int.Parse(tbTotalPlotSamples.Text);
            }
            catch (Exception parseException)
            {
                MessageBox.Show(parseException.Message, "Unable to parse buffersize", MessageBoxButtons.OK, MessageBoxIcon.Error);
                rtbGlobalStatusDisplay.AppendText("Unable to parse buffersize - " + parseException.Message + "\n");
                return false;
            }


            // reset the sample progress bar
            progBDataPlot.Value = 0;
            lblDataSamplingProgress.Text = "Plot Data Buffer Fill Progress - 0 %";

            //reset the checkboxes
            if (pgn_man.SelectedChart == null)
            {
                MessageBox.Show("No Chart file selected thus no items to clear", "PGN Chart Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // ClearAllNewSelected is called here where the other reset method calls
            // ClearAllSelected.
            pgn_man.SelectedChart.ClearAllNewSelected();
            return true;
        } // NewResetPlottingResources

        #endregion
    } // end class

} // end namespace
