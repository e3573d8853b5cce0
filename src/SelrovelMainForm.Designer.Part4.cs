namespace SelveTec
{
    public partial class SelrovelMainForm : System.Windows.Forms.Form
    {
        private void InitializeComponentPart4()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelrovelMainForm));
            //
            // btnPlotDataFileNameBrowse
            //
            resources.ApplyResources(this.btnPlotDataFileNameBrowse, "btnPlotDataFileNameBrowse");
            this.btnPlotDataFileNameBrowse.Name = "btnPlotDataFileNameBrowse";
            this.btnPlotDataFileNameBrowse.UseVisualStyleBackColor = true;
            this.btnPlotDataFileNameBrowse.Click += new System.EventHandler(this.btnPlotDataFileNameBrowse_Click);
            //
            // tbPlotDataFilePath
            //
            resources.ApplyResources(this.tbPlotDataFilePath, "tbPlotDataFilePath");
            this.tbPlotDataFilePath.Name = "tbPlotDataFilePath";
            this.tbPlotDataFilePath.ReadOnly = true;
            //
            // lblPlotDataFileName
            //
            resources.ApplyResources(this.lblPlotDataFileName, "lblPlotDataFileName");
            this.lblPlotDataFileName.Name = "lblPlotDataFileName";
            //
            // btnSavePlotTestTemplate
            //
            resources.ApplyResources(this.btnSavePlotTestTemplate, "btnSavePlotTestTemplate");
            this.btnSavePlotTestTemplate.Name = "btnSavePlotTestTemplate";
            this.btnSavePlotTestTemplate.UseVisualStyleBackColor = true;
            this.btnSavePlotTestTemplate.Click += new System.EventHandler(this.btnSavePlotTestTemplate_Click);
            //
            // btnPlotTestTemplateBrowse
            //
            resources.ApplyResources(this.btnPlotTestTemplateBrowse, "btnPlotTestTemplateBrowse");
            this.btnPlotTestTemplateBrowse.Name = "btnPlotTestTemplateBrowse";
            this.btnPlotTestTemplateBrowse.UseVisualStyleBackColor = true;
            this.btnPlotTestTemplateBrowse.Click += new System.EventHandler(this.btnPlotTestTemplateBrowse_Click);
            //
            // tbPlotTestTemplate
            //
            resources.ApplyResources(this.tbPlotTestTemplate, "tbPlotTestTemplate");
            this.tbPlotTestTemplate.Name = "tbPlotTestTemplate";
            this.tbPlotTestTemplate.ReadOnly = true;
            this.toolTip1.SetToolTip(this.tbPlotTestTemplate, resources.GetString("tbPlotTestTemplate.ToolTip"));
            this.tbPlotTestTemplate.MouseLeave += new System.EventHandler(this.tbPlotTestTemplate_MouseLeave);
            this.tbPlotTestTemplate.MouseHover += new System.EventHandler(this.tbPlotTestTemplate_MouseHover);
            //
            // lblPlotTestTemplate
            //
            resources.ApplyResources(this.lblPlotTestTemplate, "lblPlotTestTemplate");
            this.lblPlotTestTemplate.Name = "lblPlotTestTemplate";
            //
            // tbTotalSamplePlotTime
            //
            resources.ApplyResources(this.tbTotalSamplePlotTime, "tbTotalSamplePlotTime");
            this.tbTotalSamplePlotTime.Name = "tbTotalSamplePlotTime";
            this.tbTotalSamplePlotTime.ReadOnly = true;
            //
            // lblTotalTestTime
            //
            resources.ApplyResources(this.lblTotalTestTime, "lblTotalTestTime");
            this.lblTotalTestTime.Name = "lblTotalTestTime";
            //
            // lblTotalSampleTimeScale
            //
            resources.ApplyResources(this.lblTotalSampleTimeScale, "lblTotalSampleTimeScale");
            this.lblTotalSampleTimeScale.Name = "lblTotalSampleTimeScale";
            //
            // cbLiveDisplay
            //
            resources.ApplyResources(this.cbLiveDisplay, "cbLiveDisplay");
            this.cbLiveDisplay.Name = "cbLiveDisplay";
            this.cbLiveDisplay.UseVisualStyleBackColor = true;
            this.cbLiveDisplay.CheckedChanged += new System.EventHandler(this.cbLiveDisplay_CheckedChanged);
            //
            // tbTotalPlotSamples
            //
            resources.ApplyResources(this.tbTotalPlotSamples, "tbTotalPlotSamples");
            this.tbTotalPlotSamples.Name = "tbTotalPlotSamples";
            this.toolTip1.SetToolTip(this.tbTotalPlotSamples, resources.GetString("tbTotalPlotSamples.ToolTip"));
            this.tbTotalPlotSamples.TextChanged += new System.EventHandler(this.tbTotalPlotSamples_TextChanged);
            this.tbTotalPlotSamples.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbTotalPlotSamples_KeyDown);
            //
            // lblTotalPlotSamples
            //
            resources.ApplyResources(this.lblTotalPlotSamples, "lblTotalPlotSamples");
            this.lblTotalPlotSamples.Name = "lblTotalPlotSamples";
            //
            // tbDataPlotSamplePeriod
            //
            resources.ApplyResources(this.tbDataPlotSamplePeriod, "tbDataPlotSamplePeriod");
            this.tbDataPlotSamplePeriod.Name = "tbDataPlotSamplePeriod";
            this.toolTip1.SetToolTip(this.tbDataPlotSamplePeriod, resources.GetString("tbDataPlotSamplePeriod.ToolTip"));
            this.tbDataPlotSamplePeriod.TextChanged += new System.EventHandler(this.tbDataPlotSamplePeriod_TextChanged);
            this.tbDataPlotSamplePeriod.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbDataPlotSamplePeriod_KeyDown);
            //
            // lblTimeIntervalDataPlot
            //
            resources.ApplyResources(this.lblTimeIntervalDataPlot, "lblTimeIntervalDataPlot");
            this.lblTimeIntervalDataPlot.Name = "lblTimeIntervalDataPlot";
            //
            // lblms
            //
            resources.ApplyResources(this.lblms, "lblms");
            this.lblms.Name = "lblms";
            //
            // lblDataSamplingProgress
            //
            resources.ApplyResources(this.lblDataSamplingProgress, "lblDataSamplingProgress");
            this.lblDataSamplingProgress.Name = "lblDataSamplingProgress";
            //
            // progBDataPlot
            //
            resources.ApplyResources(this.progBDataPlot, "progBDataPlot");
            this.progBDataPlot.Name = "progBDataPlot";
            this.progBDataPlot.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            //
            // lblDataPlotItems
            //
            resources.ApplyResources(this.lblDataPlotItems, "lblDataPlotItems");
            this.lblDataPlotItems.Name = "lblDataPlotItems";
            //
            // chklbSelrovelDataPlot
            //
            this.chklbSelrovelDataPlot.CheckOnClick = true;
            this.chklbSelrovelDataPlot.FormattingEnabled = true;
            this.chklbSelrovelDataPlot.Items.AddRange(new object[] {
            resources.GetString("chklbSelrovelDataPlot.Items"),
            resources.GetString("chklbSelrovelDataPlot.Items1"),
            resources.GetString("chklbSelrovelDataPlot.Items2"),
            resources.GetString("chklbSelrovelDataPlot.Items3"),
            resources.GetString("chklbSelrovelDataPlot.Items4"),
            resources.GetString("chklbSelrovelDataPlot.Items5"),
            resources.GetString("chklbSelrovelDataPlot.Items6"),
            resources.GetString("chklbSelrovelDataPlot.Items7"),
            resources.GetString("chklbSelrovelDataPlot.Items8"),
            resources.GetString("chklbSelrovelDataPlot.Items9"),
            resources.GetString("chklbSelrovelDataPlot.Items10"),
            resources.GetString("chklbSelrovelDataPlot.Items11"),
            resources.GetString("chklbSelrovelDataPlot.Items12"),
            resources.GetString("chklbSelrovelDataPlot.Items13"),
            resources.GetString("chklbSelrovelDataPlot.Items14"),
            resources.GetString("chklbSelrovelDataPlot.Items15"),
            resources.GetString("chklbSelrovelDataPlot.Items16"),
            resources.GetString("chklbSelrovelDataPlot.Items17"),
            resources.GetString("chklbSelrovelDataPlot.Items18"),
            resources.GetString("chklbSelrovelDataPlot.Items19"),
            resources.GetString("chklbSelrovelDataPlot.Items20"),
            resources.GetString("chklbSelrovelDataPlot.Items21"),
            resources.GetString("chklbSelrovelDataPlot.Items22"),
            resources.GetString("chklbSelrovelDataPlot.Items23"),
            resources.GetString("chklbSelrovelDataPlot.Items24"),
            resources.GetString("chklbSelrovelDataPlot.Items25"),
            resources.GetString("chklbSelrovelDataPlot.Items26"),
            resources.GetString("chklbSelrovelDataPlot.Items27"),
            resources.GetString("chklbSelrovelDataPlot.Items28"),
            resources.GetString("chklbSelrovelDataPlot.Items29"),
            resources.GetString("chklbSelrovelDataPlot.Items30"),
            resources.GetString("chklbSelrovelDataPlot.Items31"),
            resources.GetString("chklbSelrovelDataPlot.Items32"),
            resources.GetString("chklbSelrovelDataPlot.Items33"),
            resources.GetString("chklbSelrovelDataPlot.Items34"),
            resources.GetString("chklbSelrovelDataPlot.Items35"),
            resources.GetString("chklbSelrovelDataPlot.Items36")});
            resources.ApplyResources(this.chklbSelrovelDataPlot, "chklbSelrovelDataPlot");
            this.chklbSelrovelDataPlot.Name = "chklbSelrovelDataPlot";
            this.chklbSelrovelDataPlot.SelectedIndexChanged += new System.EventHandler(this.chklbSelrovelDataPlot_SelectedIndexChanged);
            //
            // tabHistory
            //
            this.tabHistory.AllowDrop = true;
            this.tabHistory.Controls.Add(this.btnReadCurrent);
            this.tabHistory.Controls.Add(this.btnSetMaxCurrent);
            this.tabHistory.Controls.Add(this.lblMaxCurrent);
            this.tabHistory.Controls.Add(this.tbMaxCurrent);
            this.tabHistory.Controls.Add(this.tbVin);
            this.tabHistory.Controls.Add(this.btnSetVin);
            this.tabHistory.Controls.Add(this.lblvin);
            this.tabHistory.Controls.Add(this.btnClearRidingHistory);
            this.tabHistory.Controls.Add(this.grpBoxChargerPackAmps);
            this.tabHistory.Controls.Add(this.grpBoxDistanceUnits);
            this.tabHistory.Controls.Add(this.btnRidingHistorySave);
            this.tabHistory.Controls.Add(this.btnUploadRidingHistory);
            this.tabHistory.Controls.Add(this.progBarRidingHistoryUpload);
            this.tabHistory.Controls.Add(this.lstViewRidingHistory);
            this.tabHistory.Controls.Add(this.tbRidingHistoryCurrentAcc);
            this.tabHistory.Controls.Add(this.label37);
            this.tabHistory.Controls.Add(this.tbRidingHistorydischarge);
            this.tabHistory.Controls.Add(this.label26);
            this.tabHistory.Controls.Add(this.tbRidingHistoryCellVoltage);
            this.tabHistory.Controls.Add(this.label25);
            this.tabHistory.Controls.Add(this.tbRidingHistoryBatTemp);
            this.tabHistory.Controls.Add(this.lblHistoryAllTimeBatteryTempAddress);
            resources.ApplyResources(this.tabHistory, "tabHistory");
            this.tabHistory.Name = "tabHistory";
            this.tabHistory.UseVisualStyleBackColor = true;
            //
            // btnReadCurrent
            //
            resources.ApplyResources(this.btnReadCurrent, "btnReadCurrent");
            this.btnReadCurrent.Name = "btnReadCurrent";
            this.btnReadCurrent.UseVisualStyleBackColor = true;
            this.btnReadCurrent.Click += new System.EventHandler(this.btnReadCurrent_Click);
            //
            // btnSetMaxCurrent
            //
            resources.ApplyResources(this.btnSetMaxCurrent, "btnSetMaxCurrent");
            this.btnSetMaxCurrent.Name = "btnSetMaxCurrent";
            this.btnSetMaxCurrent.UseVisualStyleBackColor = true;
            this.btnSetMaxCurrent.Click += new System.EventHandler(this.btnSetMaxCurrent_Click);
            //
            // lblMaxCurrent
            //
            resources.ApplyResources(this.lblMaxCurrent, "lblMaxCurrent");
            this.lblMaxCurrent.Name = "lblMaxCurrent";
            //
            // tbMaxCurrent
            //
            resources.ApplyResources(this.tbMaxCurrent, "tbMaxCurrent");
            this.tbMaxCurrent.Name = "tbMaxCurrent";
            //
            // tbVin
            //
            resources.ApplyResources(this.tbVin, "tbVin");
            this.tbVin.Name = "tbVin";
            //
            // btnSetVin
            //
            resources.ApplyResources(this.btnSetVin, "btnSetVin");
            this.btnSetVin.Name = "btnSetVin";
            this.btnSetVin.UseVisualStyleBackColor = true;
            this.btnSetVin.Click += new System.EventHandler(this.btnSetVin_Click);
            //
            // lblvin
            //
            resources.ApplyResources(this.lblvin, "lblvin");
            this.lblvin.Name = "lblvin";
            //
            // btnClearRidingHistory
            //
            resources.ApplyResources(this.btnClearRidingHistory, "btnClearRidingHistory");
            this.btnClearRidingHistory.Name = "btnClearRidingHistory";
            this.btnClearRidingHistory.UseVisualStyleBackColor = true;
            this.btnClearRidingHistory.Click += new System.EventHandler(this.btnClearRidingHistory_Click);
            //
            // grpBoxChargerPackAmps
            //
            this.grpBoxChargerPackAmps.Controls.Add(this.rbRidingHistoryPackCharge42Amps);
            this.grpBoxChargerPackAmps.Controls.Add(this.rbRidingHistoryPackCharge30Amps);
            resources.ApplyResources(this.grpBoxChargerPackAmps, "grpBoxChargerPackAmps");
            this.grpBoxChargerPackAmps.Name = "grpBoxChargerPackAmps";
            this.grpBoxChargerPackAmps.TabStop = false;
            //
            // rbRidingHistoryPackCharge42Amps
            //
            resources.ApplyResources(this.rbRidingHistoryPackCharge42Amps, "rbRidingHistoryPackCharge42Amps");
            this.rbRidingHistoryPackCharge42Amps.Name = "rbRidingHistoryPackCharge42Amps";
            this.rbRidingHistoryPackCharge42Amps.TabStop = true;
            this.rbRidingHistoryPackCharge42Amps.UseVisualStyleBackColor = true;
            this.rbRidingHistoryPackCharge42Amps.CheckedChanged += new System.EventHandler(this.rbRidingHistoryPackCharge42Amps_CheckedChanged);
            //
            // rbRidingHistoryPackCharge30Amps
            //
            resources.ApplyResources(this.rbRidingHistoryPackCharge30Amps, "rbRidingHistoryPackCharge30Amps");
            this.rbRidingHistoryPackCharge30Amps.Name = "rbRidingHistoryPackCharge30Amps";
            this.rbRidingHistoryPackCharge30Amps.TabStop = true;
            this.rbRidingHistoryPackCharge30Amps.UseVisualStyleBackColor = true;
            this.rbRidingHistoryPackCharge30Amps.CheckedChanged += new System.EventHandler(this.rbRidingHistoryPackCharge30Amps_CheckedChanged);
            //
            // grpBoxDistanceUnits
            //
            this.grpBoxDistanceUnits.Controls.Add(this.rbRidingHistoryDistanceMiUnit);
            this.grpBoxDistanceUnits.Controls.Add(this.rbRidingHistoryDistanceKmUnit);
            resources.ApplyResources(this.grpBoxDistanceUnits, "grpBoxDistanceUnits");
            this.grpBoxDistanceUnits.Name = "grpBoxDistanceUnits";
            this.grpBoxDistanceUnits.TabStop = false;
            //
            // rbRidingHistoryDistanceMiUnit
            //
            resources.ApplyResources(this.rbRidingHistoryDistanceMiUnit, "rbRidingHistoryDistanceMiUnit");
            this.rbRidingHistoryDistanceMiUnit.Name = "rbRidingHistoryDistanceMiUnit";
            this.rbRidingHistoryDistanceMiUnit.TabStop = true;
            this.rbRidingHistoryDistanceMiUnit.UseVisualStyleBackColor = true;
            this.rbRidingHistoryDistanceMiUnit.CheckedChanged += new System.EventHandler(this.rbRidingHistoryDistanceMiUnit_CheckedChanged);
            //
            // rbRidingHistoryDistanceKmUnit
            //
            resources.ApplyResources(this.rbRidingHistoryDistanceKmUnit, "rbRidingHistoryDistanceKmUnit");
            this.rbRidingHistoryDistanceKmUnit.Name = "rbRidingHistoryDistanceKmUnit";
            this.rbRidingHistoryDistanceKmUnit.TabStop = true;
            this.rbRidingHistoryDistanceKmUnit.UseVisualStyleBackColor = true;
            this.rbRidingHistoryDistanceKmUnit.CheckedChanged += new System.EventHandler(this.rbRidingHistoryDistanceKmUnit_CheckedChanged);
            //
            // btnRidingHistorySave
            //
            resources.ApplyResources(this.btnRidingHistorySave, "btnRidingHistorySave");
            this.btnRidingHistorySave.Name = "btnRidingHistorySave";
            this.btnRidingHistorySave.UseVisualStyleBackColor = true;
            this.btnRidingHistorySave.Click += new System.EventHandler(this.btnRidingHistorySave_Click);
            //
            // btnUploadRidingHistory
            //
            resources.ApplyResources(this.btnUploadRidingHistory, "btnUploadRidingHistory");
            this.btnUploadRidingHistory.Name = "btnUploadRidingHistory";
            this.btnUploadRidingHistory.UseVisualStyleBackColor = true;
            this.btnUploadRidingHistory.Click += new System.EventHandler(this.btnUploadRidingHistory_Click);
            //
            // progBarRidingHistoryUpload
            //
            resources.ApplyResources(this.progBarRidingHistoryUpload, "progBarRidingHistoryUpload");
            this.progBarRidingHistoryUpload.Name = "progBarRidingHistoryUpload";
            //
            // lstViewRidingHistory
            //
            resources.ApplyResources(this.lstViewRidingHistory, "lstViewRidingHistory");
            this.lstViewRidingHistory.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnTimeStamp,
            this.columnOnTime,
            this.columnTraveled,
            this.columnAmpSecondsLow,
            this.columnFaultCause,
            this.columnFuelGaugeStartLevel,
            this.columnFuelGaugeEndLevel,
            this.columnChargeAmpHrs,
            this.columnHighBatteryTemp,
            this.columnHighCellVoltage,
            this.columnLowCellVoltage,
            this.columnRidingTime});
            this.lstViewRidingHistory.FullRowSelect = true;
            this.lstViewRidingHistory.Name = "lstViewRidingHistory";
            this.lstViewRidingHistory.UseCompatibleStateImageBehavior = false;
            this.lstViewRidingHistory.View = System.Windows.Forms.View.Details;
            //
            // columnTimeStamp
            //
            resources.ApplyResources(this.columnTimeStamp, "columnTimeStamp");
            //
            // columnOnTime
            //
            resources.ApplyResources(this.columnOnTime, "columnOnTime");
            //
            // columnTraveled
            //
            resources.ApplyResources(this.columnTraveled, "columnTraveled");
            //
            // columnAmpSecondsLow
            //
            resources.ApplyResources(this.columnAmpSecondsLow, "columnAmpSecondsLow");
            //
            // columnFaultCause
            //
            resources.ApplyResources(this.columnFaultCause, "columnFaultCause");
            //
            // columnFuelGaugeStartLevel
            //
            resources.ApplyResources(this.columnFuelGaugeStartLevel, "columnFuelGaugeStartLevel");
            //
            // columnFuelGaugeEndLevel
            //
            resources.ApplyResources(this.columnFuelGaugeEndLevel, "columnFuelGaugeEndLevel");
            //
            // columnChargeAmpHrs
            //
            resources.ApplyResources(this.columnChargeAmpHrs, "columnChargeAmpHrs");
            //
            // columnHighBatteryTemp
            //
            resources.ApplyResources(this.columnHighBatteryTemp, "columnHighBatteryTemp");
            //
            // columnHighCellVoltage
            //
            resources.ApplyResources(this.columnHighCellVoltage, "columnHighCellVoltage");
            //
            // columnLowCellVoltage
            //
            resources.ApplyResources(this.columnLowCellVoltage, "columnLowCellVoltage");
            //
            // columnRidingTime
            //
            resources.ApplyResources(this.columnRidingTime, "columnRidingTime");
            //
            // tbRidingHistoryCurrentAcc
            //
            resources.ApplyResources(this.tbRidingHistoryCurrentAcc, "tbRidingHistoryCurrentAcc");
            this.tbRidingHistoryCurrentAcc.Name = "tbRidingHistoryCurrentAcc";
            //
            // label37
            //
            resources.ApplyResources(this.label37, "label37");
            this.label37.Name = "label37";
            //
            // tbRidingHistorydischarge
            //
            resources.ApplyResources(this.tbRidingHistorydischarge, "tbRidingHistorydischarge");
            this.tbRidingHistorydischarge.Name = "tbRidingHistorydischarge";
            //
            // label26
            //
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            //
            // tbRidingHistoryCellVoltage
            //
            resources.ApplyResources(this.tbRidingHistoryCellVoltage, "tbRidingHistoryCellVoltage");
            this.tbRidingHistoryCellVoltage.Name = "tbRidingHistoryCellVoltage";
            //
            // label25
            //
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            //
            // tbRidingHistoryBatTemp
            //
            resources.ApplyResources(this.tbRidingHistoryBatTemp, "tbRidingHistoryBatTemp");
            this.tbRidingHistoryBatTemp.Name = "tbRidingHistoryBatTemp";
            //
            // lblHistoryAllTimeBatteryTempAddress
            //
            resources.ApplyResources(this.lblHistoryAllTimeBatteryTempAddress, "lblHistoryAllTimeBatteryTempAddress");
            this.lblHistoryAllTimeBatteryTempAddress.Name = "lblHistoryAllTimeBatteryTempAddress";
            //
            // tabUserCmds
            //
            this.tabUserCmds.Controls.Add(this.splitContainer1Cmds);
            resources.ApplyResources(this.tabUserCmds, "tabUserCmds");
            this.tabUserCmds.Name = "tabUserCmds";
            this.tabUserCmds.UseVisualStyleBackColor = true;
            //
            // tabPgConfigPGN
            //
            this.tabPgConfigPGN.Controls.Add(this.splitContainerRead);
            resources.ApplyResources(this.tabPgConfigPGN, "tabPgConfigPGN");
            this.tabPgConfigPGN.Name = "tabPgConfigPGN";
            this.tabPgConfigPGN.UseVisualStyleBackColor = true;
            //
            // tabInstrumentPanel
            //
            this.tabInstrumentPanel.Controls.Add(this.setFuelGauge);
            this.tabInstrumentPanel.Controls.Add(this.fuelGaugeValue);
            this.tabInstrumentPanel.Controls.Add(this.label28);
            this.tabInstrumentPanel.Controls.Add(this.grpBoxManualOverrideCntrlPanel);
            this.tabInstrumentPanel.Controls.Add(this.grpBoxSetDateTime);
            this.tabInstrumentPanel.Controls.Add(this.tbVX1NiFuelGaugeTitle);
            this.tabInstrumentPanel.Controls.Add(this.tbVX1NiSpeedometerTitle);
            this.tabInstrumentPanel.Controls.Add(this.vgVX1NiInstrumentPanelFuelGauge);
            this.tabInstrumentPanel.Controls.Add(this.btnVX1NiIncrementTripAB);
            this.tabInstrumentPanel.Controls.Add(this.btnVX1NiKm_MiToggle);
            this.tabInstrumentPanel.Controls.Add(this.pbReadyIndicator);
            this.tabInstrumentPanel.Controls.Add(this.pbGoIndicator);
            this.tabInstrumentPanel.Controls.Add(this.pbVX1NiBatteryChargingIcon);
            this.tabInstrumentPanel.Controls.Add(this.pbElectricPlugIndicator);
            this.tabInstrumentPanel.Controls.Add(this.lblVX1NiTripB);
            this.tabInstrumentPanel.Controls.Add(this.lblVX1NiTripA);
            this.tabInstrumentPanel.Controls.Add(this.lblVX1NiTrip);
            this.tabInstrumentPanel.Controls.Add(this.lblVX1NiOdometer);
            this.tabInstrumentPanel.Controls.Add(this.dpVX1NiOdometer);
            this.tabInstrumentPanel.Controls.Add(this.pbVX1NiRightBlinker);
            this.tabInstrumentPanel.Controls.Add(this.pbVX1NiReverseIcon);
            this.tabInstrumentPanel.Controls.Add(this.pbVX1NiMaintenanceIndicator);
            this.tabInstrumentPanel.Controls.Add(this.pbVX1NiBatteryChargeAlert);
            this.tabInstrumentPanel.Controls.Add(this.pbVX1NiHiBeam);
            this.tabInstrumentPanel.Controls.Add(this.pbVX1NiLowBeam);
            this.tabInstrumentPanel.Controls.Add(this.pbVX1NiKickStand);
            this.tabInstrumentPanel.Controls.Add(this.pbVX1NiHotTemp);
            this.tabInstrumentPanel.Controls.Add(this.pbVX1NiParkingLights);
            this.tabInstrumentPanel.Controls.Add(this.pbVX1NiLeftBlinker);
            this.tabInstrumentPanel.Controls.Add(this.lblVX1NiMilesScale);
            this.tabInstrumentPanel.Controls.Add(this.lblVX1NiKMScale);
            this.tabInstrumentPanel.Controls.Add(this.dpVX1NiEstimatedRange);
            this.tabInstrumentPanel.Controls.Add(this.lblVX1NiRange);
            this.tabInstrumentPanel.Controls.Add(this.blVX1NiEst);
            this.tabInstrumentPanel.Controls.Add(this.pbAntenna);
            this.tabInstrumentPanel.Controls.Add(this.pbBlueToothSymbol);
            this.tabInstrumentPanel.Controls.Add(this.dpVX1NiTimePanel);
            this.tabInstrumentPanel.Controls.Add(this.radialSpeedGauge);
            resources.ApplyResources(this.tabInstrumentPanel, "tabInstrumentPanel");
            this.tabInstrumentPanel.Name = "tabInstrumentPanel";
            this.tabInstrumentPanel.UseVisualStyleBackColor = true;
            //
            // setFuelGauge
            //
            resources.ApplyResources(this.setFuelGauge, "setFuelGauge");
            this.setFuelGauge.Name = "setFuelGauge";
            this.setFuelGauge.UseVisualStyleBackColor = true;
            this.setFuelGauge.Click += new System.EventHandler(this.setFuelGauge_Click);
            //
            // fuelGaugeValue
            //
            resources.ApplyResources(this.fuelGaugeValue, "fuelGaugeValue");
            this.fuelGaugeValue.Name = "fuelGaugeValue";
            //
            // label28
            //
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            //
            // grpBoxManualOverrideCntrlPanel
            //
            this.grpBoxManualOverrideCntrlPanel.Controls.Add(this.tBthrottle);
            this.grpBoxManualOverrideCntrlPanel.Controls.Add(this.tbthrottlecontrol);
            this.grpBoxManualOverrideCntrlPanel.Controls.Add(this.label24);
            this.grpBoxManualOverrideCntrlPanel.Controls.Add(this.trackBarThrottle);
            this.grpBoxManualOverrideCntrlPanel.Controls.Add(this.cbKickStand);
            this.grpBoxManualOverrideCntrlPanel.Controls.Add(this.cbKillSwitch);
            this.grpBoxManualOverrideCntrlPanel.Controls.Add(this.cbLeftBrake);
            this.grpBoxManualOverrideCntrlPanel.Controls.Add(this.cbRightBrake);
            this.grpBoxManualOverrideCntrlPanel.Controls.Add(this.rbMonitorMode);
            this.grpBoxManualOverrideCntrlPanel.Controls.Add(this.rbControlMode);
            resources.ApplyResources(this.grpBoxManualOverrideCntrlPanel, "grpBoxManualOverrideCntrlPanel");
            this.grpBoxManualOverrideCntrlPanel.Name = "grpBoxManualOverrideCntrlPanel";
            this.grpBoxManualOverrideCntrlPanel.TabStop = false;
            //
            // tBthrottle
            //
            this.tBthrottle.BackColor = System.Drawing.SystemColors.MenuBar;
            this.tBthrottle.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.tBthrottle, "tBthrottle");
            this.tBthrottle.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.tBthrottle.Name = "tBthrottle";
            //
            // tbthrottlecontrol
            //
            resources.ApplyResources(this.tbthrottlecontrol, "tbthrottlecontrol");
            this.tbthrottlecontrol.Name = "tbthrottlecontrol";
            //
            // label24
            //
            this.label24.ForeColor = System.Drawing.Color.Navy;
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            //
            // trackBarThrottle
            //
            this.trackBarThrottle.Cursor = System.Windows.Forms.Cursors.VSplit;
            resources.ApplyResources(this.trackBarThrottle, "trackBarThrottle");
            this.trackBarThrottle.Maximum = 900;
            this.trackBarThrottle.Minimum = 450;
            this.trackBarThrottle.Name = "trackBarThrottle";
            this.trackBarThrottle.TickFrequency = 10;
            this.trackBarThrottle.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trackBarThrottle.Value = 625;
            this.trackBarThrottle.ValueChanged += new System.EventHandler(this.trackBarThrottle_ValueChanged);
            //
            // cbKickStand
            //
            resources.ApplyResources(this.cbKickStand, "cbKickStand");
            this.cbKickStand.Name = "cbKickStand";
            this.cbKickStand.UseVisualStyleBackColor = true;
            this.cbKickStand.CheckedChanged += new System.EventHandler(this.cbKickStand_CheckedChanged);
            //
            // cbKillSwitch
            //
            resources.ApplyResources(this.cbKillSwitch, "cbKillSwitch");
            this.cbKillSwitch.Name = "cbKillSwitch";
            this.cbKillSwitch.UseVisualStyleBackColor = true;
            this.cbKillSwitch.CheckedChanged += new System.EventHandler(this.cbKillSwitch_CheckedChanged);
            //
            // cbLeftBrake
            //
            resources.ApplyResources(this.cbLeftBrake, "cbLeftBrake");
            this.cbLeftBrake.Name = "cbLeftBrake";
            this.cbLeftBrake.UseVisualStyleBackColor = true;
            this.cbLeftBrake.CheckedChanged += new System.EventHandler(this.cbLeftBrake_CheckedChanged);
            //
            // cbRightBrake
            //
            resources.ApplyResources(this.cbRightBrake, "cbRightBrake");
            this.cbRightBrake.Name = "cbRightBrake";
            this.cbRightBrake.UseVisualStyleBackColor = true;
            this.cbRightBrake.CheckedChanged += new System.EventHandler(this.cbRightBrake_CheckedChanged);
            //
            // rbMonitorMode
            //
            resources.ApplyResources(this.rbMonitorMode, "rbMonitorMode");
            this.rbMonitorMode.Name = "rbMonitorMode";
            this.rbMonitorMode.TabStop = true;
            this.rbMonitorMode.UseVisualStyleBackColor = true;
            this.rbMonitorMode.CheckedChanged += new System.EventHandler(this.rbMonitorMode_CheckedChanged);
            //
            // rbControlMode
            //
            resources.ApplyResources(this.rbControlMode, "rbControlMode");
            this.rbControlMode.Name = "rbControlMode";
            this.rbControlMode.TabStop = true;
            this.rbControlMode.UseVisualStyleBackColor = true;
            this.rbControlMode.CheckedChanged += new System.EventHandler(this.rbControlMode_CheckedChanged);
            //
            // grpBoxSetDateTime
            //
            this.grpBoxSetDateTime.Controls.Add(this.btnUpdateLocalTime);
            this.grpBoxSetDateTime.Controls.Add(this.btnSetDateTime);
            this.grpBoxSetDateTime.Controls.Add(this.tbSetMinute);
            this.grpBoxSetDateTime.Controls.Add(this.lblMinute);
            this.grpBoxSetDateTime.Controls.Add(this.tbSetHour);
            this.grpBoxSetDateTime.Controls.Add(this.lblHour);
            this.grpBoxSetDateTime.Controls.Add(this.tbSetYear);
            this.grpBoxSetDateTime.Controls.Add(this.lblYear);
            this.grpBoxSetDateTime.Controls.Add(this.tbSetDay);
            this.grpBoxSetDateTime.Controls.Add(this.lblDay);
            this.grpBoxSetDateTime.Controls.Add(this.tbSetMonth);
            this.grpBoxSetDateTime.Controls.Add(this.lblMonth);
            resources.ApplyResources(this.grpBoxSetDateTime, "grpBoxSetDateTime");
            this.grpBoxSetDateTime.Name = "grpBoxSetDateTime";
            this.grpBoxSetDateTime.TabStop = false;
            //
            // btnUpdateLocalTime
            //
            resources.ApplyResources(this.btnUpdateLocalTime, "btnUpdateLocalTime");
            this.btnUpdateLocalTime.Name = "btnUpdateLocalTime";
            this.btnUpdateLocalTime.UseVisualStyleBackColor = true;
            this.btnUpdateLocalTime.Click += new System.EventHandler(this.btnUpdateLocalTime_Click);
            //
            // btnSetDateTime
            //
            resources.ApplyResources(this.btnSetDateTime, "btnSetDateTime");
            this.btnSetDateTime.Name = "btnSetDateTime";
            this.btnSetDateTime.UseVisualStyleBackColor = true;
            this.btnSetDateTime.Click += new System.EventHandler(this.btnSetDateTime_Click);
            //
            // tbSetMinute
            //
            resources.ApplyResources(this.tbSetMinute, "tbSetMinute");
            this.tbSetMinute.Name = "tbSetMinute";
            this.tbSetMinute.TextChanged += new System.EventHandler(this.tbSetMinute_TextChanged);
            //
            // lblMinute
            //
            resources.ApplyResources(this.lblMinute, "lblMinute");
            this.lblMinute.Name = "lblMinute";
            //
            // tbSetHour
            //
            resources.ApplyResources(this.tbSetHour, "tbSetHour");
            this.tbSetHour.Name = "tbSetHour";
            this.tbSetHour.TextChanged += new System.EventHandler(this.tbSetHour_TextChanged);
            //
            // lblHour
            //
            resources.ApplyResources(this.lblHour, "lblHour");
            this.lblHour.Name = "lblHour";
            //
            // tbSetYear
            //
            resources.ApplyResources(this.tbSetYear, "tbSetYear");
            this.tbSetYear.Name = "tbSetYear";
            this.tbSetYear.TextChanged += new System.EventHandler(this.tbSetYear_TextChanged);
            //
            // lblYear
            //
            resources.ApplyResources(this.lblYear, "lblYear");
            this.lblYear.Name = "lblYear";
            //
            // tbSetDay
            //
            resources.ApplyResources(this.tbSetDay, "tbSetDay");
            this.tbSetDay.Name = "tbSetDay";
            this.tbSetDay.TextChanged += new System.EventHandler(this.tbSetDay_TextChanged);
            //
            // lblDay
            //
            resources.ApplyResources(this.lblDay, "lblDay");
            this.lblDay.Name = "lblDay";
            //
            // tbSetMonth
            //
            resources.ApplyResources(this.tbSetMonth, "tbSetMonth");
            this.tbSetMonth.Name = "tbSetMonth";
            this.tbSetMonth.TextChanged += new System.EventHandler(this.tbSetMonth_TextChanged);
            //
            // lblMonth
            //
            resources.ApplyResources(this.lblMonth, "lblMonth");
            this.lblMonth.Name = "lblMonth";
            //
            // tbVX1NiFuelGaugeTitle
            //
            this.tbVX1NiFuelGaugeTitle.BackColor = System.Drawing.SystemColors.MenuBar;
            this.tbVX1NiFuelGaugeTitle.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.tbVX1NiFuelGaugeTitle, "tbVX1NiFuelGaugeTitle");
            this.tbVX1NiFuelGaugeTitle.Name = "tbVX1NiFuelGaugeTitle";
            //
            // tbVX1NiSpeedometerTitle
            //
            this.tbVX1NiSpeedometerTitle.BackColor = System.Drawing.SystemColors.MenuBar;
            this.tbVX1NiSpeedometerTitle.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.tbVX1NiSpeedometerTitle, "tbVX1NiSpeedometerTitle");
            this.tbVX1NiSpeedometerTitle.Name = "tbVX1NiSpeedometerTitle";
            //
            // vgVX1NiInstrumentPanelFuelGauge
            //
            resources.ApplyResources(this.vgVX1NiInstrumentPanelFuelGauge, "vgVX1NiInstrumentPanelFuelGauge");
            this.vgVX1NiInstrumentPanelFuelGauge.Name = "vgVX1NiInstrumentPanelFuelGauge";
            {
                var scale = new ChartFX.WinForms.Gauge.LinearScale();
                scale.AutoScaleInterval = null;
                scale.Bar.Color = System.Drawing.Color.FromArgb(215, 225, 243);
                scale.Color = System.Drawing.Color.FromArgb(215, 225, 243);
                var indicator = new ChartFX.WinForms.Gauge.Marker();
                indicator.Format.FormatCustom = "F";
                indicator.Format.FormatType = ChartFX.WinForms.Gauge.ValueFormatType.Number;
                indicator.Position = ChartFX.WinForms.Gauge.Position.Outside;
                indicator.Size = 2.3f;
                indicator.Style = new ChartFX.WinForms.Gauge.MarkerStyle("Marker04");
                scale.Indicators.AddRange(new ChartFX.WinForms.Gauge.Indicator[] {
                indicator});
                scale.Max = 100D;
                scale.Size = 0.9f;
                this.vgVX1NiInstrumentPanelFuelGauge.Scales.AddRange(new ChartFX.WinForms.Gauge.LinearScale[] {
                scale});
            }
            //
            // btnVX1NiIncrementTripAB
            //
            resources.ApplyResources(this.btnVX1NiIncrementTripAB, "btnVX1NiIncrementTripAB");
            this.btnVX1NiIncrementTripAB.Name = "btnVX1NiIncrementTripAB";
            this.btnVX1NiIncrementTripAB.UseVisualStyleBackColor = true;
            this.btnVX1NiIncrementTripAB.Click += new System.EventHandler(this.btnVX1NiIncrementTripAB_Click);
            //
            // btnVX1NiKm_MiToggle
            //
            resources.ApplyResources(this.btnVX1NiKm_MiToggle, "btnVX1NiKm_MiToggle");
            this.btnVX1NiKm_MiToggle.Name = "btnVX1NiKm_MiToggle";
            this.btnVX1NiKm_MiToggle.UseVisualStyleBackColor = true;
            this.btnVX1NiKm_MiToggle.Click += new System.EventHandler(this.btnVX1NiKm_MiToggle_Click);
            //
            // pbReadyIndicator
            //
            resources.ApplyResources(this.pbReadyIndicator, "pbReadyIndicator");
            this.pbReadyIndicator.Name = "pbReadyIndicator";
            this.pbReadyIndicator.TabStop = false;
            //
            // pbGoIndicator
            //
            resources.ApplyResources(this.pbGoIndicator, "pbGoIndicator");
            this.pbGoIndicator.Name = "pbGoIndicator";
            this.pbGoIndicator.TabStop = false;
            //
            // pbVX1NiBatteryChargingIcon
            //
            resources.ApplyResources(this.pbVX1NiBatteryChargingIcon, "pbVX1NiBatteryChargingIcon");
            this.pbVX1NiBatteryChargingIcon.Name = "pbVX1NiBatteryChargingIcon";
            this.pbVX1NiBatteryChargingIcon.TabStop = false;
            //
            // pbElectricPlugIndicator
            //
            resources.ApplyResources(this.pbElectricPlugIndicator, "pbElectricPlugIndicator");
            this.pbElectricPlugIndicator.Name = "pbElectricPlugIndicator";
            this.pbElectricPlugIndicator.TabStop = false;
            //
            // lblVX1NiTripB
            //
            resources.ApplyResources(this.lblVX1NiTripB, "lblVX1NiTripB");
            this.lblVX1NiTripB.Name = "lblVX1NiTripB";
            //
            // lblVX1NiTripA
            //
            resources.ApplyResources(this.lblVX1NiTripA, "lblVX1NiTripA");
            this.lblVX1NiTripA.Name = "lblVX1NiTripA";
            //
            // lblVX1NiTrip
            //
            resources.ApplyResources(this.lblVX1NiTrip, "lblVX1NiTrip");
            this.lblVX1NiTrip.Name = "lblVX1NiTrip";
            //
            // lblVX1NiOdometer
            //
            resources.ApplyResources(this.lblVX1NiOdometer, "lblVX1NiOdometer");
            this.lblVX1NiOdometer.Name = "lblVX1NiOdometer";
            {
                this.dpVX1NiOdometer.Appearance.OffDigitTransparency = 9;
                this.dpVX1NiOdometer.Appearance.Size = 0.9f;
                this.dpVX1NiOdometer.Border.InsideColor = System.Drawing.Color.LightGray;
                this.dpVX1NiOdometer.Border.Style = new ChartFX.WinForms.Gauge.LinearBorderStyle("LinearBorder14");
            }
            //
            // dpVX1NiOdometer
            //
            resources.ApplyResources(this.dpVX1NiOdometer, "dpVX1NiOdometer");
            this.dpVX1NiOdometer.Name = "dpVX1NiOdometer";
            this.dpVX1NiOdometer.Value = ((object)("000000.0"));
            this.dpVX1NiOdometer.ValuePadding = 7;
            //
            // pbVX1NiRightBlinker
            //
            resources.ApplyResources(this.pbVX1NiRightBlinker, "pbVX1NiRightBlinker");
            this.pbVX1NiRightBlinker.Name = "pbVX1NiRightBlinker";
            this.pbVX1NiRightBlinker.TabStop = false;
            //
            // pbVX1NiReverseIcon
            //
            resources.ApplyResources(this.pbVX1NiReverseIcon, "pbVX1NiReverseIcon");
            this.pbVX1NiReverseIcon.Name = "pbVX1NiReverseIcon";
            this.pbVX1NiReverseIcon.TabStop = false;
            //
            // pbVX1NiMaintenanceIndicator
            //
            resources.ApplyResources(this.pbVX1NiMaintenanceIndicator, "pbVX1NiMaintenanceIndicator");
            this.pbVX1NiMaintenanceIndicator.Name = "pbVX1NiMaintenanceIndicator";
            this.pbVX1NiMaintenanceIndicator.TabStop = false;
            //
            // pbVX1NiBatteryChargeAlert
            //
            resources.ApplyResources(this.pbVX1NiBatteryChargeAlert, "pbVX1NiBatteryChargeAlert");
            this.pbVX1NiBatteryChargeAlert.Name = "pbVX1NiBatteryChargeAlert";
            this.pbVX1NiBatteryChargeAlert.TabStop = false;
            //
            // pbVX1NiHiBeam
            //
            resources.ApplyResources(this.pbVX1NiHiBeam, "pbVX1NiHiBeam");
            this.pbVX1NiHiBeam.Name = "pbVX1NiHiBeam";
            this.pbVX1NiHiBeam.TabStop = false;
            //
            // pbVX1NiLowBeam
            //
            resources.ApplyResources(this.pbVX1NiLowBeam, "pbVX1NiLowBeam");
            this.pbVX1NiLowBeam.Name = "pbVX1NiLowBeam";
            this.pbVX1NiLowBeam.TabStop = false;
            //
            // pbVX1NiKickStand
            //
            resources.ApplyResources(this.pbVX1NiKickStand, "pbVX1NiKickStand");
            this.pbVX1NiKickStand.Name = "pbVX1NiKickStand";
            this.pbVX1NiKickStand.TabStop = false;
            //
            // pbVX1NiHotTemp
            //
            resources.ApplyResources(this.pbVX1NiHotTemp, "pbVX1NiHotTemp");
            this.pbVX1NiHotTemp.Name = "pbVX1NiHotTemp";
            this.pbVX1NiHotTemp.TabStop = false;
            //
            // pbVX1NiParkingLights
            //
            resources.ApplyResources(this.pbVX1NiParkingLights, "pbVX1NiParkingLights");
            this.pbVX1NiParkingLights.Name = "pbVX1NiParkingLights";
            this.pbVX1NiParkingLights.TabStop = false;
            //
            // pbVX1NiLeftBlinker
            //
            resources.ApplyResources(this.pbVX1NiLeftBlinker, "pbVX1NiLeftBlinker");
            this.pbVX1NiLeftBlinker.Name = "pbVX1NiLeftBlinker";
            this.pbVX1NiLeftBlinker.TabStop = false;
            //
            // lblVX1NiMilesScale
            //
            resources.ApplyResources(this.lblVX1NiMilesScale, "lblVX1NiMilesScale");
            this.lblVX1NiMilesScale.Name = "lblVX1NiMilesScale";
            //
            // lblVX1NiKMScale
            //
            resources.ApplyResources(this.lblVX1NiKMScale, "lblVX1NiKMScale");
            this.lblVX1NiKMScale.Name = "lblVX1NiKMScale";
            {
                this.dpVX1NiEstimatedRange.Appearance.Size = 0.9f;
                this.dpVX1NiEstimatedRange.BackColor = System.Drawing.Color.Transparent;
                this.dpVX1NiEstimatedRange.Border.InsideColor = System.Drawing.Color.LightGray;
                this.dpVX1NiEstimatedRange.Border.Style = new ChartFX.WinForms.Gauge.LinearBorderStyle("LinearBorder14");
            }
            //
            // dpVX1NiEstimatedRange
            //
            resources.ApplyResources(this.dpVX1NiEstimatedRange, "dpVX1NiEstimatedRange");
            this.dpVX1NiEstimatedRange.Name = "dpVX1NiEstimatedRange";
            this.dpVX1NiEstimatedRange.Value = ((object)("0000"));
            //
            // lblVX1NiRange
            //
            resources.ApplyResources(this.lblVX1NiRange, "lblVX1NiRange");
            this.lblVX1NiRange.Name = "lblVX1NiRange";
            //
            // blVX1NiEst
            //
            resources.ApplyResources(this.blVX1NiEst, "blVX1NiEst");
            this.blVX1NiEst.Name = "blVX1NiEst";
            //
            // pbAntenna
            //
            resources.ApplyResources(this.pbAntenna, "pbAntenna");
            this.pbAntenna.Name = "pbAntenna";
            this.pbAntenna.TabStop = false;
            //
            // pbBlueToothSymbol
            //
            resources.ApplyResources(this.pbBlueToothSymbol, "pbBlueToothSymbol");
            this.pbBlueToothSymbol.Name = "pbBlueToothSymbol";
            this.pbBlueToothSymbol.TabStop = false;
            {
                this.dpVX1NiTimePanel.Appearance.Style = new ChartFX.WinForms.Gauge.DigitalCharacterStyle("FourteenSegments01");
                this.dpVX1NiTimePanel.Border.InsideColor = System.Drawing.Color.LightGray;
                this.dpVX1NiTimePanel.Border.Style = new ChartFX.WinForms.Gauge.LinearBorderStyle("LinearBorder14");
            }
            //
            // dpVX1NiTimePanel
            //
            resources.ApplyResources(this.dpVX1NiTimePanel, "dpVX1NiTimePanel");
            this.dpVX1NiTimePanel.Name = "dpVX1NiTimePanel";
            this.dpVX1NiTimePanel.Value = ((object)("00:00"));
            {
                this.radialSpeedGauge.Border.Style = new ChartFX.WinForms.Gauge.RadialBorderStyle("CircularBorder14");
                this.radialSpeedGauge.InnerGauges.AddRange(new ChartFX.WinForms.Gauge.InnerBaseGauge[] {
                this.IDPTripMeter});
                // 
                // radialSpeedGauge
                // 
                resources.ApplyResources(this.radialSpeedGauge, "radialSpeedGauge");
                this.radialSpeedGauge.Name = "radialSpeedGauge";
                var uiScale = new ChartFX.WinForms.Gauge.RadialScale();
                uiScale.AutoScaleInterval = null;
                uiScale.Bar.Color = System.Drawing.Color.FromArgb(215, 225, 243);
                uiScale.Color = System.Drawing.Color.FromArgb(215, 225, 243);
                var uiNeedle = new ChartFX.WinForms.Gauge.Needle();
                uiNeedle.Style = new ChartFX.WinForms.Gauge.NeedleStyle("Needle03");
                uiNeedle.Value = 30;
                uiNeedle.VerticalPosition = ChartFX.WinForms.Gauge.IndicatorVerticalPosition.Center;
                uiScale.Indicators.AddRange(new ChartFX.WinForms.Gauge.Indicator[] {
                uiNeedle});
                uiScale.Max = 120D;
                uiScale.Tickmarks.Major.Style = new ChartFX.WinForms.Gauge.TickmarkStyle("Tickmark06_4");
                uiScale.Tickmarks.Minor.Style = new ChartFX.WinForms.Gauge.TickmarkStyle("Tickmark06_4");
                this.radialSpeedGauge.Scales.AddRange(new ChartFX.WinForms.Gauge.RadialScale[] {
                uiScale});
                var txt_TripAB = new ChartFX.WinForms.Gauge.Title();
                txt_TripAB.Layout.SerializableAnchorPoint = new ChartFX.WinForms.Gauge.Internal.GfxPointF(0, -0.85f);
                txt_TripAB.Layout.Target = ChartFX.WinForms.Gauge.LayoutTarget.Gauge;
                txt_TripAB.Text = "Trip A B";
                this.radialSpeedGauge.Titles.AddRange(new ChartFX.WinForms.Gauge.Title[] {
                txt_TripAB});
            }
            {
                this.IDPTripMeter.DigitalPanel.Appearance.OffDigitTransparency = 35;
                this.IDPTripMeter.DigitalPanel.Appearance.Size = 1f;
                this.IDPTripMeter.DigitalPanel.Appearance.Style = new ChartFX.WinForms.Gauge.DigitalCharacterStyle("SevenSegments02");
                this.IDPTripMeter.DigitalPanel.Border.Style = new ChartFX.WinForms.Gauge.LinearBorderStyle("LinearBorder17");
                this.IDPTripMeter.DigitalPanel.Location = ((System.Drawing.Point)(resources.GetObject("IDPTripMeter.DigitalPanel.Location")));
                this.IDPTripMeter.DigitalPanel.Name = "";
                this.IDPTripMeter.DigitalPanel.TabIndex = ((int)(resources.GetObject("IDPTripMeter.DigitalPanel.TabIndex")));
                this.IDPTripMeter.DigitalPanel.Value = ((object)(0));
                this.IDPTripMeter.DigitalPanel.ValuePadding = 6;
                this.IDPTripMeter.Layout.SerializableAnchorPoint = new ChartFX.WinForms.Gauge.Internal.GfxPointF(0, -0.65f);
                this.IDPTripMeter.Layout.Target = ChartFX.WinForms.Gauge.LayoutTarget.Gauge;
                this.IDPTripMeter.SerializedSize = new ChartFX.WinForms.Gauge.Internal.GfxSizeF(0.86F, 0.22F);
            }
            //
            // tabAboutPage
            //
            resources.ApplyResources(this.tabAboutPage, "tabAboutPage");
            this.tabAboutPage.Controls.Add(this.rtbAbout);
            this.tabAboutPage.Controls.Add(this.pictureBox1);
            this.tabAboutPage.Name = "tabAboutPage";
            this.tabAboutPage.UseVisualStyleBackColor = true;
            //
            // rtbAbout
            //
            this.rtbAbout.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.rtbAbout, "rtbAbout");
            this.rtbAbout.Name = "rtbAbout";
            //
            // pictureBox1
            //
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            //
            // tabGlobalStatus
            //
            this.tabGlobalStatus.Controls.Add(this.rtbGlobalStatusDisplay);
            this.tabGlobalStatus.Controls.Add(this.btnClearGlobalStatusDisplay);
            resources.ApplyResources(this.tabGlobalStatus, "tabGlobalStatus");
            this.tabGlobalStatus.Name = "tabGlobalStatus";
            this.tabGlobalStatus.UseVisualStyleBackColor = true;
            //
            // rtbGlobalStatusDisplay
            //
            resources.ApplyResources(this.rtbGlobalStatusDisplay, "rtbGlobalStatusDisplay");
            this.rtbGlobalStatusDisplay.Name = "rtbGlobalStatusDisplay";
            //
            // btnClearGlobalStatusDisplay
            //
            resources.ApplyResources(this.btnClearGlobalStatusDisplay, "btnClearGlobalStatusDisplay");
            this.btnClearGlobalStatusDisplay.Name = "btnClearGlobalStatusDisplay";
            this.btnClearGlobalStatusDisplay.UseVisualStyleBackColor = true;
            this.btnClearGlobalStatusDisplay.Click += new System.EventHandler(this.btnClearGlobalStatusDisplay_Click);
            //
            // tabTilt
            //
            this.tabTilt.Controls.Add(this.gbOrientation);
            this.tabTilt.Controls.Add(this.gbtiltcontrol);
            this.tabTilt.Controls.Add(this.parkingbreak);
            resources.ApplyResources(this.tabTilt, "tabTilt");
            this.tabTilt.Name = "tabTilt";
            this.tabTilt.UseVisualStyleBackColor = true;
            //
            // gbOrientation
            //
            this.gbOrientation.Controls.Add(this.btnCalibratePitch);
            this.gbOrientation.Controls.Add(this.tbCalPitch);
            this.gbOrientation.Controls.Add(this.tbCalRoll);
            this.gbOrientation.Controls.Add(this.label29);
            this.gbOrientation.Controls.Add(this.tbPitch);
            this.gbOrientation.Controls.Add(this.tbRoll);
            this.gbOrientation.Controls.Add(this.Roll);
            this.gbOrientation.Controls.Add(this.Level);
            this.gbOrientation.Controls.Add(this.btnTiltCalibrate);
            resources.ApplyResources(this.gbOrientation, "gbOrientation");
            this.gbOrientation.Name = "gbOrientation";
            this.gbOrientation.TabStop = false;
            //
            // btnCalibratePitch
            //
            this.btnCalibratePitch.BackColor = System.Drawing.Color.Green;
            resources.ApplyResources(this.btnCalibratePitch, "btnCalibratePitch");
            this.btnCalibratePitch.Name = "btnCalibratePitch";
            this.btnCalibratePitch.UseVisualStyleBackColor = false;
            this.btnCalibratePitch.Click += new System.EventHandler(this.btnCalibratePitch_Click);
            //
            // tbCalPitch
            //
            resources.ApplyResources(this.tbCalPitch, "tbCalPitch");
            this.tbCalPitch.Name = "tbCalPitch";
            //
            // tbCalRoll
            //
            resources.ApplyResources(this.tbCalRoll, "tbCalRoll");
            this.tbCalRoll.Name = "tbCalRoll";
            //
            // label29
            //
            resources.ApplyResources(this.label29, "label29");
            this.label29.Name = "label29";
            //
            // tbPitch
            //
            resources.ApplyResources(this.tbPitch, "tbPitch");
            this.tbPitch.Name = "tbPitch";
            //
            // tbRoll
            //
            resources.ApplyResources(this.tbRoll, "tbRoll");
            this.tbRoll.Name = "tbRoll";
            {
                this.Roll.Border.Style = new ChartFX.WinForms.Gauge.RadialBorderStyle("SemiCircularBorder01");
            }
            //
            // Roll
            //
            resources.ApplyResources(this.Roll, "Roll");
            this.Roll.Name = "Roll";
            {
                var scale = new ChartFX.WinForms.Gauge.RadialScale();
                scale.AutoScaleInterval = null;
                scale.Bar.Color = System.Drawing.Color.FromArgb(215, 225, 243);
                scale.Color = System.Drawing.Color.FromArgb(215, 225, 243);
                var indicator = new ChartFX.WinForms.Gauge.Needle();
                indicator.Value = 0;
                scale.Indicators.AddRange(new ChartFX.WinForms.Gauge.Indicator[] {
                indicator});
                scale.Max = 90D;
                scale.Min = -90D;
                this.Roll.Scales.AddRange(new ChartFX.WinForms.Gauge.RadialScale[] {
                scale});
                var text = new ChartFX.WinForms.Gauge.Title();
                text.Layout.Alignment = System.Drawing.ContentAlignment.TopCenter;
                text.Text = "Level";
                this.Roll.Titles.AddRange(new ChartFX.WinForms.Gauge.Title[] {
                text});
            }
            {
                this.Level.Border.Style = new ChartFX.WinForms.Gauge.RadialBorderStyle("SemiCircularBorder01");
            }
            //
            // Level
            //
            resources.ApplyResources(this.Level, "Level");
            this.Level.Name = "Level";
            {
                var scale = new ChartFX.WinForms.Gauge.RadialScale();
                scale.AutoScaleInterval = null;
                scale.Bar.Color = System.Drawing.Color.FromArgb(215, 225, 243);
                scale.Color = System.Drawing.Color.FromArgb(215, 225, 243);
                var indicator = new ChartFX.WinForms.Gauge.Needle();
                indicator.Value = 0;
                scale.Indicators.AddRange(new ChartFX.WinForms.Gauge.Indicator[] {
                indicator});
                scale.Max = 90D;
                scale.Min = -90D;
                this.Level.Scales.AddRange(new ChartFX.WinForms.Gauge.RadialScale[] {
                scale});
                var text = new ChartFX.WinForms.Gauge.Title();
                text.Layout.Alignment = System.Drawing.ContentAlignment.TopCenter;
                text.Text = "Pitch";
                this.Level.Titles.AddRange(new ChartFX.WinForms.Gauge.Title[] {
                text});
            }
            //
            // btnTiltCalibrate
            //
            this.btnTiltCalibrate.BackColor = System.Drawing.Color.Green;
            resources.ApplyResources(this.btnTiltCalibrate, "btnTiltCalibrate");
            this.btnTiltCalibrate.Name = "btnTiltCalibrate";
            this.btnTiltCalibrate.UseVisualStyleBackColor = false;
            this.btnTiltCalibrate.Click += new System.EventHandler(this.btnTiltCalibrate_Click);
            //
            // gbtiltcontrol
            //
            this.gbtiltcontrol.Controls.Add(this.cbtiltcamsw);
            this.gbtiltcontrol.Controls.Add(this.cbTilterror);
            this.gbtiltcontrol.Controls.Add(this.cbtiltcontroswitch);
            this.gbtiltcontrol.Controls.Add(this.btntesttiltlock);
            this.gbtiltcontrol.Controls.Add(this.cbproxunlockedswitch);
            this.gbtiltcontrol.Controls.Add(this.cbproxlockedswitch);
            this.gbtiltcontrol.Controls.Add(this.cbTiltUnlocked);
            this.gbtiltcontrol.Controls.Add(this.cbTiltLocked);
            resources.ApplyResources(this.gbtiltcontrol, "gbtiltcontrol");
            this.gbtiltcontrol.Name = "gbtiltcontrol";
            this.gbtiltcontrol.TabStop = false;
            //
            // cbtiltcamsw
            //
            resources.ApplyResources(this.cbtiltcamsw, "cbtiltcamsw");
            this.cbtiltcamsw.Name = "cbtiltcamsw";
            this.cbtiltcamsw.UseVisualStyleBackColor = true;
            //
            // cbTilterror
            //
            resources.ApplyResources(this.cbTilterror, "cbTilterror");
            this.cbTilterror.Name = "cbTilterror";
            this.cbTilterror.UseVisualStyleBackColor = true;
            //
            // cbtiltcontroswitch
            //
            resources.ApplyResources(this.cbtiltcontroswitch, "cbtiltcontroswitch");
            this.cbtiltcontroswitch.Name = "cbtiltcontroswitch";
            this.cbtiltcontroswitch.UseVisualStyleBackColor = true;
            //
            // btntesttiltlock
            //
            this.btntesttiltlock.BackColor = System.Drawing.Color.Silver;
            resources.ApplyResources(this.btntesttiltlock, "btntesttiltlock");
            this.btntesttiltlock.Name = "btntesttiltlock";
            this.btntesttiltlock.UseVisualStyleBackColor = false;
            this.btntesttiltlock.Click += new System.EventHandler(this.btntesttiltlock_Click);
            //
            // cbproxunlockedswitch
            //
            resources.ApplyResources(this.cbproxunlockedswitch, "cbproxunlockedswitch");
            this.cbproxunlockedswitch.Name = "cbproxunlockedswitch";
            this.cbproxunlockedswitch.UseVisualStyleBackColor = true;
            //
            // cbproxlockedswitch
            //
            resources.ApplyResources(this.cbproxlockedswitch, "cbproxlockedswitch");
            this.cbproxlockedswitch.Name = "cbproxlockedswitch";
            this.cbproxlockedswitch.UseVisualStyleBackColor = true;
            //
            // cbTiltUnlocked
            //
            resources.ApplyResources(this.cbTiltUnlocked, "cbTiltUnlocked");
            this.cbTiltUnlocked.Name = "cbTiltUnlocked";
            this.cbTiltUnlocked.UseVisualStyleBackColor = true;
            //
            // cbTiltLocked
            //
            resources.ApplyResources(this.cbTiltLocked, "cbTiltLocked");
            this.cbTiltLocked.Name = "cbTiltLocked";
            this.cbTiltLocked.UseVisualStyleBackColor = true;
            //
            // parkingbreak
            //
            this.parkingbreak.Controls.Add(this.cbParkError);
            this.parkingbreak.Controls.Add(this.btnTestBrake);
            this.parkingbreak.Controls.Add(this.cbparkunlockstatus);
            this.parkingbreak.Controls.Add(this.cbparkLockstatus);
            resources.ApplyResources(this.parkingbreak, "parkingbreak");
            this.parkingbreak.Name = "parkingbreak";
            this.parkingbreak.TabStop = false;
            //
            // cbParkError
            //
            resources.ApplyResources(this.cbParkError, "cbParkError");
            this.cbParkError.Name = "cbParkError";
            this.cbParkError.UseVisualStyleBackColor = true;
            //
            // btnTestBrake
            //
            this.btnTestBrake.BackColor = System.Drawing.Color.Silver;
            resources.ApplyResources(this.btnTestBrake, "btnTestBrake");
            this.btnTestBrake.Name = "btnTestBrake";
            this.btnTestBrake.UseVisualStyleBackColor = false;
            this.btnTestBrake.Click += new System.EventHandler(this.btnTestBrake_Click);
            //
            // cbparkunlockstatus
            //
            resources.ApplyResources(this.cbparkunlockstatus, "cbparkunlockstatus");
            this.cbparkunlockstatus.Name = "cbparkunlockstatus";
            this.cbparkunlockstatus.UseVisualStyleBackColor = true;
            //
            // cbparkLockstatus
            //
            resources.ApplyResources(this.cbparkLockstatus, "cbparkLockstatus");
            this.cbparkLockstatus.Name = "cbparkLockstatus";
            this.cbparkLockstatus.UseVisualStyleBackColor = true;
            {
                this.innerDigitalPanel1.DigitalPanel.Location = ((System.Drawing.Point)(resources.GetObject("innerDigitalPanel1.DigitalPanel.Location")));
                this.innerDigitalPanel1.DigitalPanel.Name = "";
                this.innerDigitalPanel1.DigitalPanel.TabIndex = ((int)(resources.GetObject("innerDigitalPanel1.DigitalPanel.TabIndex")));
                var text = new ChartFX.WinForms.Gauge.Title();
                text.Text = "Throttle";
                this.innerDigitalPanel1.DigitalPanel.Titles.AddRange(new ChartFX.WinForms.Gauge.Title[] {
                text});
                this.innerDigitalPanel1.Layout.Alignment = System.Drawing.ContentAlignment.BottomCenter;
                this.innerDigitalPanel1.Layout.SerializableAnchorPoint = new ChartFX.WinForms.Gauge.Internal.GfxPointF(0, -0.66f);
                this.innerDigitalPanel1.Layout.Target = ChartFX.WinForms.Gauge.LayoutTarget.Gauge;
                this.innerDigitalPanel1.SerializedSize = new ChartFX.WinForms.Gauge.Internal.GfxSizeF(0.5F, 0.15F);
            }
            //
            // tbCANActiveIndicator
            //
            resources.ApplyResources(this.tbCANActiveIndicator, "tbCANActiveIndicator");
            this.tbCANActiveIndicator.Name = "tbCANActiveIndicator";
            //
            // CANDatatimer
            //
            this.CANDatatimer.Interval = 200;
            this.CANDatatimer.Tick += new System.EventHandler(this.CANDatatimer_Tick);
            //
            // opnFileDlgFirmware
            //
            this.opnFileDlgFirmware.FileName = "openFileDlgFirmwarePath";
            resources.ApplyResources(this.opnFileDlgFirmware, "opnFileDlgFirmware");
            this.toolTip1.AutoPopDelay = 5000;
            this.toolTip1.InitialDelay = 200;
            this.toolTip1.ReshowDelay = 100;
            //
            // textBox8
            //
            resources.ApplyResources(this.textBox8, "textBox8");
            this.textBox8.Name = "textBox8";
            this.textBox8.ReadOnly = true;
            this.toolTip1.SetToolTip(this.textBox8, resources.GetString("textBox8.ToolTip"));
            //
            // label1
            //
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            //
            // pictureBox2
            //
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            //
            // pictureBox3
            //
            resources.ApplyResources(this.pictureBox3, "pictureBox3");
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.TabStop = false;
            {
                this.digitalPanel1.Appearance.Style = new ChartFX.WinForms.Gauge.DigitalCharacterStyle("FourteenSegments01");
                this.digitalPanel1.Border.InsideColor = System.Drawing.Color.LightGray;
                this.digitalPanel1.Border.Style = new ChartFX.WinForms.Gauge.LinearBorderStyle("LinearBorder08");
            }
            //
            // digitalPanel1
            //
            resources.ApplyResources(this.digitalPanel1, "digitalPanel1");
            this.digitalPanel1.Name = "digitalPanel1";
            this.digitalPanel1.Value = ((object)("00:00"));
            //
            // verticalGauge2
            //
            resources.ApplyResources(this.verticalGauge2, "verticalGauge2");
            this.verticalGauge2.Name = "verticalGauge2";
            {
                var scale = new ChartFX.WinForms.Gauge.LinearScale();
                scale.AutoScaleInterval = null;
                scale.Bar.Color = System.Drawing.Color.FromArgb(215, 225, 243);
                scale.Color = System.Drawing.Color.FromArgb(215, 225, 243);
                var filler = new ChartFX.WinForms.Gauge.Filler();
                scale.Indicators.AddRange(new ChartFX.WinForms.Gauge.Indicator[] {
                filler});
                this.verticalGauge2.Scales.AddRange(new ChartFX.WinForms.Gauge.LinearScale[] {
                scale});
            }
            {
                this.radialGauge1.Border.Style = new ChartFX.WinForms.Gauge.RadialBorderStyle("CircularBorder14");
            }
            //
            // radialGauge1
            //
            resources.ApplyResources(this.radialGauge1, "radialGauge1");
            this.radialGauge1.Name = "radialGauge1";
        }
    }
}
