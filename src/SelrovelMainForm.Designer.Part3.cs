namespace SelveTec {
    using ZedGraph;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO.Ports;
    using System.Windows.Forms;

    public partial class SelrovelMainForm : Form {
        private void InitializeComponentPart3() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelrovelMainForm));
            ChartFX.WinForms.Gauge.LinearScale linearScale1 = new ChartFX.WinForms.Gauge.LinearScale();
            ChartFX.WinForms.Gauge.Marker marker1 = new ChartFX.WinForms.Gauge.Marker();
            ChartFX.WinForms.Gauge.Title title1 = new ChartFX.WinForms.Gauge.Title();
            ChartFX.WinForms.Gauge.LinearScale linearScale2 = new ChartFX.WinForms.Gauge.LinearScale();
            ChartFX.WinForms.Gauge.Filler filler1 = new ChartFX.WinForms.Gauge.Filler();

            this.lblLiCell25.Name = "lblLiCell25";
            resources.ApplyResources(this.tbLiCell24, "tbLiCell24");
            this.tbLiCell24.Name = "tbLiCell24";
            this.tbLiCell24.ReadOnly = true;
            resources.ApplyResources(this.lblLiCell24, "lblLiCell24");
            this.lblLiCell24.Name = "lblLiCell24";
            resources.ApplyResources(this.tbLiCell23, "tbLiCell23");
            this.tbLiCell23.Name = "tbLiCell23";
            this.tbLiCell23.ReadOnly = true;
            resources.ApplyResources(this.lblLiCell23, "lblLiCell23");
            this.lblLiCell23.Name = "lblLiCell23";
            resources.ApplyResources(this.tbLiCell22, "tbLiCell22");
            this.tbLiCell22.Name = "tbLiCell22";
            this.tbLiCell22.ReadOnly = true;
            resources.ApplyResources(this.lblLiCell22, "lblLiCell22");
            this.lblLiCell22.Name = "lblLiCell22";
            resources.ApplyResources(this.tbLiCell21, "tbLiCell21");
            this.tbLiCell21.Name = "tbLiCell21";
            this.tbLiCell21.ReadOnly = true;
            resources.ApplyResources(this.lblLiCell21, "lblLiCell21");
            this.lblLiCell21.Name = "lblLiCell21";
            resources.ApplyResources(this.tbLiCell20, "tbLiCell20");
            this.tbLiCell20.Name = "tbLiCell20";
            this.tbLiCell20.ReadOnly = true;
            resources.ApplyResources(this.lblLiCell20, "lblLiCell20");
            this.lblLiCell20.Name = "lblLiCell20";
            resources.ApplyResources(this.tbLiCell19, "tbLiCell19");
            this.tbLiCell19.Name = "tbLiCell19";
            this.tbLiCell19.ReadOnly = true;
            resources.ApplyResources(this.lblLiCell19, "lblLiCell19");
            this.lblLiCell19.Name = "lblLiCell19";
            resources.ApplyResources(this.tbLiCell18, "tbLiCell18");
            this.tbLiCell18.Name = "tbLiCell18";
            this.tbLiCell18.ReadOnly = true;
            resources.ApplyResources(this.lblLiCell18, "lblLiCell18");
            this.lblLiCell18.Name = "lblLiCell18";
            resources.ApplyResources(this.tbLiCell17, "tbLiCell17");
            this.tbLiCell17.Name = "tbLiCell17";
            this.tbLiCell17.ReadOnly = true;
            resources.ApplyResources(this.lblLiCell17, "lblLiCell17");
            this.lblLiCell17.Name = "lblLiCell17";
            resources.ApplyResources(this.tbLiCell16, "tbLiCell16");
            this.tbLiCell16.Name = "tbLiCell16";
            this.tbLiCell16.ReadOnly = true;
            resources.ApplyResources(this.lblLiCell16, "lblLiCell16");
            this.lblLiCell16.Name = "lblLiCell16";
            resources.ApplyResources(this.tbLiCell15, "tbLiCell15");
            this.tbLiCell15.Name = "tbLiCell15";
            this.tbLiCell15.ReadOnly = true;
            resources.ApplyResources(this.lblLiCell15, "lblLiCell15");
            this.lblLiCell15.Name = "lblLiCell15";
            resources.ApplyResources(this.tbLiCell14, "tbLiCell14");
            this.tbLiCell14.Name = "tbLiCell14";
            this.tbLiCell14.ReadOnly = true;
            resources.ApplyResources(this.lblLiCell14, "lblLiCell14");
            this.lblLiCell14.Name = "lblLiCell14";
            resources.ApplyResources(this.tbLiCell13, "tbLiCell13");
            this.tbLiCell13.Name = "tbLiCell13";
            this.tbLiCell13.ReadOnly = true;
            resources.ApplyResources(this.lblLiCell13, "lblLiCell13");
            this.lblLiCell13.Name = "lblLiCell13";
            resources.ApplyResources(this.tbLiCell12, "tbLiCell12");
            this.tbLiCell12.Name = "tbLiCell12";
            this.tbLiCell12.ReadOnly = true;
            resources.ApplyResources(this.lblLiCell12, "lblLiCell12");
            this.lblLiCell12.Name = "lblLiCell12";
            resources.ApplyResources(this.tbLiCell11, "tbLiCell11");
            this.tbLiCell11.Name = "tbLiCell11";
            this.tbLiCell11.ReadOnly = true;
            resources.ApplyResources(this.lblLiCell11, "lblLiCell11");
            this.lblLiCell11.Name = "lblLiCell11";
            resources.ApplyResources(this.tbLiCell10, "tbLiCell10");
            this.tbLiCell10.Name = "tbLiCell10";
            this.tbLiCell10.ReadOnly = true;
            resources.ApplyResources(this.lblLiCell10, "lblLiCell10");
            this.lblLiCell10.Name = "lblLiCell10";
            resources.ApplyResources(this.tbLiCell9, "tbLiCell9");
            this.tbLiCell9.Name = "tbLiCell9";
            this.tbLiCell9.ReadOnly = true;
            resources.ApplyResources(this.lblLiCell9, "lblLiCell9");
            this.lblLiCell9.Name = "lblLiCell9";
            resources.ApplyResources(this.tbLiCell8, "tbLiCell8");
            this.tbLiCell8.Name = "tbLiCell8";
            this.tbLiCell8.ReadOnly = true;
            resources.ApplyResources(this.lblLiCell8, "lblLiCell8");
            this.lblLiCell8.Name = "lblLiCell8";
            resources.ApplyResources(this.tbLiCell7, "tbLiCell7");
            this.tbLiCell7.Name = "tbLiCell7";
            this.tbLiCell7.ReadOnly = true;
            resources.ApplyResources(this.lblLiCell7, "lblLiCell7");
            this.lblLiCell7.Name = "lblLiCell7";
            resources.ApplyResources(this.tbLiCell6, "tbLiCell6");
            this.tbLiCell6.Name = "tbLiCell6";
            this.tbLiCell6.ReadOnly = true;
            resources.ApplyResources(this.lblLiCell6, "lblLiCell6");
            this.lblLiCell6.Name = "lblLiCell6";
            resources.ApplyResources(this.tbLiCell5, "tbLiCell5");
            this.tbLiCell5.Name = "tbLiCell5";
            this.tbLiCell5.ReadOnly = true;
            resources.ApplyResources(this.lblLiCell5, "lblLiCell5");
            this.lblLiCell5.Name = "lblLiCell5";
            resources.ApplyResources(this.tbLiCell4, "tbLiCell4");
            this.tbLiCell4.Name = "tbLiCell4";
            this.tbLiCell4.ReadOnly = true;
            resources.ApplyResources(this.lblLiCell4, "lblLiCell4");
            this.lblLiCell4.Name = "lblLiCell4";
            resources.ApplyResources(this.tbLiCell3, "tbLiCell3");
            this.tbLiCell3.Name = "tbLiCell3";
            this.tbLiCell3.ReadOnly = true;
            resources.ApplyResources(this.lblLiCell3, "lblLiCell3");
            this.lblLiCell3.Name = "lblLiCell3";
            resources.ApplyResources(this.tbLiCell2, "tbLiCell2");
            this.tbLiCell2.Name = "tbLiCell2";
            this.tbLiCell2.ReadOnly = true;
            resources.ApplyResources(this.lblLiCell2, "lblLiCell2");
            this.lblLiCell2.Name = "lblLiCell2";
            resources.ApplyResources(this.tbLiCell1, "tbLiCell1");
            this.tbLiCell1.Name = "tbLiCell1";
            this.tbLiCell1.ReadOnly = true;
            resources.ApplyResources(this.lblLiCell1, "lblLiCell1");
            this.lblLiCell1.Name = "lblLiCell1";
            this.tabEncoder.Controls.Add(this.gbManualEncolder);
            this.tabEncoder.Controls.Add(this.label30);
            this.tabEncoder.Controls.Add(this.lblEncoderOffsetCurrentValue);
            this.tabEncoder.Controls.Add(this.tbEncoderOffset);
            this.tabEncoder.Controls.Add(this.lblEncoderOffsetGauge);
            this.tabEncoder.Controls.Add(this.btnEncoderCheckPhases);
            this.tabEncoder.Controls.Add(this.btnToggleEncoderCalibration);
            this.tabEncoder.Controls.Add(this.hgEncoderOffset);
            resources.ApplyResources(this.tabEncoder, "tabEncoder");
            this.tabEncoder.Name = "tabEncoder";
            this.tabEncoder.UseVisualStyleBackColor = true;
            this.gbManualEncolder.Controls.Add(this.tbManualEncoder);
            this.gbManualEncolder.Controls.Add(this.btnReadEncoder);
            this.gbManualEncolder.Controls.Add(this.btnWriteEncoder);
            this.gbManualEncolder.Controls.Add(this.label43);
            resources.ApplyResources(this.gbManualEncolder, "gbManualEncolder");
            this.gbManualEncolder.Name = "gbManualEncolder";
            this.gbManualEncolder.TabStop = false;
            resources.ApplyResources(this.tbManualEncoder, "tbManualEncoder");
            this.tbManualEncoder.Name = "tbManualEncoder";
            resources.ApplyResources(this.btnReadEncoder, "btnReadEncoder");
            this.btnReadEncoder.Name = "btnReadEncoder";
            this.btnReadEncoder.UseVisualStyleBackColor = true;
            this.btnReadEncoder.Click += new System.EventHandler(this.btnReadEncoder_Click);
            // 
            // btnWriteEncoder
            // 
            resources.ApplyResources(this.btnWriteEncoder, "btnWriteEncoder");
            this.btnWriteEncoder.Name = "btnWriteEncoder";
            this.btnWriteEncoder.UseVisualStyleBackColor = true;
            this.btnWriteEncoder.Click += new System.EventHandler(this.btnWriteEncoder_Click);
            // 
            // label43
            // 
            resources.ApplyResources(this.label43, "label43");
            this.label43.Name = "label43";
            // 
            // label30
            // 
            resources.ApplyResources(this.label30, "label30");
            this.label30.ForeColor = System.Drawing.Color.Red;
            this.label30.Name = "label30";
            // 
            // lblEncoderOffsetCurrentValue
            // 
            resources.ApplyResources(this.lblEncoderOffsetCurrentValue, "lblEncoderOffsetCurrentValue");
            this.lblEncoderOffsetCurrentValue.Name = "lblEncoderOffsetCurrentValue";
            // 
            // tbEncoderOffset
            // 
            resources.ApplyResources(this.tbEncoderOffset, "tbEncoderOffset");
            this.tbEncoderOffset.Name = "tbEncoderOffset";
            this.tbEncoderOffset.ReadOnly = true;
            // 
            // lblEncoderOffsetGauge
            // 
            resources.ApplyResources(this.lblEncoderOffsetGauge, "lblEncoderOffsetGauge");
            this.lblEncoderOffsetGauge.Name = "lblEncoderOffsetGauge";
            // 
            // btnEncoderCheckPhases
            // 
            resources.ApplyResources(this.btnEncoderCheckPhases, "btnEncoderCheckPhases");
            this.btnEncoderCheckPhases.Name = "btnEncoderCheckPhases";
            this.btnEncoderCheckPhases.UseVisualStyleBackColor = true;
            this.btnEncoderCheckPhases.Click += new System.EventHandler(this.btnEncoderCheckPhases_Click);
            // 
            // btnToggleEncoderCalibration
            // 
            resources.ApplyResources(this.btnToggleEncoderCalibration, "btnToggleEncoderCalibration");
            this.btnToggleEncoderCalibration.Name = "btnToggleEncoderCalibration";
            this.btnToggleEncoderCalibration.UseVisualStyleBackColor = true;
            this.btnToggleEncoderCalibration.Click += new System.EventHandler(this.btnToggleEncoderCalibration_Click);
            // 
            // hgEncoderOffset
            // 
            this.hgEncoderOffset.Border.Style = new ChartFX.WinForms.Gauge.LinearBorderStyle("LinearBorder17");
            resources.ApplyResources(this.hgEncoderOffset, "hgEncoderOffset");
            this.hgEncoderOffset.Name = "hgEncoderOffset";
            // 
            // linearScale1
            // 
            linearScale1.AutoScaleInterval = null;
            linearScale1.Bar.Color = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(225)))), ((int)(((byte)(243)))));
            linearScale1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(225)))), ((int)(((byte)(243)))));
            marker1.Position = ChartFX.WinForms.Gauge.Position.Outside;
            marker1.Size = 2.1F;
            linearScale1.Indicators.AddRange(new ChartFX.WinForms.Gauge.Indicator[] {
            marker1});
            linearScale1.Max = ((double)(359));
            linearScale1.Size = 1F;
            linearScale1.Thickness = 0.25F;
            linearScale1.Tickmarks.Major.Step = 50;
            linearScale1.Tickmarks.Minor.Step = 10;
            this.hgEncoderOffset.Scales.AddRange(new ChartFX.WinForms.Gauge.LinearScale[] {
            linearScale1});
            this.hgEncoderOffset.Titles.AddRange(new ChartFX.WinForms.Gauge.Title[] {
            title1});
            // 
            // tabPgFirmwareDownload
            // 
            resources.ApplyResources(this.tabPgFirmwareDownload, "tabPgFirmwareDownload");
            this.tabPgFirmwareDownload.Controls.Add(this.DownloadProgress);
            this.tabPgFirmwareDownload.Controls.Add(this.tabControlMasterFWDownload);
            this.tabPgFirmwareDownload.Controls.Add(this.tbStatusLine);
            this.tabPgFirmwareDownload.Controls.Add(this.BatteryChargerProgramPB);
            this.tabPgFirmwareDownload.Name = "tabPgFirmwareDownload";
            this.tabPgFirmwareDownload.UseVisualStyleBackColor = true;
            //
            // DownloadProgress
            //
            resources.ApplyResources(this.DownloadProgress, "DownloadProgress");
            this.DownloadProgress.Name = "DownloadProgress";
            // 
            // tabControlMasterFWDownload
            // 
            this.tabControlMasterFWDownload.Controls.Add(this.tabFirmwareDownloadVX1Ni);
            this.tabControlMasterFWDownload.Controls.Add(this.tabFirmwareDownloadVX1Li);
            this.tabControlMasterFWDownload.Controls.Add(this.tabFirmwareDownloadVX2);
            this.tabControlMasterFWDownload.Controls.Add(this.tabFirmwareDownloadVX3Li);
            resources.ApplyResources(this.tabControlMasterFWDownload, "tabControlMasterFWDownload");
            this.tabControlMasterFWDownload.Name = "tabControlMasterFWDownload";
            this.tabControlMasterFWDownload.SelectedIndex = 0;
            // 
            // tabFirmwareDownloadVX1Ni
            // 
            resources.ApplyResources(this.tabFirmwareDownloadVX1Ni, "tabFirmwareDownloadVX1Ni");
            this.tabFirmwareDownloadVX1Ni.BackColor = System.Drawing.Color.Transparent;
            this.tabFirmwareDownloadVX1Ni.Controls.Add(this.grpFWICM);
            this.tabFirmwareDownloadVX1Ni.Controls.Add(this.grpMotorController);
            this.tabFirmwareDownloadVX1Ni.Controls.Add(this.grpCharger);
            this.tabFirmwareDownloadVX1Ni.Name = "tabFirmwareDownloadVX1Ni";
            // 
            // grpFWICM
            // 
            this.grpFWICM.Controls.Add(this.tbICMFirmwareVersion);
            this.grpFWICM.Controls.Add(this.lblICMFWVer);
            this.grpFWICM.Controls.Add(this.btnICMFirmwareProg);
            this.grpFWICM.Controls.Add(this.btnICMFirmwareDldBrowse);
            this.grpFWICM.Controls.Add(this.tbICMHexFile);
            resources.ApplyResources(this.grpFWICM, "grpFWICM");
            this.grpFWICM.Name = "grpFWICM";
            this.grpFWICM.TabStop = false;
            // 
            // tbICMFirmwareVersion
            // 
            resources.ApplyResources(this.tbICMFirmwareVersion, "tbICMFirmwareVersion");
            this.tbICMFirmwareVersion.Name = "tbICMFirmwareVersion";
            // 
            // lblICMFWVer
            // 
            resources.ApplyResources(this.lblICMFWVer, "lblICMFWVer");
            this.lblICMFWVer.Name = "lblICMFWVer";
            // 
            // btnICMFirmwareProg
            // 
            resources.ApplyResources(this.btnICMFirmwareProg, "btnICMFirmwareProg");
            this.btnICMFirmwareProg.Name = "btnICMFirmwareProg";
            this.btnICMFirmwareProg.UseVisualStyleBackColor = true;
            this.btnICMFirmwareProg.Click += new System.EventHandler(this.btnICMFirmwareProg_Click);
            // 
            // btnICMFirmwareDldBrowse
            // 
            resources.ApplyResources(this.btnICMFirmwareDldBrowse, "btnICMFirmwareDldBrowse");
            this.btnICMFirmwareDldBrowse.Name = "btnICMFirmwareDldBrowse";
            this.btnICMFirmwareDldBrowse.UseVisualStyleBackColor = true;
            this.btnICMFirmwareDldBrowse.Click += new System.EventHandler(this.btnICMFirmwareDldBrowse_Click);
            // 
            // tbICMHexFile
            // 
            resources.ApplyResources(this.tbICMHexFile, "tbICMHexFile");
            this.tbICMHexFile.Name = "tbICMHexFile";
            this.tbICMHexFile.ReadOnly = true;
            // 
            // grpMotorController
            // 
            this.grpMotorController.Controls.Add(this.tbMCFirmwareVersion);
            this.grpMotorController.Controls.Add(this.lblMCFWVer);
            this.grpMotorController.Controls.Add(this.btnMotorControllerProgram);
            this.grpMotorController.Controls.Add(this.btnMotorControllerBrowse);
            this.grpMotorController.Controls.Add(this.tbMCHexFile);
            resources.ApplyResources(this.grpMotorController, "grpMotorController");
            this.grpMotorController.Name = "grpMotorController";
            this.grpMotorController.TabStop = false;
            // 
            // tbMCFirmwareVersion
            // 
            resources.ApplyResources(this.tbMCFirmwareVersion, "tbMCFirmwareVersion");
            this.tbMCFirmwareVersion.Name = "tbMCFirmwareVersion";
            // 
            // lblMCFWVer
            // 
            resources.ApplyResources(this.lblMCFWVer, "lblMCFWVer");
            this.lblMCFWVer.Name = "lblMCFWVer";
            // 
            // btnMotorControllerProgram
            // 
            resources.ApplyResources(this.btnMotorControllerProgram, "btnMotorControllerProgram");
            this.btnMotorControllerProgram.Name = "btnMotorControllerProgram";
            this.btnMotorControllerProgram.UseVisualStyleBackColor = true;
            this.btnMotorControllerProgram.Click += new System.EventHandler(this.btnMotorControllerProgram_Click);
            // 
            // btnMotorControllerBrowse
            // 
            resources.ApplyResources(this.btnMotorControllerBrowse, "btnMotorControllerBrowse");
            this.btnMotorControllerBrowse.Name = "btnMotorControllerBrowse";
            this.btnMotorControllerBrowse.UseVisualStyleBackColor = true;
            this.btnMotorControllerBrowse.Click += new System.EventHandler(this.btnMotorControllerBrowse_Click);
            // 
            // tbMCHexFile
            // 
            resources.ApplyResources(this.tbMCHexFile, "tbMCHexFile");
            this.tbMCHexFile.Name = "tbMCHexFile";
            this.tbMCHexFile.ReadOnly = true;
            // 
            // grpCharger
            // 
            this.grpCharger.BackColor = System.Drawing.Color.Transparent;
            this.grpCharger.Controls.Add(this.tbChargerFirmwareVersion);
            this.grpCharger.Controls.Add(this.lblChargerFirmwareVersion);
            this.grpCharger.Controls.Add(this.btnBatteryChargerProgram);
            this.grpCharger.Controls.Add(this.btnBatteryChargerBrowse);
            this.grpCharger.Controls.Add(this.tbChargerHexFile);
            resources.ApplyResources(this.grpCharger, "grpCharger");
            this.grpCharger.Name = "grpCharger";
            this.grpCharger.TabStop = false;
            // 
            // tbChargerFirmwareVersion
            // 
            resources.ApplyResources(this.tbChargerFirmwareVersion, "tbChargerFirmwareVersion");
            this.tbChargerFirmwareVersion.Name = "tbChargerFirmwareVersion";
            // 
            // lblChargerFirmwareVersion
            // 
            resources.ApplyResources(this.lblChargerFirmwareVersion, "lblChargerFirmwareVersion");
            this.lblChargerFirmwareVersion.Name = "lblChargerFirmwareVersion";
            // 
            // btnBatteryChargerProgram
            // 
            resources.ApplyResources(this.btnBatteryChargerProgram, "btnBatteryChargerProgram");
            this.btnBatteryChargerProgram.Name = "btnBatteryChargerProgram";
            this.btnBatteryChargerProgram.UseVisualStyleBackColor = true;
            this.btnBatteryChargerProgram.Click += new System.EventHandler(this.btnBatteryChargerProgram_Click);
            // 
            // btnBatteryChargerBrowse
            // 
            resources.ApplyResources(this.btnBatteryChargerBrowse, "btnBatteryChargerBrowse");
            this.btnBatteryChargerBrowse.Name = "btnBatteryChargerBrowse";
            this.btnBatteryChargerBrowse.UseVisualStyleBackColor = true;
            this.btnBatteryChargerBrowse.Click += new System.EventHandler(this.btnBatteryChargerBrowse_Click);
            // 
            // tbChargerHexFile
            // 
            resources.ApplyResources(this.tbChargerHexFile, "tbChargerHexFile");
            this.tbChargerHexFile.Name = "tbChargerHexFile";
            this.tbChargerHexFile.ReadOnly = true;
            // 
            // tabFirmwareDownloadVX1Li
            // 
            resources.ApplyResources(this.tabFirmwareDownloadVX1Li, "tabFirmwareDownloadVX1Li");
            this.tabFirmwareDownloadVX1Li.BackColor = System.Drawing.Color.Transparent;
            this.tabFirmwareDownloadVX1Li.Controls.Add(this.grpBoxLiBMS);
            this.tabFirmwareDownloadVX1Li.Controls.Add(this.groupBox6);
            this.tabFirmwareDownloadVX1Li.Controls.Add(this.grpBoxVX1LiFWMCDnld);
            this.tabFirmwareDownloadVX1Li.Controls.Add(this.grpBoxVX1LiFWDownload);
            this.tabFirmwareDownloadVX1Li.Name = "tabFirmwareDownloadVX1Li";
            // 
            // grpBoxLiBMS
            // 
            this.grpBoxLiBMS.Controls.Add(this.tbVX1LiBMSSFWFileVersion);
            this.grpBoxLiBMS.Controls.Add(this.label27);
            this.grpBoxLiBMS.Controls.Add(this.btnVX1LiBMSFWFileProgram);
            this.grpBoxLiBMS.Controls.Add(this.btnVX1LiBMSFWFileBrowse);
            this.grpBoxLiBMS.Controls.Add(this.tbVX1LiBMSFirmwareFile);
            resources.ApplyResources(this.grpBoxLiBMS, "grpBoxLiBMS");
            this.grpBoxLiBMS.Name = "grpBoxLiBMS";
            this.grpBoxLiBMS.TabStop = false;
            this.grpBoxLiBMS.Enter += new System.EventHandler(this.grpBoxLiBMS_Enter);
            // 
            // tbVX1LiBMSSFWFileVersion
            // 
            resources.ApplyResources(this.tbVX1LiBMSSFWFileVersion, "tbVX1LiBMSSFWFileVersion");
            this.tbVX1LiBMSSFWFileVersion.Name = "tbVX1LiBMSSFWFileVersion";
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";
            // 
            // btnVX1LiBMSFWFileProgram
            // 
            resources.ApplyResources(this.btnVX1LiBMSFWFileProgram, "btnVX1LiBMSFWFileProgram");
            this.btnVX1LiBMSFWFileProgram.Name = "btnVX1LiBMSFWFileProgram";
            this.btnVX1LiBMSFWFileProgram.UseVisualStyleBackColor = true;
            this.btnVX1LiBMSFWFileProgram.Click += new System.EventHandler(this.btnVX1LiBMSFWFileProgram_Click);
            // 
            // btnVX1LiBMSFWFileBrowse
            // 
            resources.ApplyResources(this.btnVX1LiBMSFWFileBrowse, "btnVX1LiBMSFWFileBrowse");
            this.btnVX1LiBMSFWFileBrowse.Name = "btnVX1LiBMSFWFileBrowse";
            this.toolTip1.SetToolTip(this.btnVX1LiBMSFWFileBrowse, resources.GetString("btnVX1LiBMSFWFileBrowse.ToolTip"));
            this.btnVX1LiBMSFWFileBrowse.UseVisualStyleBackColor = true;
            this.btnVX1LiBMSFWFileBrowse.Click += new System.EventHandler(this.btnVX1LiBMSFWFileBrowse_Click);
            // 
            // tbVX1LiBMSFirmwareFile
            // 
            resources.ApplyResources(this.tbVX1LiBMSFirmwareFile, "tbVX1LiBMSFirmwareFile");
            this.tbVX1LiBMSFirmwareFile.Name = "tbVX1LiBMSFirmwareFile";
            this.tbVX1LiBMSFirmwareFile.ReadOnly = true;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.tbLiBatteryChargerFWVersion);
            this.groupBox6.Controls.Add(this.label15);
            this.groupBox6.Controls.Add(this.btnLiBatteryChargerProg);
            this.groupBox6.Controls.Add(this.btnLiBatteryChargerBrowse);
            this.groupBox6.Controls.Add(this.tbLiBatteryChargerHexFile);
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.TabStop = false;
            // 
            // tbLiBatteryChargerFWVersion
            // 
            resources.ApplyResources(this.tbLiBatteryChargerFWVersion, "tbLiBatteryChargerFWVersion");
            this.tbLiBatteryChargerFWVersion.Name = "tbLiBatteryChargerFWVersion";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // btnLiBatteryChargerProg
            // 
            resources.ApplyResources(this.btnLiBatteryChargerProg, "btnLiBatteryChargerProg");
            this.btnLiBatteryChargerProg.Name = "btnLiBatteryChargerProg";
            this.toolTip1.SetToolTip(this.btnLiBatteryChargerProg, resources.GetString("btnLiBatteryChargerProg.ToolTip"));
            this.btnLiBatteryChargerProg.UseVisualStyleBackColor = true;
            this.btnLiBatteryChargerProg.Click += new System.EventHandler(this.btnLiBatteryChargerProg_Click);
            // 
            // btnLiBatteryChargerBrowse
            // 
            resources.ApplyResources(this.btnLiBatteryChargerBrowse, "btnLiBatteryChargerBrowse");
            this.btnLiBatteryChargerBrowse.Name = "btnLiBatteryChargerBrowse";
            this.toolTip1.SetToolTip(this.btnLiBatteryChargerBrowse, resources.GetString("btnLiBatteryChargerBrowse.ToolTip"));
            this.btnLiBatteryChargerBrowse.UseVisualStyleBackColor = true;
            this.btnLiBatteryChargerBrowse.Click += new System.EventHandler(this.btnLiBatteryChargerBrowse_Click);
            // 
            // tbLiBatteryChargerHexFile
            // 
            resources.ApplyResources(this.tbLiBatteryChargerHexFile, "tbLiBatteryChargerHexFile");
            this.tbLiBatteryChargerHexFile.Name = "tbLiBatteryChargerHexFile";
            this.tbLiBatteryChargerHexFile.ReadOnly = true;
            // 
            // grpBoxVX1LiFWMCDnld
            // 
            this.grpBoxVX1LiFWMCDnld.Controls.Add(this.tbLiMCFirmwareVersion);
            this.grpBoxVX1LiFWMCDnld.Controls.Add(this.label14);
            this.grpBoxVX1LiFWMCDnld.Controls.Add(this.btnVX1LiMCFirmwareFileProg);
            this.grpBoxVX1LiFWMCDnld.Controls.Add(this.btnVX1LiMCFWDownload);
            this.grpBoxVX1LiFWMCDnld.Controls.Add(this.tbVX1LiMCFirmWareFile);
            resources.ApplyResources(this.grpBoxVX1LiFWMCDnld, "grpBoxVX1LiFWMCDnld");
            this.grpBoxVX1LiFWMCDnld.Name = "grpBoxVX1LiFWMCDnld";
            this.grpBoxVX1LiFWMCDnld.TabStop = false;
            // 
            // tbLiMCFirmwareVersion
            // 
            resources.ApplyResources(this.tbLiMCFirmwareVersion, "tbLiMCFirmwareVersion");
            this.tbLiMCFirmwareVersion.Name = "tbLiMCFirmwareVersion";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // btnVX1LiMCFirmwareFileProg
            // 
            resources.ApplyResources(this.btnVX1LiMCFirmwareFileProg, "btnVX1LiMCFirmwareFileProg");
            this.btnVX1LiMCFirmwareFileProg.Name = "btnVX1LiMCFirmwareFileProg";
            this.toolTip1.SetToolTip(this.btnVX1LiMCFirmwareFileProg, resources.GetString("btnVX1LiMCFirmwareFileProg.ToolTip"));
            this.btnVX1LiMCFirmwareFileProg.UseVisualStyleBackColor = true;
            this.btnVX1LiMCFirmwareFileProg.Click += new System.EventHandler(this.btnVX1LiMCFirmwareFileProg_Click);
            // 
            // btnVX1LiMCFWDownload
            // 
            resources.ApplyResources(this.btnVX1LiMCFWDownload, "btnVX1LiMCFWDownload");
            this.btnVX1LiMCFWDownload.Name = "btnVX1LiMCFWDownload";
            this.toolTip1.SetToolTip(this.btnVX1LiMCFWDownload, resources.GetString("btnVX1LiMCFWDownload.ToolTip"));
            this.btnVX1LiMCFWDownload.UseVisualStyleBackColor = true;
            this.btnVX1LiMCFWDownload.Click += new System.EventHandler(this.btnVX1LiMCFWDownload_Click);
            // 
            // tbVX1LiMCFirmWareFile
            // 
            resources.ApplyResources(this.tbVX1LiMCFirmWareFile, "tbVX1LiMCFirmWareFile");
            this.tbVX1LiMCFirmWareFile.Name = "tbVX1LiMCFirmWareFile";
            this.tbVX1LiMCFirmWareFile.ReadOnly = true;
            // 
            // grpBoxVX1LiFWDownload
            // 
            this.grpBoxVX1LiFWDownload.Controls.Add(this.tbVX1LiFWVersion);
            this.grpBoxVX1LiFWDownload.Controls.Add(this.lblVX1LiFWVersion);
            this.grpBoxVX1LiFWDownload.Controls.Add(this.btnVX1LiTiltFWProgram);
            this.grpBoxVX1LiFWDownload.Controls.Add(this.btnVX1LiFWBrowse);
            this.grpBoxVX1LiFWDownload.Controls.Add(this.tbVX1LiTiltControllerFWFile);
            resources.ApplyResources(this.grpBoxVX1LiFWDownload, "grpBoxVX1LiFWDownload");
            this.grpBoxVX1LiFWDownload.Name = "grpBoxVX1LiFWDownload";
            this.grpBoxVX1LiFWDownload.TabStop = false;
            // 
            // tbVX1LiFWVersion
            // 
            resources.ApplyResources(this.tbVX1LiFWVersion, "tbVX1LiFWVersion");
            this.tbVX1LiFWVersion.Name = "tbVX1LiFWVersion";
            // 
            // lblVX1LiFWVersion
            // 
            resources.ApplyResources(this.lblVX1LiFWVersion, "lblVX1LiFWVersion");
            this.lblVX1LiFWVersion.Name = "lblVX1LiFWVersion";
            // 
            // btnVX1LiTiltFWProgram
            // 
            resources.ApplyResources(this.btnVX1LiTiltFWProgram, "btnVX1LiTiltFWProgram");
            this.btnVX1LiTiltFWProgram.Name = "btnVX1LiTiltFWProgram";
            this.btnVX1LiTiltFWProgram.UseVisualStyleBackColor = true;
            this.btnVX1LiTiltFWProgram.Click += new System.EventHandler(this.btnVX1LiFWProgram_Click);
            // 
            // btnVX1LiFWBrowse
            // 
            resources.ApplyResources(this.btnVX1LiFWBrowse, "btnVX1LiFWBrowse");
            this.btnVX1LiFWBrowse.Name = "btnVX1LiFWBrowse";
            this.toolTip1.SetToolTip(this.btnVX1LiFWBrowse, resources.GetString("btnVX1LiFWBrowse.ToolTip"));
            this.btnVX1LiFWBrowse.UseVisualStyleBackColor = true;
            this.btnVX1LiFWBrowse.Click += new System.EventHandler(this.btnVX1LiFWBrowse_Click);
            // 
            // tbVX1LiTiltControllerFWFile
            // 
            resources.ApplyResources(this.tbVX1LiTiltControllerFWFile, "tbVX1LiTiltControllerFWFile");
            this.tbVX1LiTiltControllerFWFile.Name = "tbVX1LiTiltControllerFWFile";
            this.tbVX1LiTiltControllerFWFile.ReadOnly = true;
            // 
            // tabFirmwareDownloadVX2
            // 
            this.tabFirmwareDownloadVX2.Controls.Add(this.ReadVX2FWRev);
            this.tabFirmwareDownloadVX2.Controls.Add(this.grpboxVX2MCdcf);
            this.tabFirmwareDownloadVX2.Controls.Add(this.grpBoxVX2MC);
            this.tabFirmwareDownloadVX2.Controls.Add(this.groupBox9);
            this.tabFirmwareDownloadVX2.Controls.Add(this.ReadFW);
            resources.ApplyResources(this.tabFirmwareDownloadVX2, "tabFirmwareDownloadVX2");
            this.tabFirmwareDownloadVX2.Name = "tabFirmwareDownloadVX2";
            this.tabFirmwareDownloadVX2.UseVisualStyleBackColor = true;
            // 
            // ReadVX2FWRev
            // 
            resources.ApplyResources(this.ReadVX2FWRev, "ReadVX2FWRev");
            this.ReadVX2FWRev.Name = "ReadVX2FWRev";
            this.ReadVX2FWRev.UseVisualStyleBackColor = true;
            this.ReadVX2FWRev.Click += new System.EventHandler(this.ReadVX2FWRev_Click);
            // 
            // grpboxVX2MCdcf
            // 
            this.grpboxVX2MCdcf.Controls.Add(this.dcfchecksum);
            this.grpboxVX2MCdcf.Controls.Add(this.label32);
            this.grpboxVX2MCdcf.Controls.Add(this.btnVX2FWDownloadMCdcfProg);
            this.grpboxVX2MCdcf.Controls.Add(this.btnVX2DCFDownloadMCBrowse);
            this.grpboxVX2MCdcf.Controls.Add(this.tbVX2MCdcfDownload);
            resources.ApplyResources(this.grpboxVX2MCdcf, "grpboxVX2MCdcf");
            this.grpboxVX2MCdcf.Name = "grpboxVX2MCdcf";
            this.grpboxVX2MCdcf.TabStop = false;
            // 
            // dcfchecksum
            // 
            resources.ApplyResources(this.dcfchecksum, "dcfchecksum");
            this.dcfchecksum.Name = "dcfchecksum";
            // 
            // label32
            // 
            resources.ApplyResources(this.label32, "label32");
            this.label32.Name = "label32";
            // 
            // btnVX2FWDownloadMCdcfProg
            // 
            resources.ApplyResources(this.btnVX2FWDownloadMCdcfProg, "btnVX2FWDownloadMCdcfProg");
            this.btnVX2FWDownloadMCdcfProg.Name = "btnVX2FWDownloadMCdcfProg";
            this.toolTip1.SetToolTip(this.btnVX2FWDownloadMCdcfProg, resources.GetString("btnVX2FWDownloadMCdcfProg.ToolTip"));
            this.btnVX2FWDownloadMCdcfProg.UseVisualStyleBackColor = true;
            this.btnVX2FWDownloadMCdcfProg.Click += new System.EventHandler(this.btnVX2FWDownloadMCdcfProg_click);
            // 
            // btnVX2DCFDownloadMCBrowse
            // 
            resources.ApplyResources(this.btnVX2DCFDownloadMCBrowse, "btnVX2DCFDownloadMCBrowse");
            this.btnVX2DCFDownloadMCBrowse.Name = "btnVX2DCFDownloadMCBrowse";
            this.toolTip1.SetToolTip(this.btnVX2DCFDownloadMCBrowse, resources.GetString("btnVX2DCFDownloadMCBrowse.ToolTip"));
            this.btnVX2DCFDownloadMCBrowse.UseVisualStyleBackColor = true;
            this.btnVX2DCFDownloadMCBrowse.Click += new System.EventHandler(this.btnVX2DCFDownloadMCBrowse_click);
            // 
            // tbVX2MCdcfDownload
            // 
            resources.ApplyResources(this.tbVX2MCdcfDownload, "tbVX2MCdcfDownload");
            this.tbVX2MCdcfDownload.Name = "tbVX2MCdcfDownload";
            this.tbVX2MCdcfDownload.ReadOnly = true;
            // 
            // grpBoxVX2MC
            // 
            this.grpBoxVX2MC.Controls.Add(this.tbVX2MCFirmwareDownloadVersion);
            this.grpBoxVX2MC.Controls.Add(this.label23);
            this.grpBoxVX2MC.Controls.Add(this.btnVX2FWDownloadMCProg);
            this.grpBoxVX2MC.Controls.Add(this.btnVX2FWDownloadMCBrowse);
            this.grpBoxVX2MC.Controls.Add(this.tbVX2FWDownloadMCHexFile);
            resources.ApplyResources(this.grpBoxVX2MC, "grpBoxVX2MC");
            this.grpBoxVX2MC.Name = "grpBoxVX2MC";
            this.grpBoxVX2MC.TabStop = false;
            // 
            // tbVX2MCFirmwareDownloadVersion
            // 
            resources.ApplyResources(this.tbVX2MCFirmwareDownloadVersion, "tbVX2MCFirmwareDownloadVersion");
            this.tbVX2MCFirmwareDownloadVersion.Name = "tbVX2MCFirmwareDownloadVersion";
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // btnVX2FWDownloadMCProg
            // 
            resources.ApplyResources(this.btnVX2FWDownloadMCProg, "btnVX2FWDownloadMCProg");
            this.btnVX2FWDownloadMCProg.Name = "btnVX2FWDownloadMCProg";
            this.toolTip1.SetToolTip(this.btnVX2FWDownloadMCProg, resources.GetString("btnVX2FWDownloadMCProg.ToolTip"));
            this.btnVX2FWDownloadMCProg.UseVisualStyleBackColor = true;
            this.btnVX2FWDownloadMCProg.Click += new System.EventHandler(this.btnVX2FWDownloadMCProg_Click);
            // 
            // btnVX2FWDownloadMCBrowse
            // 
            resources.ApplyResources(this.btnVX2FWDownloadMCBrowse, "btnVX2FWDownloadMCBrowse");
            this.btnVX2FWDownloadMCBrowse.Name = "btnVX2FWDownloadMCBrowse";
            this.toolTip1.SetToolTip(this.btnVX2FWDownloadMCBrowse, resources.GetString("btnVX2FWDownloadMCBrowse.ToolTip"));
            this.btnVX2FWDownloadMCBrowse.UseVisualStyleBackColor = true;
            this.btnVX2FWDownloadMCBrowse.Click += new System.EventHandler(this.btnVX2FWDownloadMCBrowse_Click);
            // 
            // tbVX2FWDownloadMCHexFile
            // 
            resources.ApplyResources(this.tbVX2FWDownloadMCHexFile, "tbVX2FWDownloadMCHexFile");
            this.tbVX2FWDownloadMCHexFile.Name = "tbVX2FWDownloadMCHexFile";
            this.tbVX2FWDownloadMCHexFile.ReadOnly = true;
            // 
            // groupBox9
            // 
            this.groupBox9.BackColor = System.Drawing.Color.Transparent;
            this.groupBox9.Controls.Add(this.tbVX2FWDownloadICMVersion);
            this.groupBox9.Controls.Add(this.label17);
            this.groupBox9.Controls.Add(this.btnVX2FWDownloadICMProg);
            this.groupBox9.Controls.Add(this.btnVX2FWDownloadICMBrowse);
            this.groupBox9.Controls.Add(this.tbVX2FWDownloadICMHexFile);
            resources.ApplyResources(this.groupBox9, "groupBox9");
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.TabStop = false;
            // 
            // tbVX2FWDownloadICMVersion
            // 
            resources.ApplyResources(this.tbVX2FWDownloadICMVersion, "tbVX2FWDownloadICMVersion");
            this.tbVX2FWDownloadICMVersion.Name = "tbVX2FWDownloadICMVersion";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // btnVX2FWDownloadICMProg
            // 
            resources.ApplyResources(this.btnVX2FWDownloadICMProg, "btnVX2FWDownloadICMProg");
            this.btnVX2FWDownloadICMProg.Name = "btnVX2FWDownloadICMProg";
            this.toolTip1.SetToolTip(this.btnVX2FWDownloadICMProg, resources.GetString("btnVX2FWDownloadICMProg.ToolTip"));
            this.btnVX2FWDownloadICMProg.UseVisualStyleBackColor = true;
            this.btnVX2FWDownloadICMProg.Click += new System.EventHandler(this.btnVX2FWDownloadICMProg_Click);
            // 
            // btnVX2FWDownloadICMBrowse
            // 
            resources.ApplyResources(this.btnVX2FWDownloadICMBrowse, "btnVX2FWDownloadICMBrowse");
            this.btnVX2FWDownloadICMBrowse.Name = "btnVX2FWDownloadICMBrowse";
            this.toolTip1.SetToolTip(this.btnVX2FWDownloadICMBrowse, resources.GetString("btnVX2FWDownloadICMBrowse.ToolTip"));
            this.btnVX2FWDownloadICMBrowse.UseVisualStyleBackColor = true;
            this.btnVX2FWDownloadICMBrowse.Click += new System.EventHandler(this.btnVX2FWDownloadICMBrowse_Click);
            // 
            // tbVX2FWDownloadICMHexFile
            // 
            resources.ApplyResources(this.tbVX2FWDownloadICMHexFile, "tbVX2FWDownloadICMHexFile");
            this.tbVX2FWDownloadICMHexFile.Name = "tbVX2FWDownloadICMHexFile";
            this.tbVX2FWDownloadICMHexFile.ReadOnly = true;
            // 
            // ReadFW
            // 
            resources.ApplyResources(this.ReadFW, "ReadFW");
            this.ReadFW.Name = "ReadFW";
            // 
            // tabFirmwareDownloadVX3Li
            // 
            this.tabFirmwareDownloadVX3Li.Controls.Add(this.groupBox10);
            this.tabFirmwareDownloadVX3Li.Controls.Add(this.groupBox11);
            this.tabFirmwareDownloadVX3Li.Controls.Add(this.groupBox12);
            this.tabFirmwareDownloadVX3Li.Controls.Add(this.groupBox13);
            this.tabFirmwareDownloadVX3Li.Controls.Add(this.groupBox14);
            resources.ApplyResources(this.tabFirmwareDownloadVX3Li, "tabFirmwareDownloadVX3Li");
            this.tabFirmwareDownloadVX3Li.Name = "tabFirmwareDownloadVX3Li";
            this.tabFirmwareDownloadVX3Li.UseVisualStyleBackColor = true;
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.tbVX3LiFWDownloadBMSVersion);
            this.groupBox10.Controls.Add(this.label18);
            this.groupBox10.Controls.Add(this.btnVX3LiFWDownloadBMSProg);
            this.groupBox10.Controls.Add(this.btnVX3LiFWDownloadBMSBrowse);
            this.groupBox10.Controls.Add(this.tbVX3LiFWDownloadBMSHexFile);
            resources.ApplyResources(this.groupBox10, "groupBox10");
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.TabStop = false;
            // 
            // tbVX3LiFWDownloadBMSVersion
            // 
            resources.ApplyResources(this.tbVX3LiFWDownloadBMSVersion, "tbVX3LiFWDownloadBMSVersion");
            this.tbVX3LiFWDownloadBMSVersion.Name = "tbVX3LiFWDownloadBMSVersion";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // btnVX3LiFWDownloadBMSProg
            // 
            resources.ApplyResources(this.btnVX3LiFWDownloadBMSProg, "btnVX3LiFWDownloadBMSProg");
            this.btnVX3LiFWDownloadBMSProg.Name = "btnVX3LiFWDownloadBMSProg";
            this.toolTip1.SetToolTip(this.btnVX3LiFWDownloadBMSProg, resources.GetString("btnVX3LiFWDownloadBMSProg.ToolTip"));
            this.btnVX3LiFWDownloadBMSProg.UseVisualStyleBackColor = true;
            this.btnVX3LiFWDownloadBMSProg.Click += new System.EventHandler(this.btnVX3LiFWDownloadBMSProg_Click);
            // 
            // btnVX3LiFWDownloadBMSBrowse
            // 
            resources.ApplyResources(this.btnVX3LiFWDownloadBMSBrowse, "btnVX3LiFWDownloadBMSBrowse");
            this.btnVX3LiFWDownloadBMSBrowse.Name = "btnVX3LiFWDownloadBMSBrowse";
            this.toolTip1.SetToolTip(this.btnVX3LiFWDownloadBMSBrowse, resources.GetString("btnVX3LiFWDownloadBMSBrowse.ToolTip"));
            this.btnVX3LiFWDownloadBMSBrowse.UseVisualStyleBackColor = true;
            this.btnVX3LiFWDownloadBMSBrowse.Click += new System.EventHandler(this.btnVX3LiFWDownloadBMSBrowse_Click);
            // 
            // tbVX3LiFWDownloadBMSHexFile
            // 
            resources.ApplyResources(this.tbVX3LiFWDownloadBMSHexFile, "tbVX3LiFWDownloadBMSHexFile");
            this.tbVX3LiFWDownloadBMSHexFile.Name = "tbVX3LiFWDownloadBMSHexFile";
            this.tbVX3LiFWDownloadBMSHexFile.ReadOnly = true;
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.tbVX3LiFWDownloadICVersion);
            this.groupBox11.Controls.Add(this.label19);
            this.groupBox11.Controls.Add(this.btnVX3LiFWDownloadICProg);
            this.groupBox11.Controls.Add(this.btnVX3LiFWDownloadICBrowse);
            this.groupBox11.Controls.Add(this.tbVX3LiFWDownloadICHexFile);
            resources.ApplyResources(this.groupBox11, "groupBox11");
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.TabStop = false;
            // 
            // tbVX3LiFWDownloadICVersion
            // 
            resources.ApplyResources(this.tbVX3LiFWDownloadICVersion, "tbVX3LiFWDownloadICVersion");
            this.tbVX3LiFWDownloadICVersion.Name = "tbVX3LiFWDownloadICVersion";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // btnVX3LiFWDownloadICProg
            // 
            resources.ApplyResources(this.btnVX3LiFWDownloadICProg, "btnVX3LiFWDownloadICProg");
            this.btnVX3LiFWDownloadICProg.Name = "btnVX3LiFWDownloadICProg";
            this.toolTip1.SetToolTip(this.btnVX3LiFWDownloadICProg, resources.GetString("btnVX3LiFWDownloadICProg.ToolTip"));
            this.btnVX3LiFWDownloadICProg.UseVisualStyleBackColor = true;
            this.btnVX3LiFWDownloadICProg.Click += new System.EventHandler(this.btnVX3LiFWDownloadICProg_Click);
            // 
            // btnVX3LiFWDownloadICBrowse
            // 
            resources.ApplyResources(this.btnVX3LiFWDownloadICBrowse, "btnVX3LiFWDownloadICBrowse");
            this.btnVX3LiFWDownloadICBrowse.Name = "btnVX3LiFWDownloadICBrowse";
            this.toolTip1.SetToolTip(this.btnVX3LiFWDownloadICBrowse, resources.GetString("btnVX3LiFWDownloadICBrowse.ToolTip"));
            this.btnVX3LiFWDownloadICBrowse.UseVisualStyleBackColor = true;
            this.btnVX3LiFWDownloadICBrowse.Click += new System.EventHandler(this.btnVX3LiFWDownloadICBrowse_Click);
            // 
            // tbVX3LiFWDownloadICHexFile
            // 
            resources.ApplyResources(this.tbVX3LiFWDownloadICHexFile, "tbVX3LiFWDownloadICHexFile");
            this.tbVX3LiFWDownloadICHexFile.Name = "tbVX3LiFWDownloadICHexFile";
            this.tbVX3LiFWDownloadICHexFile.ReadOnly = true;
            // 
            // groupBox12
            // 
            this.groupBox12.BackColor = System.Drawing.Color.Snow;
            this.groupBox12.Controls.Add(this.tbVX3LiFWDownloadChargerVersion);
            this.groupBox12.Controls.Add(this.label20);
            this.groupBox12.Controls.Add(this.btnVX3LiFWDownloadChargerProg);
            this.groupBox12.Controls.Add(this.btnVX3LiFWDownloadChargerBrowse);
            this.groupBox12.Controls.Add(this.tbVX3LiFWDownloadChargerHexFile);
            resources.ApplyResources(this.groupBox12, "groupBox12");
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.TabStop = false;
            // 
            // tbVX3LiFWDownloadChargerVersion
            // 
            resources.ApplyResources(this.tbVX3LiFWDownloadChargerVersion, "tbVX3LiFWDownloadChargerVersion");
            this.tbVX3LiFWDownloadChargerVersion.Name = "tbVX3LiFWDownloadChargerVersion";
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // btnVX3LiFWDownloadChargerProg
            // 
            resources.ApplyResources(this.btnVX3LiFWDownloadChargerProg, "btnVX3LiFWDownloadChargerProg");
            this.btnVX3LiFWDownloadChargerProg.Name = "btnVX3LiFWDownloadChargerProg";
            this.toolTip1.SetToolTip(this.btnVX3LiFWDownloadChargerProg, resources.GetString("btnVX3LiFWDownloadChargerProg.ToolTip"));
            this.btnVX3LiFWDownloadChargerProg.UseVisualStyleBackColor = true;
            this.btnVX3LiFWDownloadChargerProg.Click += new System.EventHandler(this.btnVX3LiFWDownloadChargerProg_Click);
            // 
            // btnVX3LiFWDownloadChargerBrowse
            // 
            resources.ApplyResources(this.btnVX3LiFWDownloadChargerBrowse, "btnVX3LiFWDownloadChargerBrowse");
            this.btnVX3LiFWDownloadChargerBrowse.Name = "btnVX3LiFWDownloadChargerBrowse";
            this.toolTip1.SetToolTip(this.btnVX3LiFWDownloadChargerBrowse, resources.GetString("btnVX3LiFWDownloadChargerBrowse.ToolTip"));
            this.btnVX3LiFWDownloadChargerBrowse.UseVisualStyleBackColor = true;
            this.btnVX3LiFWDownloadChargerBrowse.Click += new System.EventHandler(this.btnVX3LiFWDownloadChargerBrowse_Click);
            // 
            // tbVX3LiFWDownloadChargerHexFile
            // 
            resources.ApplyResources(this.tbVX3LiFWDownloadChargerHexFile, "tbVX3LiFWDownloadChargerHexFile");
            this.tbVX3LiFWDownloadChargerHexFile.Name = "tbVX3LiFWDownloadChargerHexFile";
            this.tbVX3LiFWDownloadChargerHexFile.ReadOnly = true;
            // 
            // groupBox13
            // 
            this.groupBox13.Controls.Add(this.tbVX3LiFWDownloadMCVersion);
            this.groupBox13.Controls.Add(this.label21);
            this.groupBox13.Controls.Add(this.btnVX3LiFWDownloadMCProg);
            this.groupBox13.Controls.Add(this.btnVX3LiFWDownloadMCBrowse);
            this.groupBox13.Controls.Add(this.tbVX3LiFWDownloadMCHexFile);
            resources.ApplyResources(this.groupBox13, "groupBox13");
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.TabStop = false;
            // 
            // tbVX3LiFWDownloadMCVersion
            // 
            resources.ApplyResources(this.tbVX3LiFWDownloadMCVersion, "tbVX3LiFWDownloadMCVersion");
            this.tbVX3LiFWDownloadMCVersion.Name = "tbVX3LiFWDownloadMCVersion";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // btnVX3LiFWDownloadMCProg
            // 
            resources.ApplyResources(this.btnVX3LiFWDownloadMCProg, "btnVX3LiFWDownloadMCProg");
            this.btnVX3LiFWDownloadMCProg.Name = "btnVX3LiFWDownloadMCProg";
            this.toolTip1.SetToolTip(this.btnVX3LiFWDownloadMCProg, resources.GetString("btnVX3LiFWDownloadMCProg.ToolTip"));
            this.btnVX3LiFWDownloadMCProg.UseVisualStyleBackColor = true;
            this.btnVX3LiFWDownloadMCProg.Click += new System.EventHandler(this.btnVX3LiFWDownloadMCProg_Click);
            // 
            // btnVX3LiFWDownloadMCBrowse
            // 
            resources.ApplyResources(this.btnVX3LiFWDownloadMCBrowse, "btnVX3LiFWDownloadMCBrowse");
            this.btnVX3LiFWDownloadMCBrowse.Name = "btnVX3LiFWDownloadMCBrowse";
            this.toolTip1.SetToolTip(this.btnVX3LiFWDownloadMCBrowse, resources.GetString("btnVX3LiFWDownloadMCBrowse.ToolTip"));
            this.btnVX3LiFWDownloadMCBrowse.UseVisualStyleBackColor = true;
            this.btnVX3LiFWDownloadMCBrowse.Click += new System.EventHandler(this.btnVX3LiFWDownloadMCBrowse_Click);
            // 
            // tbVX3LiFWDownloadMCHexFile
            // 
            resources.ApplyResources(this.tbVX3LiFWDownloadMCHexFile, "tbVX3LiFWDownloadMCHexFile");
            this.tbVX3LiFWDownloadMCHexFile.Name = "tbVX3LiFWDownloadMCHexFile";
            this.tbVX3LiFWDownloadMCHexFile.ReadOnly = true;
            // 
            // groupBox14
            // 
            this.groupBox14.Controls.Add(this.tbVX3LiFWDownloadTiltControllerVersion);
            this.groupBox14.Controls.Add(this.label22);
            this.groupBox14.Controls.Add(this.btnVX3LiFWDownloadTiltControllerProg);
            this.groupBox14.Controls.Add(this.btnVX3LiFWDownloadTiltControllerBrowse);
            this.groupBox14.Controls.Add(this.tbVX3LiFWDownloadTiltControllerHexFile);
            resources.ApplyResources(this.groupBox14, "groupBox14");
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.TabStop = false;
            // 
            // tbVX3LiFWDownloadTiltControllerVersion
            // 
            resources.ApplyResources(this.tbVX3LiFWDownloadTiltControllerVersion, "tbVX3LiFWDownloadTiltControllerVersion");
            this.tbVX3LiFWDownloadTiltControllerVersion.Name = "tbVX3LiFWDownloadTiltControllerVersion";
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // btnVX3LiFWDownloadTiltControllerProg
            // 
            resources.ApplyResources(this.btnVX3LiFWDownloadTiltControllerProg, "btnVX3LiFWDownloadTiltControllerProg");
            this.btnVX3LiFWDownloadTiltControllerProg.Name = "btnVX3LiFWDownloadTiltControllerProg";
            this.toolTip1.SetToolTip(this.btnVX3LiFWDownloadTiltControllerProg, resources.GetString("btnVX3LiFWDownloadTiltControllerProg.ToolTip"));
            this.btnVX3LiFWDownloadTiltControllerProg.UseVisualStyleBackColor = true;
            this.btnVX3LiFWDownloadTiltControllerProg.Click += new System.EventHandler(this.btnVX3LiFWDownloadTiltControllerProg_Click);
            // 
            // btnVX3LiFWDownloadTiltControllerBrowse
            // 
            resources.ApplyResources(this.btnVX3LiFWDownloadTiltControllerBrowse, "btnVX3LiFWDownloadTiltControllerBrowse");
            this.btnVX3LiFWDownloadTiltControllerBrowse.Name = "btnVX3LiFWDownloadTiltControllerBrowse";
            this.toolTip1.SetToolTip(this.btnVX3LiFWDownloadTiltControllerBrowse, resources.GetString("btnVX3LiFWDownloadTiltControllerBrowse.ToolTip"));
            this.btnVX3LiFWDownloadTiltControllerBrowse.UseVisualStyleBackColor = true;
            this.btnVX3LiFWDownloadTiltControllerBrowse.Click += new System.EventHandler(this.btnVX3LiFWDownloadTiltControllerBrowse_Click);
            // 
            // tbVX3LiFWDownloadTiltControllerHexFile
            // 
            resources.ApplyResources(this.tbVX3LiFWDownloadTiltControllerHexFile, "tbVX3LiFWDownloadTiltControllerHexFile");
            this.tbVX3LiFWDownloadTiltControllerHexFile.Name = "tbVX3LiFWDownloadTiltControllerHexFile";
            this.tbVX3LiFWDownloadTiltControllerHexFile.ReadOnly = true;
            // 
            // tbStatusLine
            // 
            this.tbStatusLine.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.tbStatusLine, "tbStatusLine");
            this.tbStatusLine.Name = "tbStatusLine";
            // 
            // BatteryChargerProgramPB
            // 
            resources.ApplyResources(this.BatteryChargerProgramPB, "BatteryChargerProgramPB");
            this.BatteryChargerProgramPB.Name = "BatteryChargerProgramPB";
            this.BatteryChargerProgramPB.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            // 
            // tabPgFuelGaugeAndThrottleDemo
            // 
            this.tabPgFuelGaugeAndThrottleDemo.Controls.Add(this.grpFuelGaugeTest);
            this.tabPgFuelGaugeAndThrottleDemo.Controls.Add(this.tbNumericFuelGauge);
            this.tabPgFuelGaugeAndThrottleDemo.Controls.Add(this.verticalGaugeScooterFuel);
            this.tabPgFuelGaugeAndThrottleDemo.Controls.Add(this.lblScooterFuelGaugeLevel);
            resources.ApplyResources(this.tabPgFuelGaugeAndThrottleDemo, "tabPgFuelGaugeAndThrottleDemo");
            this.tabPgFuelGaugeAndThrottleDemo.Name = "tabPgFuelGaugeAndThrottleDemo";
            this.tabPgFuelGaugeAndThrottleDemo.UseVisualStyleBackColor = true;
            // 
            // grpFuelGaugeTest
            // 
            this.grpFuelGaugeTest.Controls.Add(this.tbReadbackErrors);
            this.grpFuelGaugeTest.Controls.Add(this.btnFuelGaugeTestToggle);
            this.grpFuelGaugeTest.Controls.Add(this.lblFGReadBackErrors);
            this.grpFuelGaugeTest.Controls.Add(this.lblFGSetCommands);
            this.grpFuelGaugeTest.Controls.Add(this.tbFuelGaugeSetCommands);
            resources.ApplyResources(this.grpFuelGaugeTest, "grpFuelGaugeTest");
            this.grpFuelGaugeTest.Name = "grpFuelGaugeTest";
            this.grpFuelGaugeTest.TabStop = false;
            // 
            // tbReadbackErrors
            // 
            resources.ApplyResources(this.tbReadbackErrors, "tbReadbackErrors");
            this.tbReadbackErrors.Name = "tbReadbackErrors";
            this.tbReadbackErrors.ReadOnly = true;
            // 
            // btnFuelGaugeTestToggle
            // 
            resources.ApplyResources(this.btnFuelGaugeTestToggle, "btnFuelGaugeTestToggle");
            this.btnFuelGaugeTestToggle.Name = "btnFuelGaugeTestToggle";
            this.btnFuelGaugeTestToggle.UseVisualStyleBackColor = true;
            this.btnFuelGaugeTestToggle.Click += new System.EventHandler(this.btnFuelGaugeTestToggle_Click);
            // 
            // lblFGReadBackErrors
            // 
            resources.ApplyResources(this.lblFGReadBackErrors, "lblFGReadBackErrors");
            this.lblFGReadBackErrors.Name = "lblFGReadBackErrors";
            // 
            // lblFGSetCommands
            // 
            resources.ApplyResources(this.lblFGSetCommands, "lblFGSetCommands");
            this.lblFGSetCommands.Name = "lblFGSetCommands";
            // 
            // tbFuelGaugeSetCommands
            // 
            resources.ApplyResources(this.tbFuelGaugeSetCommands, "tbFuelGaugeSetCommands");
            this.tbFuelGaugeSetCommands.Name = "tbFuelGaugeSetCommands";
            this.tbFuelGaugeSetCommands.ReadOnly = true;
            // 
            // tbNumericFuelGauge
            // 
            resources.ApplyResources(this.tbNumericFuelGauge, "tbNumericFuelGauge");
            this.tbNumericFuelGauge.Name = "tbNumericFuelGauge";
            // 
            // verticalGaugeScooterFuel
            // 
            resources.ApplyResources(this.verticalGaugeScooterFuel, "verticalGaugeScooterFuel");
            this.verticalGaugeScooterFuel.Name = "verticalGaugeScooterFuel";
            // 
            // linearScale2
            // 
            linearScale2.AutoScaleInterval = null;
            linearScale2.Bar.Color = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(225)))), ((int)(((byte)(243)))));
            linearScale2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(225)))), ((int)(((byte)(243)))));
            linearScale2.Indicators.AddRange(new ChartFX.WinForms.Gauge.Indicator[] {
            filler1});
            this.verticalGaugeScooterFuel.Scales.AddRange(new ChartFX.WinForms.Gauge.LinearScale[] {
            linearScale2});
            // 
            // lblScooterFuelGaugeLevel
            // 
            resources.ApplyResources(this.lblScooterFuelGaugeLevel, "lblScooterFuelGaugeLevel");
            this.lblScooterFuelGaugeLevel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblScooterFuelGaugeLevel.Name = "lblScooterFuelGaugeLevel";
            // 
            // tabDataPlot
            // 
            this.tabDataPlot.AllowDrop = true;
            this.tabDataPlot.Controls.Add(this.groupBox4);
            this.tabDataPlot.Controls.Add(this.grpPlotDataFile);
            this.tabDataPlot.Controls.Add(this.tbPGNFileName);
            this.tabDataPlot.Controls.Add(this.btnClearDataItemSelections);
            this.tabDataPlot.Controls.Add(this.grpBoxPlotCommands);
            this.tabDataPlot.Controls.Add(this.grpBoxPlotConfiguration);
            this.tabDataPlot.Controls.Add(this.lblDataSamplingProgress);
            this.tabDataPlot.Controls.Add(this.progBDataPlot);
            this.tabDataPlot.Controls.Add(this.lblDataPlotItems);
            this.tabDataPlot.Controls.Add(this.chklbSelrovelDataPlot);
            resources.ApplyResources(this.tabDataPlot, "tabDataPlot");
            this.tabDataPlot.Name = "tabDataPlot";
            this.tabDataPlot.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.textBox2);
            this.groupBox4.Controls.Add(this.lblCustomPGCScaleFactor);
            this.groupBox4.Controls.Add(this.btnCustomPGNScanEnable);
            this.groupBox4.Controls.Add(this.lblCustomPGNBytes);
            this.groupBox4.Controls.Add(this.tbCustomPGNScaleFactor);
            this.groupBox4.Controls.Add(this.lblCustomPGNSourceAddress);
            this.groupBox4.Controls.Add(this.tbCustomPGNValue);
            this.groupBox4.Controls.Add(this.lblCustomPGNCode);
            this.groupBox4.Controls.Add(this.lblCustomPGNValue);
            this.groupBox4.Controls.Add(this.tbCustomPGNBytes);
            this.groupBox4.Controls.Add(this.tbCustomPGNSourceAddress);
            this.groupBox4.Controls.Add(this.tbCustomPGNCode);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // textBox2
            // 
            resources.ApplyResources(this.textBox2, "textBox2");
            this.textBox2.Name = "textBox2";
            // 
            // lblCustomPGCScaleFactor
            // 
            resources.ApplyResources(this.lblCustomPGCScaleFactor, "lblCustomPGCScaleFactor");
            this.lblCustomPGCScaleFactor.Name = "lblCustomPGCScaleFactor";
            // 
            // btnCustomPGNScanEnable
            // 
            resources.ApplyResources(this.btnCustomPGNScanEnable, "btnCustomPGNScanEnable");
            this.btnCustomPGNScanEnable.Name = "btnCustomPGNScanEnable";
            this.btnCustomPGNScanEnable.UseVisualStyleBackColor = true;
            this.btnCustomPGNScanEnable.Click += new System.EventHandler(this.btnCustomPGNScanEnable_Click);
            // 
            // lblCustomPGNBytes
            // 
            resources.ApplyResources(this.lblCustomPGNBytes, "lblCustomPGNBytes");
            this.lblCustomPGNBytes.Name = "lblCustomPGNBytes";
            // 
            // tbCustomPGNScaleFactor
            // 
            resources.ApplyResources(this.tbCustomPGNScaleFactor, "tbCustomPGNScaleFactor");
            this.tbCustomPGNScaleFactor.Name = "tbCustomPGNScaleFactor";
            this.tbCustomPGNScaleFactor.TextChanged += new System.EventHandler(this.tbCustomPGNScaleFactor_TextChanged);
            // 
            // lblCustomPGNSourceAddress
            // 
            resources.ApplyResources(this.lblCustomPGNSourceAddress, "lblCustomPGNSourceAddress");
            this.lblCustomPGNSourceAddress.Name = "lblCustomPGNSourceAddress";
            this.lblCustomPGNSourceAddress.Click += new System.EventHandler(this.lblCustomPGNSourceAddress_Click);
            // 
            // tbCustomPGNValue
            // 
            resources.ApplyResources(this.tbCustomPGNValue, "tbCustomPGNValue");
            this.tbCustomPGNValue.Name = "tbCustomPGNValue";
            this.tbCustomPGNValue.ReadOnly = true;
            // 
            // lblCustomPGNCode
            // 
            resources.ApplyResources(this.lblCustomPGNCode, "lblCustomPGNCode");
            this.lblCustomPGNCode.Name = "lblCustomPGNCode";
            // 
            // lblCustomPGNValue
            // 
            resources.ApplyResources(this.lblCustomPGNValue, "lblCustomPGNValue");
            this.lblCustomPGNValue.Name = "lblCustomPGNValue";
            // 
            // tbCustomPGNBytes
            // 
            resources.ApplyResources(this.tbCustomPGNBytes, "tbCustomPGNBytes");
            this.tbCustomPGNBytes.Name = "tbCustomPGNBytes";
            this.tbCustomPGNBytes.TextChanged += new System.EventHandler(this.tbCustomPGNBytes_TextChanged);
            // 
            // tbCustomPGNSourceAddress
            // 
            resources.ApplyResources(this.tbCustomPGNSourceAddress, "tbCustomPGNSourceAddress");
            this.tbCustomPGNSourceAddress.Name = "tbCustomPGNSourceAddress";
            this.tbCustomPGNSourceAddress.TextChanged += new System.EventHandler(this.tbCustomPGNSourceAddress_TextChanged);
            // 
            // tbCustomPGNCode
            // 
            resources.ApplyResources(this.tbCustomPGNCode, "tbCustomPGNCode");
            this.tbCustomPGNCode.Name = "tbCustomPGNCode";
            this.tbCustomPGNCode.TextChanged += new System.EventHandler(this.tbCustomPGNCode_TextChanged);
            // 
            // grpPlotDataFile
            // 
            this.grpPlotDataFile.Controls.Add(this.btnDataFileToPlotBrowse);
            this.grpPlotDataFile.Controls.Add(this.tbDataFileToPlot);
            this.grpPlotDataFile.Controls.Add(this.lblPlotDataFile);
            resources.ApplyResources(this.grpPlotDataFile, "grpPlotDataFile");
            this.grpPlotDataFile.Name = "grpPlotDataFile";
            this.grpPlotDataFile.TabStop = false;
            // 
            // btnDataFileToPlotBrowse
            // 
            resources.ApplyResources(this.btnDataFileToPlotBrowse, "btnDataFileToPlotBrowse");
            this.btnDataFileToPlotBrowse.Name = "btnDataFileToPlotBrowse";
            this.btnDataFileToPlotBrowse.UseVisualStyleBackColor = true;
            this.btnDataFileToPlotBrowse.Click += new System.EventHandler(this.btnDataFileToPlotBrowse_Click);
            // 
            // tbDataFileToPlot
            // 
            resources.ApplyResources(this.tbDataFileToPlot, "tbDataFileToPlot");
            this.tbDataFileToPlot.Name = "tbDataFileToPlot";
            // 
            // lblPlotDataFile
            // 
            resources.ApplyResources(this.lblPlotDataFile, "lblPlotDataFile");
            this.lblPlotDataFile.Name = "lblPlotDataFile";
            // 
            // tbPGNFileName
            // 
            resources.ApplyResources(this.tbPGNFileName, "tbPGNFileName");
            this.tbPGNFileName.Name = "tbPGNFileName";
            // 
            // btnClearDataItemSelections
            // 
            resources.ApplyResources(this.btnClearDataItemSelections, "btnClearDataItemSelections");
            this.btnClearDataItemSelections.Name = "btnClearDataItemSelections";
            this.btnClearDataItemSelections.UseVisualStyleBackColor = true;
            this.btnClearDataItemSelections.Click += new System.EventHandler(this.btnClearDataItemSelections_Click);
            // 
            // grpBoxPlotCommands
            // 
            this.grpBoxPlotCommands.Controls.Add(this.btnDataPlotSamplingButton);
            this.grpBoxPlotCommands.Controls.Add(this.btnActivatePlot);
            resources.ApplyResources(this.grpBoxPlotCommands, "grpBoxPlotCommands");
            this.grpBoxPlotCommands.Name = "grpBoxPlotCommands";
            this.grpBoxPlotCommands.TabStop = false;
            // 
            // btnDataPlotSamplingButton
            // 
            resources.ApplyResources(this.btnDataPlotSamplingButton, "btnDataPlotSamplingButton");
            this.btnDataPlotSamplingButton.Name = "btnDataPlotSamplingButton";
            this.btnDataPlotSamplingButton.UseVisualStyleBackColor = true;
            this.btnDataPlotSamplingButton.Click += new System.EventHandler(this.btnDataPlotSamplingButton_Click);
            // 
            // btnActivatePlot
            // 
            resources.ApplyResources(this.btnActivatePlot, "btnActivatePlot");
            this.btnActivatePlot.Name = "btnActivatePlot";
            this.btnActivatePlot.UseVisualStyleBackColor = true;
            this.btnActivatePlot.Click += new System.EventHandler(this.btnActivatePlot_Click);
            // 
            // grpBoxPlotConfiguration
            // 
            this.grpBoxPlotConfiguration.Controls.Add(this.btnPlotDataFileNameBrowse);
            this.grpBoxPlotConfiguration.Controls.Add(this.tbPlotDataFilePath);
            this.grpBoxPlotConfiguration.Controls.Add(this.lblPlotDataFileName);
            this.grpBoxPlotConfiguration.Controls.Add(this.btnSavePlotTestTemplate);
            this.grpBoxPlotConfiguration.Controls.Add(this.btnPlotTestTemplateBrowse);
            this.grpBoxPlotConfiguration.Controls.Add(this.tbPlotTestTemplate);
            this.grpBoxPlotConfiguration.Controls.Add(this.lblPlotTestTemplate);
            this.grpBoxPlotConfiguration.Controls.Add(this.tbTotalSamplePlotTime);
            this.grpBoxPlotConfiguration.Controls.Add(this.lblTotalTestTime);
            this.grpBoxPlotConfiguration.Controls.Add(this.lblTotalSampleTimeScale);
            this.grpBoxPlotConfiguration.Controls.Add(this.cbLiveDisplay);
            this.grpBoxPlotConfiguration.Controls.Add(this.tbTotalPlotSamples);
            this.grpBoxPlotConfiguration.Controls.Add(this.lblTotalPlotSamples);
            this.grpBoxPlotConfiguration.Controls.Add(this.tbDataPlotSamplePeriod);
            this.grpBoxPlotConfiguration.Controls.Add(this.lblTimeIntervalDataPlot);
            this.grpBoxPlotConfiguration.Controls.Add(this.lblms);
            resources.ApplyResources(this.grpBoxPlotConfiguration, "grpBoxPlotConfiguration");
            this.grpBoxPlotConfiguration.Name = "grpBoxPlotConfiguration";
            this.grpBoxPlotConfiguration.TabStop = false;

        }
    }
}
