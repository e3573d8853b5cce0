/*
 * Holds the state of the tool's main Windows Forms window, which talks to a CAN bus through the
 * PCAN-Basic library. The fields fall into several groups. First come the hardware handle, bit
 * rate and type used to reach the bus. Next are a list of read messages, a self-resetting event
 * and two worker threads (a reader and a firmware downloader), which link the bus side to the UI
 * side. Then come public decoded values, indicator states, BMS data and prepared outgoing
 * messages, which other code can read and write directly. Last are the controls shown on the tabs.
 * No field here is guarded by a lock, so any field touched by both a worker thread and the UI
 * thread needs its own synchronization.
 */
#region Imported Namespaces

using System;
using System.IO;
using System.Threading;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using SelveTec;
using Peak.Can.Basic;
using System.Linq;

#endregion

namespace SelveTec
{
    public partial class SelrovelMainForm : Form
    {
        #region Global variable declarations

        /// <summary>
        /// Declared as a single byte, so only handle values from 0 to 255 can be held here. It is
        /// kept beside m_pcanHandles, which is a byte array of the same element type.
        /// </summary>
        byte m_pcanDevHandle; //  Handles of the current PCAN-Hardware

        /// <summary>
        /// A PCAN-Basic bit-rate value. Every node on a CAN bus must run at the same bit rate, so a
        /// mismatch with the vehicle leaves the channel unable to exchange frames.
        /// </summary>
        TPCANBaudrate m_pcanBaudRate;   // Baudrate adapted for the selected hardware

        /// <summary>
        /// PCAN-Basic hardware type value. It starts at the enum's zero value until something
        /// assigns it.
        /// </summary>
        TPCANType m_pcanHWType;	// Type of the selected hardware

        /// <summary>
        /// ArrayList stores its elements as object, so every item must be cast back to its message
        /// type when read. It is not synchronized by itself, so if one thread adds messages while
        /// another reads or clears them, both sides must share a lock.
        /// </summary>
        ArrayList m_lstCANMessages;	// List with the CAN-Messages already read

        ReadCANBusHandlerDelegate m_canBusReadDelegate;

        /// <summary>
        /// Delegate to handle the updation of the GUI with received CAN messages
        /// </summary>
        public UpdateGUIDelegate m_selrovelGUIUpdateDelegate;

        /// <summary>
        /// Delegate to upload info as specified in configuration file
        /// </summary>
        public UpdateMCHistoryUploadDelegate m_selrovelMCHistoryUploadDelegate;

        /// <summary>
        /// Delegate to resume/suspend ops based on background processes' events
        /// </summary>
        public RestartBGProcessesDelegate m_selrovelBGProcessStartDelegate;

        /// <summary>
        /// riding history processing delegate
        /// </summary>
        public ProcessRidingHistoryDelegate m_selrovelRidingHistoryDelegate;

        /// <summary>
        /// plot file processing delegate
        /// </summary>
        public ParseFileDelegate m_fileParseDelegate;

        /// <summary>
        /// sampling button delegate
        /// </summary>
        public SendSamplingButtonClickEventDelegate m_selrovelSamplingDelegate;

        /// <summary>
        /// updation of global status display
        /// </summary>
        public UpdateStatusDisplayDelegate m_statusDisplayDelegate;

        /// <summary>
        /// Controller to manage dynamic layouts
        /// </summary>
        GUILayoutManager guiMan;    //  for GUI

        /// <summary>
        /// Controller to manage read back layouts
        /// </summary>
        GUILayoutManager guiReadMan; // for GUI

        /// <summary>
        /// An AutoResetEvent lets one waiting thread through per Set and then resets itself. If Set
        /// is called several times with no thread waiting, the event stays signaled only once, so a
        /// single wake-up may stand for many queued frames. The waiter therefore has to read until
        /// the queue is empty rather than once per signal.
        /// </summary>
        AutoResetEvent m_canMsgEvent;	// Event-Object that gets signaled when new Messages are in the queue

        /// <summary>
        /// A Thread object can be started only once; starting the reader again after it ends needs
        /// a new Thread built from m_threadDelegate.
        /// </summary>
        Thread m_threadRead;    // Read-Thread

        /// <summary>
        /// Like the read thread, this one cannot be restarted; each download run needs a fresh
        /// Thread built from m_threadFWDldDelegate.
        /// </summary>
        Thread m_threadFirmwareDownload; // Firmware Download Thread

        /// <summary>
        /// ThreadStart takes no arguments and returns nothing, so the read loop has to get its
        /// handle, event and message list from the form's fields rather than from parameters.
        /// </summary>
        ThreadStart m_threadDelegate;   // delegate for the read thread

        /// <summary>
        /// Parameterless entry point for the download thread; the file to send and the target must
        /// reach it through fields, for the same reason as the read delegate.
        /// </summary>
        ThreadStart m_threadFWDldDelegate;  // delegate for the firmware download thread

        /// <summary>
        /// Byte array of handles sharing the element type of m_pcanDevHandle; it is null until it
        /// is assigned.
        /// </summary>
        byte[] m_pcanHandles;
               
        /// <summary>
        /// The public ushort telemetry fields below each hold 0 to 65535. In C#'s default unchecked
        /// context, arithmetic that overflows on assignment wraps instead of throwing, so 65535 + 1
        /// stored back becomes 0. The units of each raw value are not fixed by these declarations.
        /// </summary>
        public ushort iSavedFuelGauge;
        public ushort uiThrottle;
        public ushort DashThrottle;
        public ushort uiPlotDataCurrent;
        public ushort uiPlotDataVoltage;
        public ushort uiPlotDataBatteryLevel  ;
        public ushort uiPlotDataHighBatTemp    ;
        public ushort uiPlotDataSpeed      ;
        public ushort uiMotorControllerUpdate    ;
        public ushort uiMCTemp;
        public ushort uiMCCap1Temp  ;
        public ushort uiMCCap2Temp  ;
        public ushort uiMCCap3Temp  ;
        public ushort uiMCBusVoltage;
        public ushort uiMCBusCurrent;
        /// <summary>
        /// Speed and the largest encoder value are kept as ushort like the other telemetry, so a
        /// value above 65535 cannot be stored without truncation.
        /// </summary>
        public ushort m_uiVehicleSpeed;
        public ushort m_uiMaxEncoderValue;
        
