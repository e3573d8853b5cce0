using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;
using System.Threading;
using System.IO.Ports;
using ZedGraph;

namespace SelveTec
{
    /// <summary>
    /// This is GUI class for the Selrovel Diagnostics Application.
    /// It contains the event handlers for actions on this form's user interface.
    /// </summary>
    public partial class SelrovelMainForm : Form
    {
        #region Delegates used for graphic user interface threads


        public delegate void UpdateDisplay(); //Delegate to dashboard display

        #endregion

        #region Diagnostic program variables

        public String m_strChargerFirmwareFileName = "DefaultChargerName.hex";
        public String m_strMotorControllerFirmwareFileName = "DefaultMCName.hex";
        public String m_strICMFirmwareFileName = "DefaultICMName.hex";
        public String m_strICFirmwareFileName = "DefaultICName.hex";
        public String m_strTiltFirmwareFileName = "DefaultTiltName.hex";

        public String m_strVX1LiMCFirmwareFileName = "DefaultLiMCName.hex";
        public String m_strVX1LiChargerFirmwareFileName = "DefaultLiChargerName.hex";
        public String m_strVX1LiICFirmwareFileName = "DefaultLiICName.hex";
        public String m_strVX1LiBMSFirmwareFileName = "DefaultLiBMSName.hex";
        public String m_strVX2ICMFirmwareFileName = "DefaultVX2ICMName.hex";
        public String m_strVX2MCFirmwareFileName = "DefaultVX2MCName.hex";
        public String m_strVX2MCDCFFirmwareFilename = "DefaultVX2DCFName.dcf";

        public String m_strVX3LiChargerFirmwareFileName = "DefaultVX3LiChargerName.hex";
        public String m_strVX3LiMCFirmwareFileName = "DefaultVX3LiMCName.hex";
        public String m_strVX3LiTiltFirmwareFileName = "DefaultVX3LiTiltName.hex";
        public String m_strVX3LiICFirmwareFileName = "DefaultVX3LiICName.hex";
        public String m_strVX3LiBMSFirmwareFileName = "DefaultVX3LiBMSName.hex";

        public String[] m_strChargerTerminationReasonCC = { " CC Time Limit", "CC amp Hour Limit" };
        public String[] m_strChargerTerminationReasonCV = { " CV Time Limit", "CV amp Hour Limit", "CV Bus Voltage" };
        public String[] m_strChargerTerminationReasonEQ = { " EQ Time Limit", "EQ amp Hour Limit","Cell Volt > 3.85"};
        public String[] m_strChargerTerminationReasonOther = { " No Output", "Low Bus Voltage", "Unplugged from CC", "Unplugged from CV", "Unplugged from EQ", "No BMS" };
        public String m_strLiTiltFirmwareFileName = "DefaultLiTiltName.hex";

        public FirmwareDownloadTarget fwdnldTarget = FirmwareDownloadTarget.FW_DNLD_VX1NICHARGER;
        
        public String m_strMasterDataFile = null;
        
        public String tempFileName = null;
        
        private int CanMessageCounts = 0;
        public bool IsCanActive = false;
        public bool CanNotActive = true;
        public bool CANReadThreadSemaphore = false;
        private bool FuelGaugeTestEnable = false;
        public bool FuelGaugeSemaphore = false;
        /// <summary>
        /// -99 means no charger command index has been chosen.
        /// </summary>
        public int iChargerCmdIndex = -99;

        public int m_iCANMessageTimeOutCounter = 0;
        
        public ushort revThrottle = 526;
        public ushort minThrottle = 616;
        public ushort maxThrottle = 813;

        public ushort uiIcmUpdate = 0;

        public ushort uiBms0Update = 0;
        public ushort uiBms1Update = 0;
        public ushort uiBms2Update = 0;
        public ushort uiBms3Update = 0;

        public ushort uiChargerUpdate = 0;

        public ushort uiIcUpdate = 0;
        public ushort uiMCUpdate = 0;
        public ushort uiTempUpdate = 0;

        private double m_dblFuelGaugeReading = 0.0;

        private byte m_fuelGaugeLevel = 0;
        private byte m_savedfuelGaugeLevel = 0;
        private byte m_prevfuelGaugeLevel = 0;
        private ulong m_errorCount = 0;
        private Byte m_readTargetCounter = 0;


        private ChargerModes m_ui8ChargerMode = ChargerModes.RST;


        #region Front ICM Temperature Values
        private int m_iVX1NiRTSBlinkCntr = 0;
        private int m_iVX1NiLTSBlinkCntr = 0;
        private int m_iVX1NiRdyBlinkCntr = 0;
        private int m_iVX1NiGoBlinkCntr = 0;
        private double dblFrontCalibrationTempC = 0.0;
        private double dblFrontAmbientTempC = 0.0;
        private double dblFrontMod6TempC = 0.0;
        private double dblFrontMod5TempC = 0.0;
        private double dblFrontMod4TempC = 0.0;
        private double dblFrontMod3TempC = 0.0;
        private double dblFrontMod2TempC = 0.0;
        private double dblFrontMod1TempC = 0.0;
        #endregion

