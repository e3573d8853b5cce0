namespace SelveTec
{
    partial class SelrovelMainForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelrovelMainForm));
            this.tabControlMaster = new System.Windows.Forms.TabControl();
            this.tabDataSummary = new System.Windows.Forms.TabPage();
            this.tabBatterySummary = new System.Windows.Forms.TabControl();
            this.tabVX1Ni = new System.Windows.Forms.TabPage();
            this.gbBatteryTemperatures = new System.Windows.Forms.GroupBox();
            this.lstViewBatteryTemperatures = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.tabVX1Li = new System.Windows.Forms.TabPage();
            this.gblipack = new System.Windows.Forms.GroupBox();
            this.label38 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.front = new System.Windows.Forms.Label();
            this.gbBMS1Status = new System.Windows.Forms.GroupBox();
            this.tbBMS1at = new System.Windows.Forms.TextBox();
            this.tbBMS1ht = new System.Windows.Forms.TextBox();
            this.tbBMS1lt = new System.Windows.Forms.TextBox();
            this.tbBMS1hv = new System.Windows.Forms.TextBox();
            this.tbBMS1lv = new System.Windows.Forms.TextBox();
            this.gbBMS3Status = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.textBox16 = new System.Windows.Forms.TextBox();
            this.textBox17 = new System.Windows.Forms.TextBox();
            this.textBox18 = new System.Windows.Forms.TextBox();
            this.textBox19 = new System.Windows.Forms.TextBox();
            this.textBox25 = new System.Windows.Forms.TextBox();
            this.tbBMS3at = new System.Windows.Forms.TextBox();
            this.tbBMS3ht = new System.Windows.Forms.TextBox();
            this.tbBMS3lt = new System.Windows.Forms.TextBox();
            this.tbBMS3hv = new System.Windows.Forms.TextBox();
            this.tbBMS3lv = new System.Windows.Forms.TextBox();
            this.gbBMS2Status = new System.Windows.Forms.GroupBox();
            this.tbBMS2at = new System.Windows.Forms.TextBox();
            this.tbBMS2ht = new System.Windows.Forms.TextBox();
            this.tbBMS2lt = new System.Windows.Forms.TextBox();
            this.tbBMS2hv = new System.Windows.Forms.TextBox();
            this.tbBMS2lv = new System.Windows.Forms.TextBox();
            this.gbBMS0Status = new System.Windows.Forms.GroupBox();
            this.tbBMS0at = new System.Windows.Forms.TextBox();
            this.tbBMS0hv = new System.Windows.Forms.TextBox();
            this.tbBMS0ht = new System.Windows.Forms.TextBox();
            this.tbBMS0lv = new System.Windows.Forms.TextBox();
            this.tbBMS0lt = new System.Windows.Forms.TextBox();
            this.btnTestDS = new System.Windows.Forms.Button();
            this.gbIcStatus = new System.Windows.Forms.GroupBox();
            this.digitalPanel2 = new ChartFX.WinForms.Gauge.DigitalPanel();
            this.gbIcmStatus = new System.Windows.Forms.GroupBox();
            this.tbthrottledatasummary = new System.Windows.Forms.TextBox();
            this.cbDSsidestand = new System.Windows.Forms.CheckBox();
            this.cbDSkillswitch = new System.Windows.Forms.CheckBox();
            this.cbDSleftbrake = new System.Windows.Forms.CheckBox();
            this.cbDSrightbrake = new System.Windows.Forms.CheckBox();
            this.throttlegauge = new ChartFX.WinForms.Gauge.HorizontalGauge();
            this.gbMotorControlStatus = new System.Windows.Forms.GroupBox();
            this.cbEncoderFault = new System.Windows.Forms.CheckBox();
            this.cbPhaseCurrentFault = new System.Windows.Forms.CheckBox();
            this.cbCANbusFault = new System.Windows.Forms.CheckBox();
            this.cbBusCurrentFault = new System.Windows.Forms.CheckBox();
            this.cbMotorTempFault = new System.Windows.Forms.CheckBox();
            this.cbThrottleFault = new System.Windows.Forms.CheckBox();
            this.cbIGBTFault = new System.Windows.Forms.CheckBox();
            this.cbLowBusVoltageFault = new System.Windows.Forms.CheckBox();
            this.cbCapTempFault = new System.Windows.Forms.CheckBox();
            this.cbHeatSinkTempFault = new System.Windows.Forms.CheckBox();
            this.tbBusCurrent = new System.Windows.Forms.TextBox();
            this.lblBusCurrent = new System.Windows.Forms.Label();
            this.tbTotalBusVoltage = new System.Windows.Forms.TextBox();
            this.lblBusVoltage = new System.Windows.Forms.Label();
            this.tbCapacitorTemperature3 = new System.Windows.Forms.TextBox();
            this.lblCaptemp3 = new System.Windows.Forms.Label();
            this.tbCapacitorTemperature2 = new System.Windows.Forms.TextBox();
            this.lblCapTemp2 = new System.Windows.Forms.Label();
            this.tbCapacitorTemperature1 = new System.Windows.Forms.TextBox();
            this.lblCaptemp1 = new System.Windows.Forms.Label();
            this.tbMotorControllerTemperature = new System.Windows.Forms.TextBox();
            this.lblMotorControllerTemp = new System.Windows.Forms.Label();
            this.tbReady0Indicator = new System.Windows.Forms.TextBox();
            this.tbGo0Indicator = new System.Windows.Forms.TextBox();
            this.tbVPEIndicator = new System.Windows.Forms.TextBox();
            this.tbBLRegenIndicator = new System.Windows.Forms.TextBox();
            this.gbChargerStatus = new System.Windows.Forms.GroupBox();
            this.ChargerMode = new System.Windows.Forms.Label();
            this.ChargerCurrent = new System.Windows.Forms.Label();
            this.chargervoltage = new System.Windows.Forms.Label();
            this.tbChargerMode = new System.Windows.Forms.TextBox();
            this.tbDSChargercurrent = new System.Windows.Forms.TextBox();
            this.tbChargerVoltage = new System.Windows.Forms.TextBox();
            this.lblTotalVehicleDistance = new System.Windows.Forms.Label();
            this.tabService = new System.Windows.Forms.TabPage();
            this.tabCtrlLiServiceChild = new System.Windows.Forms.TabControl();
            this.tabCellVoltages = new System.Windows.Forms.TabPage();
            this.gbChargerLastTermination = new System.Windows.Forms.GroupBox();
            this.tbChargerLastTermination = new System.Windows.Forms.TextBox();
            this.gbChargerPower = new System.Windows.Forms.GroupBox();
            this.lblchargerPower = new System.Windows.Forms.Label();
            this.tbChargerPowerSettings = new System.Windows.Forms.TextBox();
            this.rbCharger1300w = new System.Windows.Forms.RadioButton();
            this.rbCharger1500w = new System.Windows.Forms.RadioButton();
            this.rbCharger1000w = new System.Windows.Forms.RadioButton();
            this.rbCharger800w = new System.Windows.Forms.RadioButton();
            this.gbChargerAH = new System.Windows.Forms.GroupBox();
            this.lblchargerCapacity = new System.Windows.Forms.Label();
            this.tbChargerAh = new System.Windows.Forms.TextBox();
            this.rbchargerBattery30 = new System.Windows.Forms.RadioButton();
            this.rbchargerBattery42 = new System.Windows.Forms.RadioButton();
            this.grpBoxTotalVolts = new System.Windows.Forms.GroupBox();
            this.lbMCMeasCurrent = new System.Windows.Forms.Label();
            this.tbMCMeasuredCurrent = new System.Windows.Forms.TextBox();
            this.tbMeasuredChargerVoltage = new System.Windows.Forms.TextBox();
            this.lblSumAllCellVoltages = new System.Windows.Forms.Label();
            this.tbSumOfAllCellVoltages = new System.Windows.Forms.TextBox();
            this.tbChargeCurrent = new System.Windows.Forms.TextBox();
            this.lblMCMeasuredTotalVoltage = new System.Windows.Forms.Label();
            this.lblChargeCurrent = new System.Windows.Forms.Label();
            this.tbMCMeasuredVoltage = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.grpBoxLiChargerModes = new System.Windows.Forms.GroupBox();
            this.cbLiEndOfChargeMode = new System.Windows.Forms.CheckBox();
            this.cbLiEqualizationChargeMode = new System.Windows.Forms.CheckBox();
            this.cbLiConstantVoltageChargeMode = new System.Windows.Forms.CheckBox();
            this.cbLiConstantCurrentChargeMode = new System.Windows.Forms.CheckBox();
            this.grpBLiCellCtrl = new System.Windows.Forms.GroupBox();
            this.tbBatCellDataSamplingInterval = new System.Windows.Forms.TextBox();
            this.lblBatCellDataSamplingInterval = new System.Windows.Forms.Label();
            this.btnLiSpecifyDataFile = new System.Windows.Forms.Button();
            this.btnLiCellTempVoltageRecord = new System.Windows.Forms.Button();
            this.grpBLimitConfiguration = new System.Windows.Forms.GroupBox();
            this.btnLiCellVoltageLimitUpdate = new System.Windows.Forms.Button();
            this.tbLiMaximumCellVoltageLimit = new System.Windows.Forms.TextBox();
            this.lblLiMinCellVoltageLimit = new System.Windows.Forms.Label();
            this.btnBMSChargerStimulous = new System.Windows.Forms.Button();
            this.lblLiMaximumCellVoltageLimit = new System.Windows.Forms.Label();
            this.tbLiMinimumCellVoltageLimit = new System.Windows.Forms.TextBox();
            this.grpBoxCellTemps = new System.Windows.Forms.GroupBox();
            this.tbbmsPTC3 = new System.Windows.Forms.TextBox();
            this.tbbmsPTC2 = new System.Windows.Forms.TextBox();
            this.tbbmsPTC1 = new System.Windows.Forms.TextBox();
            this.lblPTCswitches = new System.Windows.Forms.Label();
            this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
            this.tbbmsPTC0 = new System.Windows.Forms.TextBox();
            this.tbLiBD3AmbTemp = new System.Windows.Forms.TextBox();
            this.tbLiBD3LoTemp = new System.Windows.Forms.TextBox();
            this.tbLiBD3HiTemp = new System.Windows.Forms.TextBox();
            this.tbLiBD2AmbTemp = new System.Windows.Forms.TextBox();
            this.tbLiBD2LoTemp = new System.Windows.Forms.TextBox();
            this.tbLiBD2HiTemp = new System.Windows.Forms.TextBox();
            this.tbLiBD1AmbTemp = new System.Windows.Forms.TextBox();
            this.tbLiBD1LoTemp = new System.Windows.Forms.TextBox();
            this.tbLiBD1HiTemp = new System.Windows.Forms.TextBox();
            this.tbLiBD0AmbTemp = new System.Windows.Forms.TextBox();
            this.tbLiBD0LoTemp = new System.Windows.Forms.TextBox();
            this.tbLiBD0HiTemp = new System.Windows.Forms.TextBox();
            this.lblLiAmbientTemp = new System.Windows.Forms.Label();
            this.lblLiLoTemp = new System.Windows.Forms.Label();
            this.lblLiHiTemp = new System.Windows.Forms.Label();
            this.lblLiBoard3TempHeader = new System.Windows.Forms.Label();
            this.lblLiBoard2TempHeader = new System.Windows.Forms.Label();
            this.lblLiBoard1TempHeader = new System.Windows.Forms.Label();
            this.lblLiBoard0TempHeader = new System.Windows.Forms.Label();
            this.grpBLiCellVoltages = new System.Windows.Forms.GroupBox();
            this.tbLiBD3LoVolts = new System.Windows.Forms.TextBox();
            this.lblBoard3 = new System.Windows.Forms.Label();
            this.lblBoard2 = new System.Windows.Forms.Label();
            this.lblLiBD0HiVolts = new System.Windows.Forms.Label();
            this.lblBoard1 = new System.Windows.Forms.Label();
            this.tbLiBD1HiVolts = new System.Windows.Forms.TextBox();
            this.lblLiBoard3LoVCellNum = new System.Windows.Forms.Label();
            this.lblBoard0 = new System.Windows.Forms.Label();
            this.lblLiBoard0HiVCellNum = new System.Windows.Forms.Label();
            this.tbLiCell40 = new System.Windows.Forms.TextBox();
            this.tbLiBD0HiVolts = new System.Windows.Forms.TextBox();
            this.lblLiCell40 = new System.Windows.Forms.Label();
            this.lblLiBoard0LoVCellNum = new System.Windows.Forms.Label();
            this.tbLiCell39 = new System.Windows.Forms.TextBox();
            this.lblLiBoard3HiVCellNum = new System.Windows.Forms.Label();
            this.lblLiCell39 = new System.Windows.Forms.Label();
            this.tbLiBD2LoVolts = new System.Windows.Forms.TextBox();
            this.tbLiCell38 = new System.Windows.Forms.TextBox();
            this.lblLiBoard1HiVCellNum = new System.Windows.Forms.Label();
            this.lblLiCell38 = new System.Windows.Forms.Label();
            this.tbLiBD2HiVolts = new System.Windows.Forms.TextBox();
            this.tbLiCell37 = new System.Windows.Forms.TextBox();
            this.tbLiBD1LoVolts = new System.Windows.Forms.TextBox();
            this.lblLiCell37 = new System.Windows.Forms.Label();
            this.tbLiBD3HiVolts = new System.Windows.Forms.TextBox();
            this.tbLiCell36 = new System.Windows.Forms.TextBox();
            this.lblLiBoard1LoVCellNum = new System.Windows.Forms.Label();
            this.lblLiCell36 = new System.Windows.Forms.Label();
            this.lblLiBoard2LoVCellNum = new System.Windows.Forms.Label();
            this.tbLiCell35 = new System.Windows.Forms.TextBox();
            this.tbLiBD0LoVolts = new System.Windows.Forms.TextBox();
            this.lblLiCell35 = new System.Windows.Forms.Label();
            this.lblLiBD0LoVolts = new System.Windows.Forms.Label();
            this.tbLiCell34 = new System.Windows.Forms.TextBox();
            this.lblLiBoard2HiVCellNum = new System.Windows.Forms.Label();
            this.lblLiCell34 = new System.Windows.Forms.Label();
            this.tbLiCell33 = new System.Windows.Forms.TextBox();
            this.lblLiCell33 = new System.Windows.Forms.Label();
            this.tbLiCell32 = new System.Windows.Forms.TextBox();
            this.lblLiCell32 = new System.Windows.Forms.Label();
            this.tbLiCell31 = new System.Windows.Forms.TextBox();
            this.lblLiCell31 = new System.Windows.Forms.Label();
            this.tbLiCell30 = new System.Windows.Forms.TextBox();
            this.lblLiCell30 = new System.Windows.Forms.Label();
            this.tbLiCell29 = new System.Windows.Forms.TextBox();
            this.lblLiCell29 = new System.Windows.Forms.Label();
            this.tbLiCell28 = new System.Windows.Forms.TextBox();
            this.lblLiCell28 = new System.Windows.Forms.Label();
            this.tbLiCell27 = new System.Windows.Forms.TextBox();
            this.lblLiCell27 = new System.Windows.Forms.Label();
            this.tbLiCell26 = new System.Windows.Forms.TextBox();
            this.lblLiCell26 = new System.Windows.Forms.Label();
            this.tbLiCell25 = new System.Windows.Forms.TextBox();
            this.lblLiCell25 = new System.Windows.Forms.Label();
            this.tbLiCell24 = new System.Windows.Forms.TextBox();
            this.lblLiCell24 = new System.Windows.Forms.Label();
            this.tbLiCell23 = new System.Windows.Forms.TextBox();
            this.lblLiCell23 = new System.Windows.Forms.Label();
            this.tbLiCell22 = new System.Windows.Forms.TextBox();
            this.lblLiCell22 = new System.Windows.Forms.Label();
            this.tbLiCell21 = new System.Windows.Forms.TextBox();
            this.lblLiCell21 = new System.Windows.Forms.Label();
            this.tbLiCell20 = new System.Windows.Forms.TextBox();
            this.lblLiCell20 = new System.Windows.Forms.Label();
            this.tbLiCell19 = new System.Windows.Forms.TextBox();
            this.lblLiCell19 = new System.Windows.Forms.Label();
            this.tbLiCell18 = new System.Windows.Forms.TextBox();
            this.lblLiCell18 = new System.Windows.Forms.Label();
            this.tbLiCell17 = new System.Windows.Forms.TextBox();
            this.lblLiCell17 = new System.Windows.Forms.Label();
            this.tbLiCell16 = new System.Windows.Forms.TextBox();
            this.lblLiCell16 = new System.Windows.Forms.Label();
            this.tbLiCell15 = new System.Windows.Forms.TextBox();
            this.lblLiCell15 = new System.Windows.Forms.Label();
            this.tbLiCell14 = new System.Windows.Forms.TextBox();
            this.lblLiCell14 = new System.Windows.Forms.Label();
            this.tbLiCell13 = new System.Windows.Forms.TextBox();
            this.lblLiCell13 = new System.Windows.Forms.Label();
            this.tbLiCell12 = new System.Windows.Forms.TextBox();
            this.lblLiCell12 = new System.Windows.Forms.Label();
            this.tbLiCell11 = new System.Windows.Forms.TextBox();
            this.lblLiCell11 = new System.Windows.Forms.Label();
            this.tbLiCell10 = new System.Windows.Forms.TextBox();
            this.lblLiCell10 = new System.Windows.Forms.Label();
            this.tbLiCell9 = new System.Windows.Forms.TextBox();
            this.lblLiCell9 = new System.Windows.Forms.Label();
            this.tbLiCell8 = new System.Windows.Forms.TextBox();
            this.lblLiCell8 = new System.Windows.Forms.Label();
            this.tbLiCell7 = new System.Windows.Forms.TextBox();
            this.lblLiCell7 = new System.Windows.Forms.Label();
            this.tbLiCell6 = new System.Windows.Forms.TextBox();
            this.lblLiCell6 = new System.Windows.Forms.Label();
            this.tbLiCell5 = new System.Windows.Forms.TextBox();
            this.lblLiCell5 = new System.Windows.Forms.Label();
            this.tbLiCell4 = new System.Windows.Forms.TextBox();
            this.lblLiCell4 = new System.Windows.Forms.Label();
            this.tbLiCell3 = new System.Windows.Forms.TextBox();
            this.lblLiCell3 = new System.Windows.Forms.Label();
            this.tbLiCell2 = new System.Windows.Forms.TextBox();
            this.lblLiCell2 = new System.Windows.Forms.Label();
            this.tbLiCell1 = new System.Windows.Forms.TextBox();
            this.lblLiCell1 = new System.Windows.Forms.Label();
            this.tabEncoder = new System.Windows.Forms.TabPage();
            this.gbManualEncolder = new System.Windows.Forms.GroupBox();
            this.tbManualEncoder = new System.Windows.Forms.TextBox();
            this.btnReadEncoder = new System.Windows.Forms.Button();
            this.btnWriteEncoder = new System.Windows.Forms.Button();
            this.label43 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.lblEncoderOffsetCurrentValue = new System.Windows.Forms.Label();
            this.tbEncoderOffset = new System.Windows.Forms.TextBox();
            this.lblEncoderOffsetGauge = new System.Windows.Forms.Label();
            this.btnEncoderCheckPhases = new System.Windows.Forms.Button();
            this.btnToggleEncoderCalibration = new System.Windows.Forms.Button();
            this.hgEncoderOffset = new ChartFX.WinForms.Gauge.HorizontalGauge();
            this.tabPgFirmwareDownload = new System.Windows.Forms.TabPage();
            this.DownloadProgress = new System.Windows.Forms.Label();
            this.tabControlMasterFWDownload = new System.Windows.Forms.TabControl();
            this.tabFirmwareDownloadVX1Ni = new System.Windows.Forms.TabPage();
            this.grpFWICM = new System.Windows.Forms.GroupBox();
            this.tbICMFirmwareVersion = new System.Windows.Forms.TextBox();
            this.lblICMFWVer = new System.Windows.Forms.Label();
            this.btnICMFirmwareProg = new System.Windows.Forms.Button();
            this.btnICMFirmwareDldBrowse = new System.Windows.Forms.Button();
            this.tbICMHexFile = new System.Windows.Forms.TextBox();
            this.grpMotorController = new System.Windows.Forms.GroupBox();
            this.tbMCFirmwareVersion = new System.Windows.Forms.TextBox();
            this.lblMCFWVer = new System.Windows.Forms.Label();
            this.btnMotorControllerProgram = new System.Windows.Forms.Button();
            this.btnMotorControllerBrowse = new System.Windows.Forms.Button();
            this.tbMCHexFile = new System.Windows.Forms.TextBox();
            this.grpCharger = new System.Windows.Forms.GroupBox();
            this.tbChargerFirmwareVersion = new System.Windows.Forms.TextBox();
            this.lblChargerFirmwareVersion = new System.Windows.Forms.Label();
            this.btnBatteryChargerProgram = new System.Windows.Forms.Button();
            this.btnBatteryChargerBrowse = new System.Windows.Forms.Button();
            this.tbChargerHexFile = new System.Windows.Forms.TextBox();
            this.tabFirmwareDownloadVX1Li = new System.Windows.Forms.TabPage();
            this.grpBoxLiBMS = new System.Windows.Forms.GroupBox();
            this.tbVX1LiBMSSFWFileVersion = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.btnVX1LiBMSFWFileProgram = new System.Windows.Forms.Button();
            this.btnVX1LiBMSFWFileBrowse = new System.Windows.Forms.Button();
            this.tbVX1LiBMSFirmwareFile = new System.Windows.Forms.TextBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.tbLiBatteryChargerFWVersion = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.btnLiBatteryChargerProg = new System.Windows.Forms.Button();
            this.btnLiBatteryChargerBrowse = new System.Windows.Forms.Button();
            this.tbLiBatteryChargerHexFile = new System.Windows.Forms.TextBox();
            this.grpBoxVX1LiFWMCDnld = new System.Windows.Forms.GroupBox();
            this.tbLiMCFirmwareVersion = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.btnVX1LiMCFirmwareFileProg = new System.Windows.Forms.Button();
            this.btnVX1LiMCFWDownload = new System.Windows.Forms.Button();
            this.tbVX1LiMCFirmWareFile = new System.Windows.Forms.TextBox();
            this.grpBoxVX1LiFWDownload = new System.Windows.Forms.GroupBox();
            this.tbVX1LiFWVersion = new System.Windows.Forms.TextBox();
            this.lblVX1LiFWVersion = new System.Windows.Forms.Label();
            this.btnVX1LiTiltFWProgram = new System.Windows.Forms.Button();
            this.btnVX1LiFWBrowse = new System.Windows.Forms.Button();
            this.tbVX1LiTiltControllerFWFile = new System.Windows.Forms.TextBox();
            this.tabFirmwareDownloadVX2 = new System.Windows.Forms.TabPage();
            this.ReadVX2FWRev = new System.Windows.Forms.Button();
            this.grpboxVX2MCdcf = new System.Windows.Forms.GroupBox();
            this.dcfchecksum = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.btnVX2FWDownloadMCdcfProg = new System.Windows.Forms.Button();
            this.btnVX2DCFDownloadMCBrowse = new System.Windows.Forms.Button();
            this.tbVX2MCdcfDownload = new System.Windows.Forms.TextBox();
            this.grpBoxVX2MC = new System.Windows.Forms.GroupBox();
            this.tbVX2MCFirmwareDownloadVersion = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.btnVX2FWDownloadMCProg = new System.Windows.Forms.Button();
            this.btnVX2FWDownloadMCBrowse = new System.Windows.Forms.Button();
            this.tbVX2FWDownloadMCHexFile = new System.Windows.Forms.TextBox();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.tbVX2FWDownloadICMVersion = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.btnVX2FWDownloadICMProg = new System.Windows.Forms.Button();
            this.btnVX2FWDownloadICMBrowse = new System.Windows.Forms.Button();
            this.tbVX2FWDownloadICMHexFile = new System.Windows.Forms.TextBox();
            this.ReadFW = new System.Windows.Forms.Label();
            this.tabFirmwareDownloadVX3Li = new System.Windows.Forms.TabPage();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.tbVX3LiFWDownloadBMSVersion = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.btnVX3LiFWDownloadBMSProg = new System.Windows.Forms.Button();
            this.btnVX3LiFWDownloadBMSBrowse = new System.Windows.Forms.Button();
            this.tbVX3LiFWDownloadBMSHexFile = new System.Windows.Forms.TextBox();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.tbVX3LiFWDownloadICVersion = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.btnVX3LiFWDownloadICProg = new System.Windows.Forms.Button();
            this.btnVX3LiFWDownloadICBrowse = new System.Windows.Forms.Button();
            this.tbVX3LiFWDownloadICHexFile = new System.Windows.Forms.TextBox();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.tbVX3LiFWDownloadChargerVersion = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.btnVX3LiFWDownloadChargerProg = new System.Windows.Forms.Button();
            this.btnVX3LiFWDownloadChargerBrowse = new System.Windows.Forms.Button();
            this.tbVX3LiFWDownloadChargerHexFile = new System.Windows.Forms.TextBox();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.tbVX3LiFWDownloadMCVersion = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.btnVX3LiFWDownloadMCProg = new System.Windows.Forms.Button();
            this.btnVX3LiFWDownloadMCBrowse = new System.Windows.Forms.Button();
            this.tbVX3LiFWDownloadMCHexFile = new System.Windows.Forms.TextBox();
            this.groupBox14 = new System.Windows.Forms.GroupBox();
            this.tbVX3LiFWDownloadTiltControllerVersion = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.btnVX3LiFWDownloadTiltControllerProg = new System.Windows.Forms.Button();
            this.btnVX3LiFWDownloadTiltControllerBrowse = new System.Windows.Forms.Button();
            this.tbVX3LiFWDownloadTiltControllerHexFile = new System.Windows.Forms.TextBox();
            this.tbStatusLine = new System.Windows.Forms.TextBox();
            this.BatteryChargerProgramPB = new System.Windows.Forms.ProgressBar();
            this.tabPgFuelGaugeAndThrottleDemo = new System.Windows.Forms.TabPage();
            this.grpFuelGaugeTest = new System.Windows.Forms.GroupBox();
            this.tbReadbackErrors = new System.Windows.Forms.TextBox();
            this.btnFuelGaugeTestToggle = new System.Windows.Forms.Button();
            this.lblFGReadBackErrors = new System.Windows.Forms.Label();
            this.lblFGSetCommands = new System.Windows.Forms.Label();
            this.tbFuelGaugeSetCommands = new System.Windows.Forms.TextBox();
            this.tbNumericFuelGauge = new System.Windows.Forms.TextBox();
            this.verticalGaugeScooterFuel = new ChartFX.WinForms.Gauge.VerticalGauge();
            this.lblScooterFuelGaugeLevel = new System.Windows.Forms.Label();
            this.tabDataPlot = new System.Windows.Forms.TabPage();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.lblCustomPGCScaleFactor = new System.Windows.Forms.Label();
            this.btnCustomPGNScanEnable = new System.Windows.Forms.Button();
            this.lblCustomPGNBytes = new System.Windows.Forms.Label();
            this.tbCustomPGNScaleFactor = new System.Windows.Forms.TextBox();
            this.lblCustomPGNSourceAddress = new System.Windows.Forms.Label();
            this.tbCustomPGNValue = new System.Windows.Forms.TextBox();
            this.lblCustomPGNCode = new System.Windows.Forms.Label();
            this.lblCustomPGNValue = new System.Windows.Forms.Label();
            this.tbCustomPGNBytes = new System.Windows.Forms.TextBox();
            this.tbCustomPGNSourceAddress = new System.Windows.Forms.TextBox();
            this.tbCustomPGNCode = new System.Windows.Forms.TextBox();
            this.grpPlotDataFile = new System.Windows.Forms.GroupBox();
            this.btnDataFileToPlotBrowse = new System.Windows.Forms.Button();
            this.tbDataFileToPlot = new System.Windows.Forms.TextBox();
            this.lblPlotDataFile = new System.Windows.Forms.Label();
            this.tbPGNFileName = new System.Windows.Forms.TextBox();
            this.btnClearDataItemSelections = new System.Windows.Forms.Button();
            this.grpBoxPlotCommands = new System.Windows.Forms.GroupBox();
            this.btnDataPlotSamplingButton = new System.Windows.Forms.Button();
            this.btnActivatePlot = new System.Windows.Forms.Button();
            this.grpBoxPlotConfiguration = new System.Windows.Forms.GroupBox();
            this.btnPlotDataFileNameBrowse = new System.Windows.Forms.Button();
            this.tbPlotDataFilePath = new System.Windows.Forms.TextBox();
            this.lblPlotDataFileName = new System.Windows.Forms.Label();
            this.btnSavePlotTestTemplate = new System.Windows.Forms.Button();
            this.btnPlotTestTemplateBrowse = new System.Windows.Forms.Button();
            this.tbPlotTestTemplate = new System.Windows.Forms.TextBox();
            this.lblPlotTestTemplate = new System.Windows.Forms.Label();
            this.tbTotalSamplePlotTime = new System.Windows.Forms.TextBox();
            this.lblTotalTestTime = new System.Windows.Forms.Label();
            this.lblTotalSampleTimeScale = new System.Windows.Forms.Label();
            this.cbLiveDisplay = new System.Windows.Forms.CheckBox();
            this.tbTotalPlotSamples = new System.Windows.Forms.TextBox();
            this.lblTotalPlotSamples = new System.Windows.Forms.Label();
            this.tbDataPlotSamplePeriod = new System.Windows.Forms.TextBox();
            this.lblTimeIntervalDataPlot = new System.Windows.Forms.Label();
            this.lblms = new System.Windows.Forms.Label();
            this.lblDataSamplingProgress = new System.Windows.Forms.Label();
            this.progBDataPlot = new System.Windows.Forms.ProgressBar();
            this.lblDataPlotItems = new System.Windows.Forms.Label();
            this.chklbSelrovelDataPlot = new System.Windows.Forms.CheckedListBox();
            this.tabHistory = new System.Windows.Forms.TabPage();
            this.btnReadCurrent = new System.Windows.Forms.Button();
            this.btnSetMaxCurrent = new System.Windows.Forms.Button();
            this.lblMaxCurrent = new System.Windows.Forms.Label();
            this.tbMaxCurrent = new System.Windows.Forms.TextBox();
            this.tbVin = new System.Windows.Forms.TextBox();
            this.btnSetVin = new System.Windows.Forms.Button();
            this.lblvin = new System.Windows.Forms.Label();
            this.btnClearRidingHistory = new System.Windows.Forms.Button();
            this.grpBoxChargerPackAmps = new System.Windows.Forms.GroupBox();
            this.rbRidingHistoryPackCharge42Amps = new System.Windows.Forms.RadioButton();
            this.rbRidingHistoryPackCharge30Amps = new System.Windows.Forms.RadioButton();
            this.grpBoxDistanceUnits = new System.Windows.Forms.GroupBox();
            this.rbRidingHistoryDistanceMiUnit = new System.Windows.Forms.RadioButton();
            this.rbRidingHistoryDistanceKmUnit = new System.Windows.Forms.RadioButton();
            this.btnRidingHistorySave = new System.Windows.Forms.Button();
            this.btnUploadRidingHistory = new System.Windows.Forms.Button();
            this.progBarRidingHistoryUpload = new System.Windows.Forms.ProgressBar();
            this.lstViewRidingHistory = new System.Windows.Forms.ListView();
            this.columnTimeStamp = new System.Windows.Forms.ColumnHeader();
            this.columnOnTime = new System.Windows.Forms.ColumnHeader();
            this.columnTraveled = new System.Windows.Forms.ColumnHeader();
            this.columnAmpSecondsLow = new System.Windows.Forms.ColumnHeader();
            this.columnFaultCause = new System.Windows.Forms.ColumnHeader();
            this.columnFuelGaugeStartLevel = new System.Windows.Forms.ColumnHeader();
            this.columnFuelGaugeEndLevel = new System.Windows.Forms.ColumnHeader();
            this.columnChargeAmpHrs = new System.Windows.Forms.ColumnHeader();
            this.columnHighBatteryTemp = new System.Windows.Forms.ColumnHeader();
            this.columnHighCellVoltage = new System.Windows.Forms.ColumnHeader();
            this.columnLowCellVoltage = new System.Windows.Forms.ColumnHeader();
            this.columnRidingTime = new System.Windows.Forms.ColumnHeader();
            this.tbRidingHistoryCurrentAcc = new System.Windows.Forms.TextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.tbRidingHistorydischarge = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.tbRidingHistoryCellVoltage = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.tbRidingHistoryBatTemp = new System.Windows.Forms.TextBox();
            this.lblHistoryAllTimeBatteryTempAddress = new System.Windows.Forms.Label();
            this.tabUserCmds = new System.Windows.Forms.TabPage();
            this.splitContainer1Cmds = new System.Windows.Forms.SplitContainer();
            this.btnNewConfigCmd = new System.Windows.Forms.Button();
            this.btnDeleteConfigCmd = new System.Windows.Forms.Button();
            this.btnUserCmdDeleteAll = new System.Windows.Forms.Button();
            this.btnSaveCmdConfig = new System.Windows.Forms.Button();
            this.btnImportCmdConfig = new System.Windows.Forms.Button();
            this.tabPgConfigPGN = new System.Windows.Forms.TabPage();
            this.splitContainerRead = new System.Windows.Forms.SplitContainer();
            this.btnUserReadConfigNew = new System.Windows.Forms.Button();
            this.btnUserReadConfigDelete = new System.Windows.Forms.Button();
            this.btnUserReadConfigDeleteAll = new System.Windows.Forms.Button();
            this.btnUserReadConfigSave = new System.Windows.Forms.Button();
            this.btnUserReadConfigImport = new System.Windows.Forms.Button();
            this.tabInstrumentPanel = new System.Windows.Forms.TabPage();
            this.setFuelGauge = new System.Windows.Forms.Button();
            this.fuelGaugeValue = new System.Windows.Forms.NumericUpDown();
            this.label28 = new System.Windows.Forms.Label();
            this.grpBoxManualOverrideCntrlPanel = new System.Windows.Forms.GroupBox();
            this.tBthrottle = new System.Windows.Forms.TextBox();
            this.tbthrottlecontrol = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.trackBarThrottle = new System.Windows.Forms.TrackBar();
            this.cbKickStand = new System.Windows.Forms.CheckBox();
            this.cbKillSwitch = new System.Windows.Forms.CheckBox();
            this.cbLeftBrake = new System.Windows.Forms.CheckBox();
            this.cbRightBrake = new System.Windows.Forms.CheckBox();
            this.rbMonitorMode = new System.Windows.Forms.RadioButton();
            this.rbControlMode = new System.Windows.Forms.RadioButton();
            this.grpBoxSetDateTime = new System.Windows.Forms.GroupBox();
            this.btnUpdateLocalTime = new System.Windows.Forms.Button();
            this.btnSetDateTime = new System.Windows.Forms.Button();
            this.tbSetMinute = new System.Windows.Forms.TextBox();
            this.lblMinute = new System.Windows.Forms.Label();
            this.tbSetHour = new System.Windows.Forms.TextBox();
            this.lblHour = new System.Windows.Forms.Label();
            this.tbSetYear = new System.Windows.Forms.TextBox();
            this.lblYear = new System.Windows.Forms.Label();
            this.tbSetDay = new System.Windows.Forms.TextBox();
            this.lblDay = new System.Windows.Forms.Label();
            this.tbSetMonth = new System.Windows.Forms.TextBox();
            this.lblMonth = new System.Windows.Forms.Label();
            this.tbVX1NiFuelGaugeTitle = new System.Windows.Forms.TextBox();
            this.tbVX1NiSpeedometerTitle = new System.Windows.Forms.TextBox();
            this.vgVX1NiInstrumentPanelFuelGauge = new ChartFX.WinForms.Gauge.VerticalGauge();
            this.btnVX1NiIncrementTripAB = new System.Windows.Forms.Button();
            this.btnVX1NiKm_MiToggle = new System.Windows.Forms.Button();
            this.pbReadyIndicator = new System.Windows.Forms.PictureBox();
            this.pbGoIndicator = new System.Windows.Forms.PictureBox();
            this.pbVX1NiBatteryChargingIcon = new System.Windows.Forms.PictureBox();
            this.pbElectricPlugIndicator = new System.Windows.Forms.PictureBox();
            this.lblVX1NiTripB = new System.Windows.Forms.Label();
            this.lblVX1NiTripA = new System.Windows.Forms.Label();
            this.lblVX1NiTrip = new System.Windows.Forms.Label();
            this.lblVX1NiOdometer = new System.Windows.Forms.Label();
            this.dpVX1NiOdometer = new ChartFX.WinForms.Gauge.DigitalPanel();
            this.pbVX1NiRightBlinker = new System.Windows.Forms.PictureBox();
            this.pbVX1NiReverseIcon = new System.Windows.Forms.PictureBox();
            this.pbVX1NiMaintenanceIndicator = new System.Windows.Forms.PictureBox();
            this.pbVX1NiBatteryChargeAlert = new System.Windows.Forms.PictureBox();
            this.pbVX1NiHiBeam = new System.Windows.Forms.PictureBox();
            this.pbVX1NiLowBeam = new System.Windows.Forms.PictureBox();
            this.pbVX1NiKickStand = new System.Windows.Forms.PictureBox();
            this.pbVX1NiHotTemp = new System.Windows.Forms.PictureBox();
            this.pbVX1NiParkingLights = new System.Windows.Forms.PictureBox();
            this.pbVX1NiLeftBlinker = new System.Windows.Forms.PictureBox();
            this.lblVX1NiMilesScale = new System.Windows.Forms.Label();
            this.lblVX1NiKMScale = new System.Windows.Forms.Label();
            this.dpVX1NiEstimatedRange = new ChartFX.WinForms.Gauge.DigitalPanel();
            this.lblVX1NiRange = new System.Windows.Forms.Label();
            this.blVX1NiEst = new System.Windows.Forms.Label();
            this.pbAntenna = new System.Windows.Forms.PictureBox();
            this.pbBlueToothSymbol = new System.Windows.Forms.PictureBox();
            this.dpVX1NiTimePanel = new ChartFX.WinForms.Gauge.DigitalPanel();
            this.radialSpeedGauge = new ChartFX.WinForms.Gauge.RadialGauge();
            this.IDPTripMeter = new ChartFX.WinForms.Gauge.InnerDigitalPanel();
            this.tabAboutPage = new System.Windows.Forms.TabPage();
            this.rtbAbout = new System.Windows.Forms.RichTextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.tabGlobalStatus = new System.Windows.Forms.TabPage();
            this.rtbGlobalStatusDisplay = new System.Windows.Forms.RichTextBox();
            this.btnClearGlobalStatusDisplay = new System.Windows.Forms.Button();
            this.tabTilt = new System.Windows.Forms.TabPage();
            this.gbOrientation = new System.Windows.Forms.GroupBox();
            this.btnCalibratePitch = new System.Windows.Forms.Button();
            this.tbCalPitch = new System.Windows.Forms.TextBox();
            this.tbCalRoll = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.tbPitch = new System.Windows.Forms.TextBox();
            this.tbRoll = new System.Windows.Forms.TextBox();
            this.Roll = new ChartFX.WinForms.Gauge.RadialGauge();
            this.Level = new ChartFX.WinForms.Gauge.RadialGauge();
            this.btnTiltCalibrate = new System.Windows.Forms.Button();
            this.gbtiltcontrol = new System.Windows.Forms.GroupBox();
            this.cbtiltcamsw = new System.Windows.Forms.CheckBox();
            this.cbTilterror = new System.Windows.Forms.CheckBox();
            this.cbtiltcontroswitch = new System.Windows.Forms.CheckBox();
            this.btntesttiltlock = new System.Windows.Forms.Button();
            this.cbproxunlockedswitch = new System.Windows.Forms.CheckBox();
            this.cbproxlockedswitch = new System.Windows.Forms.CheckBox();
            this.cbTiltUnlocked = new System.Windows.Forms.CheckBox();
            this.cbTiltLocked = new System.Windows.Forms.CheckBox();
            this.parkingbreak = new System.Windows.Forms.GroupBox();
            this.cbParkError = new System.Windows.Forms.CheckBox();
            this.btnTestBrake = new System.Windows.Forms.Button();
            this.cbparkunlockstatus = new System.Windows.Forms.CheckBox();
            this.cbparkLockstatus = new System.Windows.Forms.CheckBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.tbErrorDisplay = new System.Windows.Forms.TextBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.rbVX3LiBikeChoice = new System.Windows.Forms.RadioButton();
            this.rbVX2BikeChoice = new System.Windows.Forms.RadioButton();
            this.rbVX1LiBikeChoice = new System.Windows.Forms.RadioButton();
            this.rbVX1NIBikeChoice = new System.Windows.Forms.RadioButton();
            this.tbCANActiveIndicator = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.digitalPanel1 = new ChartFX.WinForms.Gauge.DigitalPanel();
            this.verticalGauge2 = new ChartFX.WinForms.Gauge.VerticalGauge();
            this.radialGauge1 = new ChartFX.WinForms.Gauge.RadialGauge();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox4 = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.button2 = new System.Windows.Forms.Button();
            this.textBox5 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBox6 = new System.Windows.Forms.TextBox();
            this.button3 = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.button4 = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.button6 = new System.Windows.Forms.Button();
            this.textBox7 = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.button7 = new System.Windows.Forms.Button();
            this.button8 = new System.Windows.Forms.Button();
            this.textBox8 = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBox9 = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.textBox10 = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.textBox11 = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.label13 = new System.Windows.Forms.Label();
            this.checkedListBox1 = new System.Windows.Forms.CheckedListBox();
            this.innerDigitalPanel1 = new ChartFX.WinForms.Gauge.InnerDigitalPanel();
            this.CANDatatimer = new System.Windows.Forms.Timer(this.components);
            this.opnFileDlgFirmware = new System.Windows.Forms.OpenFileDialog();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tmrIndicatorFlashing = new System.Windows.Forms.Timer(this.components);
            this.tmrCellVoltagesDataCollector = new System.Windows.Forms.Timer(this.components);
            this.tmrMC_CHStimulus = new System.Windows.Forms.Timer(this.components);
            this.DashTimer = new System.Windows.Forms.Timer(this.components);
            this.fontDialog1 = new System.Windows.Forms.FontDialog();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerRead)).BeginInit();
            this.splitContainerRead.Panel2.SuspendLayout();
            this.splitContainerRead.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1Cmds)).BeginInit();
            this.splitContainer1Cmds.Panel2.SuspendLayout();
            this.splitContainer1Cmds.SuspendLayout();
            this.tabControlMaster.SuspendLayout();
            this.tabDataSummary.SuspendLayout();
            this.tabBatterySummary.SuspendLayout();
            this.tabVX1Ni.SuspendLayout();
            this.gbBatteryTemperatures.SuspendLayout();
            this.tabVX1Li.SuspendLayout();
            this.gblipack.SuspendLayout();
            this.gbBMS1Status.SuspendLayout();
            this.gbBMS3Status.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.gbBMS2Status.SuspendLayout();
            this.gbBMS0Status.SuspendLayout();
            this.gbIcStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.digitalPanel2)).BeginInit();
            this.gbIcmStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.throttlegauge)).BeginInit();
            this.gbMotorControlStatus.SuspendLayout();
            this.gbChargerStatus.SuspendLayout();
            this.tabService.SuspendLayout();
            this.tabCtrlLiServiceChild.SuspendLayout();
            this.tabCellVoltages.SuspendLayout();
            this.gbChargerLastTermination.SuspendLayout();
            this.gbChargerPower.SuspendLayout();
            this.gbChargerAH.SuspendLayout();
            this.grpBoxTotalVolts.SuspendLayout();
            this.grpBoxLiChargerModes.SuspendLayout();
            this.grpBLiCellCtrl.SuspendLayout();
            this.grpBLimitConfiguration.SuspendLayout();
            this.grpBoxCellTemps.SuspendLayout();
            this.grpBLiCellVoltages.SuspendLayout();
            this.tabEncoder.SuspendLayout();
            this.gbManualEncolder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hgEncoderOffset)).BeginInit();
            this.tabPgFirmwareDownload.SuspendLayout();
            this.tabControlMasterFWDownload.SuspendLayout();
            this.tabFirmwareDownloadVX1Ni.SuspendLayout();
            this.grpFWICM.SuspendLayout();
            this.grpMotorController.SuspendLayout();
            this.grpCharger.SuspendLayout();
            this.tabFirmwareDownloadVX1Li.SuspendLayout();
            this.grpBoxLiBMS.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.grpBoxVX1LiFWMCDnld.SuspendLayout();
            this.grpBoxVX1LiFWDownload.SuspendLayout();
            this.tabFirmwareDownloadVX2.SuspendLayout();
            this.grpboxVX2MCdcf.SuspendLayout();
            this.grpBoxVX2MC.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.tabFirmwareDownloadVX3Li.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.groupBox12.SuspendLayout();
            this.groupBox13.SuspendLayout();
            this.groupBox14.SuspendLayout();
            this.tabPgFuelGaugeAndThrottleDemo.SuspendLayout();
            this.grpFuelGaugeTest.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.verticalGaugeScooterFuel)).BeginInit();
            this.tabDataPlot.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.grpPlotDataFile.SuspendLayout();
            this.grpBoxPlotCommands.SuspendLayout();
            this.grpBoxPlotConfiguration.SuspendLayout();
            this.tabHistory.SuspendLayout();
            this.grpBoxChargerPackAmps.SuspendLayout();
            this.grpBoxDistanceUnits.SuspendLayout();
            this.tabUserCmds.SuspendLayout();
            this.tabPgConfigPGN.SuspendLayout();
            this.tabInstrumentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fuelGaugeValue)).BeginInit();
            this.grpBoxManualOverrideCntrlPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarThrottle)).BeginInit();
            this.grpBoxSetDateTime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vgVX1NiInstrumentPanelFuelGauge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbReadyIndicator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbGoIndicator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbVX1NiBatteryChargingIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbElectricPlugIndicator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dpVX1NiOdometer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbVX1NiRightBlinker)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbVX1NiReverseIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbVX1NiMaintenanceIndicator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbVX1NiBatteryChargeAlert)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbVX1NiHiBeam)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbVX1NiLowBeam)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbVX1NiKickStand)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbVX1NiHotTemp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbVX1NiParkingLights)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbVX1NiLeftBlinker)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dpVX1NiEstimatedRange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAntenna)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbBlueToothSymbol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dpVX1NiTimePanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radialSpeedGauge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IDPTripMeter)).BeginInit();
            this.tabAboutPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tabGlobalStatus.SuspendLayout();
            this.tabTilt.SuspendLayout();
            this.gbOrientation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Roll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Level)).BeginInit();
            this.gbtiltcontrol.SuspendLayout();
            this.parkingbreak.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.innerDigitalPanel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.digitalPanel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.verticalGauge2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radialGauge1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlMaster
            // 
            this.tabControlMaster.Controls.Add(this.tabDataSummary);
            this.tabControlMaster.Controls.Add(this.tabService);
            this.tabControlMaster.Controls.Add(this.tabPgFirmwareDownload);
            this.tabControlMaster.Controls.Add(this.tabPgFuelGaugeAndThrottleDemo);
            this.tabControlMaster.Controls.Add(this.tabDataPlot);
            this.tabControlMaster.Controls.Add(this.tabHistory);
            this.tabControlMaster.Controls.Add(this.tabUserCmds);
            this.tabControlMaster.Controls.Add(this.tabPgConfigPGN);
            this.tabControlMaster.Controls.Add(this.tabInstrumentPanel);
            this.tabControlMaster.Controls.Add(this.tabAboutPage);
            this.tabControlMaster.Controls.Add(this.tabGlobalStatus);
            this.tabControlMaster.Controls.Add(this.tabTilt);
            resources.ApplyResources(this.tabControlMaster, "tabControlMaster");
            this.tabControlMaster.Name = "tabControlMaster";
            this.tabControlMaster.SelectedIndex = 0;
            this.tabControlMaster.SelectedIndexChanged += new System.EventHandler(this.tabControlMaster_SelectedIndexChanged);
            // 
            // tabDataSummary
            // 
            this.tabDataSummary.Controls.Add(this.tabBatterySummary);
            this.tabDataSummary.Controls.Add(this.btnTestDS);
            this.tabDataSummary.Controls.Add(this.gbIcStatus);
            this.tabDataSummary.Controls.Add(this.gbIcmStatus);
            this.tabDataSummary.Controls.Add(this.gbMotorControlStatus);
            this.tabDataSummary.Controls.Add(this.gbChargerStatus);
            resources.ApplyResources(this.tabDataSummary, "tabDataSummary");
            this.tabDataSummary.Name = "tabDataSummary";
            this.tabDataSummary.UseVisualStyleBackColor = true;
            // 
            // tabBatterySummary
            // 
            this.tabBatterySummary.Controls.Add(this.tabVX1Ni);
            this.tabBatterySummary.Controls.Add(this.tabVX1Li);
            resources.ApplyResources(this.tabBatterySummary, "tabBatterySummary");
            this.tabBatterySummary.Name = "tabBatterySummary";
            this.tabBatterySummary.SelectedIndex = 0;
            // 
            // tabVX1Ni
            // 
            this.tabVX1Ni.Controls.Add(this.gbBatteryTemperatures);
            resources.ApplyResources(this.tabVX1Ni, "tabVX1Ni");
            this.tabVX1Ni.Name = "tabVX1Ni";
            this.tabVX1Ni.UseVisualStyleBackColor = true;
            // 
            // gbBatteryTemperatures
            // 
            this.gbBatteryTemperatures.Controls.Add(this.lstViewBatteryTemperatures);
            resources.ApplyResources(this.gbBatteryTemperatures, "gbBatteryTemperatures");
            this.gbBatteryTemperatures.Name = "gbBatteryTemperatures";
            this.gbBatteryTemperatures.TabStop = false;
            // 
            // lstViewBatteryTemperatures
            // 
            resources.ApplyResources(this.lstViewBatteryTemperatures, "lstViewBatteryTemperatures");
            this.lstViewBatteryTemperatures.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.lstViewBatteryTemperatures.Name = "lstViewBatteryTemperatures";
            this.lstViewBatteryTemperatures.UseCompatibleStateImageBehavior = false;
            this.lstViewBatteryTemperatures.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // columnHeader3
            // 
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            // 
            // tabVX1Li
            // 
            this.tabVX1Li.Controls.Add(this.gblipack);
            resources.ApplyResources(this.tabVX1Li, "tabVX1Li");
            this.tabVX1Li.Name = "tabVX1Li";
            this.tabVX1Li.UseVisualStyleBackColor = true;
            // 
            // gblipack
            // 
            this.gblipack.Controls.Add(this.label38);
            this.gblipack.Controls.Add(this.label39);
            this.gblipack.Controls.Add(this.label40);
            this.gblipack.Controls.Add(this.label41);
            this.gblipack.Controls.Add(this.label42);
            this.gblipack.Controls.Add(this.label36);
            this.gblipack.Controls.Add(this.label35);
            // 
            // tabDataPlot
            // 
            this.tabDataPlot.DragDrop += new System.Windows.Forms.DragEventHandler(this.zedGraphSelrovelDataPlot_DragDrop);
            this.tabDataPlot.DragEnter += new System.Windows.Forms.DragEventHandler(this.zedGraphSelrovelDataPlot_DragEnter);
            // 
            // splitContainer1Cmds
            // 
            resources.ApplyResources(this.splitContainer1Cmds, "splitContainer1Cmds");
            this.splitContainer1Cmds.Name = "splitContainer1Cmds";
            // 
            // splitContainer1Cmds.Panel1
            // 
            resources.ApplyResources(this.splitContainer1Cmds.Panel1, "splitContainer1Cmds.Panel1");
            // 
            // splitContainer1Cmds.Panel2
            // 
            this.splitContainer1Cmds.Panel2.Controls.Add(this.btnNewConfigCmd);
            this.splitContainer1Cmds.Panel2.Controls.Add(this.btnDeleteConfigCmd);
            this.splitContainer1Cmds.Panel2.Controls.Add(this.btnUserCmdDeleteAll);
            this.splitContainer1Cmds.Panel2.Controls.Add(this.btnSaveCmdConfig);
            this.splitContainer1Cmds.Panel2.Controls.Add(this.btnImportCmdConfig);
            resources.ApplyResources(this.splitContainer1Cmds.Panel2, "splitContainer1Cmds.Panel2");
            // 
            // btnNewConfigCmd
            // 
            resources.ApplyResources(this.btnNewConfigCmd, "btnNewConfigCmd");
            this.btnNewConfigCmd.Name = "btnNewConfigCmd";
            this.btnNewConfigCmd.UseVisualStyleBackColor = true;
            this.btnNewConfigCmd.Click += new System.EventHandler(this.btnNewConfigCmd_Click);
            // 
            // btnDeleteConfigCmd
            // 
            resources.ApplyResources(this.btnDeleteConfigCmd, "btnDeleteConfigCmd");
            this.btnDeleteConfigCmd.Name = "btnDeleteConfigCmd";
            this.btnDeleteConfigCmd.UseVisualStyleBackColor = true;
            this.btnDeleteConfigCmd.Click += new System.EventHandler(this.btnDeleteConfigCmd_Click);
            // 
            // btnUserCmdDeleteAll
            // 
            resources.ApplyResources(this.btnUserCmdDeleteAll, "btnUserCmdDeleteAll");
            this.btnUserCmdDeleteAll.Name = "btnUserCmdDeleteAll";
            this.btnUserCmdDeleteAll.UseVisualStyleBackColor = true;
            this.btnUserCmdDeleteAll.Click += new System.EventHandler(this.btnUserCmdDeleteAll_Click);
            // 
            // btnSaveCmdConfig
            // 
            resources.ApplyResources(this.btnSaveCmdConfig, "btnSaveCmdConfig");
            this.btnSaveCmdConfig.Name = "btnSaveCmdConfig";
            this.btnSaveCmdConfig.UseVisualStyleBackColor = true;
            this.btnSaveCmdConfig.Click += new System.EventHandler(this.btnSaveCmdConfig_Click);
            // 
            // btnImportCmdConfig
            // 
            resources.ApplyResources(this.btnImportCmdConfig, "btnImportCmdConfig");
            this.btnImportCmdConfig.Name = "btnImportCmdConfig";
            this.btnImportCmdConfig.UseVisualStyleBackColor = true;
            this.btnImportCmdConfig.Click += new System.EventHandler(this.btnImportCmdConfig_Click);
            // 
            // splitContainerRead
            // 
            resources.ApplyResources(this.splitContainerRead, "splitContainerRead");
            this.splitContainerRead.Name = "splitContainerRead";
            // 
            // splitContainerRead.Panel1
            // 
            resources.ApplyResources(this.splitContainerRead.Panel1, "splitContainerRead.Panel1");
            // 
            // splitContainerRead.Panel2
            // 
            this.splitContainerRead.Panel2.Controls.Add(this.btnUserReadConfigNew);
            this.splitContainerRead.Panel2.Controls.Add(this.btnUserReadConfigDelete);
            this.splitContainerRead.Panel2.Controls.Add(this.btnUserReadConfigDeleteAll);
            this.splitContainerRead.Panel2.Controls.Add(this.btnUserReadConfigSave);
            this.splitContainerRead.Panel2.Controls.Add(this.btnUserReadConfigImport);
            resources.ApplyResources(this.splitContainerRead.Panel2, "splitContainerRead.Panel2");
            // 
            // btnUserReadConfigNew
            // 
            resources.ApplyResources(this.btnUserReadConfigNew, "btnUserReadConfigNew");
            this.btnUserReadConfigNew.Name = "btnUserReadConfigNew";
            this.btnUserReadConfigNew.UseVisualStyleBackColor = true;
            this.btnUserReadConfigNew.Click += new System.EventHandler(this.btnUserReadConfigNew_Click);
            // 
            // btnUserReadConfigDelete
            // 
            resources.ApplyResources(this.btnUserReadConfigDelete, "btnUserReadConfigDelete");
            this.btnUserReadConfigDelete.Name = "btnUserReadConfigDelete";
            this.btnUserReadConfigDelete.UseVisualStyleBackColor = true;
            this.btnUserReadConfigDelete.Click += new System.EventHandler(this.btnUserReadConfigDelete_Click);
            // 
            // btnUserReadConfigDeleteAll
            // 
            resources.ApplyResources(this.btnUserReadConfigDeleteAll, "btnUserReadConfigDeleteAll");
            this.btnUserReadConfigDeleteAll.Name = "btnUserReadConfigDeleteAll";
            this.btnUserReadConfigDeleteAll.UseVisualStyleBackColor = true;
            this.btnUserReadConfigDeleteAll.Click += new System.EventHandler(this.btnUserReadConfigDeleteAll_Click);
            // 
            // btnUserReadConfigSave
            // 
            resources.ApplyResources(this.btnUserReadConfigSave, "btnUserReadConfigSave");
            this.btnUserReadConfigSave.Name = "btnUserReadConfigSave";
            this.btnUserReadConfigSave.UseVisualStyleBackColor = true;
            this.btnUserReadConfigSave.Click += new System.EventHandler(this.btnUserReadConfigSave_Click);
            // 
            // btnUserReadConfigImport
            // 
            resources.ApplyResources(this.btnUserReadConfigImport, "btnUserReadConfigImport");
            this.btnUserReadConfigImport.Name = "btnUserReadConfigImport";
            this.btnUserReadConfigImport.UseVisualStyleBackColor = true;
            this.btnUserReadConfigImport.Click += new System.EventHandler(this.btnUserReadConfigImport_Click);
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
            this.InitializeComponentPart5();
        }

        #endregion
    }
}