        /// <summary>
        /// Charge current and the two charge counters start at 0 as field defaults until a reading
        /// or upload sets them.
        /// </summary>
        public ushort m_uiChargeCurrent;
        public ushort uiOpportunityChargeCount;
        public ushort uiDeepChargeCount;

        /// <summary>
        /// One TellTaleStates value per indicator lamp. Each starts at the enum's zero value until
        /// a message or an override sets it. The first twelve carry the VX1Ni prefix and the next
        /// twelve carry the VX2 prefix.
        /// </summary>
        TellTaleStates VX1NiReadyIndicator;
        TellTaleStates VX1NiGoIndicator;
        TellTaleStates VX1NiReverseRIndicator;
        TellTaleStates VX1NiLeftTurnIndicator;
        TellTaleStates VX1NiPositionLampIndicator;
        TellTaleStates VX1NiKickStandIndicator;
        TellTaleStates VX1NiLowBeamIndicator;
        TellTaleStates VX1NiMainBeamIndicator;
        TellTaleStates VX1NiRightTurnIndicator;
        TellTaleStates VX1NiDM1TemperatureIndicator;
        TellTaleStates VX1NiDM1BatteryIndicator;
        TellTaleStates VX1NiDM1Wrenchindicator;

        /// <summary>
        /// Second indicator set. It includes horn, kill and separate left and right brake entries
        /// that the VX1Ni set does not have, so code handling both sets cannot walk them in step.
        /// </summary>
        TellTaleStates VX2GoIndicator;
        TellTaleStates VX2HornIndicator;
        TellTaleStates VX2KillIndicator;
        TellTaleStates VX2ReverseRIndicator;
        TellTaleStates VX2LeftTurnIndicator;
        TellTaleStates VX2RightTurnIndicator;
        TellTaleStates VX2PositionLampIndicator;
        TellTaleStates VX2KickStandIndicator;
        TellTaleStates VX2LowBeamIndicator;
        TellTaleStates VX2MainBeamIndicator;
        TellTaleStates VX2RightBrakeIndicator;
        TellTaleStates VX2LeftBreakIndicator;
        

        /// VX1 NI Specific
        int m_VX1NiBatteryVoltageMinimum;
        /// <summary>
        /// Plain int counters for the VX1Ni charge figures. They stay 0 until assigned, and 0
        /// cannot be told apart from a real zero reading.
        /// </summary>
        int m_VX1NiAdditionalCharge;
        int m_VX1NiLifeTimeChargerAHDelivered;
        int m_VX1NiAHDeliveredDuringCurrentCharge;

        /// <summary>
        /// Two hours/minutes pairs are kept side by side: the current time and a previous one. They
        /// are separate fields, so copying current into previous takes two assignments that another
        /// thread could observe halfway.
        /// </summary>
        int m_iVX1NiTimeHours    ;
        int m_iVX1NiTimeMinutes  ;
        int m_iVX1NiPrevTimeHours;
        int m_iVX1NiPrevTimeMinutes;


        /// <summary>
        /// Trip distance held as an int; its unit is not fixed by this declaration.
        /// </summary>
        int m_iVX1NiTripAKM;

               
        public BMS_MasterData m_sBMSData;       // lithium ion battery structure

        /// <summary>
        /// Public so that code outside the form can read or switch the selected bike mode; it
        /// starts at the enum's zero value.
        /// </summary>
        public BikeMode m_enBikeMode;
        
        /// <summary>
        /// Static, so a single semaphore is shared by every instance of this form rather than one
        /// per window. Calling Release more times than its maximum count throws
        /// SemaphoreFullException, so each Release must match an earlier successful WaitOne.
        /// </summary>
        static Semaphore m_cellupdateSemaphore;
        
        /// <summary>
        /// Starts at zero. As a ushort, a step counter advanced one per sample wraps from 65535
        /// back to 0 under default unchecked arithmetic.
        /// </summary>
        public ushort uiXAxisValue = 0x00;

        /// <summary>
        /// Data Sampling Period for data plot
        /// </summary>        
        public int m_iSamplingInterval;

        /// <summary>
        /// Data Sampling Period for cell voltages, temperature readback
        /// </summary>        
        public int m_iBatCellDataSamplingInterval;
              
        CustomPGNProcessor pgnprocessor;        // Custom PGN request processor object

        BatteryCellVoltTempDataFile batDataFile; // battery cell data file object

        /// <summary>
        /// Boolean is the same type as bool, so both flags start false.
        /// </summary>
        public Boolean plotAvailable;   // flag to determine if plot file available to viz
        public Boolean bSampleData;     // boolean to detect data plot being sampled / not

        /// <summary>
        /// Null until an array is assigned; any access before then throws NullReferenceException.
        /// </summary>
        public double[] dblArray;
    
        /// <summary>
        /// Starts at 0. As a uint under unchecked arithmetic it wraps to 0 after 4294967295
        /// increments instead of throwing.
        /// </summary>
        private uint m_writeCmdCounter  = 0;

        /// <summary>
        /// Motor Controller CAN Stimulus Message
        /// </summary>
        public TPCANMsg m_pcanMCStimulusMsg;

        /// <summary>
        /// Charger CAN Stimulus Message
        /// </summary>
        public TPCANMsg m_pcanCHStimulusMsg;

        /// <summary>
        /// General Purpose Selrovel CAN message
        /// </summary>
        public TPCANMsg m_pcanGeneralMsg;

        /// <summary>
        /// Public and reference-typed; it is null until an instance is created.
        /// </summary>
        public CANMessages stimulusCanMessages;

       //--------------------------
        // tilt control members
        //-------------------------

        private int m_verticleSensor=0;
        /// <summary>
        /// Both sensor ints are explicitly set to 0, which is also the default an int field would
        /// get without an initializer.
        /// </summary>
        private int m_horizontalSensor=0;
        /// <summary>
        /// Tilt lock current as uint, so it cannot hold a negative reading.
        /// </summary>
        private uint m_tiltLockCurrent;
        /// <summary>
        /// The tilt and parking status and fault flags are each a single byte (0 to 255). This
        /// allows raw payload bytes to be stored unchanged, rather than reducing each one to true
        /// or false.
        /// </summary>
        private Byte m_tiltLockStatus;
        private Byte m_parkLockStatus;
        private Byte m_tiltLockSwitchStatus;
        private Byte m_tiltCheckSeqOk;
        private Byte m_tiltCamSwitchStatus;
        private Byte m_tiltLockFault;
        private Byte m_parkingLockFault;
        private Byte m_CanIoLockStatus;
        private Byte m_CanIoUnlockStatus;