        #region Rear ICM Temperature Values
        private double dblRearCalibrationTempC = 0.0;
        private double dblRearAmbientTempC = 0.0;
        private double dblRearMod6TempC = 0.0;
        private double dblRearMod5TempC = 0.0;
        private double dblRearMod4TempC = 0.0;
        private double dblRearMod3TempC = 0.0;
        private double dblRearMod2TempC = 0.0;
        private double dblRearMod1TempC = 0.0;
        #endregion
        
        #region Diagnostic program adjusted values

        //**********************************************
        //Values adjusted from power up initialization:
        //**********************************************
        private bool m_bVX1NiRTSBlinkerOn = false;
        private bool m_bVX1NiLTSBlinkerOn = false;
        private bool m_bVX1NiRdyBlinkerOn = false;
        private bool m_bVX1NiGoBlinkerOn = false;

        #endregion

        #region Dashboard instrumentation widget variables.

        /* Indicators */

        private double m_dblTotalVehicleDistance = 0.0;
        private ulong m_ulEstimatedRangeValue = 0;

        //Antenna
        private System.Drawing.Image imgAntennaIndicator = null;
        private System.Drawing.Image imgAntennaIndicatorOff = null;

        //Battery Charging
        private System.Drawing.Image imgBatteryChargingIndicator = null;
        private System.Drawing.Image imgBatteryChargingIndicatorOff = null;

        //BlueTooth
        private System.Drawing.Image imgBlueToothIndicator = null;
        private System.Drawing.Image imgBlueToothIndicatorOff = null;
        
        //Charging Alert
        private System.Drawing.Image imgChargingAlertIndicator = null;
        private System.Drawing.Image imgChargingAlertIndicatorOff = null;
        
        //Electric Plug
        private System.Drawing.Image imgElectricPlugIndicator = null;
        private System.Drawing.Image imgElectricPlugIndicatorOff = null;
        
        //Engine Hot
        private System.Drawing.Image imgEngineHotIndicator = null;
        private System.Drawing.Image imgEngineHotIndicatorOff = null;
        
        //Go
        private System.Drawing.Image imgGoIndicator = null;
        private System.Drawing.Image imgGoIndicatorOff = null;
        
        //Hi-Beam
        private System.Drawing.Image imgHiBeamIndicator = null;
        private System.Drawing.Image imgHiBeamIndicatorOff = null;
        
        //Kick Stand
        private System.Drawing.Image imgKickStandIndicator = null;
        private System.Drawing.Image imgKickStandindicatorOff = null;
        
        //Left Blinker
        private System.Drawing.Image imgLeftBlinkerIndicator = null;
        private System.Drawing.Image imgLeftBlinkerIndicatorOff = null;
        
        //Low Beam
        private System.Drawing.Image imgLoBeamIndicator = null;
        private System.Drawing.Image imgLoBeamIndicatorOff = null;
        
        //Maintenance
        private System.Drawing.Image imgMaintenanceIndicator = null;
        private System.Drawing.Image imgMaintenanceIndicatorOff = null;
        
        //Parking Lights
        private System.Drawing.Image imgParkingLampsIndicator = null;
        private System.Drawing.Image imgParkingLampsIndicatorOff = null;
        
        //Ready
        private System.Drawing.Image imgReadyIndicator = null;
        private System.Drawing.Image imgReadyIndicatorOff = null;
        
        //Reverse
        private System.Drawing.Image imgReverseIndicator = null;
        private System.Drawing.Image imgReverseIndicatorOff = null;
        
        //Right Blinker
        private System.Drawing.Image imgRightBlinkerIndicator = null;
        private System.Drawing.Image imgRightBlinkerIndicatorOff = null;

        #endregion

        #region Data & Threads
        private string m_strLiBatteryCellDataFile = string.Empty;
        private bool m_bScanCustomPGN = false;

        #endregion

        #region Plotting, directories and panel state

        private ZedGraphPlottingData zedPlotObject = null;
        public ResizeableGraphingSurface rgs = null;
        private PGNListManager pgn_man = null;

        public String m_strCurrentPlotTemplateDirectory = null;
        public String m_strCurrentPlotTestTemplateFile = "DefaultPlotTestTemplate.xml";
        public String m_strCurrentPlotDataDirectory = null;
        public String m_strCurrentPlotDataFile = "DefaultPlotDataFile.dat";
        public String m_strWorkingDirectory = null;
        public String m_strHistoryDataStorageDirectory = null;
        public String m_strPGNChartFileDirectory = null;

        /// <summary>
        /// The table holds 80 entries. The slots start out null until they are filled.
        /// </summary>
        private PlotPGN[] PlotPGNList = new PlotPGN[80];

        private bool frontpackTempsCollected = false;
        private bool rearpackTempsCollected = false;
        public bool m_bBatDataCollect = false;
        public bool m_bMCStimulusDetected = false;
        public bool m_bCHStimulusDetected = false;
        public bool m_bBroadcastingStimulusMsgs = false;
        public int m_iCHStimulusIntervalCnter = 0;
        public byte throttleCount = 0;

