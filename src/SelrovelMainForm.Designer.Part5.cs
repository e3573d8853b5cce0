/*
 * Finishes setting up the form's gauges, timers, controls and event handlers, then resumes layout
 * on its containers.
 */
using System.Collections.Generic;
using System.Text;
using System;
using System.Windows.Forms;
using System.ComponentModel;
using ZedGraph;
using System.Drawing;

namespace SelveTec
{
	partial class SelrovelMainForm
	{
		void InitializeComponentPart5()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelrovelMainForm));
			ChartFX.WinForms.Gauge.RadialScale radialScale1 = new ChartFX.WinForms.Gauge.RadialScale();
			ChartFX.WinForms.Gauge.Needle needle2 = new ChartFX.WinForms.Gauge.Needle();
			ChartFX.WinForms.Gauge.RadialScale radialScale11 = new ChartFX.WinForms.Gauge.RadialScale();
			//
			// radialScale1
			//
			radialScale1.AutoScaleInterval = null;
			radialScale1.Bar.Color = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(225)))), ((int)(((byte)(243)))));
			radialScale1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(225)))), ((int)(((byte)(243)))));
			needle2.Style = new ChartFX.WinForms.Gauge.NeedleStyle("Needle03");
			needle2.VerticalPosition = ChartFX.WinForms.Gauge.IndicatorVerticalPosition.Outside;
			radialScale1.Indicators.AddRange(new ChartFX.WinForms.Gauge.Indicator[] {
			needle2});
			radialScale1.Max = ((double)(120));
			radialScale1.Tickmarks.Major.Style = new ChartFX.WinForms.Gauge.TickmarkStyle("Tickmark06_4");
			radialScale1.Tickmarks.Minor.Style = new ChartFX.WinForms.Gauge.TickmarkStyle("Tickmark06_4");
			//
			// radialScale11
			//
			radialScale11.AutoScaleInterval = null;
			radialScale11.Bar.Color = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(225)))), ((int)(((byte)(243)))));
			radialScale11.Color = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(225)))), ((int)(((byte)(243)))));
			radialScale11.Main = false;
			radialScale11.Max = ((double)(75));
			radialScale11.Radius = 0.4F;
			this.radialGauge1.Scales.AddRange(new ChartFX.WinForms.Gauge.RadialScale[] {
			radialScale1,
			radialScale11});
			//
			// tmrIndicatorFlashing
			//
			this.tmrIndicatorFlashing.Tick += new System.EventHandler(this.tmrIndicatorFlashing_Tick);
			//
			// tmrCellVoltagesDataCollector
			//
			this.tmrCellVoltagesDataCollector.Interval = 1000;
			this.tmrCellVoltagesDataCollector.Tick += new System.EventHandler(this.tmrCellVoltageDataCollect_Tick);
			//
			// label2
			//
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			//
			// textBox3
			//
			resources.ApplyResources(this.textBox3, "textBox3");
			this.textBox3.Name = "textBox3";
			//
			// label3
			//
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			//
			// textBox4
			//
			resources.ApplyResources(this.textBox4, "textBox4");
			this.textBox4.Name = "textBox4";
			//
			// button1
			//
			resources.ApplyResources(this.button1, "button1");
			this.button1.Name = "button1";
			this.button1.UseVisualStyleBackColor = true;
			//
			// groupBox1
			//
			this.groupBox1.Controls.Add(this.button2);
			this.groupBox1.Controls.Add(this.textBox5);
			this.groupBox1.Controls.Add(this.label4);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			//
			// button2
			//
			resources.ApplyResources(this.button2, "button2");
			this.button2.Name = "button2";
			this.button2.UseVisualStyleBackColor = true;
			//
			// textBox5
			//
			resources.ApplyResources(this.textBox5, "textBox5");
			this.textBox5.Name = "textBox5";
			//
			// label4
			//
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			//
			// textBox6
			//
			resources.ApplyResources(this.textBox6, "textBox6");
			this.textBox6.Name = "textBox6";
			//
			// button3
			//
			resources.ApplyResources(this.button3, "button3");
			this.button3.Name = "button3";
			this.button3.UseVisualStyleBackColor = true;
			//
			// groupBox2
			//
			this.groupBox2.Controls.Add(this.button4);
			this.groupBox2.Controls.Add(this.button5);
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			//
			// button4
			//
			resources.ApplyResources(this.button4, "button4");
			this.button4.Name = "button4";
			this.button4.UseVisualStyleBackColor = true;
			//
			// button5
			//
			resources.ApplyResources(this.button5, "button5");
			this.button5.Name = "button5";
			this.button5.UseVisualStyleBackColor = true;
			//
			// groupBox3
			//
			this.groupBox3.Controls.Add(this.button6);
			this.groupBox3.Controls.Add(this.textBox7);
			this.groupBox3.Controls.Add(this.label5);
			this.groupBox3.Controls.Add(this.button7);
			this.groupBox3.Controls.Add(this.button8);
			this.groupBox3.Controls.Add(this.textBox8);
			this.groupBox3.Controls.Add(this.label6);
			this.groupBox3.Controls.Add(this.textBox9);
			this.groupBox3.Controls.Add(this.label7);
			this.groupBox3.Controls.Add(this.label8);
			this.groupBox3.Controls.Add(this.checkBox1);
			this.groupBox3.Controls.Add(this.textBox10);
			this.groupBox3.Controls.Add(this.label9);
			this.groupBox3.Controls.Add(this.textBox11);
			this.groupBox3.Controls.Add(this.label10);
			this.groupBox3.Controls.Add(this.label11);
			resources.ApplyResources(this.groupBox3, "groupBox3");
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.TabStop = false;
			//
			// button6
			//
			resources.ApplyResources(this.button6, "button6");
			this.button6.Name = "button6";
			this.button6.UseVisualStyleBackColor = true;
			//
			// textBox7
			//
			resources.ApplyResources(this.textBox7, "textBox7");
			this.textBox7.Name = "textBox7";
			this.textBox7.ReadOnly = true;
			//
			// label5
			//
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			//
			// button7
			//
			resources.ApplyResources(this.button7, "button7");
			this.button7.Name = "button7";
			this.button7.UseVisualStyleBackColor = true;
			//
			// button8
			//
			resources.ApplyResources(this.button8, "button8");
			this.button8.Name = "button8";
			this.button8.UseVisualStyleBackColor = true;
			//
			// label6
			//
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			//
			// textBox9
			//
			resources.ApplyResources(this.textBox9, "textBox9");
			this.textBox9.Name = "textBox9";
			this.textBox9.ReadOnly = true;
			//
			// label7
			//
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			//
			// label8
			//
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			//
			// checkBox1
			//
			resources.ApplyResources(this.checkBox1, "checkBox1");
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.UseVisualStyleBackColor = true;
			//
			// textBox10
			//
			resources.ApplyResources(this.textBox10, "textBox10");
			this.textBox10.Name = "textBox10";
			//
			// label9
			//
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			//
			// textBox11
			//
			resources.ApplyResources(this.textBox11, "textBox11");
			this.textBox11.Name = "textBox11";
			//
			// label10
			//
			resources.ApplyResources(this.label10, "label10");
			this.label10.Name = "label10";
			//
			// label11
			//
			resources.ApplyResources(this.label11, "label11");
			this.label11.Name = "label11";
			//
			// label12
			//
			resources.ApplyResources(this.label12, "label12");
			this.label12.Name = "label12";
			//
			// progressBar1
			//
			resources.ApplyResources(this.progressBar1, "progressBar1");
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			//
			// label13
			//
			resources.ApplyResources(this.label13, "label13");
			this.label13.Name = "label13";
			//
			// checkedListBox1
			//
			this.checkedListBox1.CheckOnClick = true;
			this.checkedListBox1.FormattingEnabled = true;
			this.checkedListBox1.Items.AddRange(new object[] {
                    resources.GetString("checkedListBox1.Items"),
                    resources.GetString("checkedListBox1.Items1"),
                    resources.GetString("checkedListBox1.Items2"),
                    resources.GetString("checkedListBox1.Items3"),
                    resources.GetString("checkedListBox1.Items4"),
                    resources.GetString("checkedListBox1.Items5"),
                    resources.GetString("checkedListBox1.Items6"),
                    resources.GetString("checkedListBox1.Items7"),
                    resources.GetString("checkedListBox1.Items8"),
                    resources.GetString("checkedListBox1.Items9"),
                    resources.GetString("checkedListBox1.Items10"),
                    resources.GetString("checkedListBox1.Items11"),
                    resources.GetString("checkedListBox1.Items12"),
                    resources.GetString("checkedListBox1.Items13"),
                    resources.GetString("checkedListBox1.Items14"),
                    resources.GetString("checkedListBox1.Items15"),
                    resources.GetString("checkedListBox1.Items16"),
                    resources.GetString("checkedListBox1.Items17"),
                    resources.GetString("checkedListBox1.Items18"),
                    resources.GetString("checkedListBox1.Items19"),
                    resources.GetString("checkedListBox1.Items20"),
                    resources.GetString("checkedListBox1.Items21"),
                    resources.GetString("checkedListBox1.Items22"),
                    resources.GetString("checkedListBox1.Items23"),
                    resources.GetString("checkedListBox1.Items24"),
                    resources.GetString("checkedListBox1.Items25"),
                    resources.GetString("checkedListBox1.Items26"),
                    resources.GetString("checkedListBox1.Items27"),
                    resources.GetString("checkedListBox1.Items28"),
                    resources.GetString("checkedListBox1.Items29"),
                    resources.GetString("checkedListBox1.Items30"),
                    resources.GetString("checkedListBox1.Items31"),
                    resources.GetString("checkedListBox1.Items32"),
                    resources.GetString("checkedListBox1.Items33"),
                    resources.GetString("checkedListBox1.Items34"),
                    resources.GetString("checkedListBox1.Items35")});
			resources.ApplyResources(this.checkedListBox1, "checkedListBox1");
			this.checkedListBox1.Name = "checkedListBox1";
			//
			// tmrMC_CHStimulus
			//
			this.tmrMC_CHStimulus.Tick += new System.EventHandler(this.tmrMC_CHStimulus_Tick);
			//
			// groupBox8
			//
			this.groupBox8.Controls.Add(this.rbVX3LiBikeChoice);
			this.groupBox8.Controls.Add(this.rbVX2BikeChoice);
			this.groupBox8.Controls.Add(this.rbVX1LiBikeChoice);
			this.groupBox8.Controls.Add(this.rbVX1NIBikeChoice);
			resources.ApplyResources(this.groupBox8, "groupBox8");
			this.groupBox8.Name = "groupBox8";
			this.groupBox8.TabStop = false;
			//
			// rbVX3LiBikeChoice
			//
			resources.ApplyResources(this.rbVX3LiBikeChoice, "rbVX3LiBikeChoice");
			this.rbVX3LiBikeChoice.Name = "rbVX3LiBikeChoice";
			this.rbVX3LiBikeChoice.UseVisualStyleBackColor = true;
			this.rbVX3LiBikeChoice.CheckedChanged += new System.EventHandler(this.rbVX3LiBikeChoice_CheckedChanged);
			//
			// rbVX2BikeChoice
			//
			resources.ApplyResources(this.rbVX2BikeChoice, "rbVX2BikeChoice");
			this.rbVX2BikeChoice.Name = "rbVX2BikeChoice";
			this.rbVX2BikeChoice.UseVisualStyleBackColor = true;
			this.rbVX2BikeChoice.CheckedChanged += new System.EventHandler(this.rbVX2BikeChoice_CheckedChanged);
			//
			// rbVX1LiBikeChoice
			//
			resources.ApplyResources(this.rbVX1LiBikeChoice, "rbVX1LiBikeChoice");
			this.rbVX1LiBikeChoice.Name = "rbVX1LiBikeChoice";
			this.rbVX1LiBikeChoice.UseVisualStyleBackColor = true;
			this.rbVX1LiBikeChoice.CheckedChanged += new System.EventHandler(this.rbVX1LiBikeChoice_CheckedChanged);
			//
			// rbVX1NIBikeChoice
			//
			resources.ApplyResources(this.rbVX1NIBikeChoice, "rbVX1NIBikeChoice");
			this.rbVX1NIBikeChoice.Checked = true;
			this.rbVX1NIBikeChoice.Name = "rbVX1NIBikeChoice";
			this.rbVX1NIBikeChoice.TabStop = true;
			this.rbVX1NIBikeChoice.UseVisualStyleBackColor = true;
			this.rbVX1NIBikeChoice.CheckedChanged += new System.EventHandler(this.rbVX1NIBikeChoice_CheckedChanged);
			//
			// DashTimer
			//
			this.DashTimer.Interval = 20;
			this.DashTimer.Tick += new System.EventHandler(this.DashTimer_Tick);
			//
			// tbErrorDisplay
			//
			resources.ApplyResources(this.tbErrorDisplay, "tbErrorDisplay");
			this.tbErrorDisplay.Name = "tbErrorDisplay";
			//
			// lblStatus
			//
			resources.ApplyResources(this.lblStatus, "lblStatus");
			this.lblStatus.Name = "lblStatus";
			//
			// lblchargerCapacity
			//
			resources.ApplyResources(this.lblchargerCapacity, "lblchargerCapacity");
			this.lblchargerCapacity.Name = "lblchargerCapacity";
			//
			// lblchargerPower
			//
			resources.ApplyResources(this.lblchargerPower, "lblchargerPower");
			this.lblchargerPower.Name = "lblchargerPower";
			//
			// SelrovelMainForm
			//
			this.AllowDrop = true;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.lblStatus);
			this.Controls.Add(this.tbErrorDisplay);
			this.Controls.Add(this.groupBox8);
			this.Controls.Add(this.tbCANActiveIndicator);
			this.Controls.Add(this.tabControlMaster);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.MaximizeBox = false;
			this.Name = "SelrovelMainForm";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SelrovelMainForm_FormClosing);
			this.Load += new System.EventHandler(this.SelrovelMainForm_Load);
			//
			// splitContainerRead.Panel2
			//
			this.splitContainerRead.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainerRead)).EndInit();
			this.splitContainerRead.ResumeLayout(false);
			//
			// splitContainer1Cmds.Panel2
			//
			this.splitContainer1Cmds.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1Cmds)).EndInit();
			this.splitContainer1Cmds.ResumeLayout(false);
			this.tabControlMaster.ResumeLayout(false);
			this.tabDataSummary.ResumeLayout(false);
			this.tabBatterySummary.ResumeLayout(false);
			this.tabVX1Ni.ResumeLayout(false);
			this.gbBatteryTemperatures.ResumeLayout(false);
			this.tabVX1Li.ResumeLayout(false);
			this.gblipack.ResumeLayout(false);
			this.gblipack.PerformLayout();
			this.gbBMS1Status.ResumeLayout(false);
			this.gbBMS1Status.PerformLayout();
			this.gbBMS3Status.ResumeLayout(false);
			this.gbBMS3Status.PerformLayout();
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			this.gbBMS2Status.ResumeLayout(false);
			this.gbBMS2Status.PerformLayout();
			this.gbBMS0Status.ResumeLayout(false);
			this.gbBMS0Status.PerformLayout();
			this.gbIcStatus.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.digitalPanel2)).EndInit();
			this.gbIcmStatus.ResumeLayout(false);
			this.gbIcmStatus.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.throttlegauge)).EndInit();
			this.gbMotorControlStatus.ResumeLayout(false);
			this.gbMotorControlStatus.PerformLayout();
			this.gbChargerStatus.ResumeLayout(false);
			this.gbChargerStatus.PerformLayout();
			this.tabService.ResumeLayout(false);
			this.tabCtrlLiServiceChild.ResumeLayout(false);
			this.tabCellVoltages.ResumeLayout(false);
			this.gbChargerLastTermination.ResumeLayout(false);
			this.gbChargerLastTermination.PerformLayout();
			this.gbChargerPower.ResumeLayout(false);
			this.gbChargerPower.PerformLayout();
			this.gbChargerAH.ResumeLayout(false);
			this.gbChargerAH.PerformLayout();
			this.grpBoxTotalVolts.ResumeLayout(false);
			this.grpBoxTotalVolts.PerformLayout();
			this.grpBoxLiChargerModes.ResumeLayout(false);
			this.grpBoxLiChargerModes.PerformLayout();
			this.grpBLiCellCtrl.ResumeLayout(false);
			this.grpBLiCellCtrl.PerformLayout();
			this.grpBLimitConfiguration.ResumeLayout(false);
			this.grpBLimitConfiguration.PerformLayout();
			this.grpBoxCellTemps.ResumeLayout(false);
			this.grpBoxCellTemps.PerformLayout();
			this.grpBLiCellVoltages.ResumeLayout(false);
			this.grpBLiCellVoltages.PerformLayout();
			this.tabEncoder.ResumeLayout(false);
			this.tabEncoder.PerformLayout();
			this.gbManualEncolder.ResumeLayout(false);
			this.gbManualEncolder.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.hgEncoderOffset)).EndInit();
			this.tabPgFirmwareDownload.ResumeLayout(false);
			this.tabPgFirmwareDownload.PerformLayout();
			this.tabControlMasterFWDownload.ResumeLayout(false);
			this.tabFirmwareDownloadVX1Ni.ResumeLayout(false);
			this.grpFWICM.ResumeLayout(false);
			this.grpFWICM.PerformLayout();
			this.grpMotorController.ResumeLayout(false);
			this.grpMotorController.PerformLayout();
			this.grpCharger.ResumeLayout(false);
			this.grpCharger.PerformLayout();
			this.tabFirmwareDownloadVX1Li.ResumeLayout(false);
			this.grpBoxLiBMS.ResumeLayout(false);
			this.grpBoxLiBMS.PerformLayout();
			this.groupBox6.ResumeLayout(false);
			this.groupBox6.PerformLayout();
			this.grpBoxVX1LiFWMCDnld.ResumeLayout(false);
			this.grpBoxVX1LiFWMCDnld.PerformLayout();
			this.grpBoxVX1LiFWDownload.ResumeLayout(false);
			this.grpBoxVX1LiFWDownload.PerformLayout();
			this.tabFirmwareDownloadVX2.ResumeLayout(false);
			this.tabFirmwareDownloadVX2.PerformLayout();
			this.grpboxVX2MCdcf.ResumeLayout(false);
			this.grpboxVX2MCdcf.PerformLayout();
			this.grpBoxVX2MC.ResumeLayout(false);
			this.grpBoxVX2MC.PerformLayout();
			this.groupBox9.ResumeLayout(false);
			this.groupBox9.PerformLayout();
			this.tabFirmwareDownloadVX3Li.ResumeLayout(false);
			this.groupBox10.ResumeLayout(false);
			this.groupBox10.PerformLayout();
			this.groupBox11.ResumeLayout(false);
			this.groupBox11.PerformLayout();
			this.groupBox12.ResumeLayout(false);
			this.groupBox12.PerformLayout();
			this.groupBox13.ResumeLayout(false);
			this.groupBox13.PerformLayout();
			this.groupBox14.ResumeLayout(false);
			this.groupBox14.PerformLayout();
			this.tabPgFuelGaugeAndThrottleDemo.ResumeLayout(false);
			this.tabPgFuelGaugeAndThrottleDemo.PerformLayout();
			this.grpFuelGaugeTest.ResumeLayout(false);
			this.grpFuelGaugeTest.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.verticalGaugeScooterFuel)).EndInit();
			this.tabDataPlot.ResumeLayout(false);
			this.tabDataPlot.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.grpPlotDataFile.ResumeLayout(false);
			this.grpPlotDataFile.PerformLayout();
			this.grpBoxPlotCommands.ResumeLayout(false);
			this.grpBoxPlotConfiguration.ResumeLayout(false);
			this.grpBoxPlotConfiguration.PerformLayout();
			this.tabHistory.ResumeLayout(false);
			this.tabHistory.PerformLayout();
			this.grpBoxChargerPackAmps.ResumeLayout(false);
			this.grpBoxChargerPackAmps.PerformLayout();
			this.grpBoxDistanceUnits.ResumeLayout(false);
			this.grpBoxDistanceUnits.PerformLayout();
			this.tabUserCmds.ResumeLayout(false);
			this.tabPgConfigPGN.ResumeLayout(false);
			this.tabInstrumentPanel.ResumeLayout(false);
			this.tabInstrumentPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.fuelGaugeValue)).EndInit();
			this.grpBoxManualOverrideCntrlPanel.ResumeLayout(false);
			this.grpBoxManualOverrideCntrlPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarThrottle)).EndInit();
			this.grpBoxSetDateTime.ResumeLayout(false);
			this.grpBoxSetDateTime.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.vgVX1NiInstrumentPanelFuelGauge)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbReadyIndicator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbGoIndicator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbVX1NiBatteryChargingIcon)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbElectricPlugIndicator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dpVX1NiOdometer)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbVX1NiRightBlinker)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbVX1NiReverseIcon)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbVX1NiMaintenanceIndicator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbVX1NiBatteryChargeAlert)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbVX1NiHiBeam)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbVX1NiLowBeam)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbVX1NiKickStand)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbVX1NiHotTemp)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbVX1NiParkingLights)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbVX1NiLeftBlinker)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dpVX1NiEstimatedRange)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbAntenna)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbBlueToothSymbol)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dpVX1NiTimePanel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radialSpeedGauge)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.IDPTripMeter)).EndInit();
			this.tabAboutPage.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.tabGlobalStatus.ResumeLayout(false);
			this.tabTilt.ResumeLayout(false);
			this.gbOrientation.ResumeLayout(false);
			this.gbOrientation.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.Roll)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Level)).EndInit();
			this.gbtiltcontrol.ResumeLayout(false);
			this.gbtiltcontrol.PerformLayout();
			this.parkingbreak.ResumeLayout(false);
			this.parkingbreak.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.innerDigitalPanel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.digitalPanel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.verticalGauge2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radialGauge1)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.groupBox8.ResumeLayout(false);
			this.groupBox8.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

	}
}