        //--------------------------
        // Hex File Interpretation
        //-------------------------
        /// <summary>
        /// Inital Hex value from the hex File
        /// </summary>
        UInt64 m_ui64CurrentHexValue;

        /// <summary>
        /// Vehicle Startbyte indicator byte index
        /// </summary>
        StartByteIndicator m_bCurrentStartByte;

        /// <summary>
        /// Vehicle Directional Byte index
        /// </summary>
        DirectionIndicator m_bCurrentDirectionByte;

        /// <summary>
        /// Vehicle hex value size interpretation
        /// </summary>
        HexValueSizeIndicator m_bCurrentSize;

        /// <summary>
        /// Current Scale factor for the present cell being displayed
        /// </summary>
        Double m_dblCurrentScaleFactor;

        /// <summary>
        /// Current Offset present for the present cell being displayed
        /// </summary>
        Double m_dblCurrentOffset;

        /// <summary>
        /// Decimal value corresponding to the value of current cell displayed
        /// </summary>
        Double m_dblCurrentDecimaalValue;

        // For Multi-Message
        Double m_dblChargerCurrent;
        
        /// <summary>
        /// Riding History Distance Units ()
        /// </summary>
        RIDING_HISTORY_DISTANCE_UNITS    m_enRHDUnits;

        /// <summary>
        /// Combo for Plc & Pack AmpHours
        /// </summary>
        CHARGER_PACK_AMPHRS m_enPackAmpHrs;

        /// <summary>
        /// Mmanager for Riding History
        /// </summary>
        RidingHistoryDataManager rideHistManager;

        /// <summary>
        /// Boolean field that starts false until set.
        /// </summary>
        Boolean m_bValidNHA;
        
          
        //--------------------------
        // GUI Control Declarations
        //-------------------------
        private TabControl tabControlMaster;
        private TabPage tabPgFuelGaugeAndThrottleDemo;
        private Label lblScooterFuelGaugeLevel;
        private ChartFX.WinForms.Gauge.VerticalGauge verticalGaugeScooterFuel;
        private TextBox tbReadbackErrors;
        private Label lblFGReadBackErrors;
        /// <summary>
        /// System.Windows.Forms.Timer raises Tick on the UI thread through the message loop. Its
        /// handler can update controls directly, but it only fires while that thread is free to
        /// process messages, and a long handler delays every other UI event.
        /// </summary>
        private System.Windows.Forms.Timer CANDatatimer;
        private TextBox tbFuelGaugeSetCommands;
        private Label lblFGSetCommands;
        private TextBox tbNumericFuelGauge;
        private TabPage tabPgFirmwareDownload;
        private GroupBox grpCharger;
        private Button btnBatteryChargerProgram;
        private TextBox tbChargerHexFile;
        /// <summary>
        /// A single OpenFileDialog field, so the last folder and filter set on it carry over
        /// between browse actions that reuse it.
        /// </summary>
        private OpenFileDialog opnFileDlgFirmware;
        private GroupBox grpMotorController;
        private TextBox tbMCFirmwareVersion;
        private Label lblMCFWVer;
        private Button btnMotorControllerProgram;
        private Button btnMotorControllerBrowse;
        private TextBox tbMCHexFile;
        private TabControl tabControlMasterFWDownload;
        private TabPage tabFirmwareDownloadVX1Ni;
        private TabPage tabDataSummary;
        private GroupBox gbChargerStatus;
        private TextBox tbChargerMode;
        private TextBox tbDSChargercurrent;
        private TextBox tbChargerVoltage;
        private Label lblTotalVehicleDistance;
        private GroupBox gbMotorControlStatus;
        private TextBox tbBLRegenIndicator;
        private TextBox tbReady0Indicator;
        private TextBox tbGo0Indicator;
        private TextBox tbVPEIndicator;
        private TextBox tbTotalBusVoltage;
        private Label lblBusVoltage;
        private TextBox tbCapacitorTemperature3;
        private Label lblCaptemp3; 
        private TextBox tbCapacitorTemperature2;
        private Label lblCapTemp2; 
        private TextBox tbCapacitorTemperature1;
        private Label lblCaptemp1; 
        private TextBox tbMotorControllerTemperature;
        private Label lblMotorControllerTemp;
        private TextBox tbBusCurrent;
        private Label lblBusCurrent; 
        private TextBox tbCANActiveIndicator;
        private GroupBox grpFuelGaugeTest;
        private Button btnFuelGaugeTestToggle;
        private TextBox tbChargerFirmwareVersion;
        private Label lblChargerFirmwareVersion;
        private Button btnBatteryChargerBrowse;
        private TabPage tabAboutPage;
        private PictureBox pictureBox1;
        private RichTextBox rtbAbout;
        private TabPage tabDataPlot;
        private Label lblDataPlotItems;
        /// <summary>
        /// Each checked state of a CheckedListBox is indexed by item position, so inserting or
        /// reordering items changes which index a check refers to.
        /// </summary>
        private CheckedListBox chklbSelrovelDataPlot;
        private TextBox tbDataPlotSamplePeriod;
        private Label lblTimeIntervalDataPlot;
        private Button btnDataPlotSamplingButton;
        private Label lblms;
        private Button btnActivatePlot;
        private ProgressBar progBDataPlot;
        /// <summary>
        /// Plain CheckBox with no third state set here, so it reports only checked or unchecked
        /// unless ThreeState is enabled on it.
        /// </summary>
        private CheckBox cbLiveDisplay;        
        private Label lblDataSamplingProgress;        
        private TabPage tabHistory;
        private GroupBox grpBoxPlotConfiguration;
        private TextBox tbTotalPlotSamples;
        private Label lblTotalPlotSamples;
        private TextBox tbTotalSamplePlotTime;
        private Label lblTotalTestTime;
        private Label lblTotalSampleTimeScale;
        private Button btnPlotTestTemplateBrowse;
        private TextBox tbPlotTestTemplate;
        private Label lblPlotTestTemplate;
        private Button btnSavePlotTestTemplate;
        private GroupBox grpBoxPlotCommands;
        private Button btnPlotDataFileNameBrowse;
        private TextBox tbPlotDataFilePath;
        private Label lblPlotDataFileName;
        private Button btnClearDataItemSelections;
        private GroupBox grpFWICM;
        private TextBox tbICMFirmwareVersion;
        private Label lblICMFWVer;
        private Button btnICMFirmwareProg;
        private Button btnICMFirmwareDldBrowse;
        private TextBox tbICMHexFile;
        private TextBox tbPGNFileName;
        /// <summary>
        /// One ToolTip component can supply hint text for many controls, registered one by one with
        /// SetToolTip.
        /// </summary>
        private ToolTip toolTip1;
        private TabPage tabInstrumentPanel;
        private PictureBox pbAntenna;
        private PictureBox pbBlueToothSymbol;