        private FirmwareDownloadImage fdImage = null;

        private int m_iCurrentGroupIndex = 0;
        /// <summary>
        /// -1 means no data byte is selected.
        /// </summary>
        private int m_iDataByteSelected = -1;

        private bool m_bInitializing = true;
        private bool m_bInitBikeSelected = true;

        #endregion

        #region Tab page and group box clones

        private TabPage tabpgDataSummaryClone = null;
        private TabPage tabpgServiceClone = null;
        private TabPage tabpgEncoderClone = null;
        private TabPage tabpgCmdsClone = null;
        private TabPage tabpgVX1NiFWDownloadClone = null;
        private TabPage tabpgVX1LiFWDownloadClone = null;
        private TabPage tabpgVX2FWDownloadClone = null;
        private TabPage tabpgVX3LiFWDownloadClone = null;
        private TabPage tabpgCANBusTestClone = null;
        private TabPage tabpgPlotClone = null;
        private TabPage tabpgRidingHistoryClone = null;
        private TabPage tabpgViewPGNClone = null;
        private TabPage tabpgDashBoardClone = null;
        private TabPage tabpgAboutClone = null;
        private TabPage tabpgStatusClone = null;
        private TabPage tabDataSummaryBatteryVX1NiClone = null;
        private TabPage tabDataSummaryBatteryVX1LiClone = null;
        private TabPage tabpgVX3TiltClone = null;

        private ProgressBar FWDownloadPB = null;

        private GroupBox grpBoxLiCellVoltages = null;
        private GroupBox grpBoxCellTemperatures = null;
        private GroupBox grpBoxCellDataRecording = null;
        private GroupBox grpBoxCellChargerModes = null;
        private GroupBox grpBoxBatTotalVoltages = null;
        private GroupBox grpBoxModuleTemperatures = null;
        private GroupBox grpBoxLimitsConfiguration = null;

        #endregion

        #region BMS versions

        private string m_strBMSVersionBD0 = string.Empty;
        private string m_strBMSVersionBD1 = string.Empty;
        private string m_strBMSVersionBD2 = string.Empty;
        private string m_strBMSVersionBD3 = string.Empty;

        #endregion

        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Diagnostic program subroutines.

        /// <summary>
        /// Returns true only when the bus is active. When it is not, a message box pops up before
        /// false is returned, so this should only be called from the UI thread.
        /// </summary>
        public bool checkCAN()
        {
            if (CanNotActive)
                MessageBox.Show("Can bus Not Active");

            return !CanNotActive;
        }

        #endregion

