/*
 * Handles the main form's user commands, most of which drive a PCAN-Basic CAN channel through the
 * shared m_pcanDevHandle. Cell data recording is a toggle: a validated sampling interval sets a
 * timer, and the battery data file stream is opened before that timer starts and closed after it
 * stops. A second timer sends motor controller and charger stimulus frames that are built once
 * when broadcasting starts and kept in fields. Firmware programming checks the file, stops
 * background work, resets the CAN channel, stores the target in fwdnldTarget and then starts the
 * download thread. The user-defined command and read PGN groups are edited in modal dialogs and
 * rewritten to XML after each change, and TextChanged validators trim invalid entries one
 * character at a time.
 */
using System;
using System.Globalization;
using System.Runtime.InteropServices;       // For the DLLImport
using System.Threading;                 // for the firmware downlad thread
using System.Windows.Forms;

using System.IO;                        // need for StreamWriter etc.


 
using Peak.Can.Basic;
using ZedGraph;
using System.Reflection;

namespace SelveTec
{
  public partial class SelrovelMainForm : System.Windows.Forms.Form
  {
      /// <summary>
      /// Toggles cell voltage/temperature recording, using m_bBatDataCollect as the state. It
      /// refuses to start while plot sampling (bSampleData) is running, because only one data
      /// collection may run at a time.
      /// </summary>
      private void btnLiCellTempVoltageRecord_Click(object sender, EventArgs e)
      {
          
          if (bSampleData)
              MessageBox.Show("Plotting data sampling underway! Two concurrent data collections not allowed...operation aborted", "Illegal Operation", MessageBoxButtons.OK, MessageBoxIcon.Error);
          else
          {
              try
              {
                  // The FileInfo constructor throws on an empty or malformed path without touching
                  // the disk, so this checks the chosen file name before anything is started. The
                  // object itself is discarded.
                  FileInfo fInfo = new FileInfo(m_strLiBatteryCellDataFile);
              }
              catch (Exception Exc)
              {
                  MessageBox.Show("File Info failure: " + Exc.Message, "File Info status", MessageBoxButtons.OK, MessageBoxIcon.Error);
                  return;
              }

              if (!m_bBatDataCollect)
              {
                  btnLiCellTempVoltageRecord.Text = "Stop Recording";

                  // The current BMS voltage limits are copied into the data file object on every
                  // start, so a recording uses the limits in force when it began.
                  batDataFile.MaximumCellVoltage = m_sBMSData.m_sLimits.m_dblMaxVoltage;
                  batDataFile.MinimumCellVoltage = m_sBMSData.m_sLimits.m_dblMinVoltage;

                  batDataFile.BatteryCellInfoFileName = m_strLiBatteryCellDataFile;


                  // Starting needs two steps: initialize the file, then open its stream. The flag
                  // is set and the collector timer started only when both succeed, so a failure
                  // leaves the form in the "not recording" state with the file picker still
                  // enabled.
                  if (!batDataFile.InitializeBatteryDataFileForWriting())
                      MessageBox.Show("Failure to initialize data file: " + batDataFile.GetErrorCode, "Initialization Status", MessageBoxButtons.OK, MessageBoxIcon.Error);
                  else
                  {
                      if (!batDataFile.OpenFileStream())
                          MessageBox.Show("Unable to reopen battery data file stream", "File Open Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                      else
                      {
                          m_bBatDataCollect = true;
                          tmrCellVoltagesDataCollector.Enabled = true;
                          tmrCellVoltagesDataCollector.Start();
                          // The data file cannot be changed while a recording is in progress.
                          btnLiSpecifyDataFile.Enabled = false;
                      }
                  }
              }
              else
              {
                  // The collector timer is stopped before the stream is closed, so it is not
                  // running when the file closes.
                  tmrCellVoltagesDataCollector.Stop();
                  m_bBatDataCollect = false;
                  btnLiCellTempVoltageRecord.Text = "Start Recording";
                  // After a stop the record button stays disabled until SetCellDataRecordButton
                  // validates the interval and file again and re-enables it.
                  btnLiCellTempVoltageRecord.Enabled = false;
                  if (!batDataFile.CloseFileStream())
                      MessageBox.Show("Unable to close battery data file stream", "File Open Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                  btnLiSpecifyDataFile.Enabled = true;

              }
          }
      }


      /// <summary>
      /// Disables the record button first and re-enables it only when the interval text is a whole
      /// number of seconds from 1 to 60, no plot sampling is running and a data file name is set.
      /// It returns true only in that last case. The timer interval is applied as soon as the
      /// number is in range, whether or not the button is then enabled.
      /// </summary>
      public bool SetCellDataRecordButton()
      {
          int val = 0;
          btnLiCellTempVoltageRecord.Enabled = false;

          if ((!(int.TryParse(tbBatCellDataSamplingInterval.Text, out val))) || (tbBatCellDataSamplingInterval.Text.Length == 0))
              return false;
          else
          {
              if ((val < 1) || (val > 60))
                  return false;
              else
              {
                  // Seconds are converted to the milliseconds used by the timer, for example "5"
                  // becomes 5000.
                  m_iBatCellDataSamplingInterval = val * 1000;

                  tmrCellVoltagesDataCollector.Enabled = false;           //--> stop timer first
                  tmrCellVoltagesDataCollector.Interval = m_iBatCellDataSamplingInterval;
                  // Setting Enabled to true restarts the timer with the new interval.
                  tmrCellVoltagesDataCollector.Enabled = true;

                  // A valid interval is not enough to enable the record button: it also needs no
                  // plot sampling underway and a chosen data file.
                  if ((this.bSampleData) || (m_strLiBatteryCellDataFile == string.Empty))
                      return false;
                  else
                  {
                      this.btnLiCellTempVoltageRecord.Enabled = true;
                      return true;
                  }
              }
          }
      }

      private void tbBatCellDataSamplingInterval_TextChanged(object sender, EventArgs e)
      {

          // The return value is ignored here, because the button state has already been set inside
          // the call.
          SetCellDataRecordButton();        //--> Basically called most of the work above

      }


      /// <summary>
      /// Each tick sends the motor controller stimulus frame, and every tenth tick also sends the
      /// charger frame. For example, ticks 1 to 9 send only the MC frame, and tick 10 sends both
      /// and resets the counter to 0.
      /// </summary>
      private void tmrMC_CHStimulus_Tick(object sender, EventArgs e)
      {
          TPCANStatus stsResult;

          m_iCHStimulusIntervalCnter++;

          if (m_iCHStimulusIntervalCnter >= 10)   //--> 10  Send CH stimulus msg every 100msec while 
          {
              m_iCHStimulusIntervalCnter = 0;

              // A send failure is only reported. The counter has already been reset, so the next
              // charger attempt comes ten ticks later.
              stsResult = stimulusCanMessages.SendCANMessage(m_pcanCHStimulusMsg, m_pcanDevHandle);

              if (stsResult != TPCANStatus.PCAN_ERROR_OK)
                  stimulusCanMessages.PostStatusErrorMessage(stsResult, "Charger Stimulus Messasge");
          }

          stsResult = stimulusCanMessages.SendCANMessage(m_pcanMCStimulusMsg, m_pcanDevHandle);


          if (stsResult != TPCANStatus.PCAN_ERROR_OK)
              stimulusCanMessages.PostStatusErrorMessage(stsResult, "Motor Controller Stimulus Message");

      }

      /// <summary>
      /// Toggles stimulus broadcasting. Starting builds both frames fresh and stores them in fields
      /// for the tick handler to send. Stopping only stops the timer and clears the flag, and the
      /// stored frames are kept.
      /// </summary>
      private void btnBMSChargerStimulous_Click(object sender, EventArgs e)
      {

          if (!m_bBroadcastingStimulusMsgs)
          {

              CANMessages CANMsgs = new CANMessages(this);
              btnBMSChargerStimulous.Text = "Stop BMS MC/CH Stimulus";

              m_pcanCHStimulusMsg = CANMsgs.GetCHFEE2StimulusMsg();
              m_pcanMCStimulusMsg = CANMsgs.GetMCFF05StimulusMsg();

              tmrMC_CHStimulus.Enabled = true;
              tmrMC_CHStimulus.Start();
              m_bBroadcastingStimulusMsgs = true;
          }
          else
          {
              btnBMSChargerStimulous.Text = "Start BMS MC/CH Stimulus";
              tmrMC_CHStimulus.Stop();
              m_bBroadcastingStimulusMsgs = false;
          }
      }

      /// <summary>
      /// Lets the user pick the tilt controller firmware file. On OK it stores the path, enables
      /// the program button, shows the path and persists the settings through SaveDataFile. On
      /// Cancel everything is left unchanged.
      /// </summary>
      private void btnVX1LiFWBrowse_Click(object sender, EventArgs e)
      {
          
          opnFileDlgFirmware.InitialDirectory = m_strWorkingDirectory;

          DialogResult ok = opnFileDlgFirmware.ShowDialog();

          if (ok == System.Windows.Forms.DialogResult.OK)
          {
              m_strICMFirmwareFileName = opnFileDlgFirmware.FileName;
              this.btnVX1LiTiltFWProgram.Enabled = true;
              tbVX1LiTiltControllerFWFile.Text = m_strICMFirmwareFileName;
              SaveDataFile();
          }
      }


      /// <summary>
      /// Programs the tilt controller. The steps run in this order: check the file name and that
      /// the file exists, load the Intel hex image, stop background processes, reset the progress
      /// bar, reset the CAN channel, and finally start the download thread with the target set. Any
      /// failed check returns before the thread is created.
      /// </summary>
      private void btnVX1LiFWProgram_Click(object sender, EventArgs e)
      {
          TPCANStatus stsResult = TPCANStatus.PCAN_ERROR_UNKNOWN;

          // A new image object is created on every click, replacing any previously loaded image.
          fdImage = new FirmwareDownloadImage(this);

          rtbGlobalStatusDisplay.Clear();
      

          if(m_strICMFirmwareFileName == null)
          {
              PostStatusOnSingleLine("ERROR - Invalid Hex File Name...Programming Aborted\n" );
              return;
          }

          FileInfo fInfoFW = new FileInfo(m_strICMFirmwareFileName);

          if(fInfoFW == null)
          {
              PostStatusOnSingleLine("ERROR - Unable to instantiate FileInfo object...Programming Aborted\n" );
              return;
          }
          else if(!fInfoFW.Exists)
          {
              PostStatusOnSingleLine("ERROR - Firmware File: [" + m_strICMFirmwareFileName  +"] doesn't exist...Programming Aborted\n" );
              return;
          }

          // If loading reports anything other than NO_ERRORS, the handler returns here without
          // posting a status line of its own, and no background process has been stopped yet.
          enFirmwareLoadErrorCodes stsFWLdError = fdImage.LoadIntelHexImage(m_strICMFirmwareFileName);

          if (stsFWLdError != enFirmwareLoadErrorCodes.NO_ERRORS) return;
  
          // Now, stop all timers.............these timers can cause some interference with the virgin mode data downloading
          this.StopBackgroundProcesses();

         
          // The progress bar is reset to a 0 to 100 range before the download begins.
          BatteryChargerProgramPB.Minimum = 0;
          BatteryChargerProgramPB.Maximum = 100;
          BatteryChargerProgramPB.Value = 0;


          //------ Attempt to reset the USB CAN intereface if it is already open ---------------
          stsResult = PCANBasic.Reset(m_pcanDevHandle);

          // A reset failure aborts before the thread is created, but the background processes
          // stopped above stay stopped.
          if (stsResult != TPCANStatus.PCAN_ERROR_OK)
          {
              CANMessages CANMsgs = new CANMessages(this);
              CANMsgs.PostStatusErrorMessage(stsResult, "Error Resetting CAN Bus");
              return;
          }

          // A new thread object is made for each download, because a .NET Thread can only be
          // started once.
          m_threadFWDldDelegate = new ThreadStart(SelrovelFirmwareDownloadThreadFunc);
          m_threadFirmwareDownload = new Thread(m_threadFWDldDelegate);

          try
          {
              // The target field is set before Start so that it is already in place when the
              // shared thread function runs.
              fwdnldTarget = FirmwareDownloadTarget.FW_DNLD_VX1LI_ICM;					        //--> set upthe download target
              m_threadFirmwareDownload.Start();
              // The bike model radios are disabled only if Start did not throw. After an exception
              // the catch blocks report it and the radios stay as they were.
              SetEnableBikeModelSelectionRadios(false);
          }
          catch (System.Threading.ThreadStateException ex)
          {
              MessageBox.Show(ex.Message, "VX1Li Tilt Controller Firmware Download Error: Thread State Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
          }
          catch (System.OutOfMemoryException ex)
          {
              MessageBox.Show(ex.Message, "VX1Li Tilt Controller Firmware Download Error: VX1Li Tilt Controller Firmware Download Error: Out of Memory Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
          }
          catch (System.Exception ex)
          {
              MessageBox.Show(ex.Message, "VX1Li Tilt Controller Firmware Download Error: General Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
          }
      }

      private void btnClearGlobalStatusDisplay_Click(object sender, EventArgs e)
      {
          rtbGlobalStatusDisplay.Clear();
      }


      /// <summary>
      /// Lets the user pick the motor controller firmware file. It follows the same pattern as the
      /// tilt controller browse: store the path, show it, enable programming and save the settings.
      /// </summary>
      private void btnVX1LiMCFWDownload_Click(object sender, EventArgs e)
      {
          opnFileDlgFirmware.InitialDirectory = m_strWorkingDirectory;

          DialogResult ok = opnFileDlgFirmware.ShowDialog();

          if (ok == System.Windows.Forms.DialogResult.OK)
          {
              tbVX1LiMCFirmWareFile.Text = opnFileDlgFirmware.FileName;
              m_strVX1LiMCFirmwareFileName = opnFileDlgFirmware.FileName;
              btnVX1LiMCFirmwareFileProg.Enabled = true;
              SaveDataFile();
          }
      }

      /// <summary>
      /// Programs the motor controller. Unlike the tilt controller handler, it loads no hex image
      /// here: after the file checks it goes straight to stopping background work, resetting the
      /// CAN channel and starting the thread with the motor controller target.
      /// </summary>
      private void btnVX1LiMCFirmwareFileProg_Click(object sender, EventArgs e)
      {
          TPCANStatus stsResult = TPCANStatus.PCAN_ERROR_UNKNOWN;
          

          fdImage = new FirmwareDownloadImage(this);

          rtbGlobalStatusDisplay.Clear();

          if (m_strVX1LiMCFirmwareFileName == null)
          {
              PostStatusOnSingleLine("ERROR - Invalid Hex File Name...Programming Aborted\n");
              return;
          }

          FileInfo fInfoFW = new FileInfo(m_strVX1LiMCFirmwareFileName);

          if (fInfoFW == null)
          {
              PostStatusOnSingleLine("ERROR - Unable to instantiate FileInfo object...Programming Aborted\n");
              return;
          }
          else if (!fInfoFW.Exists)
          {
              PostStatusOnSingleLine("ERROR - Firmware File: [" + m_strVX1LiMCFirmwareFileName + "] doesn't exist...Programming Aborted\n");
              return;
          }

          // Now, stop all timers.............these timers can cause some interference with the virgin mode data downloading
          this.StopBackgroundProcesses();


          BatteryChargerProgramPB.Minimum = 0;
          BatteryChargerProgramPB.Maximum = 100;
          BatteryChargerProgramPB.Value = 0;


          //------ Attempt to reset the USB CAN intereface if it is already open ---------------

          stsResult = PCANBasic.Reset(m_pcanDevHandle);

          if (stsResult != TPCANStatus.PCAN_ERROR_OK)
          {
              CANMessages CANMsgs = new CANMessages(this);
              CANMsgs.PostStatusErrorMessage(stsResult, "Error Resetting CAN Bus");
              return;
          }

          m_threadFWDldDelegate = new ThreadStart(SelrovelFirmwareDownloadThreadFunc);
          m_threadFirmwareDownload = new Thread(m_threadFWDldDelegate);

          try
          {
              fwdnldTarget = FirmwareDownloadTarget.FW_DNLD_VX1LIMOTORCONTROLLER;					//--> set upthe download target 
              m_threadFirmwareDownload.Start();
              // As in the tilt controller path, the model radios are disabled only after the
              // thread has started successfully.
              SetEnableBikeModelSelectionRadios(false);
          }
          catch (System.Threading.ThreadStateException ex)
          {
              MessageBox.Show(ex.Message, "Thread State Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
          }
          catch (System.OutOfMemoryException ex)
          {
              MessageBox.Show(ex.Message, "Out of Memory Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
          }
          catch (System.Exception ex)
          {
              MessageBox.Show(ex.Message, "General Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
          }
      }

      private void tabControlMaster_SelectedIndexChanged(object sender, EventArgs e)
      {
      }


      /// <summary>
      /// Starts a tilt controller (ICM) download without any file-name or image checks. Errors are
      /// written to the status display as well as shown in a message box, and the bike model radios
      /// are not disabled.
      /// </summary>
      private void btnVX1LiICMFirmwareFileProgram_Click(object sender, EventArgs e)
      {
          TPCANStatus stsResult = TPCANStatus.PCAN_ERROR_UNKNOWN;

          rtbGlobalStatusDisplay.Clear();

          // Now, stop all timers.............these timers can 
          // cause some interference with the virgin mode 
          // data downloading
          this.StopBackgroundProcesses();

          BatteryChargerProgramPB.Minimum = 0;
          BatteryChargerProgramPB.Maximum = 100;
          BatteryChargerProgramPB.Value = 0;

          stsResult = PCANBasic.Reset(m_pcanDevHandle);

          if (stsResult != TPCANStatus.PCAN_ERROR_OK)
          {
              CANMessages CANMsgs = new CANMessages(this);
              CANMsgs.PostStatusErrorMessage(stsResult, "Error Resetting CAN Bus");
              return;
          }

          m_threadFWDldDelegate = new ThreadStart(SelrovelFirmwareDownloadThreadFunc);
          m_threadFirmwareDownload = new Thread(m_threadFWDldDelegate);

          try
          {
              // The target is set before Start, as in the other download handlers.
              fwdnldTarget = FirmwareDownloadTarget.FW_DNLD_VX1LI_ICM;					// set the download target
              m_threadFirmwareDownload.Start();
          }
          catch (System.Threading.ThreadStateException ex)
          {
              rtbGlobalStatusDisplay.AppendText("VX1Li ICM Firmware download error:Thread State Exception: " + ex.Message + "\n");
              MessageBox.Show(ex.Message, "VX1Li ICM Firmware download error: Thread State Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
          }
          catch (System.OutOfMemoryException ex)
          {
              rtbGlobalStatusDisplay.AppendText("VX1Li ICM Firmware download error: Out of Memory Exception: " + ex.Message + "\n");
              MessageBox.Show(ex.Message, "VX1Li ICM Firmware download error: Out of Memory Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
          }
          catch (System.Exception ex)
          {
              rtbGlobalStatusDisplay.AppendText("VX1Li ICM Firmware download error: General Exception: " + ex.Message + "\n");
              MessageBox.Show(ex.Message, "VX1Li ICM Firmware download error: General Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
          }
      }




      //-------------------------------------------------- BEGIN: Reconfigurable PGNs -----------------------------------


      //------------------------------------- Logic for Write Protocols -------------------------------



      private void btnNewConfigCmd_Click(object sender, EventArgs e)
      {
          // The new group's default label uses the count taken before it is created, so with 3
          // existing groups the new one is labelled "DefaultLabel3".
          int iNumControlGroups = guiMan.NumCtrls;                                      //--> Count the number of groups so far
          
          guiMan.MakeNewCtrlGroup("DefaultLabel" + iNumControlGroups.ToString());           //--> Create a new default Group for BMS Controller
          
          guiMan.RefreshControls();						// then call the refresh controls
          
          // Passing an empty file name to the export call rewrites the command set right after
          // each change.
          guiMan.ExportCmdCtrlSetToXMLFile(string.Empty);        //--> Force a file update
          
      }       


      
      

      /// <summary>
      /// Refreshes the command controls and rewrites the XML, so the saved set matches what the
      /// form shows after a delete.
      /// </summary>
      private void btnDeleteConfigCmd_Click(object sender, System.EventArgs e)
      {
          guiMan.RefreshControls();						// then call the refresh controls
          
          guiMan.ExportCmdCtrlSetToXMLFile(string.Empty);        //--> Force a file update
      }


      private void btnUsrCmdModify_Click(object sender, System.EventArgs e)
      {
      }

      private void btnUserCmdDeleteAll_Click(object sender, System.EventArgs e)
      {
          // Selecting every group before the refresh is what sets this handler apart from the
          // single delete handler, which refreshes only.
          guiMan.SelectAllControlGroups();
          guiMan.RefreshControls();						// then call the refresh controls
          guiMan.ExportCmdCtrlSetToXMLFile(string.Empty);        //--> Force a file update
     }




      /// <summary>
      /// Shows the read-PGN edit dialog for one group. It fills the dialog from the stored data,
      /// runs it modally and, on OK, parses the edited text back into the group's data, label and
      /// units before rewriting the XML. The group index is kept in m_iCurrentGroupIndex while the
      /// dialog is open.
      /// </summary>
      public void UpdateUserReadConfigurationEditCtrls(int iGrpIndex)
      {
          ReadPGNEditForm ctrlEdit = new ReadPGNEditForm();

          m_iCurrentGroupIndex = iGrpIndex;

          DialogResult dlgRes;

          UserConfigReadData readData = guiReadMan.GetReadConfigData(iGrpIndex);

          if (readData != null)
          {
              // The PGN is shown as hex padded to six digits, for example 0xFEF1 becomes "00FEF1".
              // It is parsed back as hex on OK.
              ctrlEdit.PGN = readData.PGN.ToString("X").PadLeft(6, '0');
              ctrlEdit.ScaleFactor = readData.ScaleFactor.ToString();
              ctrlEdit.Offset = readData.Offset.ToString();
              // The bit range is shown as "lower:upper", for example "8:15". The same form is
              // split on ':' when the dialog closes.
              ctrlEdit.BitRange = readData.LowerBitBoundary.ToString() + ":" + readData.UpperBitBoundary.ToString();
              ctrlEdit.Units = readData.Units;

              UserConfigCheckBox ucCbx = guiReadMan.GetCheckbox(iGrpIndex);

              string strLabel = ucCbx.Text;

              if (strLabel != string.Empty)
              {
                  ctrlEdit.Label = strLabel;
              }

              SingleBikePGNChart selected_chart = pgn_man.SelectedChart;


              // A lookup result of 5000 marks the label as not part of the current PGN chart. Any
              // other value marks it as part of it.
              if (selected_chart.GetNewHashIdentifierByLabel(strLabel) == 5000)
                   ctrlEdit.PartOfCurrentPGN = false;
              else
                  ctrlEdit.PartOfCurrentPGN = true;


              ctrlEdit.UpdateControls();

              dlgRes = ctrlEdit.ShowDialog();

              if (dlgRes == DialogResult.OK)
              {

                  UserConfigReadData readDataNew = guiReadMan.GetReadConfigData(m_iCurrentGroupIndex);

                  if (readDataNew != null)
                  {

                      // These parses throw on text that is not valid hex or a valid number, and
                      // nothing in this method catches the exception.
                      readDataNew.PGN = uint.Parse(ctrlEdit.PGN, System.Globalization.NumberStyles.HexNumber);
                      readDataNew.ScaleFactor = double.Parse(ctrlEdit.ScaleFactor);
                      readDataNew.Offset = double.Parse(ctrlEdit.Offset);
                      readDataNew.Units = ctrlEdit.Units;


                      char[] seps = { ':' };

                      string[] bitRange = ctrlEdit.BitRange.Split(seps);

                      // The range must split into exactly two parts. Otherwise the method returns
                      // after a message, with the PGN, scale, offset and units already written
                      // back but the bit bounds, mask, label and XML left unchanged.
                      if (bitRange.Length != 2)
                      {
                          MessageBox.Show("Parsing Error of BitRange: " + bitRange.Length.ToString() + " arguments found");
                          return;
                      }

                      readDataNew.LowerBitBoundary = byte.Parse(bitRange[0]);
                      readDataNew.UpperBitBoundary = byte.Parse(bitRange[1]);

                      // The mask is rebuilt after both bounds are set, so it follows the new
                      // range.
                      readDataNew.MakeBitMask();

                      UserConfigCheckBox ucCbx1 = guiReadMan.GetCheckbox(m_iCurrentGroupIndex);

                      if (ucCbx1 != null)
                      {
                          ucCbx1.Text = ctrlEdit.Label;
                      }

                      UserConfigLabel ctrlEditLbl = guiReadMan.GetUnitsLabel(m_iCurrentGroupIndex);

                      if (ctrlEditLbl != null)
                      {
                          ctrlEditLbl.Text = ctrlEdit.Units;
                      }

                      // The XML is rewritten only after the data, checkbox label and units label
                      // have all been updated.
                      guiReadMan.ExportReadCtrlSetToXMLFile(string.Empty);
                  }
                  else
                  {
                      MessageBox.Show("No object found");
                  }

              }
          }
      }







      /// <summary>
      /// Shows the command-PGN edit dialog for one group. The fields the dialog does not edit are
      /// stashed in form fields beforehand and copied back onto the group data on OK, so they
      /// survive the edit unchanged.
      /// </summary>
      public void UpdateUserConfigurationEditCtrl(int iGrpIndex)
      {
          CmdPGNEditForm ctrlEdit = new CmdPGNEditForm();

          m_iCurrentGroupIndex = iGrpIndex;

          DialogResult dlgRes;

          UserConfigMessageData ucMsgData = guiMan.GetMessageData(iGrpIndex);

          if (ucMsgData != null)
          {
 
              //------------------ Save these values because the edit form doesn't store/use them -------
              m_ui64CurrentHexValue = ucMsgData.HexValue;
              m_bCurrentStartByte = ucMsgData.StartByte;
              m_bCurrentDirectionByte = ucMsgData.ByteDirection;
              m_bCurrentSize = ucMsgData.HexValueSize;
              m_dblCurrentDecimaalValue = ucMsgData.DecimalValue;
              m_dblCurrentOffset = ucMsgData.Offset;
              m_dblCurrentScaleFactor = ucMsgData.ScaleFactor;

              //------------------ Save these values because the edit form doesn't store/use them -------

              UserConfigCheckBox ucCbx = guiMan.GetCheckbox(iGrpIndex);

              string       strLabel = ucCbx.Text;

              if (strLabel != string.Empty)
              {
              }

              // The PGN and data bytes are shown as unpadded hex, for example 0x0A appears as "A".
              // Dialog fields DB0 to DB7 map to DataByte1 to DataByte8.
              ctrlEdit.PGN = ucMsgData.PGN.ToString("X");
              ctrlEdit.Label = strLabel;

              ctrlEdit.DB0 = ucMsgData.DataByte1.ToString("X");
              ctrlEdit.DB1 = ucMsgData.DataByte2.ToString("X");
              ctrlEdit.DB2 = ucMsgData.DataByte3.ToString("X");
              ctrlEdit.DB3 = ucMsgData.DataByte4.ToString("X");
              ctrlEdit.DB4 = ucMsgData.DataByte5.ToString("X");
              ctrlEdit.DB5 = ucMsgData.DataByte6.ToString("X");
              ctrlEdit.DB6 = ucMsgData.DataByte7.ToString("X");
              ctrlEdit.DB7 = ucMsgData.DataByte8.ToString("X");

              ctrlEdit.UpdateControls();

              dlgRes = ctrlEdit.ShowDialog();

              if (dlgRes == DialogResult.OK)
              {

                  UserConfigMessageData ucMsgDataNew = guiMan.GetMessageData(m_iCurrentGroupIndex);
                
                
                  if (ucMsgDataNew != null)
                  {

                      // byte.Parse with HexNumber throws on empty text or on values above FF, and
                      // the exception is not caught here.
                      ucMsgDataNew.DataByte1 = byte.Parse(ctrlEdit.DB0, System.Globalization.NumberStyles.HexNumber);
                      ucMsgDataNew.DataByte2 = byte.Parse(ctrlEdit.DB1, System.Globalization.NumberStyles.HexNumber);
                      ucMsgDataNew.DataByte3 = byte.Parse(ctrlEdit.DB2, System.Globalization.NumberStyles.HexNumber);
                      ucMsgDataNew.DataByte4 = byte.Parse(ctrlEdit.DB3, System.Globalization.NumberStyles.HexNumber);
                      ucMsgDataNew.DataByte5 = byte.Parse(ctrlEdit.DB4, System.Globalization.NumberStyles.HexNumber);
                      ucMsgDataNew.DataByte6 = byte.Parse(ctrlEdit.DB5, System.Globalization.NumberStyles.HexNumber);
                      ucMsgDataNew.DataByte7 = byte.Parse(ctrlEdit.DB6, System.Globalization.NumberStyles.HexNumber);
                      ucMsgDataNew.DataByte8 = byte.Parse(ctrlEdit.DB7, System.Globalization.NumberStyles.HexNumber);

                      // The PGN is stored as whatever hex value was entered. SendMessage uses it
                      // directly as the CAN identifier.
                      ucMsgDataNew.PGN = uint.Parse(ctrlEdit.PGN, System.Globalization.NumberStyles.HexNumber);

                      //------------------ Save these values because the edit form doesn't store/use them -------
                      ucMsgDataNew.HexValue = m_ui64CurrentHexValue;
                      ucMsgDataNew.StartByte = m_bCurrentStartByte;
                      ucMsgDataNew.ByteDirection = m_bCurrentDirectionByte;
                      ucMsgDataNew.HexValueSize = m_bCurrentSize;
                      ucMsgDataNew.ScaleFactor = m_dblCurrentScaleFactor;
                      ucMsgDataNew.Offset = m_dblCurrentOffset;
                      ucMsgDataNew.DecimalValue = m_dblCurrentDecimaalValue;

                      UserConfigCheckBox ucCbx1 = guiMan.GetCheckbox(m_iCurrentGroupIndex);

                      if (ucCbx1 != null)
                      {
                          ucCbx1.Text = ctrlEdit.Label;
                      }

                      // The XML is rewritten only after the group's data and label have been
                      // updated.
                      guiMan.ExportCmdCtrlSetToXMLFile(string.Empty);        //--> Force a file update
                  }
                  else
                  {
                      MessageBox.Show("No object found");
                  }

              }
          }
          else
          {
              MessageBox.Show("No object found");
          }
      }






      /// <summary>
      /// Sends one user-defined command group as a single extended CAN frame. The stored PGN is
      /// used unchanged as the 29-bit identifier, and DataByte1 to DataByte8 fill DATA[0] to
      /// DATA[7]. A missing group shows a message box and sends nothing.
      /// </summary>
      public void SendMessage(int iGrpIndex)
      {

          UserConfigMessageData ucMsgData = guiMan.GetMessageData(iGrpIndex);

          if (ucMsgData != null)
          {
              TPCANMsg CANMsg = new TPCANMsg();

              CANMsg.DATA = new byte[8];

              CANMsg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;
              CANMsg.LEN = 8;           //--> Always 8 bytes

              CANMsg.ID = ucMsgData.PGN;


              //----------------- Then set the data bytes------------------------
              CANMsg.DATA[0] = ucMsgData.DataByte1;
              CANMsg.DATA[1] = ucMsgData.DataByte2;
              CANMsg.DATA[2] = ucMsgData.DataByte3;
              CANMsg.DATA[3] = ucMsgData.DataByte4;
              CANMsg.DATA[4] = ucMsgData.DataByte5;
              CANMsg.DATA[5] = ucMsgData.DataByte6;
              CANMsg.DATA[6] = ucMsgData.DataByte7;
              CANMsg.DATA[7] = ucMsgData.DataByte8;


              TPCANStatus stsResult;


              bool bDirectUseMCCANCmd = false;

              CANMessages CANMsgs = new CANMessages(this);

              // A send failure is reported through the status helper and is not retried.
              stsResult = CANMsgs.SendCANMessage(CANMsg, m_pcanDevHandle);


              if (stsResult != TPCANStatus.PCAN_ERROR_OK)
                  CANMsgs.PostStatusErrorMessage(stsResult, "Sending User Cmd Message");

          }
          else
          {
              MessageBox.Show("No Message Data Object Found");
          }
      }


      //---- handle user cmd message selection by user clicking data byte tb's ---------------

      private void tbUserCmdDataByte1_Click(object sender, EventArgs e)
      {

          // The selected data byte is numbered from 1, matching DataByte1 to DataByte8.
          m_iDataByteSelected = 1;
      }

      private void tbUserCmdDataByte2_Click(object sender, EventArgs e)
      {
          m_iDataByteSelected = 2;
      }

      private void tbUserCmdDataByte3_Click(object sender, EventArgs e)
      {
          m_iDataByteSelected = 3;
      }

      private void tbUserCmdDataByte4_Click(object sender, EventArgs e)
      {
          m_iDataByteSelected = 4;
      }

      private void tbUserCmdDataByte5_Click(object sender, EventArgs e)
      {
          m_iDataByteSelected = 5;
      }

      private void tbUserCmdDataByte6_Click(object sender, EventArgs e)
      {
          m_iDataByteSelected = 6;

      }

      private void tbUserCmdDataByte7_Click(object sender, EventArgs e)
      {
          m_iDataByteSelected = 7;
      }

      private void tbUserCmdDataByte8_Click(object sender, EventArgs e)
      {
          m_iDataByteSelected = 8;
      }

      //------------ End: Handling user cmd message-------


      private void btnUserReadConfigNew_Click(object sender, EventArgs e)
      {
          // The new read group's label uses the count taken before it is created, as in the
          // command group handler.
          int iNumControlGroups = guiReadMan.NumCtrls;                        //--> Count the number of groups so far

          guiReadMan.MakeNewCtrlGroup("DefaultLabel" + iNumControlGroups.ToString());     //--> Create a new default Group for BMS Controller

          guiReadMan.RefreshControls();                      // then call the refresh controls

          guiReadMan.ExportReadCtrlSetToXMLFile(string.Empty);             //--> Force a file update....need to do this here only once otherwise the advantage in update on-the fly is lost
      }

      private void btnUserReadConfigDelete_Click(object sender, EventArgs e)
      {
          // Refreshes the read controls and rewrites the read XML so the saved set matches the
          // form.
          guiReadMan.RefreshControls();						// then call the refresh controls

          guiReadMan.ExportReadCtrlSetToXMLFile(string.Empty);             //--> Force a file update
      }

      private void btnUserReadConfigDeleteAll_Click(object sender, EventArgs e)
      {

          // Every read group is selected before the refresh, which is what sets this apart from
          // the single delete handler.
          guiReadMan.SelectAllControlGroups();
          guiReadMan.RefreshControls();						// then call the refresh controls
          guiReadMan.ExportReadCtrlSetToXMLFile(string.Empty);              //--> Force a file update
      }


      /// <summary>
      /// Removes the last character of the given text and puts it into the box, with the caret at
      /// the end so typing continues there. An empty string leaves the box untouched. Setting Text
      /// raises TextChanged again, so a validator that calls this runs again on the shorter text
      /// and keeps trimming until the text is valid or empty.
      /// </summary>
      private void TruncateCtrlText(TextBox tb, string str)
      {
          if (str != System.String.Empty)
          {
              // For example, "1G" becomes "1".
              string strTrunc = str.Substring(0, str.Length - 1);
              tb.Text = strTrunc;
              tb.SelectionStart = tb.Text.Length;
              tb.ScrollToCaret();
              tb.Update();
          }
      }
      

      //--------------------------- A single entry validation primitive, with the entry size as input

      private void ProcessTextBox(TextBox tb, int ilen)
      {
          // Checks a hex entry whose width is given in digits: 2 for a byte, 4 for a 16-bit value,
          // 8 for a 32-bit value. Text that does not parse, or is longer than the width, loses its
          // last character. A width of 3 or any other value is left unchecked.
          bool bResult = false;
          
          byte bTemp = (byte)0;
          ushort usTemp = (ushort)0;
          uint uiTemp = (uint)0;

          // The truncation works on the trimmed text, so surrounding whitespace is also dropped
          // whenever a character is removed.
          string strTemp = tb.Text.Trim();        //--> Trim any extraneous \n etc.

          switch (ilen)
          {
              // For example, "1F" is kept, while "1FG" fails the parse and becomes "1F".
              case 2:
                      //---------Attempt to validate a hex value for a single bytebeing entered into a textbox.
                      if ((byte.TryParse(strTemp, NumberStyles.HexNumber, null, out bTemp)) && (strTemp.Length <= 2))
                      {
                          if (ilen > 2) TruncateCtrlText(tb, strTemp);
                      }
                      else TruncateCtrlText(tb, strTemp);
                      
                      break;

                  case 4:
                      if ((ushort.TryParse(strTemp, NumberStyles.HexNumber, null, out usTemp)) && (strTemp.Length <= 4))
                      {
                          if (ilen > 4) TruncateCtrlText(tb, strTemp);
                      }
                      else TruncateCtrlText(tb, strTemp);
                      
                      break;

                  case 8:
                      if ((uint.TryParse(strTemp, NumberStyles.HexNumber, null, out uiTemp)) && (strTemp.Length <= 8))
                      {
                          if (ilen > 8) TruncateCtrlText(tb, strTemp);
                      }
                      else TruncateCtrlText(tb, strTemp);
                      
                      break;

                  case 3:
                      break;
          }
      }




      //--------------------------------- A Dynamic message checker to make sure one's conventional PGN list is updated

      private bool SearchDynamicMsgs(TPCANMsg msg)
      {
          
          // Only the low 24 bits of the identifier are kept. For example, 0x18FEF1F9 becomes
          // 0x00FEF1F9.
          uint ui32PGN = ((uint)msg.ID) & 0x00FFFFFF;		//--> Mask SA, to get full PGN

          // The read groups are updated from the masked value together with the frame's data
          // bytes. The method returns true in every case.
          guiReadMan.SetGroupByPGNAndSourceAddress(ui32PGN, msg.DATA);

          return true;
      }
      




      






      //------------------ Startup Time Range Validation Primitives --------------------------------

      private void tbSetMonth_TextChanged(object sender, EventArgs e)
      {

          // A month is accepted only from 1 to 12. For example, "13" parses but is out of range
          // and is trimmed to "1", and the next TextChanged event accepts it. Text that does not
          // parse as a byte, such as "1a" or "300", is also trimmed.
          byte bTemp = 0;
          string strTemp = tbSetMonth.Text.Trim(); 

          try
          {
              bool bResult = byte.TryParse(strTemp, out bTemp);
              
              if (bResult)
              {
                  if ((bTemp < 1) || (bTemp > 12))
                      TruncateCtrlText(tbSetMonth, strTemp);
              }
              else
                  TruncateCtrlText(tbSetMonth, strTemp);
          }

          catch (Exception e1)
          {
              string str = e1.Message;
          }
      }



      private void tbSetDay_TextChanged(object sender, EventArgs e)
      {

          // A day is accepted from 1 to 31. The month is not checked, so 31 is accepted for any
          // month.
          byte bTemp = 0;
          string strTemp = tbSetDay.Text.Trim();

          try
          {
              bool bResult = byte.TryParse(strTemp, out bTemp);

              if (bResult)
              {
                  if ((bTemp < 1) || (bTemp > 31))
                      TruncateCtrlText(tbSetDay, strTemp);
              }
              else
                  TruncateCtrlText(tbSetDay, strTemp);
          }
          catch (Exception e1)
          {
              string str = e1.Message;
          }
      }


      private void tbSetYear_TextChanged(object sender, EventArgs e)
      {

          // The year is a two-digit value from 0 to 99. Larger numbers that fit in a byte are
          // trimmed, for example "100" becomes "10".
          byte bTemp = 0;
          string strTemp = tbSetYear.Text.Trim();

          try
          {
              bool bResult = byte.TryParse(strTemp, out bTemp);

              if (bResult)
              {
                  if (bTemp > 99)
                      TruncateCtrlText(tbSetYear, strTemp);
              }
              else
                  TruncateCtrlText(tbSetYear, strTemp);
          }
          catch (Exception e1)
          {
              string str = e1.Message;
          }
      }


      private void tbSetHour_TextChanged(object sender, EventArgs e)
      {

          // An hour is accepted from 0 to 23. For example, "24" is trimmed to "2".
          byte bTemp = 0;
          string strTemp = tbSetHour.Text.Trim();

          try
          {
              bool bResult = byte.TryParse(strTemp, out bTemp);

              if (bResult)
              {
                  if (bTemp > 23)
                      TruncateCtrlText(tbSetHour, strTemp);
              }
              else
                  TruncateCtrlText(tbSetHour, strTemp);
          }
          catch (Exception e1)
          {
              string str = e1.Message;
          }
      }

      private void tbSetMinute_TextChanged(object sender, EventArgs e)
      {

          byte bTemp = 0;
          // A minute is accepted from 0 to 59. For example, "60" is trimmed to "6".
          string strTemp = tbSetMinute.Text.Trim();

          try
          {
              bool bResult = byte.TryParse(strTemp, out bTemp);

              if (bResult)
              {
                  if (bTemp > 59)
                      TruncateCtrlText(tbSetMinute, strTemp);
              }
              else
                  TruncateCtrlText(tbSetMinute, strTemp);
          }
          catch (Exception e1)
          {
              string str = e1.Message;
          }
      }



      //-------------------------- Set System Time and date ---------
      private void btnSetDateTime_Click(object sender, EventArgs e)
      {
          // Sends the entered date and time as one extended 8-byte CAN frame with a fixed
          // identifier. This handler only checks that each field parses as a byte; the TextChanged
          // validators are what keep the values in range.
          TPCANMsg CANMsg = new TPCANMsg();

          CANMsg.DATA = new byte[8];

          CANMsg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;
          CANMsg.LEN = 8;           //--> Always 8 bytes

          CANMsg.ID = 0x00FEEBF9;		//--> Set The Source address of the Command Module


          //----------------- Then set the data bytes------------------------
          byte hour, minute, year, month, day;
          // If any field is empty or not a byte, a message box is shown and nothing is sent.
          if (!byte.TryParse(tbSetHour.Text, out hour) || !byte.TryParse(tbSetMinute.Text, out minute) || !byte.TryParse(tbSetYear.Text, out year) ||
              !byte.TryParse(tbSetMonth.Text, out month) || !byte.TryParse(tbSetDay.Text, out day))
          {
              MessageBox.Show("Please enter the hour, minute, year, month and day", "Set Date/Time", MessageBoxButtons.OK, MessageBoxIcon.Error);
              return;
          }
          // The byte layout is hour, minute, 0, year, month, day, 0, and then the constant 0xAA in
          // the last byte.
          CANMsg.DATA[0] = hour;
          CANMsg.DATA[1] = minute;
          CANMsg.DATA[2] = (byte)(0);
          CANMsg.DATA[3] = year;
          CANMsg.DATA[4] = month;
          CANMsg.DATA[5] = day;
          CANMsg.DATA[6] = (byte)(0);
          CANMsg.DATA[7] = (byte)(0xAA);


          TPCANStatus stsResult;


          bool bDirectUseMCCANCmd = false;

          CANMessages CANMsgs = new CANMessages(this);

          stsResult = CANMsgs.SendCANMessage(CANMsg, m_pcanDevHandle);


          // A send failure is only reported through the status helper.
          if (stsResult != TPCANStatus.PCAN_ERROR_OK)
              CANMsgs.PostStatusErrorMessage(stsResult, "Sending Set Date:Time Command");
      }
      







      /// <summary>
      /// Lets the user pick the battery charger firmware file. On OK it stores the path, enables
      /// the charger program button, shows the path and saves the settings.
      /// </summary>
      private void btnLiBatteryChargerBrowse_Click(object sender, EventArgs e)
      {

          opnFileDlgFirmware.InitialDirectory = m_strWorkingDirectory;

          DialogResult ok = opnFileDlgFirmware.ShowDialog();

          if (ok == System.Windows.Forms.DialogResult.OK)
          {
              m_strVX1LiChargerFirmwareFileName = opnFileDlgFirmware.FileName;
              this.btnLiBatteryChargerProg.Enabled = true;
              tbLiBatteryChargerHexFile.Text = m_strVX1LiChargerFirmwareFileName;
              SaveDataFile();
          }
      }

      /// <summary>
      /// Stores and saves the instrument cluster firmware path on OK. Unlike the other browse
      /// handlers, it enables no button and shows no path.
      /// </summary>
      private void btnLiInstrumentClusterBrowse_Click(object sender, EventArgs e)
      {
          opnFileDlgFirmware.InitialDirectory = m_strWorkingDirectory;

          DialogResult ok = opnFileDlgFirmware.ShowDialog();

          if (ok == System.Windows.Forms.DialogResult.OK)
          {
              m_strVX1LiICFirmwareFileName = opnFileDlgFirmware.FileName;
              SaveDataFile();
          }
      }


      private void btnLiInstrumentClusterProg_Click(object sender, EventArgs e)
      {

      }




      //-------------------------------------------------- END: Reconfigurable PGNs -----------------------------------
  }












}