        private ChartFX.WinForms.Gauge.DigitalPanel dpVX1NiTimePanel;

        private Label lblVX1NiRange;
        private Label blVX1NiEst;
        private Label label1;
        private PictureBox pictureBox2;
        private PictureBox pictureBox3;
        private ChartFX.WinForms.Gauge.DigitalPanel digitalPanel1;
        private ChartFX.WinForms.Gauge.VerticalGauge verticalGauge2;       
        private ChartFX.WinForms.Gauge.RadialGauge radialGauge1;
        private ChartFX.WinForms.Gauge.DigitalPanel dpVX1NiEstimatedRange;
        private Label lblVX1NiMilesScale;
        private Label lblVX1NiKMScale;
        private PictureBox pbVX1NiHotTemp;
        private PictureBox pbVX1NiParkingLights;
        private PictureBox pbVX1NiLeftBlinker;        
        private PictureBox pbVX1NiMaintenanceIndicator;
        private PictureBox pbVX1NiBatteryChargeAlert;        
        private PictureBox pbVX1NiHiBeam;
        private PictureBox pbVX1NiLowBeam;
        private PictureBox pbVX1NiKickStand;
        private PictureBox pbVX1NiRightBlinker;
        private PictureBox pbVX1NiReverseIcon;
        private ChartFX.WinForms.Gauge.DigitalPanel dpVX1NiOdometer;
        private Label lblVX1NiOdometer;
        private Label lblVX1NiTrip;
        private Label lblVX1NiTripA;
        private Label lblVX1NiTripB;
        private PictureBox pbElectricPlugIndicator;
        private PictureBox pbVX1NiBatteryChargingIcon;
        private PictureBox pbGoIndicator;
        private PictureBox pbReadyIndicator;
        private Button btnVX1NiKm_MiToggle;
        private Button btnVX1NiIncrementTripAB;
        private ChartFX.WinForms.Gauge.VerticalGauge vgVX1NiInstrumentPanelFuelGauge;
        private ChartFX.WinForms.Gauge.InnerDigitalPanel IDPTripMeter;
        private TextBox tbVX1NiSpeedometerTitle;
        private TextBox tbVX1NiFuelGaugeTitle;
        /// <summary>
        /// These timers are UI-thread timers like CANDatatimer. Each one's Interval must be at
        /// least 1 millisecond before Enabled is set; zero or a negative value throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private System.Windows.Forms.Timer tmrIndicatorFlashing;
        private System.Windows.Forms.Timer tmrCellVoltagesDataCollector;

        private GroupBox grpPlotDataFile;
        private Label lblPlotDataFile;
        private Button btnDataFileToPlotBrowse;
        private TextBox tbDataFileToPlot;
        private Label lblCustomPGNBytes;
        private TextBox tbCustomPGNBytes;
        private Label lblCustomPGNSourceAddress;
        private TextBox tbCustomPGNSourceAddress;
        private Label lblCustomPGNCode;
        private TextBox tbCustomPGNCode;
        private Label label2;
        private TextBox textBox3;
        private Label label3;
        private TextBox textBox4;
        private Button button1;
        private GroupBox groupBox1;
        private Button button2;
        private TextBox textBox5;
        private Label label4;
        private TextBox textBox6;
        private Button button3;
        private GroupBox groupBox2;
        private Button button4;
        private Button button5;
        private GroupBox groupBox3;
        private Button button6;
        private TextBox textBox7;
        private Label label5;
        private Button button7;
        private Button button8;
        private TextBox textBox8;
        private Label label6;
        private TextBox textBox9;
        private Label label7;
        private Label label8;
        private CheckBox checkBox1;
        private TextBox textBox10;
        private Label label9;
        private TextBox textBox11;
        private Label label10;
        private Label label11;
        private Label label12;
        private ProgressBar progressBar1;
        private Label label13;
        private CheckedListBox checkedListBox1;
        private Label lblCustomPGCScaleFactor;
        private TextBox tbCustomPGNScaleFactor;
        private Button btnCustomPGNScanEnable;
        private Label lblCustomPGNValue;
        private TextBox tbCustomPGNValue;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.TabPage tabService;