        /// <summary>
        /// This is the constructor for the main diagnostic form.
        /// </summary>
        public SelrovelMainForm()
        {
            // The flag is set before InitializeComponent. That way any handlers the designer code
            // or the radio assignments below fire can see that startup is still in progress.
            m_bInitializing = true;

            // Required for Windows Form Designer support
            InitializeComponent();

            this.pgn_man = new PGNListManager(this);
            BikeTypeEnums vxtype = default(BikeTypeEnums);

            //There are cosmetic problems in the instrument panel and firmware download panel
            //if we don't initialize the bike selection to VX1 Ni.  The user cannot see the 
            //lower status area of the panels, unless we initialize it, and subsequent re-sizing
            //of the panels cures the problem.  This also forces us to initialize the program.
            this.rbVX1NIBikeChoice.Checked = true;
            Utility.InitializeBikeSelectionData();

            #region VERY VERY IMPORTANT.

            //Get the current directory... (i.e. where we are running from)
            System.Reflection.Assembly curAssem = System.Reflection.Assembly.GetExecutingAssembly();
            FileInfo finfo = new FileInfo(curAssem.Location);
            // Every working folder and the settings file are placed relative to this directory,
            // which is the folder the executable runs from and not the process's current
            // directory.
            this.m_strWorkingDirectory = finfo.DirectoryName;

            #endregion VERY VERY IMPORTANT.

            #region Diagnostic program Initializations.

            this.tabControlMaster.SelectedIndex = 1;
            m_enBikeMode = BikeMode.NORMAL;

            //Riding history...
            rideHistManager = new RidingHistoryDataManager(176, 2048, 10);
            m_enRHDUnits = RIDING_HISTORY_DISTANCE_UNITS.KM;
            rbRidingHistoryDistanceKmUnit.Checked = true;

            m_enPackAmpHrs = CHARGER_PACK_AMPHRS.THIRTY;
            this.rbRidingHistoryPackCharge30Amps.Checked = true;
            m_bValidNHA = false;

            #region Create the User Control Gui Manager.

            this.guiMan = new GUILayoutManager(this.splitContainer1Cmds.Panel1, (SelrovelMainForm)this, CtrlGrpType.CMD);
            this.guiReadMan = new GUILayoutManager(this.splitContainerRead.Panel1, (SelrovelMainForm)this, CtrlGrpType.READ);

            #endregion

            #region Create Semaphores

            // The semaphore starts with one free slot and allows at most one, so it acts as a
            // mutex around cell data shared between the GUI and the worker thread.
            m_cellupdateSemaphore = new System.Threading.Semaphore(1, 1); //For safekeeping of data between GUI and thread.

            #endregion
            
            #region Turn off the timers, we will start them later when it makes sense to do so.
            
            this.tmrCellVoltagesDataCollector.Enabled = false;  //Don't start this timer yet...
            this.tmrIndicatorFlashing.Enabled = false;
            tmrCellVoltagesDataCollector.Enabled = false;
            tmrMC_CHStimulus.Enabled = false;
            #endregion

            //Instantiate a PGN Processor object...
            pgnprocessor = new CustomPGNProcessor();
            //Instantiate a batDataFile object for the Non-Blocking Recording to File
            batDataFile = new BatteryCellVoltTempDataFile();

            //These storage elements for battery cell data are for user selections of data
            //package elements for download and recording.
            dblArray = new double[69];

            //Initialize the startup data.
            splashScreen splash = new splashScreen();
            splash.Show();
            splash.Update();
            // The splash screen blocks the UI thread for 2 seconds before the form continues
            // building.
            System.Threading.Thread.Sleep(2000);
            
            splash.Hide();

            DateTime CompileDate = Utility.GetBuildDateTime(System.Reflection.Assembly.GetExecutingAssembly());
            this.rtbAbout.AppendText("Selrovel Scooter Diagnostics Application\n");

            // Index 1 of the long date and long time format lists is used when the current
            // culture offers at least two formats for a pattern; otherwise the first format is
            // used.
            String[] sDate = CompileDate.GetDateTimeFormats('D');
            String[] sTime = CompileDate.GetDateTimeFormats('T');

            Version vers = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            // The revision shown is a fixed text and does not come from the assembly version read
            // just above.
            this.rtbAbout.AppendText("Revision: 1.0.2.1\n");
            this.rtbAbout.AppendText("Compiled on: " + sDate[Math.Min(1, sDate.Length - 1)] + "  at ");
            this.rtbAbout.AppendText(sTime[Math.Min(1, sTime.Length - 1)] + "\n");

            #region Plotting Resource Initialization

            //Create Plot Object... (Stores values to be plotted)
            this.zedPlotObject = new ZedGraphPlottingData(10000, (SelrovelMainForm)this);

            #endregion

            #region CAN & PCAN

            this.m_pcanBaudRate = Peak.Can.Basic.TPCANBaudrate.PCAN_BAUD_250K;
            this.m_pcanHWType = Peak.Can.Basic.TPCANType.PCAN_TYPE_ISA;

            this.m_lstCANMessages = new ArrayList();
            this.m_canMsgEvent = new AutoResetEvent(false);

            this.m_pcanHandles = new byte[] 
                                          { 
                                             0x51, 0x52, 0x53, 0x54, 
                                             0x55, 0x56, 0x57, 0x58 
                                          };

            #endregion

            #region Fuel Gauge

            this.m_fuelGaugeLevel = 0;
            this.m_prevfuelGaugeLevel = 0;
            this.m_errorCount = 0;
            this.m_readTargetCounter = 0;

            #endregion

            #region Plotting Initialization

            //Update the sampling values for use in plotting.
            //Datgram Arrays...
            m_iSamplingInterval = int.Parse(this.tbDataPlotSamplePeriod.Text);
            this.m_iBatCellDataSamplingInterval = 1; //Initialize to minimum value.

            #endregion

            #region Instanitiate CANMessages Object

            this.stimulusCanMessages = new CANMessages(this);

            #endregion

            #region Display Configuration

            InitGauges();
            InitProgressBars();

            #endregion

            m_writeCmdCounter = 0;
            this.tbFuelGaugeSetCommands.Text = "0";
            this.tbReadbackErrors.Text = "0";
            this.InitAllIndicators();

            // This must run after m_pcanHandles is built and before the PCAN Initialize block
            // further down, which reads it.
            this.m_pcanDevHandle = this.m_pcanHandles[0];
            #region BMS LIMIT DIALOG DATA INIT

            // These are the default minimum and maximum cell voltages in volts for the BMS limits
            // dialog, giving a 2.65–3.65 V window.
            this.m_sBMSData.m_sLimits.m_dblMinVoltage = 2.65;
            this.m_sBMSData.m_sLimits.m_dblMaxVoltage = 3.65;

            #endregion

            btnSetVin.Visible = false; //Hide the Set VIN command button
            btnClearRidingHistory.Visible = true; //We allow the user to clear the last short ride QUEUE on the panel...

            // ReadDataFile can throw when the settings file does not exist yet. In that case the
            // built-in field defaults stay in force, and SaveDataFile further down writes them out
            // as the new file.
            try
            {
                this.ReadDataFile(); //Read the current application settings, if they exist.

                // This runs only if ReadDataFile succeeded, because it uses the bike type that was
                // just loaded to pick the firmware file names.
                this.UpdateFirmwareFilePaths(); //Refresh the firmware path file names to the correct bike type...
            }
            catch (Exception ee)
            {
                this.rtbGlobalStatusDisplay.AppendText("Creating default initialization file...");
            }

            //Create Delegates... (will be used during routine operations. It is necessary to instantiate the method group if we wany to use it.)
            this.m_canBusReadDelegate = new ReadCANBusHandlerDelegate(ReadCANBusMessages);
            this.m_selrovelGUIUpdateDelegate = new UpdateGUIDelegate(UpdateSelrovelFirmwareDownloadGUI);
            // The bike choice was forced to VX1 Ni near the top of the constructor, but
            // ReadDataFile may have changed it since. This picks the riding history parser and
            // record layout to match whatever is checked now: VX1 Li and VX3 Li share the Li layout.
            // On a VX2 the first rideHistManager built above is kept and
            // m_selrovelRidingHistoryDelegate stays unset.
            if (this.rbVX1NIBikeChoice.Checked == true)
            {
                this.m_selrovelRidingHistoryDelegate = new ProcessRidingHistoryDelegate(ProcessRidingHistoryDataNi);
                // Replaces the manager built earlier with (176, ...). The Ni layout uses 178 for
                // the first argument and 10 for the last, while the Li layout below uses 176 and
                // 24.
                rideHistManager = new RidingHistoryDataManager(178, 2048, 10);
            }

            if (this.rbVX1LiBikeChoice.Checked == true || this.rbVX3LiBikeChoice.Checked == true)
            {
                this.m_selrovelRidingHistoryDelegate = new ProcessRidingHistoryDelegate(ProcessRidingHistoryDataLi);
                rideHistManager = new RidingHistoryDataManager(176, 2048, 24);
            }

            this.m_selrovelMCHistoryUploadDelegate = new UpdateMCHistoryUploadDelegate(UpdateSelrovelMCHistoryUpLoadGUI);
            this.m_selrovelBGProcessStartDelegate = new RestartBGProcessesDelegate(StartBackgroundProcesses);
            this.m_selrovelSamplingDelegate = new SendSamplingButtonClickEventDelegate(SendSamplingStopStartMessage);
            this.m_statusDisplayDelegate = new UpdateStatusDisplayDelegate(UpdateStatusDisplay);
            this.m_fileParseDelegate = new ParseFileDelegate(ParseDroppedFile);

            FirmwareVersionIndicator(SourceAddresses.DIAGNOSTIC_SA, false, null);
            InitializeBMSData();

            #region Open the PCAN channel and start reading

            // m_pcanDevHandle was set to m_pcanHandles[0] (0x51) earlier in the constructor, so
            // this test passes unless that assignment is moved below here or the table changes.
            if (this.m_pcanDevHandle > 0)
            {
                // The handle is opened at 250K baud with the ISA hardware type. The 256 and 3 are
                // passed straight through as the I/O port and interrupt arguments. A failure shows
                // a message box, and then the read thread and CANDatatimer are never started.
                Peak.Can.Basic.TPCANStatus pcanStatus = Peak.Can.Basic.PCANBasic.Initialize(this.m_pcanDevHandle, this.m_pcanBaudRate, this.m_pcanHWType, 256, 3);

                if (pcanStatus != Peak.Can.Basic.TPCANStatus.PCAN_ERROR_OK)
                {
                    MessageBox.Show("Error Initializing PCANBasic");
                }
                else
                {
                    this.rtbGlobalStatusDisplay.AppendText("Starting CAN Message Read Thread...\n");
                    StartCANReadThread();
                    // The read thread gets a short head start before CANDatatimer begins polling,
                    // so the timer's first ticks do not run against a thread that is not yet
                    // reading.
                    System.Threading.Thread.Sleep(250);

                    this.CANDatatimer.Enabled = true;
                    this.rtbGlobalStatusDisplay.AppendText("Starting CAN Data Timer...\n");
                    this.CANDatatimer.Start();
                }
            }

            #endregion

            try
            {
                // The tab pages are looked up by name and kept so InitializeTabs can remove them
                // and add them back. A lookup for a name that does not exist returns null rather
                // than throwing. The cast of the progress bar lookup throws if that control is
                // missing, and the catch then shows the message and skips InitializeTabs.
                tabpgDataSummaryClone = tabControlMaster.TabPages["tabDataSummary"];
                tabDataSummaryBatteryVX1LiClone = tabBatterySummary.TabPages["tabVX1Li"];
                tabDataSummaryBatteryVX1NiClone = (TabPage)tabBatterySummary.TabPages["tabVX1Ni"];

                tabpgServiceClone = tabCtrlLiServiceChild.TabPages["tabCellVoltages"];
                tabpgEncoderClone = tabCtrlLiServiceChild.TabPages["tabEncoder"];

                tabpgCmdsClone = (TabPage)tabControlMaster.TabPages["tabUserCmds"];
                tabpgVX1NiFWDownloadClone = (TabPage)tabControlMasterFWDownload.TabPages["tabFirmwareDownloadVX1Ni"];
                tabpgVX1LiFWDownloadClone = (TabPage)tabControlMasterFWDownload.TabPages["tabFirmwareDownloadVX1Li"];
                tabpgVX2FWDownloadClone = (TabPage)tabControlMasterFWDownload.TabPages["tabFirmwareDownloadVX2"];
                tabpgVX3LiFWDownloadClone = (TabPage)tabControlMasterFWDownload.TabPages["tabFirmwareDownloadVX3Li"];
                tabpgCANBusTestClone = (TabPage)tabControlMaster.TabPages["tabPgFuelGaugeAndThrottleDemo"];
                tabpgPlotClone = (TabPage)tabControlMaster.TabPages["tabDataPlot"];
                tabpgRidingHistoryClone = (TabPage)this.tabControlMaster.TabPages["tabHistory"];
                tabpgViewPGNClone = (TabPage)this.tabControlMaster.TabPages["tabPgConfigPGN"];
                tabpgDashBoardClone = (TabPage)this.tabControlMaster.TabPages["tabInstrumentPanel"];
                this.tabpgAboutClone = (TabPage)this.tabControlMaster.TabPages["tabAboutPage"];
                this.tabpgStatusClone = (TabPage)this.tabControlMaster.TabPages["tabGlobalStatus"];
                this.tabpgVX3TiltClone = (TabPage)this.tabControlMaster.TabPages["tabTilt"];

                this.FWDownloadPB = (ProgressBar)this.tabControlMaster.TabPages["tabPgFirmwareDownload"].Controls["BatteryChargerProgramPB"];
                this.grpBoxLiCellVoltages = this.grpBLiCellVoltages;
                this.grpBoxCellTemperatures = this.grpBoxCellTemps;
                this.grpBoxCellDataRecording = this.grpBLiCellCtrl;
                this.grpBoxCellChargerModes = this.grpBoxLiChargerModes;
                this.grpBoxBatTotalVoltages = this.grpBoxTotalVolts;
                this.grpBoxModuleTemperatures = this.gbBatteryTemperatures;
                this.grpBoxLimitsConfiguration = this.grpBLimitConfiguration;


                // Initialize the GUI & CAN connection...
                InitializeTabs(this.IsCanActive);
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message);
            }