        private System.Windows.Forms.TabControl tabCtrlLiServiceChild;
        private System.Windows.Forms.TabPage tabCellVoltages;
        private System.Windows.Forms.TabPage tabEncoder;
        /// <summary>
        /// The tbLiCell and lblLiCell pairs run from 1 to 40 and are declared out of numeric order.
        /// Code that fills them has to match each box to its number by name or an explicit table,
        /// not by declaration order.
        /// </summary>
        private System.Windows.Forms.Label lblLiCell1;
        private System.Windows.Forms.TextBox tbLiCell1;        
        private System.Windows.Forms.GroupBox grpBLiCellVoltages;
        private System.Windows.Forms.TextBox tbLiCell20;
        private System.Windows.Forms.Label lblLiCell20;
        private System.Windows.Forms.TextBox tbLiCell19;
        private System.Windows.Forms.Label lblLiCell19;
        private System.Windows.Forms.TextBox tbLiCell18;
        private System.Windows.Forms.Label lblLiCell18;
        private System.Windows.Forms.TextBox tbLiCell17;
        private System.Windows.Forms.Label lblLiCell17;
        private System.Windows.Forms.TextBox tbLiCell16;
        private System.Windows.Forms.Label lblLiCell16;
        private System.Windows.Forms.TextBox tbLiCell15;
        private System.Windows.Forms.Label lblLiCell15;
        private System.Windows.Forms.TextBox tbLiCell14;
        private System.Windows.Forms.Label lblLiCell14;
        private System.Windows.Forms.TextBox tbLiCell13;
        private System.Windows.Forms.Label lblLiCell13;
        private System.Windows.Forms.TextBox tbLiCell12;
        private System.Windows.Forms.Label lblLiCell12;
        private System.Windows.Forms.TextBox tbLiCell11;
        private System.Windows.Forms.Label lblLiCell11;
        private System.Windows.Forms.TextBox tbLiCell10;
        private System.Windows.Forms.Label lblLiCell10;
        private System.Windows.Forms.TextBox tbLiCell9;
        private System.Windows.Forms.Label lblLiCell9;
        private System.Windows.Forms.TextBox tbLiCell8;
        private System.Windows.Forms.Label lblLiCell8;
        private System.Windows.Forms.TextBox tbLiCell7;
        private System.Windows.Forms.Label lblLiCell7;
        private System.Windows.Forms.TextBox tbLiCell6;
        private System.Windows.Forms.Label lblLiCell6;
        private System.Windows.Forms.TextBox tbLiCell5;
        private System.Windows.Forms.Label lblLiCell5;
        private System.Windows.Forms.TextBox tbLiCell4;
        private System.Windows.Forms.Label lblLiCell4;
        private System.Windows.Forms.TextBox tbLiCell3;
        private System.Windows.Forms.Label lblLiCell3;
        private System.Windows.Forms.TextBox tbLiCell2;
        private System.Windows.Forms.Label lblLiCell2;
        private System.Windows.Forms.TextBox tbLiCell40;
        private System.Windows.Forms.Label lblLiCell40;
        private System.Windows.Forms.TextBox tbLiCell39;
        private System.Windows.Forms.Label lblLiCell39;
        private System.Windows.Forms.TextBox tbLiCell38;
        private System.Windows.Forms.Label lblLiCell38;
        private System.Windows.Forms.TextBox tbLiCell37;
        private System.Windows.Forms.Label lblLiCell37;
        private System.Windows.Forms.TextBox tbLiCell36;
        private System.Windows.Forms.Label lblLiCell36;
        private System.Windows.Forms.TextBox tbLiCell35;
        private System.Windows.Forms.Label lblLiCell35;
        private System.Windows.Forms.TextBox tbLiCell34;
        private System.Windows.Forms.Label lblLiCell34;
        private System.Windows.Forms.TextBox tbLiCell33;
        private System.Windows.Forms.Label lblLiCell33;
        private System.Windows.Forms.TextBox tbLiCell32;
        private System.Windows.Forms.Label lblLiCell32;
        private System.Windows.Forms.TextBox tbLiCell31;
        private System.Windows.Forms.Label lblLiCell31;
        private System.Windows.Forms.TextBox tbLiCell30;
        private System.Windows.Forms.Label lblLiCell30;
        private System.Windows.Forms.TextBox tbLiCell29;
        private System.Windows.Forms.Label lblLiCell29;
        private System.Windows.Forms.TextBox tbLiCell28;
        private System.Windows.Forms.Label lblLiCell28;
        private System.Windows.Forms.TextBox tbLiCell27;
        private System.Windows.Forms.Label lblLiCell27;
        private System.Windows.Forms.TextBox tbLiCell26;
        private System.Windows.Forms.Label lblLiCell26;
        private System.Windows.Forms.TextBox tbLiCell25;
        private System.Windows.Forms.Label lblLiCell25;
        private System.Windows.Forms.TextBox tbLiCell24;
        private System.Windows.Forms.Label lblLiCell24;
        private System.Windows.Forms.TextBox tbLiCell23;
        private System.Windows.Forms.Label lblLiCell23;
        private System.Windows.Forms.TextBox tbLiCell22;
        private System.Windows.Forms.Label lblLiCell22;
        private System.Windows.Forms.TextBox tbLiCell21;
        private System.Windows.Forms.Label lblLiCell21;
        /// <summary>
        /// Four board labels, numbered 0 to 3, head the per-board low and high voltage boxes and
        /// the ambient, low and high temperature boxes declared below.
        /// </summary>
        private System.Windows.Forms.Label lblBoard0;
        private System.Windows.Forms.Label lblBoard3;
        private System.Windows.Forms.Label lblBoard2;
        private System.Windows.Forms.Label lblBoard1;
        private System.Windows.Forms.TextBox tbLiBD3LoVolts;
        private System.Windows.Forms.TextBox tbLiBD2LoVolts;
        private System.Windows.Forms.TextBox tbLiBD1LoVolts;
        private System.Windows.Forms.TextBox tbLiBD0LoVolts;
        private System.Windows.Forms.Label lblLiBD0LoVolts;
        private System.Windows.Forms.TextBox tbLiBD3HiVolts;
        private System.Windows.Forms.TextBox tbLiBD2HiVolts;
        private System.Windows.Forms.TextBox tbLiBD1HiVolts;
        private System.Windows.Forms.TextBox tbLiBD0HiVolts;
        private System.Windows.Forms.Label lblLiBD0HiVolts;
        private System.Windows.Forms.GroupBox grpBoxCellTemps;
        private System.Windows.Forms.Label lblLiBoard0TempHeader;
        private System.Windows.Forms.Label lblLiBoard1TempHeader;
        private System.Windows.Forms.Label lblLiHiTemp;
        private System.Windows.Forms.Label lblLiBoard3TempHeader;
        private System.Windows.Forms.Label lblLiBoard2TempHeader;
        private System.Windows.Forms.TextBox tbLiBD3AmbTemp;
        private System.Windows.Forms.TextBox tbLiBD3LoTemp;
        private System.Windows.Forms.TextBox tbLiBD3HiTemp;
        private System.Windows.Forms.TextBox tbLiBD2AmbTemp;
        private System.Windows.Forms.TextBox tbLiBD2LoTemp;
        private System.Windows.Forms.TextBox tbLiBD2HiTemp;
        private System.Windows.Forms.TextBox tbLiBD1AmbTemp;
        private System.Windows.Forms.TextBox tbLiBD1LoTemp;
        private System.Windows.Forms.TextBox tbLiBD1HiTemp;
        private System.Windows.Forms.TextBox tbLiBD0AmbTemp;
        private System.Windows.Forms.TextBox tbLiBD0LoTemp;
        private System.Windows.Forms.TextBox tbLiBD0HiTemp;
        private System.Windows.Forms.Label lblLiAmbientTemp;
        private System.Windows.Forms.Label lblLiLoTemp;
        private System.Windows.Forms.Label lblLiBoard0HiVCellNum;
        private System.Windows.Forms.Label lblLiBoard2LoVCellNum;
        private System.Windows.Forms.Label lblLiBoard2HiVCellNum;
        private System.Windows.Forms.Label lblLiBoard1LoVCellNum;
        private System.Windows.Forms.Label lblLiBoard1HiVCellNum;
        private System.Windows.Forms.Label lblLiBoard0LoVCellNum;
        private System.Windows.Forms.GroupBox grpBLimitConfiguration;
        private System.Windows.Forms.TextBox tbLiMaximumCellVoltageLimit;
        private System.Windows.Forms.Label lblLiMinCellVoltageLimit;
        private System.Windows.Forms.Label lblLiMaximumCellVoltageLimit;
        private System.Windows.Forms.TextBox tbLiMinimumCellVoltageLimit;
        private System.Windows.Forms.GroupBox grpBLiCellCtrl;
        private System.Windows.Forms.Button btnLiCellTempVoltageRecord;
        
        private System.Windows.Forms.Button btnBMSChargerStimulous;
        private System.Windows.Forms.Label lblLiBoard3HiVCellNum;
        private System.Windows.Forms.Label lblLiBoard3LoVCellNum;
        private System.Windows.Forms.Button btnLiCellVoltageLimitUpdate;

        /// <summary>
        /// A horizontal gauge shows its value on the scale set for it; a value outside that range
        /// does not fit the displayed scale.
        /// </summary>
        private ChartFX.WinForms.Gauge.HorizontalGauge hgEncoderOffset;
        private System.Windows.Forms.Button btnEncoderCheckPhases;
        private System.Windows.Forms.Button btnToggleEncoderCalibration;
        private System.Windows.Forms.Label lblEncoderOffsetGauge;
        private System.Windows.Forms.TextBox tbEncoderOffset;
        private System.Windows.Forms.Label lblEncoderOffsetCurrentValue;
        private System.Windows.Forms.Button btnLiSpecifyDataFile;
        private System.Windows.Forms.TextBox tbBatCellDataSamplingInterval;
        private System.Windows.Forms.Label lblBatCellDataSamplingInterval;
        /// <summary>
        /// Another UI-thread timer, declared beside the stimulus messages' controls; its ticks are
        /// delayed whenever the UI thread is busy.
        /// </summary>
        private System.Windows.Forms.Timer tmrMC_CHStimulus;
        private System.Windows.Forms.TabPage tabFirmwareDownloadVX1Li;
        private System.Windows.Forms.GroupBox grpBoxVX1LiFWDownload;
        private System.Windows.Forms.TextBox tbVX1LiFWVersion;
        private System.Windows.Forms.Label lblVX1LiFWVersion;
        private System.Windows.Forms.Button btnVX1LiTiltFWProgram;
        private System.Windows.Forms.Button btnVX1LiFWBrowse;
        private System.Windows.Forms.TextBox tbVX1LiTiltControllerFWFile;
        private System.Windows.Forms.GroupBox grpBoxVX1LiFWMCDnld;
        private System.Windows.Forms.TextBox tbLiMCFirmwareVersion;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Button btnVX1LiMCFirmwareFileProg;
        private System.Windows.Forms.Button btnVX1LiMCFWDownload;
        private System.Windows.Forms.TextBox tbVX1LiMCFirmWareFile;
        /// <summary>
        /// A RichTextBox keeps every line appended to it until cleared, so a status log that is
        /// never cleared keeps using more memory.
        /// </summary>
        private RichTextBox rtbGlobalStatusDisplay;
        private Button btnClearGlobalStatusDisplay;
        private TextBox tbSumOfAllCellVoltages;
        private Label lblSumAllCellVoltages;
        private TextBox tbMCMeasuredVoltage;
        private Label lblMCMeasuredTotalVoltage; 
        private Label lblChargeCurrent;
        private TextBox tbChargeCurrent;
        private TextBox tbMeasuredChargerVoltage;
        private Label label16;
        private GroupBox grpBoxSetDateTime;
        private TextBox tbSetMonth;
        private Label lblMonth;
        private Button btnSetDateTime;
        private TextBox tbSetMinute;
        private Label lblMinute;
        private TextBox tbSetHour;
        private Label lblHour;
        private TextBox tbSetYear;
        private Label lblYear;
        private TextBox tbSetDay;
        private Label lblDay;
        private GroupBox groupBox6;
        private TextBox tbLiBatteryChargerFWVersion;
        private Label label15;
        private Button btnLiBatteryChargerProg;
        private Button btnLiBatteryChargerBrowse;
        private TextBox tbLiBatteryChargerHexFile;
        private GroupBox grpBoxLiChargerModes;
        private CheckBox cbLiEndOfChargeMode;
        private CheckBox cbLiEqualizationChargeMode;
        private CheckBox cbLiConstantVoltageChargeMode;
        private CheckBox cbLiConstantCurrentChargeMode;
        private TabPage tabPgConfigPGN;
        private SplitContainer splitContainerRead;
        private Button btnUserReadConfigDeleteAll;
        private Button btnUserReadConfigDelete;
        private Button btnUserReadConfigNew;        
        private TextBox tbRidingHistoryCurrentAcc;
        private Label label37;
        private TextBox tbRidingHistorydischarge;
        private Label label26;
        private TextBox tbRidingHistoryCellVoltage;
        private Label label25;        
        private TextBox tbRidingHistoryBatTemp;
        private Label lblHistoryAllTimeBatteryTempAddress;
        /// <summary>
        /// ListView column headers are matched to subitems by position. The order in which these
        /// ColumnHeader fields are added decides which value appears under which heading.
        /// </summary>
        private ListView lstViewRidingHistory;
        private ColumnHeader columnTimeStamp;
        private ColumnHeader columnOnTime;
        private ColumnHeader columnTraveled;
        private ColumnHeader columnAmpSecondsLow;
        private ColumnHeader columnFaultCause;
        private ColumnHeader columnFuelGaugeStartLevel;
        private ColumnHeader columnFuelGaugeEndLevel;
        private ColumnHeader columnHighBatteryTemp;
        private ColumnHeader columnHighCellVoltage;
        private ColumnHeader columnLowCellVoltage;
        private ColumnHeader columnRidingTime;
        private Button btnUploadRidingHistory;
        private ProgressBar progBarRidingHistoryUpload;
        private Button btnRidingHistorySave;
        private ColumnHeader columnChargeAmpHrs;
        private GroupBox grpBoxChargerPackAmps;
        private GroupBox grpBoxDistanceUnits;
        /// <summary>
        /// RadioButtons sharing one container are mutually exclusive in WinForms, so the pairs
        /// below work as either/or choices only if each pair sits in its own group box.
        /// </summary>
        private RadioButton rbRidingHistoryPackCharge42Amps;
        private RadioButton rbRidingHistoryPackCharge30Amps;
        private RadioButton rbRidingHistoryDistanceMiUnit;
        private RadioButton rbRidingHistoryDistanceKmUnit;
        private Button btnUserReadConfigImport;
        private Button btnUserReadConfigSave;
        private GroupBox grpBoxLiBMS;
        private TextBox tbVX1LiBMSSFWFileVersion;
        private Button btnVX1LiBMSFWFileProgram;
        private Button btnVX1LiBMSFWFileBrowse;
        private TextBox tbVX1LiBMSFirmwareFile;
        private Button btnUpdateLocalTime;
        private GroupBox groupBox8;
        /// <summary>
        /// Four bike-choice radio buttons. If all four share groupBox8, exactly one can be checked
        /// at a time after the user picks one.
        /// </summary>
        private RadioButton rbVX3LiBikeChoice;
        private RadioButton rbVX2BikeChoice;
        private RadioButton rbVX1LiBikeChoice;
        private RadioButton rbVX1NIBikeChoice;
        private TabPage tabGlobalStatus;
        private TabPage tabUserCmds;
        private SplitContainer splitContainer1Cmds;
        private Button btnImportCmdConfig;
        private Button btnNewConfigCmd;
        private Button btnSaveCmdConfig;
        private Button btnDeleteConfigCmd;
        private Button btnUserCmdDeleteAll;
        private TabPage tabFirmwareDownloadVX2;
        private TabPage tabFirmwareDownloadVX3Li;
        private GroupBox groupBox9;
        private TextBox tbVX2FWDownloadICMVersion;
        private Label label17;
        private Button btnVX2FWDownloadICMProg;
        private Button btnVX2FWDownloadICMBrowse;
        private TextBox tbVX2FWDownloadICMHexFile;
        private GroupBox groupBox10;
        private TextBox tbVX3LiFWDownloadBMSVersion;
        private Label label18;
        private Button btnVX3LiFWDownloadBMSProg;
        private Button btnVX3LiFWDownloadBMSBrowse;
        private TextBox tbVX3LiFWDownloadBMSHexFile;
        private GroupBox groupBox11;
        private TextBox tbVX3LiFWDownloadICVersion;
        private Label label19;
        private Button btnVX3LiFWDownloadICProg;
        private Button btnVX3LiFWDownloadICBrowse;
        private TextBox tbVX3LiFWDownloadICHexFile;
        private GroupBox groupBox12;
        private TextBox tbVX3LiFWDownloadChargerVersion;
        private Label label20;
        private Button btnVX3LiFWDownloadChargerProg;
        private Button btnVX3LiFWDownloadChargerBrowse;
        private TextBox tbVX3LiFWDownloadChargerHexFile;
        private GroupBox groupBox13;
        private TextBox tbVX3LiFWDownloadMCVersion;
        private Label label21;
        private Button btnVX3LiFWDownloadMCProg;
        private Button btnVX3LiFWDownloadMCBrowse;
        private TextBox tbVX3LiFWDownloadMCHexFile;
        private GroupBox groupBox14;
        private TextBox tbVX3LiFWDownloadTiltControllerVersion;
        private Label label22;
        private Button btnVX3LiFWDownloadTiltControllerProg;
        private Button btnVX3LiFWDownloadTiltControllerBrowse;
        private TextBox tbVX3LiFWDownloadTiltControllerHexFile;        
        private GroupBox grpBoxTotalVolts;        
        private GroupBox grpBoxVX2MC;
        private TextBox tbVX2MCFirmwareDownloadVersion;
        private Label label23;
        private Button btnVX2FWDownloadMCProg;
        private Button btnVX2FWDownloadMCBrowse;
        private TextBox tbVX2FWDownloadMCHexFile;
        private GroupBox grpBoxManualOverrideCntrlPanel;
        /// <summary>
        /// Monitor and control mode radio buttons; as with the other radio groups, exclusivity
        /// depends on both sharing one container.
        /// </summary>
        private RadioButton rbMonitorMode;
        private RadioButton rbControlMode;
        private CheckBox cbLeftBrake;
        private CheckBox cbRightBrake;
        private CheckBox cbKickStand;
        private CheckBox cbKillSwitch;
        /// <summary>
        /// A TrackBar reports an int within its Minimum and Maximum. Storing it into a ushort field
        /// needs an explicit cast, and a negative value would wrap.
        /// </summary>
        private TrackBar trackBarThrottle;
        private System.Windows.Forms.Timer DashTimer;
        private Label label24;
        private TextBox tbStatusLine;
        private ProgressBar BatteryChargerProgramPB;
        private GroupBox grpboxVX2MCdcf;
        private TextBox dcfchecksum;
        private Label label32;
        private Button btnVX2FWDownloadMCdcfProg;
        private Button btnVX2DCFDownloadMCBrowse;
        private TextBox tbVX2MCdcfDownload;
        private ChartFX.WinForms.Gauge.RadialGauge radialSpeedGauge;
        private Label DownloadProgress;
        private TextBox textBox2;
        private Label ReadFW;
        private Button ReadVX2FWRev;
        private Label lbMCMeasCurrent;
        private TextBox tbMCMeasuredCurrent;
        private Label label28; 
        private TextBox tbErrorDisplay; 
        private Label lblStatus;
        private Label label30;
        private Label label27;
        private Button setFuelGauge;
        /// <summary>
        /// NumericUpDown.Value is a decimal kept within its Minimum and Maximum. Storing it into an
        /// integer field needs an explicit conversion, which throws OverflowException if the value
        /// does not fit.
        /// </summary>
        private NumericUpDown fuelGaugeValue;
        private ChartFX.WinForms.Gauge.InnerDigitalPanel innerDigitalPanel1;