            // If the plotting panel cannot be created, plotAvailable records that, and the rest of
            // startup goes on without it.
            if (!InitDataPanel())
            {
                MessageBox.Show("ERROR - Unable to instantiate plotting panel resource", "Data Plot Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                plotAvailable = false;
            }
            else 
            {
                plotAvailable = true;
            }
            
            bSampleData = false;
            uiXAxisValue = 0;

           #endregion

            // m_strWorkingDirectory comes from the assembly location above, so in practice this
            // block always runs. If the path were null, none of the working folders, PGN charts,
            // dashboard images, instrument panel or command/read control sets would be set up.
            if (this.m_strWorkingDirectory != null)
            {
                #region Set the Default Plot Template DIrectory

                // Each working folder below follows the same pattern. A path left null by the
                // settings file gets the default under the program folder. If the default folder
                // is missing, it is created, and the stored path is then checked and falls back to
                // the default if that path does not exist. If the default folder already exists,
                // the stored path is overwritten with the default's full name. So a custom path
                // from the settings file only survives when the default folder was missing at
                // startup and the custom path exists.
                string tempDir = this.m_strWorkingDirectory + "\\" + "PlotTestTemplateDirectory";

                if (this.m_strCurrentPlotTemplateDirectory == null)
                {

                    //Default directory is the working directory with this name...
                    this.m_strCurrentPlotTemplateDirectory = tempDir;
                }

                //Check if this directory already exists, if it doesn't, we create it...
                DirectoryInfo di = new DirectoryInfo(tempDir);

                if (di.Exists == false)
                {
                    //Create the directory, if this directory already exists, then the exception is ignored...
                    try
                    {

                        di.Create();

                        //Make sure we have the correct location...
                        di = new DirectoryInfo(this.m_strCurrentPlotTemplateDirectory);
                        
                        //If the directory doesn't exist, it is corrupted path from the initialization
                        //file, so we create the proper path...
                        if (di.Exists == false)
                        {

                            this.m_strCurrentPlotTemplateDirectory = tempDir;
                        }

                    }
                    catch (SystemException ee)
                    {
                        // A creation failure only shows a message. The directory field keeps
                        // whatever value it had, which may point to a folder that does not exist.
                        MessageBox.Show(ee.Message, "Directory Creation Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                }
                else
                {

                    // This overwrites any path read from the settings file whenever the default
                    // folder already exists.
                    this.m_strCurrentPlotTemplateDirectory = di.FullName;
                }


                #endregion

                #region Set the Default Plot Data Directory

                tempDir = this.m_strWorkingDirectory + "\\" + "PlotTestDataDirectory";

                if (this.m_strCurrentPlotDataDirectory == null)
                {
                    //Default directory is the working directory with this name...
                    this.m_strCurrentPlotDataDirectory = tempDir;
                }


                //Check if this directory already exists, if it doesn't, we create it...
                di = new DirectoryInfo(tempDir);


                if (di.Exists == false)
                {


                    try
                    {
                        //Create the directory, if this directory already exists, then the exception is ignored...
                        di.Create();

                        //Make sure we have the correct location...
                        di = new DirectoryInfo(this.m_strCurrentPlotDataDirectory);

                        //If the directory doesn't exist, it is corrupted path from the initialization
                        //file, so we create the proper path...
                        if (di.Exists == false)
                        {

                            this.m_strCurrentPlotDataDirectory = tempDir;
                        }

                    }
                    catch (SystemException ee)
                    {
                        MessageBox.Show(ee.Message, "Directory Creation Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }


                }
                else
                {

                    this.m_strCurrentPlotDataDirectory = di.FullName;
                }


                //Set the Data path on the Data Plotting Tab...
                this.tbPlotDataFilePath.Text = this.m_strCurrentPlotDataDirectory;


                #endregion

                #region Set the Default History Storage Directory

                tempDir = this.m_strWorkingDirectory + "\\" + "HistoryDataStorage";


                if (this.m_strHistoryDataStorageDirectory == null)
                {
                    //Default directory is the working directory with this name...
                    this.m_strHistoryDataStorageDirectory = tempDir;
                }


                //Check if this directory already exists, if it doesn't, we create it...
                di = new DirectoryInfo(tempDir);


                if (di.Exists == false)
                {
                    //Create the directory, if this directory already exists, then the exception is ignored...
                    try
                    {
                        di.Create();

                        //Make sure we have the correct location...
                        di = new DirectoryInfo(this.m_strHistoryDataStorageDirectory);

                        //If the directory doesn't exist, it is corrupted path from the initialization
                        //file, so we create the proper path...
                        if (di.Exists == false)
                        {

                            this.m_strHistoryDataStorageDirectory = tempDir;
                        }

                    }
                    catch (SystemException ee)
                    {
                        MessageBox.Show(ee.Message, "Directory Creation Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }


                }
                else
                {

                    this.m_strHistoryDataStorageDirectory = di.FullName;
                }


                #endregion

                #region Create the PGN chart file directory if it doesn't alredy exist.

                tempDir = this.m_strWorkingDirectory + "\\" + "PGNChartFilesDirectory";


                if (this.m_strPGNChartFileDirectory == null)
                {
                    //Default directory is the working directory with this name...
                    this.m_strPGNChartFileDirectory = tempDir;
                }


                //Check if this directory already exists, if it doesn't, we create it...
                di = new DirectoryInfo(tempDir);


                if (di.Exists == false)
                {
                    //Create the directory, if this directory already exists, then the exception is ignored...
                    try
                    {
                        di.Create();

                        //Make sure we have the correct location...
                        di = new DirectoryInfo(this.m_strPGNChartFileDirectory);

                        //If the directory doesn't exist, it is corrupted path from the initialization
                        //file, so we create the proper path...
                        if (di.Exists == false)
                        {

                            this.m_strPGNChartFileDirectory = tempDir;
                        }

                    }
                    catch (SystemException ee)
                    {
                        MessageBox.Show(ee.Message, "Directory Creation Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                }
                else
                {

                    this.m_strPGNChartFileDirectory = di.FullName;
                }

                // Both the PGN manager and the plot object must see the final chart folder before
                // the parse below, because ParseAllPGNFiles reads from it.
                this.pgn_man.PGNChartDirectory = this.m_strPGNChartFileDirectory;
                this.zedPlotObject.PGNChartDirectory = this.m_strPGNChartFileDirectory;



                //Parse the PGNChartFilesDirectory Folder...
                if (this.pgn_man.ParseAllPGNFiles(this.m_strPGNChartFileDirectory, ref vxtype) == false)
                {
                    MessageBox.Show(this.pgn_man.GetError, "PGN Chart parsing Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                if ((vxtype & BikeTypeEnums.VX1Ni) == BikeTypeEnums.VX1Ni)
                {
                    this.rtbGlobalStatusDisplay.AppendText("Found File for Bike Model VX1Ni\n");
                     
                }
                // The current bike model ID follows the checked radio button, not the files that
                // were found. If several tests matched, the last one wins, but only one radio is
                // expected to be checked.
                if (this.rbVX1NIBikeChoice.Checked == true)
                    this.pgn_man.CurrentBikeModelID = "VX1Ni";

                if ((vxtype & BikeTypeEnums.VX1Li) == BikeTypeEnums.VX1Li)
                {
                    this.rtbGlobalStatusDisplay.AppendText("Found File for Bike Model VX1Li\n");
                    
                }
                if (this.rbVX1LiBikeChoice.Checked == true)
                    this.pgn_man.CurrentBikeModelID = "VX1Li";
                if ((vxtype & BikeTypeEnums.VX2) == BikeTypeEnums.VX2)
                {
                    this.rtbGlobalStatusDisplay.AppendText("Found File for Bike Model VX2\n");
                }
                if (this.rbVX2BikeChoice.Checked == true)
                    this.pgn_man.CurrentBikeModelID = "VX2";

                if ((vxtype & BikeTypeEnums.VX3Li) == BikeTypeEnums.VX3Li)
                {
                    this.rtbGlobalStatusDisplay.AppendText("Found File for Bike Model VX3Li\n");
                }
                if (this.rbVX3LiBikeChoice.Checked == true)
                    this.pgn_man.CurrentBikeModelID = "VX3Li";

                //Select based on the parse result's stored current type...
                bool bStatus = this.pgn_man.FindPGNChartByBikeModelID(true);

                 if (bStatus == false)
                 {
                     MessageBox.Show(this.pgn_man.GetError, "Matching PGN File Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                 }
                 else
                 {

                     // On success, GetError is still appended to the status display, so it carries
                     // a status text here rather than only errors.
                     this.rtbGlobalStatusDisplay.AppendText(this.pgn_man.GetError + "\n");

                     //Call to update ListBox
                     this.LoadDataItemListBox();
         
                 }


                //Update the data file with any new paths and what not.

                this.SaveDataFile();


                #endregion

                #region Start the background dashboard bitmap loading

                //Create the background graphic resources required for dashboard displays...
                InitializeImages();

                #endregion

                #region Initialize Dashboard Instrumentation Widgets

                InitializeInstrumentPanel();

                #endregion

                #region Re-initialize and update user control panels...

                this.guiMan.WorkingDirectory = this.m_strWorkingDirectory;
                this.guiReadMan.WorkingDirectory = this.m_strWorkingDirectory;

                // The empty string is passed straight through as the file name argument for
                // loading the command control set. Its result is not checked, and the controls are
                // refreshed either way.
                bool bStatusResult = guiMan.LoadCmdCtrlSetFromXMLFile(string.Empty);

                this.guiMan.RefreshControls();

                this.gbIcStatus.BackColor = System.Drawing.Color.Red;


                bStatusResult = guiReadMan.LoadReadCtrlSetFromXMLFile(string.Empty);

                this.guiReadMan.RefreshControls();

                #endregion
            }

            InitDashBoardTimeControls();


            // Both flags stay true for the whole constructor. They are cleared only at the very
            // end, after every control has been set up.
            this.m_bInitializing = false;

            this.m_bInitBikeSelected = false;

        }



        /// <summary>
        /// Rebuilds the plot store and points it at the current chart folder. The PGN manager is
        /// created and parsed only if it is null, and an existing manager and its parsed charts are
        /// kept. The vx_type result from the parse is not used afterwards.
        /// </summary>
        public void InitializeZedPlotObject()
        {

            BikeTypeEnums vx_type = BikeTypeEnums.VX1Ni;

            //Create Plot Object... (Stores values to be plotted)
            this.zedPlotObject = new ZedGraphPlottingData(10000, (SelrovelMainForm)this);

            //must update the pgn settings rapidity...
            this.zedPlotObject.PGNChartDirectory = this.m_strPGNChartFileDirectory;

            if (this.pgn_man == null)
            {
                this.pgn_man = new PGNListManager(this);
                this.pgn_man.ParseAllPGNFiles(this.m_strPGNChartFileDirectory, ref vx_type);
            }
        }


        /// <summary>
        /// Works the same as InitializeZedPlotObject, except that a newly created PGN manager
        /// parses with ParseAllNewPGNFiles.
        /// </summary>
        public void InitializeNewZedPlotObject()
        {

            BikeTypeEnums vx_type = BikeTypeEnums.VX1Ni;

            //Create Plot Object... (Stores values to be plotted)
            this.zedPlotObject = new ZedGraphPlottingData(10000, (SelrovelMainForm)this);

            //must update the pgn settings rapidity...
            this.zedPlotObject.PGNChartDirectory = this.m_strPGNChartFileDirectory;

            if (this.pgn_man == null)
            {
                this.pgn_man = new PGNListManager(this);
                this.pgn_man.ParseAllNewPGNFiles(this.m_strPGNChartFileDirectory, ref vx_type);
            }
        }


        /// <summary>
        /// Switches all four bike model radio buttons together, so a model cannot be chosen while
        /// the flag is false.
        /// </summary>
        public void SetEnableBikeModelSelectionRadios(bool flag)
        {
            this.rbVX1LiBikeChoice.Enabled = flag;
            this.rbVX1NIBikeChoice.Enabled = flag;
            this.rbVX2BikeChoice.Enabled = flag;
            this.rbVX3LiBikeChoice.Enabled = flag;
        }

        /// <summary>
        /// Initialize the Month day and year tab box values from
        /// the PC user's clock...
        /// </summary>
        private void InitDashBoardTimeControls()
        {
            DateTime currTime = DateTime.Now;

            this.tbSetMonth.Text = currTime.Month.ToString();
            this.tbSetDay.Text = currTime.Day.ToString();

            // Only the last two digits of the year are shown, e.g. 2024 % 100 = 24, and 2007 gives
            // "7" with no leading zero. Month, day, hour and minute are also written without
            // padding, so a value like 9 appears as "9", not "09".
            this.tbSetYear.Text = (currTime.Year % 100).ToString();

            this.tbSetHour.Text = currTime.Hour.ToString();
            this.tbSetMinute.Text = currTime.Minute.ToString();
        }
    }
}