       	/// <summary>
       	/// Win32 Beep takes a frequency in hertz and a duration in milliseconds and blocks the
       	/// calling thread until the tone ends, so calling it on the UI thread freezes the window
       	/// for that time. SetLastError is not set on this import, so Marshal.GetLastWin32Error
       	/// gives no reliable reason when it returns false.
       	/// </summary>
       	[System.Runtime.InteropServices.DllImport("Kernel32.dll")]
        private static extern bool Beep(UInt32 dwFreq, UInt32 dwDuration);

        private GroupBox gbIcmStatus;
        private ChartFX.WinForms.Gauge.HorizontalGauge throttlegauge;
        private Label ChargerMode;
        private Label ChargerCurrent;
        private Label chargervoltage;
        private CheckBox cbHeatSinkTempFault;
        private CheckBox cbBusCurrentFault;
        private CheckBox cbMotorTempFault;
        private CheckBox cbThrottleFault;
        private CheckBox cbIGBTFault;
        private CheckBox cbLowBusVoltageFault;
        private CheckBox cbCapTempFault;
        private CheckBox cbPhaseCurrentFault;
        private CheckBox cbCANbusFault;
        private CheckBox cbDSsidestand;
        private CheckBox cbDSkillswitch;
        private CheckBox cbDSleftbrake;
        private CheckBox cbDSrightbrake;
        private Button btnTestDS;
        private GroupBox gbIcStatus;
        private ChartFX.WinForms.Gauge.DigitalPanel digitalPanel2;
        private Button btnClearRidingHistory;
        private TabControl tabBatterySummary;
        private TabPage tabVX1Ni;
        private TabPage tabVX1Li;
        private GroupBox gblipack;
        private Label label38;
        private Label label39;
        private Label label40;
        private Label label41;
        private Label label42;
        private Label label36;
        private Label label35;
        private Label label34;
        private Label label33;
        private Label label31;
        private Label front;
        private GroupBox gbBMS1Status;
        private TextBox tbBMS1at;
        private TextBox tbBMS1ht;
        private TextBox tbBMS1lt;
        private TextBox tbBMS1hv;
        private TextBox tbBMS1lv;
        private GroupBox gbBMS3Status;
        private GroupBox groupBox5;
        private TextBox textBox16;
        private TextBox textBox17;
        private TextBox textBox18;
        private TextBox textBox19;
        private TextBox textBox25;
        private TextBox tbBMS3at;
        private TextBox tbBMS3ht;
        private TextBox tbBMS3lt;
        private TextBox tbBMS3hv;
        private TextBox tbBMS3lv;
        private GroupBox gbBMS2Status;
        private TextBox tbBMS2at;
        private TextBox tbBMS2ht;
        private TextBox tbBMS2lt;
        private TextBox tbBMS2hv;
        private TextBox tbBMS2lv;
        private GroupBox gbBMS0Status;
        private TextBox tbBMS0at;
        private TextBox tbBMS0hv;
        private TextBox tbBMS0ht;
        private TextBox tbBMS0lv;
        private TextBox tbBMS0lt;
        private GroupBox gbBatteryTemperatures;
        /// <summary>
        /// Three column headers are declared next to this list; as with the riding history view,
        /// the order in which they are added sets which value appears under which heading.
        /// </summary>
        private ListView lstViewBatteryTemperatures;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private CheckBox cbEncoderFault;
        private Label lblvin;
        private Button btnSetVin;
        private TabPage tabTilt;
        private ChartFX.WinForms.Gauge.RadialGauge Level;
        private ChartFX.WinForms.Gauge.RadialGauge Roll;
        private GroupBox parkingbreak;
        private Button btnTestBrake;
        private CheckBox cbparkunlockstatus;
        private CheckBox cbparkLockstatus;
        private Button btnTiltCalibrate;
        private GroupBox gbtiltcontrol;
        private CheckBox cbTiltUnlocked;
        private CheckBox cbTiltLocked;
        private GroupBox gbOrientation;
        private Button btntesttiltlock;
        private CheckBox cbproxunlockedswitch;
        private CheckBox cbproxlockedswitch;
        private TextBox tbRoll;
        private TextBox tbPitch;
        private TextBox tbCalPitch;
        private TextBox tbCalRoll;
        private Label label29;
        private Button btnCalibratePitch;
        private CheckBox cbtiltcontroswitch;
        private CheckBox cbTilterror;
        private CheckBox cbParkError;
        private CheckBox cbtiltcamsw;
        private TextBox tbbmsPTC3;
        private TextBox tbbmsPTC2;
        private TextBox tbbmsPTC1;
        private Label lblPTCswitches;
        /// <summary>
        /// A VScrollBar changes Value only within Minimum to Maximum minus LargeChange plus one
        /// when the user drags it. Code that sets Value directly may use the full Minimum to
        /// Maximum range.
        /// </summary>
        private VScrollBar vScrollBar1;
        private TextBox tbbmsPTC0;
        private TextBox tBthrottle;
        private TextBox tbthrottlecontrol;
        private TextBox tbthrottledatasummary;
        private GroupBox gbManualEncolder;
        private Button btnReadEncoder;
        private Button btnWriteEncoder;
        private Label label43;
        /// <summary>
        /// FontDialog returns the chosen font only when ShowDialog reports OK; otherwise its Font
        /// property keeps its previous value.
        /// </summary>
        private FontDialog fontDialog1;
        private TextBox tbManualEncoder;
        private GroupBox gbChargerAH;
        private TextBox tbChargerAh;
        /// <summary>
        /// The 30 and 42 battery choices and the four charger power choices are radio buttons. Each
        /// set is exclusive only when it sits alone in its own group box.
        /// </summary>
        private RadioButton rbchargerBattery30;
        private RadioButton rbchargerBattery42;
        private GroupBox gbChargerPower;
        private RadioButton rbCharger1300w;
        private RadioButton rbCharger1500w;
        private RadioButton rbCharger1000w;
        private RadioButton rbCharger800w;
        private TextBox tbChargerPowerSettings;
        private GroupBox gbChargerLastTermination;
        private TextBox tbChargerLastTermination;
        private TextBox tbVin;
        private Label lblMaxCurrent;
        private TextBox tbMaxCurrent;
        private Button btnSetMaxCurrent;
        private Button btnReadCurrent;
        private Label lblchargerPower;
        private Label lblchargerCapacity;
        #endregion
    }
}
