/*
 * Nests the status, charger and cell-voltage controls into their group boxes, applies their
 * resource layouts, and sets up the throttle gauge's 450–900 scale.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ZedGraph;
using System.Collections.Generic;

#endregion


namespace SelveTec
{
	public partial class SelrovelMainForm
	{
        /// <summary>
        /// All the control fields must already be created, because this method only nests, names,
        /// styles and wires them.
        /// </summary>
        private void InitializeComponentPart2()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelrovelMainForm));
            ChartFX.WinForms.Gauge.LinearScale linearScale1 = new ChartFX.WinForms.Gauge.LinearScale();
            ChartFX.WinForms.Gauge.Marker marker1 = new ChartFX.WinForms.Gauge.Marker();
            ChartFX.WinForms.Gauge.Section section1 = new ChartFX.WinForms.Gauge.Section();
            ChartFX.WinForms.Gauge.Section section2 = new ChartFX.WinForms.Gauge.Section();
            ChartFX.WinForms.Gauge.Section section3 = new ChartFX.WinForms.Gauge.Section();
            ChartFX.WinForms.Gauge.Title title1 = new ChartFX.WinForms.Gauge.Title();
            
            // 
            // gblipack
            // 
            this.gblipack.Controls.Add(this.label34);
            this.gblipack.Controls.Add(this.label33);
            this.gblipack.Controls.Add(this.label31);
            this.gblipack.Controls.Add(this.front);
            this.gblipack.Controls.Add(this.gbBMS1Status);
            this.gblipack.Controls.Add(this.gbBMS3Status);
            this.gblipack.Controls.Add(this.gbBMS2Status);
            this.gblipack.Controls.Add(this.gbBMS0Status);
            resources.ApplyResources(this.gblipack, "gblipack");
            this.gblipack.Name = "gblipack";
            this.gblipack.TabStop = false;
            // 
            // label38
            // 
            resources.ApplyResources(this.label38, "label38");
            this.label38.Name = "label38";
            // 
            // label39
            // 
            resources.ApplyResources(this.label39, "label39");
            this.label39.Name = "label39";
            // 
            // label40
            // 
            resources.ApplyResources(this.label40, "label40");
            this.label40.Name = "label40";
            // 
            // label41
            // 
            resources.ApplyResources(this.label41, "label41");
            this.label41.Name = "label41";
            // 
            // label42
            // 
            resources.ApplyResources(this.label42, "label42");
            this.label42.Name = "label42";
            // 
            // label36
            // 
            resources.ApplyResources(this.label36, "label36");
            this.label36.Name = "label36";
            // 
            // label35
            // 
            resources.ApplyResources(this.label35, "label35");
            this.label35.Name = "label35";
            // 
            // label34
            // 
            resources.ApplyResources(this.label34, "label34");
            this.label34.Name = "label34";
            // 
            // label33
            // 
            resources.ApplyResources(this.label33, "label33");
            this.label33.Name = "label33";
            // 
            // label31
            // 
            resources.ApplyResources(this.label31, "label31");
            this.label31.Name = "label31";
            // 
            // front
            // 
            resources.ApplyResources(this.front, "front");
            this.front.Name = "front";
            // 
            // gbBMS1Status
            // 
            this.gbBMS1Status.Controls.Add(this.tbBMS1at);
            this.gbBMS1Status.Controls.Add(this.tbBMS1ht);
            this.gbBMS1Status.Controls.Add(this.tbBMS1lt);
            this.gbBMS1Status.Controls.Add(this.tbBMS1hv);
            this.gbBMS1Status.Controls.Add(this.tbBMS1lv);
            resources.ApplyResources(this.gbBMS1Status, "gbBMS1Status");
            this.gbBMS1Status.Name = "gbBMS1Status";
            this.gbBMS1Status.TabStop = false;
            // 
            // tbBMS1at
            // 
            resources.ApplyResources(this.tbBMS1at, "tbBMS1at");
            this.tbBMS1at.Name = "tbBMS1at";
            // 
            // tbBMS1ht
            // 
            resources.ApplyResources(this.tbBMS1ht, "tbBMS1ht");
            this.tbBMS1ht.Name = "tbBMS1ht";
            // 
            // tbBMS1lt
            // 
            resources.ApplyResources(this.tbBMS1lt, "tbBMS1lt");
            this.tbBMS1lt.Name = "tbBMS1lt";
            // 
            // tbBMS1hv
            // 
            resources.ApplyResources(this.tbBMS1hv, "tbBMS1hv");
            this.tbBMS1hv.Name = "tbBMS1hv";
            // 
            // tbBMS1lv
            // 
            resources.ApplyResources(this.tbBMS1lv, "tbBMS1lv");
            this.tbBMS1lv.Name = "tbBMS1lv";
            // 
            // gbBMS3Status
            // 
            this.gbBMS3Status.Controls.Add(this.groupBox5);
            this.gbBMS3Status.Controls.Add(this.tbBMS3at);
            this.gbBMS3Status.Controls.Add(this.tbBMS3ht);
            this.gbBMS3Status.Controls.Add(this.tbBMS3lt);
            this.gbBMS3Status.Controls.Add(this.tbBMS3hv);
            this.gbBMS3Status.Controls.Add(this.tbBMS3lv);
            resources.ApplyResources(this.gbBMS3Status, "gbBMS3Status");
            this.gbBMS3Status.Name = "gbBMS3Status";
            this.gbBMS3Status.TabStop = false;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.textBox16);
            this.groupBox5.Controls.Add(this.textBox17);
            this.groupBox5.Controls.Add(this.textBox18);
            this.groupBox5.Controls.Add(this.textBox19);
            this.groupBox5.Controls.Add(this.textBox25);
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // textBox16
            // 
            resources.ApplyResources(this.textBox16, "textBox16");
            this.textBox16.Name = "textBox16";
            // 
            // textBox17
            // 
            resources.ApplyResources(this.textBox17, "textBox17");
            this.textBox17.Name = "textBox17";
            // 
            // textBox18
            // 
            resources.ApplyResources(this.textBox18, "textBox18");
            this.textBox18.Name = "textBox18";
            // 
            // textBox19
            // 
            resources.ApplyResources(this.textBox19, "textBox19");
            this.textBox19.Name = "textBox19";
            // 
            // textBox25
            // 
            resources.ApplyResources(this.textBox25, "textBox25");
            this.textBox25.Name = "textBox25";
            // 
            // tbBMS3at
            // 
            resources.ApplyResources(this.tbBMS3at, "tbBMS3at");
            this.tbBMS3at.Name = "tbBMS3at";
            // 
            // tbBMS3ht
            // 
            resources.ApplyResources(this.tbBMS3ht, "tbBMS3ht");
            this.tbBMS3ht.Name = "tbBMS3ht";
            // 
            // tbBMS3lt
            // 
            resources.ApplyResources(this.tbBMS3lt, "tbBMS3lt");
            this.tbBMS3lt.Name = "tbBMS3lt";
            // 
            // tbBMS3hv
            // 
            resources.ApplyResources(this.tbBMS3hv, "tbBMS3hv");
            this.tbBMS3hv.Name = "tbBMS3hv";
            // 
            // tbBMS3lv
            // 
            resources.ApplyResources(this.tbBMS3lv, "tbBMS3lv");
            this.tbBMS3lv.Name = "tbBMS3lv";
            // 
            // gbBMS2Status
            // 
            this.gbBMS2Status.Controls.Add(this.tbBMS2at);
            this.gbBMS2Status.Controls.Add(this.tbBMS2ht);
            this.gbBMS2Status.Controls.Add(this.tbBMS2lt);
            this.gbBMS2Status.Controls.Add(this.tbBMS2hv);
            this.gbBMS2Status.Controls.Add(this.tbBMS2lv);
            resources.ApplyResources(this.gbBMS2Status, "gbBMS2Status");
            this.gbBMS2Status.Name = "gbBMS2Status";
            this.gbBMS2Status.TabStop = false;
            // 
            // tbBMS2at
            // 
            resources.ApplyResources(this.tbBMS2at, "tbBMS2at");
            this.tbBMS2at.Name = "tbBMS2at";
            // 
            // tbBMS2ht
            // 
            resources.ApplyResources(this.tbBMS2ht, "tbBMS2ht");
            this.tbBMS2ht.Name = "tbBMS2ht";
            // 
            // tbBMS2lt
            // 
            resources.ApplyResources(this.tbBMS2lt, "tbBMS2lt");
            this.tbBMS2lt.Name = "tbBMS2lt";
            // 
            // tbBMS2hv
            // 
            resources.ApplyResources(this.tbBMS2hv, "tbBMS2hv");
            this.tbBMS2hv.Name = "tbBMS2hv";
            // 
            // tbBMS2lv
            // 
            resources.ApplyResources(this.tbBMS2lv, "tbBMS2lv");
            this.tbBMS2lv.Name = "tbBMS2lv";
            // 
            // gbBMS0Status
            // 
            this.gbBMS0Status.Controls.Add(this.tbBMS0at);
            this.gbBMS0Status.Controls.Add(this.tbBMS0hv);
            this.gbBMS0Status.Controls.Add(this.tbBMS0ht);
            this.gbBMS0Status.Controls.Add(this.tbBMS0lv);
            this.gbBMS0Status.Controls.Add(this.tbBMS0lt);
            resources.ApplyResources(this.gbBMS0Status, "gbBMS0Status");
            this.gbBMS0Status.Name = "gbBMS0Status";
            this.gbBMS0Status.TabStop = false;
            // 
            // tbBMS0at
            // 
            resources.ApplyResources(this.tbBMS0at, "tbBMS0at");
            this.tbBMS0at.Name = "tbBMS0at";
            // 
            // tbBMS0hv
            // 
            resources.ApplyResources(this.tbBMS0hv, "tbBMS0hv");
            this.tbBMS0hv.Name = "tbBMS0hv";
            // 
            // tbBMS0ht
            // 
            resources.ApplyResources(this.tbBMS0ht, "tbBMS0ht");
            this.tbBMS0ht.Name = "tbBMS0ht";
            // 
            // tbBMS0lv
            // 
            resources.ApplyResources(this.tbBMS0lv, "tbBMS0lv");
            this.tbBMS0lv.Name = "tbBMS0lv";
            // 
            // tbBMS0lt
            // 
            resources.ApplyResources(this.tbBMS0lt, "tbBMS0lt");
            this.tbBMS0lt.Name = "tbBMS0lt";
            // 
            // btnTestDS
            // 
            resources.ApplyResources(this.btnTestDS, "btnTestDS");
            this.btnTestDS.Name = "btnTestDS";
            this.btnTestDS.UseVisualStyleBackColor = true;
            this.btnTestDS.Click += new System.EventHandler(this.btnTestDS_click);
            // 
            // gbIcStatus
            // 
            this.gbIcStatus.Controls.Add(this.digitalPanel2);
            resources.ApplyResources(this.gbIcStatus, "gbIcStatus");
            this.gbIcStatus.Name = "gbIcStatus";
            this.gbIcStatus.TabStop = false;
            // 
            // digitalPanel2
            // 
            this.digitalPanel2.Appearance.Style = new ChartFX.WinForms.Gauge.DigitalCharacterStyle("FourteenSegments01");
            ((ChartFX.WinForms.Gauge.Border)(this.digitalPanel2.Border)).InsideColor = System.Drawing.Color.LightGray;
            this.digitalPanel2.Border.Style = new ChartFX.WinForms.Gauge.LinearBorderStyle("LinearBorder14");
            resources.ApplyResources(this.digitalPanel2, "digitalPanel2");
            this.digitalPanel2.Name = "digitalPanel2";
            this.digitalPanel2.Value = "00:00";
            // 
            // gbIcmStatus
            // 
            this.gbIcmStatus.Controls.Add(this.tbthrottledatasummary);
            this.gbIcmStatus.Controls.Add(this.cbDSsidestand);
            this.gbIcmStatus.Controls.Add(this.cbDSkillswitch);
            this.gbIcmStatus.Controls.Add(this.cbDSleftbrake);
            this.gbIcmStatus.Controls.Add(this.cbDSrightbrake);
            this.gbIcmStatus.Controls.Add(this.throttlegauge);
            resources.ApplyResources(this.gbIcmStatus, "gbIcmStatus");
            this.gbIcmStatus.Name = "gbIcmStatus";
            this.gbIcmStatus.TabStop = false;
            // 
            // tbthrottledatasummary
            // 
            resources.ApplyResources(this.tbthrottledatasummary, "tbthrottledatasummary");
            this.tbthrottledatasummary.Name = "tbthrottledatasummary";
            // 
            // cbDSsidestand
            // 
            resources.ApplyResources(this.cbDSsidestand, "cbDSsidestand");
            this.cbDSsidestand.Name = "cbDSsidestand";
            this.cbDSsidestand.UseVisualStyleBackColor = true;
            // 
            // cbDSkillswitch
            // 
            resources.ApplyResources(this.cbDSkillswitch, "cbDSkillswitch");
            this.cbDSkillswitch.Name = "cbDSkillswitch";
            this.cbDSkillswitch.UseVisualStyleBackColor = true;
            // 
            // cbDSleftbrake
            // 
            resources.ApplyResources(this.cbDSleftbrake, "cbDSleftbrake");
            this.cbDSleftbrake.Name = "cbDSleftbrake";
            this.cbDSleftbrake.UseVisualStyleBackColor = true;
            // 
            // cbDSrightbrake
            // 
            resources.ApplyResources(this.cbDSrightbrake, "cbDSrightbrake");
            this.cbDSrightbrake.Name = "cbDSrightbrake";
            this.cbDSrightbrake.UseVisualStyleBackColor = true;
            // 
            // throttlegauge
            // 
            resources.ApplyResources(this.throttlegauge, "throttlegauge");
            this.throttlegauge.Name = "throttlegauge";
            linearScale1.AutoScaleInterval = null;
            ((ChartFX.WinForms.Gauge.Primitives.BaseSectionBar)(linearScale1.Bar)).Color = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(225)))), ((int)(((byte)(243)))));
            ((ChartFX.WinForms.Gauge.Primitives.BaseViewable)(linearScale1.Bar)).Visible = false;
            ((ChartFX.WinForms.Gauge.Primitives.BaseColorable)(linearScale1)).Color = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(225)))), ((int)(((byte)(243)))));
            ((ChartFX.WinForms.Gauge.Primitives.BaseColorable)(marker1)).Color = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            ((ChartFX.WinForms.Gauge.Indicator)(marker1)).Value = 600;
            linearScale1.Indicators.AddRange(new ChartFX.WinForms.Gauge.Indicator[] {
                    marker1});
            ((ChartFX.WinForms.Gauge.Primitives.Range)(linearScale1)).Max = 900D;
            ((ChartFX.WinForms.Gauge.Primitives.Range)(linearScale1)).Min = 450D;
            ((ChartFX.WinForms.Gauge.Primitives.BaseSectionBar)(section1.Bar)).Color = System.Drawing.Color.FromArgb(((int)(((byte)(118)))), ((int)(((byte)(200)))), ((int)(((byte)(45)))));
            ((ChartFX.WinForms.Gauge.Primitives.BaseColorable)(section1)).Color = System.Drawing.Color.FromArgb(((int)(((byte)(118)))), ((int)(((byte)(200)))), ((int)(((byte)(45)))));
            ((ChartFX.WinForms.Gauge.Primitives.Range)(section1)).Max = 645D;
            ((ChartFX.WinForms.Gauge.Primitives.Range)(section1)).Min = 605D;
            ((ChartFX.WinForms.Gauge.Primitives.BaseSectionBar)(section2.Bar)).Color = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(177)))), ((int)(((byte)(194)))));
            ((ChartFX.WinForms.Gauge.Primitives.BaseColorable)(section2)).Color = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(177)))), ((int)(((byte)(194)))));
            ((ChartFX.WinForms.Gauge.Primitives.Range)(section2)).Max = 900D;
            ((ChartFX.WinForms.Gauge.Primitives.Range)(section2)).Min = 830D;
            ((ChartFX.WinForms.Gauge.Primitives.BaseSectionBar)(section3.Bar)).Color = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(179)))), ((int)(((byte)(70)))));
            ((ChartFX.WinForms.Gauge.Primitives.BaseColorable)(section3)).Color = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(179)))), ((int)(((byte)(70)))));
            ((ChartFX.WinForms.Gauge.Primitives.Range)(section3)).Max = 520D;
            ((ChartFX.WinForms.Gauge.Primitives.Range)(section3)).Min = 450D;
            linearScale1.Sections.AddRange(new ChartFX.WinForms.Gauge.Section[] {
                    section1,
                    section2,
                    section3});
            ((ChartFX.WinForms.Gauge.Primitives.BaseSection)(linearScale1)).Tickmarks.Major.Style = new ChartFX.WinForms.Gauge.TickmarkStyle("None");
            ((ChartFX.WinForms.Gauge.Primitives.BaseSection)(linearScale1)).Tickmarks.Medium.Style = new ChartFX.WinForms.Gauge.TickmarkStyle("None");
            ((ChartFX.WinForms.Gauge.Primitives.BaseSection)(linearScale1)).Tickmarks.Minor.Style = new ChartFX.WinForms.Gauge.TickmarkStyle("None");
            this.throttlegauge.Scales.AddRange(new ChartFX.WinForms.Gauge.LinearScale[] {
                    linearScale1});
            ((ChartFX.WinForms.Gauge.Primitives.Annotation)(title1)).Layout.Alignment = System.Drawing.ContentAlignment.BottomCenter;
            title1.Text = "    regen range        ICM Throttle value neutral        full range";
            ((ChartFX.WinForms.Gauge.Primitives.Annotation)(title1)).VerticalPosition = ChartFX.WinForms.Gauge.AnnotationVerticalPosition.Bottom;
            this.throttlegauge.Titles.AddRange(new ChartFX.WinForms.Gauge.Title[] {
                    title1});
            // 
            // gbMotorControlStatus
            // 
            this.gbMotorControlStatus.Controls.Add(this.cbEncoderFault);
            this.gbMotorControlStatus.Controls.Add(this.cbPhaseCurrentFault);
            this.gbMotorControlStatus.Controls.Add(this.cbCANbusFault);
            this.gbMotorControlStatus.Controls.Add(this.cbBusCurrentFault);
            this.gbMotorControlStatus.Controls.Add(this.cbMotorTempFault);
            this.gbMotorControlStatus.Controls.Add(this.cbThrottleFault);
            this.gbMotorControlStatus.Controls.Add(this.cbIGBTFault);
            this.gbMotorControlStatus.Controls.Add(this.cbLowBusVoltageFault);
            this.gbMotorControlStatus.Controls.Add(this.cbCapTempFault);
            this.gbMotorControlStatus.Controls.Add(this.cbHeatSinkTempFault);
            this.gbMotorControlStatus.Controls.Add(this.tbBusCurrent);
            this.gbMotorControlStatus.Controls.Add(this.lblBusCurrent);
            this.gbMotorControlStatus.Controls.Add(this.tbTotalBusVoltage);
            this.gbMotorControlStatus.Controls.Add(this.lblBusVoltage);
            this.gbMotorControlStatus.Controls.Add(this.tbCapacitorTemperature3);
            this.gbMotorControlStatus.Controls.Add(this.lblCaptemp3);
            this.gbMotorControlStatus.Controls.Add(this.tbCapacitorTemperature2);
            this.gbMotorControlStatus.Controls.Add(this.lblCapTemp2);
            this.gbMotorControlStatus.Controls.Add(this.tbCapacitorTemperature1);
            this.gbMotorControlStatus.Controls.Add(this.lblCaptemp1);
            this.gbMotorControlStatus.Controls.Add(this.tbMotorControllerTemperature);
            this.gbMotorControlStatus.Controls.Add(this.lblMotorControllerTemp);
            this.gbMotorControlStatus.Controls.Add(this.tbReady0Indicator);
            this.gbMotorControlStatus.Controls.Add(this.tbGo0Indicator);
            this.gbMotorControlStatus.Controls.Add(this.tbVPEIndicator);
            this.gbMotorControlStatus.Controls.Add(this.tbBLRegenIndicator);
            resources.ApplyResources(this.gbMotorControlStatus, "gbMotorControlStatus");
            this.gbMotorControlStatus.Name = "gbMotorControlStatus";
            this.gbMotorControlStatus.TabStop = false;
            // 
            // cbEncoderFault
            // 
            resources.ApplyResources(this.cbEncoderFault, "cbEncoderFault");
            this.cbEncoderFault.Name = "cbEncoderFault";
            this.cbEncoderFault.UseVisualStyleBackColor = true;
            // 
            // cbPhaseCurrentFault
            // 
            resources.ApplyResources(this.cbPhaseCurrentFault, "cbPhaseCurrentFault");
            this.cbPhaseCurrentFault.Name = "cbPhaseCurrentFault";
            this.cbPhaseCurrentFault.UseVisualStyleBackColor = true;
            // 
            // cbCANbusFault
            // 
            resources.ApplyResources(this.cbCANbusFault, "cbCANbusFault");
            this.cbCANbusFault.Name = "cbCANbusFault";
            this.cbCANbusFault.UseVisualStyleBackColor = true;
            // 
            // cbBusCurrentFault
            // 
            resources.ApplyResources(this.cbBusCurrentFault, "cbBusCurrentFault");
            this.cbBusCurrentFault.Name = "cbBusCurrentFault";
            this.cbBusCurrentFault.UseVisualStyleBackColor = true;
            // 
            // cbMotorTempFault
            // 
            resources.ApplyResources(this.cbMotorTempFault, "cbMotorTempFault");
            this.cbMotorTempFault.Name = "cbMotorTempFault";
            this.cbMotorTempFault.UseVisualStyleBackColor = true;
            // 
            // cbThrottleFault
            // 
            resources.ApplyResources(this.cbThrottleFault, "cbThrottleFault");
            this.cbThrottleFault.Name = "cbThrottleFault";
            this.cbThrottleFault.UseVisualStyleBackColor = true;
            // 
            // cbIGBTFault
            // 
            resources.ApplyResources(this.cbIGBTFault, "cbIGBTFault");
            this.cbIGBTFault.Name = "cbIGBTFault";
            this.cbIGBTFault.UseVisualStyleBackColor = true;
            // 
            // cbLowBusVoltageFault
            // 
            resources.ApplyResources(this.cbLowBusVoltageFault, "cbLowBusVoltageFault");
            this.cbLowBusVoltageFault.Name = "cbLowBusVoltageFault";
            this.cbLowBusVoltageFault.UseVisualStyleBackColor = true;
            // 
            // cbCapTempFault
            // 
            resources.ApplyResources(this.cbCapTempFault, "cbCapTempFault");
            this.cbCapTempFault.Name = "cbCapTempFault";
            this.cbCapTempFault.UseVisualStyleBackColor = true;
            // 
            // cbHeatSinkTempFault
            // 
            resources.ApplyResources(this.cbHeatSinkTempFault, "cbHeatSinkTempFault");
            this.cbHeatSinkTempFault.Name = "cbHeatSinkTempFault";
            this.cbHeatSinkTempFault.UseVisualStyleBackColor = true;
            // 
            // tbBusCurrent
            // 
            resources.ApplyResources(this.tbBusCurrent, "tbBusCurrent");
            this.tbBusCurrent.Name = "tbBusCurrent";
            this.tbBusCurrent.ReadOnly = true;
            // 
            // lblBusCurrent
            // 
            resources.ApplyResources(this.lblBusCurrent, "lblBusCurrent");
            this.lblBusCurrent.Name = "lblBusCurrent";
            // 
            // tbTotalBusVoltage
            // 
            resources.ApplyResources(this.tbTotalBusVoltage, "tbTotalBusVoltage");
            this.tbTotalBusVoltage.Name = "tbTotalBusVoltage";
            this.tbTotalBusVoltage.ReadOnly = true;
            // 
            // lblBusVoltage
            // 
            resources.ApplyResources(this.lblBusVoltage, "lblBusVoltage");
            this.lblBusVoltage.Name = "lblBusVoltage";
            // 
            // tbCapacitorTemperature3
            // 
            resources.ApplyResources(this.tbCapacitorTemperature3, "tbCapacitorTemperature3");
            this.tbCapacitorTemperature3.Name = "tbCapacitorTemperature3";
            this.tbCapacitorTemperature3.ReadOnly = true;
            // 
            // lblCaptemp3
            // 
            resources.ApplyResources(this.lblCaptemp3, "lblCaptemp3");
            this.lblCaptemp3.Name = "lblCaptemp3";
            // 
            // tbCapacitorTemperature2
            // 
            resources.ApplyResources(this.tbCapacitorTemperature2, "tbCapacitorTemperature2");
            this.tbCapacitorTemperature2.Name = "tbCapacitorTemperature2";
            this.tbCapacitorTemperature2.ReadOnly = true;
            // 
            // lblCapTemp2
            // 
            resources.ApplyResources(this.lblCapTemp2, "lblCapTemp2");
            this.lblCapTemp2.Name = "lblCapTemp2";
            this.lblCapTemp2.Tag = "";
            // 
            // tbCapacitorTemperature1
            // 
            resources.ApplyResources(this.tbCapacitorTemperature1, "tbCapacitorTemperature1");
            this.tbCapacitorTemperature1.Name = "tbCapacitorTemperature1";
            this.tbCapacitorTemperature1.ReadOnly = true;
            // 
            // lblCaptemp1
            // 
            resources.ApplyResources(this.lblCaptemp1, "lblCaptemp1");
            this.lblCaptemp1.Name = "lblCaptemp1";
            // 
            // tbMotorControllerTemperature
            // 
            resources.ApplyResources(this.tbMotorControllerTemperature, "tbMotorControllerTemperature");
            this.tbMotorControllerTemperature.Name = "tbMotorControllerTemperature";
            this.tbMotorControllerTemperature.ReadOnly = true;
            // 
            // lblMotorControllerTemp
            // 
            resources.ApplyResources(this.lblMotorControllerTemp, "lblMotorControllerTemp");
            this.lblMotorControllerTemp.Name = "lblMotorControllerTemp";
            // 
            // tbReady0Indicator
            // 
            resources.ApplyResources(this.tbReady0Indicator, "tbReady0Indicator");
            this.tbReady0Indicator.Name = "tbReady0Indicator";
            // 
            // tbGo0Indicator
            // 
            resources.ApplyResources(this.tbGo0Indicator, "tbGo0Indicator");
            this.tbGo0Indicator.Name = "tbGo0Indicator";
            // 
            // tbVPEIndicator
            // 
            resources.ApplyResources(this.tbVPEIndicator, "tbVPEIndicator");
            this.tbVPEIndicator.Name = "tbVPEIndicator";
            // 
            // tbBLRegenIndicator
            // 
            resources.ApplyResources(this.tbBLRegenIndicator, "tbBLRegenIndicator");
            this.tbBLRegenIndicator.Name = "tbBLRegenIndicator";
            // 
            // gbChargerStatus
            // 
            this.gbChargerStatus.Controls.Add(this.ChargerMode);
            this.gbChargerStatus.Controls.Add(this.ChargerCurrent);
            this.gbChargerStatus.Controls.Add(this.chargervoltage);
            this.gbChargerStatus.Controls.Add(this.tbChargerMode);
            this.gbChargerStatus.Controls.Add(this.tbDSChargercurrent);
            this.gbChargerStatus.Controls.Add(this.tbChargerVoltage);
            this.gbChargerStatus.Controls.Add(this.lblTotalVehicleDistance);
            resources.ApplyResources(this.gbChargerStatus, "gbChargerStatus");
            this.gbChargerStatus.Name = "gbChargerStatus";
            this.gbChargerStatus.TabStop = false;
            // 
            // ChargerMode
            // 
            resources.ApplyResources(this.ChargerMode, "ChargerMode");
            this.ChargerMode.Name = "ChargerMode";
            // 
            // ChargerCurrent
            // 
            resources.ApplyResources(this.ChargerCurrent, "ChargerCurrent");
            this.ChargerCurrent.Name = "ChargerCurrent";
            // 
            // chargervoltage
            // 
            resources.ApplyResources(this.chargervoltage, "chargervoltage");
            this.chargervoltage.Name = "chargervoltage";
            // 
            // tbChargerMode
            // 
            resources.ApplyResources(this.tbChargerMode, "tbChargerMode");
            this.tbChargerMode.Name = "tbChargerMode";
            this.tbChargerMode.ReadOnly = true;
            // 
            // tbDSChargercurrent
            // 
            resources.ApplyResources(this.tbDSChargercurrent, "tbDSChargercurrent");
            this.tbDSChargercurrent.Name = "tbDSChargercurrent";
            this.tbDSChargercurrent.ReadOnly = true;
            // 
            // tbChargerVoltage
            // 
            resources.ApplyResources(this.tbChargerVoltage, "tbChargerVoltage");
            this.tbChargerVoltage.Name = "tbChargerVoltage";
            this.tbChargerVoltage.ReadOnly = true;
            // 
            // lblTotalVehicleDistance
            // 
            resources.ApplyResources(this.lblTotalVehicleDistance, "lblTotalVehicleDistance");
            this.lblTotalVehicleDistance.Name = "lblTotalVehicleDistance";
            // 
            // tabService
            // 
            this.tabService.Controls.Add(this.tabCtrlLiServiceChild);
            resources.ApplyResources(this.tabService, "tabService");
            this.tabService.Name = "tabService";
            this.tabService.UseVisualStyleBackColor = true;
            // 
            // tabCtrlLiServiceChild
            // 
            this.tabCtrlLiServiceChild.Controls.Add(this.tabCellVoltages);
            this.tabCtrlLiServiceChild.Controls.Add(this.tabEncoder);
            resources.ApplyResources(this.tabCtrlLiServiceChild, "tabCtrlLiServiceChild");
            this.tabCtrlLiServiceChild.Name = "tabCtrlLiServiceChild";
            this.tabCtrlLiServiceChild.SelectedIndex = 0;
            // 
            // tabCellVoltages
            // 
            this.tabCellVoltages.Controls.Add(this.gbChargerLastTermination);
            this.tabCellVoltages.Controls.Add(this.gbChargerPower);
            this.tabCellVoltages.Controls.Add(this.gbChargerAH);
            this.tabCellVoltages.Controls.Add(this.grpBoxTotalVolts);
            this.tabCellVoltages.Controls.Add(this.grpBoxLiChargerModes);
            this.tabCellVoltages.Controls.Add(this.grpBLiCellCtrl);
            this.tabCellVoltages.Controls.Add(this.grpBLimitConfiguration);
            this.tabCellVoltages.Controls.Add(this.grpBoxCellTemps);
            this.tabCellVoltages.Controls.Add(this.grpBLiCellVoltages);
            resources.ApplyResources(this.tabCellVoltages, "tabCellVoltages");
            this.tabCellVoltages.Name = "tabCellVoltages";
            this.tabCellVoltages.UseVisualStyleBackColor = true;
            // 
            // gbChargerLastTermination
            // 
            this.gbChargerLastTermination.Controls.Add(this.tbChargerLastTermination);
            resources.ApplyResources(this.gbChargerLastTermination, "gbChargerLastTermination");
            this.gbChargerLastTermination.Name = "gbChargerLastTermination";
            this.gbChargerLastTermination.TabStop = false;
            // 
            // tbChargerLastTermination
            // 
            resources.ApplyResources(this.tbChargerLastTermination, "tbChargerLastTermination");
            this.tbChargerLastTermination.Name = "tbChargerLastTermination";
            // 
            // gbChargerPower
            // 
            this.gbChargerPower.Controls.Add(this.lblchargerPower);
            this.gbChargerPower.Controls.Add(this.tbChargerPowerSettings);
            this.gbChargerPower.Controls.Add(this.rbCharger1300w);
            this.gbChargerPower.Controls.Add(this.rbCharger1500w);
            this.gbChargerPower.Controls.Add(this.rbCharger1000w);
            this.gbChargerPower.Controls.Add(this.rbCharger800w);
            resources.ApplyResources(this.gbChargerPower, "gbChargerPower");
            this.gbChargerPower.Name = "gbChargerPower";
            this.gbChargerPower.TabStop = false;
            // 
            // tbChargerPowerSettings
            // 
            resources.ApplyResources(this.tbChargerPowerSettings, "tbChargerPowerSettings");
            this.tbChargerPowerSettings.Name = "tbChargerPowerSettings";
            // 
            // rbCharger1300w
            // 
            resources.ApplyResources(this.rbCharger1300w, "rbCharger1300w");
            this.rbCharger1300w.Name = "rbCharger1300w";
            this.rbCharger1300w.TabStop = true;
            this.rbCharger1300w.UseVisualStyleBackColor = true;
            this.rbCharger1300w.CheckedChanged += new System.EventHandler(this.rbCharger1300w_CheckedChanged);
            // 
            // rbCharger1500w
            // 
            resources.ApplyResources(this.rbCharger1500w, "rbCharger1500w");
            this.rbCharger1500w.Name = "rbCharger1500w";
            this.rbCharger1500w.TabStop = true;
            this.rbCharger1500w.UseVisualStyleBackColor = true;
            this.rbCharger1500w.CheckedChanged += new System.EventHandler(this.rbCharger1500w_CheckedChanged);
            // 
            // rbCharger1000w
            // 
            resources.ApplyResources(this.rbCharger1000w, "rbCharger1000w");
            this.rbCharger1000w.Name = "rbCharger1000w";
            this.rbCharger1000w.TabStop = true;
            this.rbCharger1000w.UseVisualStyleBackColor = true;
            this.rbCharger1000w.CheckedChanged += new System.EventHandler(this.rbCharger1000w_CheckedChanged);
            // 
            // rbCharger800w
            // 
            resources.ApplyResources(this.rbCharger800w, "rbCharger800w");
            this.rbCharger800w.Name = "rbCharger800w";
            this.rbCharger800w.TabStop = true;
            this.rbCharger800w.UseVisualStyleBackColor = true;
            this.rbCharger800w.CheckedChanged += new System.EventHandler(this.rbCharger800w_CheckedChanged);
            // 
            // gbChargerAH
            // 
            this.gbChargerAH.Controls.Add(this.lblchargerCapacity);
            this.gbChargerAH.Controls.Add(this.tbChargerAh);
            this.gbChargerAH.Controls.Add(this.rbchargerBattery30);
            this.gbChargerAH.Controls.Add(this.rbchargerBattery42);
            resources.ApplyResources(this.gbChargerAH, "gbChargerAH");
            this.gbChargerAH.Name = "gbChargerAH";
            this.gbChargerAH.TabStop = false;
            // 
            // tbChargerAh
            // 
            resources.ApplyResources(this.tbChargerAh, "tbChargerAh");
            this.tbChargerAh.Name = "tbChargerAh";
            // 
            // rbchargerBattery30
            // 
            resources.ApplyResources(this.rbchargerBattery30, "rbchargerBattery30");
            this.rbchargerBattery30.Name = "rbchargerBattery30";
            this.rbchargerBattery30.TabStop = true;
            this.rbchargerBattery30.UseVisualStyleBackColor = true;
            // 
            // rbchargerBattery42
            // 
            resources.ApplyResources(this.rbchargerBattery42, "rbchargerBattery42");
            this.rbchargerBattery42.Name = "rbchargerBattery42";
            this.rbchargerBattery42.TabStop = true;
            this.rbchargerBattery42.UseVisualStyleBackColor = true;
            this.rbchargerBattery42.CheckedChanged += new System.EventHandler(this.rbchargerBattery42_CheckedChanged);
            // 
            // grpBoxTotalVolts
            // 
            this.grpBoxTotalVolts.Controls.Add(this.lbMCMeasCurrent);
            this.grpBoxTotalVolts.Controls.Add(this.tbMCMeasuredCurrent);
            this.grpBoxTotalVolts.Controls.Add(this.tbMeasuredChargerVoltage);
            this.grpBoxTotalVolts.Controls.Add(this.lblSumAllCellVoltages);
            this.grpBoxTotalVolts.Controls.Add(this.tbSumOfAllCellVoltages);
            this.grpBoxTotalVolts.Controls.Add(this.tbChargeCurrent);
            this.grpBoxTotalVolts.Controls.Add(this.lblMCMeasuredTotalVoltage);
            this.grpBoxTotalVolts.Controls.Add(this.lblChargeCurrent);
            this.grpBoxTotalVolts.Controls.Add(this.tbMCMeasuredVoltage);
            this.grpBoxTotalVolts.Controls.Add(this.label16);
            resources.ApplyResources(this.grpBoxTotalVolts, "grpBoxTotalVolts");
            this.grpBoxTotalVolts.Name = "grpBoxTotalVolts";
            this.grpBoxTotalVolts.TabStop = false;
            // 
            // lbMCMeasCurrent
            // 
            resources.ApplyResources(this.lbMCMeasCurrent, "lbMCMeasCurrent");
            this.lbMCMeasCurrent.Name = "lbMCMeasCurrent";
            // 
            // tbMCMeasuredCurrent
            // 
            resources.ApplyResources(this.tbMCMeasuredCurrent, "tbMCMeasuredCurrent");
            this.tbMCMeasuredCurrent.Name = "tbMCMeasuredCurrent";
            this.tbMCMeasuredCurrent.ReadOnly = true;
            // 
            // tbMeasuredChargerVoltage
            // 
            resources.ApplyResources(this.tbMeasuredChargerVoltage, "tbMeasuredChargerVoltage");
            this.tbMeasuredChargerVoltage.Name = "tbMeasuredChargerVoltage";
            this.tbMeasuredChargerVoltage.ReadOnly = true;
            // 
            // lblSumAllCellVoltages
            // 
            resources.ApplyResources(this.lblSumAllCellVoltages, "lblSumAllCellVoltages");
            this.lblSumAllCellVoltages.Name = "lblSumAllCellVoltages";
            // 
            // tbSumOfAllCellVoltages
            // 
            resources.ApplyResources(this.tbSumOfAllCellVoltages, "tbSumOfAllCellVoltages");
            this.tbSumOfAllCellVoltages.Name = "tbSumOfAllCellVoltages";
            this.tbSumOfAllCellVoltages.ReadOnly = true;
            // 
            // tbChargeCurrent
            // 
            resources.ApplyResources(this.tbChargeCurrent, "tbChargeCurrent");
            this.tbChargeCurrent.Name = "tbChargeCurrent";
            this.tbChargeCurrent.ReadOnly = true;
            // 
            // lblMCMeasuredTotalVoltage
            // 
            resources.ApplyResources(this.lblMCMeasuredTotalVoltage, "lblMCMeasuredTotalVoltage");
            this.lblMCMeasuredTotalVoltage.Name = "lblMCMeasuredTotalVoltage";
            // 
            // lblChargeCurrent
            // 
            resources.ApplyResources(this.lblChargeCurrent, "lblChargeCurrent");
            this.lblChargeCurrent.Name = "lblChargeCurrent";
            // 
            // tbMCMeasuredVoltage
            // 
            resources.ApplyResources(this.tbMCMeasuredVoltage, "tbMCMeasuredVoltage");
            this.tbMCMeasuredVoltage.Name = "tbMCMeasuredVoltage";
            this.tbMCMeasuredVoltage.ReadOnly = true;
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // grpBoxLiChargerModes
            // 
            this.grpBoxLiChargerModes.Controls.Add(this.cbLiEndOfChargeMode);
            this.grpBoxLiChargerModes.Controls.Add(this.cbLiEqualizationChargeMode);
            this.grpBoxLiChargerModes.Controls.Add(this.cbLiConstantVoltageChargeMode);
            this.grpBoxLiChargerModes.Controls.Add(this.cbLiConstantCurrentChargeMode);
            resources.ApplyResources(this.grpBoxLiChargerModes, "grpBoxLiChargerModes");
            this.grpBoxLiChargerModes.Name = "grpBoxLiChargerModes";
            this.grpBoxLiChargerModes.TabStop = false;
            // 
            // cbLiEndOfChargeMode
            // 
            resources.ApplyResources(this.cbLiEndOfChargeMode, "cbLiEndOfChargeMode");
            this.cbLiEndOfChargeMode.Name = "cbLiEndOfChargeMode";
            this.cbLiEndOfChargeMode.UseVisualStyleBackColor = true;
            // 
            // cbLiEqualizationChargeMode
            // 
            resources.ApplyResources(this.cbLiEqualizationChargeMode, "cbLiEqualizationChargeMode");
            this.cbLiEqualizationChargeMode.Name = "cbLiEqualizationChargeMode";
            this.cbLiEqualizationChargeMode.UseVisualStyleBackColor = true;
            // 
            // cbLiConstantVoltageChargeMode
            // 
            resources.ApplyResources(this.cbLiConstantVoltageChargeMode, "cbLiConstantVoltageChargeMode");
            this.cbLiConstantVoltageChargeMode.Name = "cbLiConstantVoltageChargeMode";
            this.cbLiConstantVoltageChargeMode.UseVisualStyleBackColor = true;
            // 
            // cbLiConstantCurrentChargeMode
            // 
            resources.ApplyResources(this.cbLiConstantCurrentChargeMode, "cbLiConstantCurrentChargeMode");
            this.cbLiConstantCurrentChargeMode.Name = "cbLiConstantCurrentChargeMode";
            this.cbLiConstantCurrentChargeMode.UseVisualStyleBackColor = true;
            // 
            // grpBLiCellCtrl
            // 
            this.grpBLiCellCtrl.Controls.Add(this.tbBatCellDataSamplingInterval);
            this.grpBLiCellCtrl.Controls.Add(this.lblBatCellDataSamplingInterval);
            this.grpBLiCellCtrl.Controls.Add(this.btnLiSpecifyDataFile);
            this.grpBLiCellCtrl.Controls.Add(this.btnLiCellTempVoltageRecord);
            resources.ApplyResources(this.grpBLiCellCtrl, "grpBLiCellCtrl");
            this.grpBLiCellCtrl.Name = "grpBLiCellCtrl";
            this.grpBLiCellCtrl.TabStop = false;
            // 
            // tbBatCellDataSamplingInterval
            // 
            resources.ApplyResources(this.tbBatCellDataSamplingInterval, "tbBatCellDataSamplingInterval");
            this.tbBatCellDataSamplingInterval.Name = "tbBatCellDataSamplingInterval";
            this.tbBatCellDataSamplingInterval.TextChanged += new System.EventHandler(this.tbBatCellDataSamplingInterval_TextChanged);
            // 
            // lblBatCellDataSamplingInterval
            // 
            resources.ApplyResources(this.lblBatCellDataSamplingInterval, "lblBatCellDataSamplingInterval");
            this.lblBatCellDataSamplingInterval.Name = "lblBatCellDataSamplingInterval";
            // 
            // btnLiSpecifyDataFile
            // 
            resources.ApplyResources(this.btnLiSpecifyDataFile, "btnLiSpecifyDataFile");
            this.btnLiSpecifyDataFile.Name = "btnLiSpecifyDataFile";
            this.btnLiSpecifyDataFile.UseVisualStyleBackColor = true;
            this.btnLiSpecifyDataFile.Click += new System.EventHandler(this.btnLiSpecifyDataFile_Click);
            // 
            // btnLiCellTempVoltageRecord
            // 
            resources.ApplyResources(this.btnLiCellTempVoltageRecord, "btnLiCellTempVoltageRecord");
            this.btnLiCellTempVoltageRecord.Name = "btnLiCellTempVoltageRecord";
            this.btnLiCellTempVoltageRecord.UseVisualStyleBackColor = true;
            this.btnLiCellTempVoltageRecord.Click += new System.EventHandler(this.btnLiCellTempVoltageRecord_Click);
            // 
            // grpBLimitConfiguration
            // 
            this.grpBLimitConfiguration.Controls.Add(this.btnLiCellVoltageLimitUpdate);
            this.grpBLimitConfiguration.Controls.Add(this.tbLiMaximumCellVoltageLimit);
            this.grpBLimitConfiguration.Controls.Add(this.lblLiMinCellVoltageLimit);
            this.grpBLimitConfiguration.Controls.Add(this.btnBMSChargerStimulous);
            this.grpBLimitConfiguration.Controls.Add(this.lblLiMaximumCellVoltageLimit);
            this.grpBLimitConfiguration.Controls.Add(this.tbLiMinimumCellVoltageLimit);
            resources.ApplyResources(this.grpBLimitConfiguration, "grpBLimitConfiguration");
            this.grpBLimitConfiguration.Name = "grpBLimitConfiguration";
            this.grpBLimitConfiguration.TabStop = false;
            // 
            // btnLiCellVoltageLimitUpdate
            // 
            resources.ApplyResources(this.btnLiCellVoltageLimitUpdate, "btnLiCellVoltageLimitUpdate");
            this.btnLiCellVoltageLimitUpdate.Name = "btnLiCellVoltageLimitUpdate";
            this.btnLiCellVoltageLimitUpdate.UseVisualStyleBackColor = true;
            this.btnLiCellVoltageLimitUpdate.Click += new System.EventHandler(this.btnLiCellVoltageLimitUpdate_Click);
            // 
            // tbLiMaximumCellVoltageLimit
            // 
            resources.ApplyResources(this.tbLiMaximumCellVoltageLimit, "tbLiMaximumCellVoltageLimit");
            this.tbLiMaximumCellVoltageLimit.Name = "tbLiMaximumCellVoltageLimit";
            this.tbLiMaximumCellVoltageLimit.TextChanged += new System.EventHandler(this.tbLiMaximumCellVoltageLimit_TextChanged);
            // 
            // lblLiMinCellVoltageLimit
            // 
            resources.ApplyResources(this.lblLiMinCellVoltageLimit, "lblLiMinCellVoltageLimit");
            this.lblLiMinCellVoltageLimit.Name = "lblLiMinCellVoltageLimit";
            // 
            // btnBMSChargerStimulous
            // 
            resources.ApplyResources(this.btnBMSChargerStimulous, "btnBMSChargerStimulous");
            this.btnBMSChargerStimulous.Name = "btnBMSChargerStimulous";
            this.btnBMSChargerStimulous.UseVisualStyleBackColor = true;
            this.btnBMSChargerStimulous.Click += new System.EventHandler(this.btnBMSChargerStimulous_Click);
            // 
            // lblLiMaximumCellVoltageLimit
            // 
            resources.ApplyResources(this.lblLiMaximumCellVoltageLimit, "lblLiMaximumCellVoltageLimit");
            this.lblLiMaximumCellVoltageLimit.Name = "lblLiMaximumCellVoltageLimit";
            // 
            // tbLiMinimumCellVoltageLimit
            // 
            resources.ApplyResources(this.tbLiMinimumCellVoltageLimit, "tbLiMinimumCellVoltageLimit");
            this.tbLiMinimumCellVoltageLimit.Name = "tbLiMinimumCellVoltageLimit";
            this.tbLiMinimumCellVoltageLimit.TextChanged += new System.EventHandler(this.tbLiMinimumCellVoltageLimit_TextChanged);
            // 
            // grpBoxCellTemps
            // 
            this.grpBoxCellTemps.Controls.Add(this.tbbmsPTC3);
            this.grpBoxCellTemps.Controls.Add(this.tbbmsPTC2);
            this.grpBoxCellTemps.Controls.Add(this.tbbmsPTC1);
            this.grpBoxCellTemps.Controls.Add(this.lblPTCswitches);
            this.grpBoxCellTemps.Controls.Add(this.vScrollBar1);
            this.grpBoxCellTemps.Controls.Add(this.tbbmsPTC0);
            this.grpBoxCellTemps.Controls.Add(this.tbLiBD3AmbTemp);
            this.grpBoxCellTemps.Controls.Add(this.tbLiBD3LoTemp);
            this.grpBoxCellTemps.Controls.Add(this.tbLiBD3HiTemp);
            this.grpBoxCellTemps.Controls.Add(this.tbLiBD2AmbTemp);
            this.grpBoxCellTemps.Controls.Add(this.tbLiBD2LoTemp);
            this.grpBoxCellTemps.Controls.Add(this.tbLiBD2HiTemp);
            this.grpBoxCellTemps.Controls.Add(this.tbLiBD1AmbTemp);
            this.grpBoxCellTemps.Controls.Add(this.tbLiBD1LoTemp);
            this.grpBoxCellTemps.Controls.Add(this.tbLiBD1HiTemp);
            this.grpBoxCellTemps.Controls.Add(this.tbLiBD0AmbTemp);
            this.grpBoxCellTemps.Controls.Add(this.tbLiBD0LoTemp);
            this.grpBoxCellTemps.Controls.Add(this.tbLiBD0HiTemp);
            this.grpBoxCellTemps.Controls.Add(this.lblLiAmbientTemp);
            this.grpBoxCellTemps.Controls.Add(this.lblLiLoTemp);
            this.grpBoxCellTemps.Controls.Add(this.lblLiHiTemp);
            this.grpBoxCellTemps.Controls.Add(this.lblLiBoard3TempHeader);
            this.grpBoxCellTemps.Controls.Add(this.lblLiBoard2TempHeader);
            this.grpBoxCellTemps.Controls.Add(this.lblLiBoard1TempHeader);
            this.grpBoxCellTemps.Controls.Add(this.lblLiBoard0TempHeader);
            resources.ApplyResources(this.grpBoxCellTemps, "grpBoxCellTemps");
            this.grpBoxCellTemps.Name = "grpBoxCellTemps";
            this.grpBoxCellTemps.TabStop = false;
            // 
            // tbbmsPTC3
            // 
            resources.ApplyResources(this.tbbmsPTC3, "tbbmsPTC3");
            this.tbbmsPTC3.Name = "tbbmsPTC3";
            // 
            // tbbmsPTC2
            // 
            resources.ApplyResources(this.tbbmsPTC2, "tbbmsPTC2");
            this.tbbmsPTC2.Name = "tbbmsPTC2";
            // 
            // tbbmsPTC1
            // 
            resources.ApplyResources(this.tbbmsPTC1, "tbbmsPTC1");
            this.tbbmsPTC1.Name = "tbbmsPTC1";
            // 
            // lblPTCswitches
            // 
            resources.ApplyResources(this.lblPTCswitches, "lblPTCswitches");
            this.lblPTCswitches.Name = "lblPTCswitches";
            // 
            // vScrollBar1
            // 
            resources.ApplyResources(this.vScrollBar1, "vScrollBar1");
            this.vScrollBar1.Name = "vScrollBar1";
            // 
            // tbbmsPTC0
            // 
            resources.ApplyResources(this.tbbmsPTC0, "tbbmsPTC0");
            this.tbbmsPTC0.Name = "tbbmsPTC0";
            // 
            // tbLiBD3AmbTemp
            // 
            resources.ApplyResources(this.tbLiBD3AmbTemp, "tbLiBD3AmbTemp");
            this.tbLiBD3AmbTemp.Name = "tbLiBD3AmbTemp";
            this.tbLiBD3AmbTemp.ReadOnly = true;
            // 
            // tbLiBD3LoTemp
            // 
            resources.ApplyResources(this.tbLiBD3LoTemp, "tbLiBD3LoTemp");
            this.tbLiBD3LoTemp.Name = "tbLiBD3LoTemp";
            this.tbLiBD3LoTemp.ReadOnly = true;
            // 
            // tbLiBD3HiTemp
            // 
            resources.ApplyResources(this.tbLiBD3HiTemp, "tbLiBD3HiTemp");
            this.tbLiBD3HiTemp.Name = "tbLiBD3HiTemp";
            this.tbLiBD3HiTemp.ReadOnly = true;
            // 
            // tbLiBD2AmbTemp
            // 
            resources.ApplyResources(this.tbLiBD2AmbTemp, "tbLiBD2AmbTemp");
            this.tbLiBD2AmbTemp.Name = "tbLiBD2AmbTemp";
            this.tbLiBD2AmbTemp.ReadOnly = true;
            // 
            // tbLiBD2LoTemp
            // 
            resources.ApplyResources(this.tbLiBD2LoTemp, "tbLiBD2LoTemp");
            this.tbLiBD2LoTemp.Name = "tbLiBD2LoTemp";
            this.tbLiBD2LoTemp.ReadOnly = true;
            // 
            // tbLiBD2HiTemp
            // 
            resources.ApplyResources(this.tbLiBD2HiTemp, "tbLiBD2HiTemp");
            this.tbLiBD2HiTemp.Name = "tbLiBD2HiTemp";
            this.tbLiBD2HiTemp.ReadOnly = true;
            // 
            // tbLiBD1AmbTemp
            // 
            resources.ApplyResources(this.tbLiBD1AmbTemp, "tbLiBD1AmbTemp");
            this.tbLiBD1AmbTemp.Name = "tbLiBD1AmbTemp";
            this.tbLiBD1AmbTemp.ReadOnly = true;
            // 
            // tbLiBD1LoTemp
            // 
            resources.ApplyResources(this.tbLiBD1LoTemp, "tbLiBD1LoTemp");
            this.tbLiBD1LoTemp.Name = "tbLiBD1LoTemp";
            this.tbLiBD1LoTemp.ReadOnly = true;
            // 
            // tbLiBD1HiTemp
            // 
            resources.ApplyResources(this.tbLiBD1HiTemp, "tbLiBD1HiTemp");
            this.tbLiBD1HiTemp.Name = "tbLiBD1HiTemp";
            this.tbLiBD1HiTemp.ReadOnly = true;
            // 
            // tbLiBD0AmbTemp
            // 
            resources.ApplyResources(this.tbLiBD0AmbTemp, "tbLiBD0AmbTemp");
            this.tbLiBD0AmbTemp.Name = "tbLiBD0AmbTemp";
            this.tbLiBD0AmbTemp.ReadOnly = true;
            // 
            // tbLiBD0LoTemp
            // 
            resources.ApplyResources(this.tbLiBD0LoTemp, "tbLiBD0LoTemp");
            this.tbLiBD0LoTemp.Name = "tbLiBD0LoTemp";
            this.tbLiBD0LoTemp.ReadOnly = true;
            // 
            // tbLiBD0HiTemp
            // 
            resources.ApplyResources(this.tbLiBD0HiTemp, "tbLiBD0HiTemp");
            this.tbLiBD0HiTemp.Name = "tbLiBD0HiTemp";
            this.tbLiBD0HiTemp.ReadOnly = true;
            // 
            // lblLiAmbientTemp
            // 
            resources.ApplyResources(this.lblLiAmbientTemp, "lblLiAmbientTemp");
            this.lblLiAmbientTemp.Name = "lblLiAmbientTemp";
            // 
            // lblLiLoTemp
            // 
            resources.ApplyResources(this.lblLiLoTemp, "lblLiLoTemp");
            this.lblLiLoTemp.Name = "lblLiLoTemp";
            // 
            // lblLiHiTemp
            // 
            resources.ApplyResources(this.lblLiHiTemp, "lblLiHiTemp");
            this.lblLiHiTemp.Name = "lblLiHiTemp";
            // 
            // lblLiBoard3TempHeader
            // 
            resources.ApplyResources(this.lblLiBoard3TempHeader, "lblLiBoard3TempHeader");
            this.lblLiBoard3TempHeader.Name = "lblLiBoard3TempHeader";
            // 
            // lblLiBoard2TempHeader
            // 
            resources.ApplyResources(this.lblLiBoard2TempHeader, "lblLiBoard2TempHeader");
            this.lblLiBoard2TempHeader.Name = "lblLiBoard2TempHeader";
            // 
            // lblLiBoard1TempHeader
            // 
            resources.ApplyResources(this.lblLiBoard1TempHeader, "lblLiBoard1TempHeader");
            this.lblLiBoard1TempHeader.Name = "lblLiBoard1TempHeader";
            // 
            // lblLiBoard0TempHeader
            // 
            resources.ApplyResources(this.lblLiBoard0TempHeader, "lblLiBoard0TempHeader");
            this.lblLiBoard0TempHeader.Name = "lblLiBoard0TempHeader";
            // 
            // grpBLiCellVoltages
            // 
            this.grpBLiCellVoltages.Controls.Add(this.tbLiBD3LoVolts);
            this.grpBLiCellVoltages.Controls.Add(this.lblBoard3);
            this.grpBLiCellVoltages.Controls.Add(this.lblBoard2);
            this.grpBLiCellVoltages.Controls.Add(this.lblLiBD0HiVolts);
            this.grpBLiCellVoltages.Controls.Add(this.lblBoard1);
            this.grpBLiCellVoltages.Controls.Add(this.tbLiBD1HiVolts);
            this.grpBLiCellVoltages.Controls.Add(this.lblLiBoard3LoVCellNum);
            this.grpBLiCellVoltages.Controls.Add(this.lblBoard0);
            this.grpBLiCellVoltages.Controls.Add(this.lblLiBoard0HiVCellNum);
            this.grpBLiCellVoltages.Controls.Add(this.tbLiCell40);
            this.grpBLiCellVoltages.Controls.Add(this.tbLiBD0HiVolts);
            this.grpBLiCellVoltages.Controls.Add(this.lblLiCell40);
            this.grpBLiCellVoltages.Controls.Add(this.lblLiBoard0LoVCellNum);
            this.grpBLiCellVoltages.Controls.Add(this.tbLiCell39);
            this.grpBLiCellVoltages.Controls.Add(this.lblLiBoard3HiVCellNum);
            this.grpBLiCellVoltages.Controls.Add(this.lblLiCell39);
            this.grpBLiCellVoltages.Controls.Add(this.tbLiBD2LoVolts);
            this.grpBLiCellVoltages.Controls.Add(this.tbLiCell38);
            this.grpBLiCellVoltages.Controls.Add(this.lblLiBoard1HiVCellNum);
            this.grpBLiCellVoltages.Controls.Add(this.lblLiCell38);
            this.grpBLiCellVoltages.Controls.Add(this.tbLiBD2HiVolts);
            this.grpBLiCellVoltages.Controls.Add(this.tbLiCell37);
            this.grpBLiCellVoltages.Controls.Add(this.tbLiBD1LoVolts);
            this.grpBLiCellVoltages.Controls.Add(this.lblLiCell37);
            this.grpBLiCellVoltages.Controls.Add(this.tbLiBD3HiVolts);
            this.grpBLiCellVoltages.Controls.Add(this.tbLiCell36);
            this.grpBLiCellVoltages.Controls.Add(this.lblLiBoard1LoVCellNum);
            this.grpBLiCellVoltages.Controls.Add(this.lblLiCell36);
            this.grpBLiCellVoltages.Controls.Add(this.lblLiBoard2LoVCellNum);
            this.grpBLiCellVoltages.Controls.Add(this.tbLiCell35);
            this.grpBLiCellVoltages.Controls.Add(this.tbLiBD0LoVolts);
            this.grpBLiCellVoltages.Controls.Add(this.lblLiCell35);
            this.grpBLiCellVoltages.Controls.Add(this.lblLiBD0LoVolts);
            this.grpBLiCellVoltages.Controls.Add(this.tbLiCell34);
            this.grpBLiCellVoltages.Controls.Add(this.lblLiBoard2HiVCellNum);
            this.grpBLiCellVoltages.Controls.Add(this.lblLiCell34);
            this.grpBLiCellVoltages.Controls.Add(this.tbLiCell33);
            this.grpBLiCellVoltages.Controls.Add(this.lblLiCell33);
            this.grpBLiCellVoltages.Controls.Add(this.tbLiCell32);
            this.grpBLiCellVoltages.Controls.Add(this.lblLiCell32);
            this.grpBLiCellVoltages.Controls.Add(this.tbLiCell31);
            this.grpBLiCellVoltages.Controls.Add(this.lblLiCell31);
            this.grpBLiCellVoltages.Controls.Add(this.tbLiCell30);
            this.grpBLiCellVoltages.Controls.Add(this.lblLiCell30);
            this.grpBLiCellVoltages.Controls.Add(this.tbLiCell29);
            this.grpBLiCellVoltages.Controls.Add(this.lblLiCell29);
            this.grpBLiCellVoltages.Controls.Add(this.tbLiCell28);
            this.grpBLiCellVoltages.Controls.Add(this.lblLiCell28);
            this.grpBLiCellVoltages.Controls.Add(this.tbLiCell27);
            this.grpBLiCellVoltages.Controls.Add(this.lblLiCell27);
            this.grpBLiCellVoltages.Controls.Add(this.tbLiCell26);
            this.grpBLiCellVoltages.Controls.Add(this.lblLiCell26);
            this.grpBLiCellVoltages.Controls.Add(this.tbLiCell25);
            this.grpBLiCellVoltages.Controls.Add(this.lblLiCell25);
            this.grpBLiCellVoltages.Controls.Add(this.tbLiCell24);
            this.grpBLiCellVoltages.Controls.Add(this.lblLiCell24);
            this.grpBLiCellVoltages.Controls.Add(this.tbLiCell23);
            this.grpBLiCellVoltages.Controls.Add(this.lblLiCell23);
            this.grpBLiCellVoltages.Controls.Add(this.tbLiCell22);
            this.grpBLiCellVoltages.Controls.Add(this.lblLiCell22);
            this.grpBLiCellVoltages.Controls.Add(this.tbLiCell21);
            this.grpBLiCellVoltages.Controls.Add(this.lblLiCell21);
            this.grpBLiCellVoltages.Controls.Add(this.tbLiCell20);
            this.grpBLiCellVoltages.Controls.Add(this.lblLiCell20);
            this.grpBLiCellVoltages.Controls.Add(this.tbLiCell19);
            this.grpBLiCellVoltages.Controls.Add(this.lblLiCell19);
            this.grpBLiCellVoltages.Controls.Add(this.tbLiCell18);
            this.grpBLiCellVoltages.Controls.Add(this.lblLiCell18);
            this.grpBLiCellVoltages.Controls.Add(this.tbLiCell17);
            this.grpBLiCellVoltages.Controls.Add(this.lblLiCell17);
            this.grpBLiCellVoltages.Controls.Add(this.tbLiCell16);
            this.grpBLiCellVoltages.Controls.Add(this.lblLiCell16);
            this.grpBLiCellVoltages.Controls.Add(this.tbLiCell15);
            this.grpBLiCellVoltages.Controls.Add(this.lblLiCell15);
            this.grpBLiCellVoltages.Controls.Add(this.tbLiCell14);
            this.grpBLiCellVoltages.Controls.Add(this.lblLiCell14);
            this.grpBLiCellVoltages.Controls.Add(this.tbLiCell13);
            this.grpBLiCellVoltages.Controls.Add(this.lblLiCell13);
            this.grpBLiCellVoltages.Controls.Add(this.tbLiCell12);
            this.grpBLiCellVoltages.Controls.Add(this.lblLiCell12);
            this.grpBLiCellVoltages.Controls.Add(this.tbLiCell11);
            this.grpBLiCellVoltages.Controls.Add(this.lblLiCell11);
            this.grpBLiCellVoltages.Controls.Add(this.tbLiCell10);
            this.grpBLiCellVoltages.Controls.Add(this.lblLiCell10);
            this.grpBLiCellVoltages.Controls.Add(this.tbLiCell9);
            this.grpBLiCellVoltages.Controls.Add(this.lblLiCell9);
            this.grpBLiCellVoltages.Controls.Add(this.tbLiCell8);
            this.grpBLiCellVoltages.Controls.Add(this.lblLiCell8);
            this.grpBLiCellVoltages.Controls.Add(this.tbLiCell7);
            this.grpBLiCellVoltages.Controls.Add(this.lblLiCell7);
            this.grpBLiCellVoltages.Controls.Add(this.tbLiCell6);
            this.grpBLiCellVoltages.Controls.Add(this.lblLiCell6);
            this.grpBLiCellVoltages.Controls.Add(this.tbLiCell5);
            this.grpBLiCellVoltages.Controls.Add(this.lblLiCell5);
            this.grpBLiCellVoltages.Controls.Add(this.tbLiCell4);
            this.grpBLiCellVoltages.Controls.Add(this.lblLiCell4);
            this.grpBLiCellVoltages.Controls.Add(this.tbLiCell3);
            this.grpBLiCellVoltages.Controls.Add(this.lblLiCell3);
            this.grpBLiCellVoltages.Controls.Add(this.tbLiCell2);
            this.grpBLiCellVoltages.Controls.Add(this.lblLiCell2);
            this.grpBLiCellVoltages.Controls.Add(this.tbLiCell1);
            this.grpBLiCellVoltages.Controls.Add(this.lblLiCell1);
            resources.ApplyResources(this.grpBLiCellVoltages, "grpBLiCellVoltages");
            this.grpBLiCellVoltages.Name = "grpBLiCellVoltages";
            this.grpBLiCellVoltages.TabStop = false;
            // 
            // tbLiBD3LoVolts
            // 
            resources.ApplyResources(this.tbLiBD3LoVolts, "tbLiBD3LoVolts");
            this.tbLiBD3LoVolts.Name = "tbLiBD3LoVolts";
            this.tbLiBD3LoVolts.ReadOnly = true;
            // 
            // lblBoard3
            // 
            resources.ApplyResources(this.lblBoard3, "lblBoard3");
            this.lblBoard3.Name = "lblBoard3";
            // 
            // lblBoard2
            // 
            resources.ApplyResources(this.lblBoard2, "lblBoard2");
            this.lblBoard2.Name = "lblBoard2";
            // 
            // lblLiBD0HiVolts
            // 
            resources.ApplyResources(this.lblLiBD0HiVolts, "lblLiBD0HiVolts");
            this.lblLiBD0HiVolts.Name = "lblLiBD0HiVolts";
            // 
            // lblBoard1
            // 
            resources.ApplyResources(this.lblBoard1, "lblBoard1");
            this.lblBoard1.Name = "lblBoard1";
            // 
            // tbLiBD1HiVolts
            // 
            resources.ApplyResources(this.tbLiBD1HiVolts, "tbLiBD1HiVolts");
            this.tbLiBD1HiVolts.Name = "tbLiBD1HiVolts";
            this.tbLiBD1HiVolts.ReadOnly = true;
            // 
            // lblLiBoard3LoVCellNum
            // 
            resources.ApplyResources(this.lblLiBoard3LoVCellNum, "lblLiBoard3LoVCellNum");
            this.lblLiBoard3LoVCellNum.Name = "lblLiBoard3LoVCellNum";
            // 
            // lblBoard0
            // 
            resources.ApplyResources(this.lblBoard0, "lblBoard0");
            this.lblBoard0.Name = "lblBoard0";
            // 
            // lblLiBoard0HiVCellNum
            // 
            resources.ApplyResources(this.lblLiBoard0HiVCellNum, "lblLiBoard0HiVCellNum");
            this.lblLiBoard0HiVCellNum.Name = "lblLiBoard0HiVCellNum";
            // 
            // tbLiCell40
            // 
            resources.ApplyResources(this.tbLiCell40, "tbLiCell40");
            this.tbLiCell40.Name = "tbLiCell40";
            this.tbLiCell40.ReadOnly = true;
            // 
            // tbLiBD0HiVolts
            // 
            resources.ApplyResources(this.tbLiBD0HiVolts, "tbLiBD0HiVolts");
            this.tbLiBD0HiVolts.Name = "tbLiBD0HiVolts";
            this.tbLiBD0HiVolts.ReadOnly = true;
            // 
            // lblLiCell40
            // 
            resources.ApplyResources(this.lblLiCell40, "lblLiCell40");
            this.lblLiCell40.Name = "lblLiCell40";
            // 
            // lblLiBoard0LoVCellNum
            // 
            resources.ApplyResources(this.lblLiBoard0LoVCellNum, "lblLiBoard0LoVCellNum");
            this.lblLiBoard0LoVCellNum.Name = "lblLiBoard0LoVCellNum";
            // 
            // tbLiCell39
            // 
            resources.ApplyResources(this.tbLiCell39, "tbLiCell39");
            this.tbLiCell39.Name = "tbLiCell39";
            this.tbLiCell39.ReadOnly = true;
            // 
            // lblLiBoard3HiVCellNum
            // 
            resources.ApplyResources(this.lblLiBoard3HiVCellNum, "lblLiBoard3HiVCellNum");
            this.lblLiBoard3HiVCellNum.Name = "lblLiBoard3HiVCellNum";
            // 
            // lblLiCell39
            // 
            resources.ApplyResources(this.lblLiCell39, "lblLiCell39");
            this.lblLiCell39.Name = "lblLiCell39";
            // 
            // tbLiBD2LoVolts
            // 
            resources.ApplyResources(this.tbLiBD2LoVolts, "tbLiBD2LoVolts");
            this.tbLiBD2LoVolts.Name = "tbLiBD2LoVolts";
            this.tbLiBD2LoVolts.ReadOnly = true;
            // 
            // tbLiCell38
            // 
            resources.ApplyResources(this.tbLiCell38, "tbLiCell38");
            this.tbLiCell38.Name = "tbLiCell38";
            this.tbLiCell38.ReadOnly = true;
            // 
            // lblLiBoard1HiVCellNum
            // 
            resources.ApplyResources(this.lblLiBoard1HiVCellNum, "lblLiBoard1HiVCellNum");
            this.lblLiBoard1HiVCellNum.Name = "lblLiBoard1HiVCellNum";
            // 
            // lblLiCell38
            // 
            resources.ApplyResources(this.lblLiCell38, "lblLiCell38");
            this.lblLiCell38.Name = "lblLiCell38";
            // 
            // tbLiBD2HiVolts
            // 
            resources.ApplyResources(this.tbLiBD2HiVolts, "tbLiBD2HiVolts");
            this.tbLiBD2HiVolts.Name = "tbLiBD2HiVolts";
            this.tbLiBD2HiVolts.ReadOnly = true;
            // 
            // tbLiCell37
            // 
            resources.ApplyResources(this.tbLiCell37, "tbLiCell37");
            this.tbLiCell37.Name = "tbLiCell37";
            this.tbLiCell37.ReadOnly = true;
            // 
            // tbLiBD1LoVolts
            // 
            resources.ApplyResources(this.tbLiBD1LoVolts, "tbLiBD1LoVolts");
            this.tbLiBD1LoVolts.Name = "tbLiBD1LoVolts";
            this.tbLiBD1LoVolts.ReadOnly = true;
            // 
            // lblLiCell37
            // 
            resources.ApplyResources(this.lblLiCell37, "lblLiCell37");
            this.lblLiCell37.Name = "lblLiCell37";
            // 
            // tbLiBD3HiVolts
            // 
            resources.ApplyResources(this.tbLiBD3HiVolts, "tbLiBD3HiVolts");
            this.tbLiBD3HiVolts.Name = "tbLiBD3HiVolts";
            this.tbLiBD3HiVolts.ReadOnly = true;
            // 
            // tbLiCell36
            // 
            resources.ApplyResources(this.tbLiCell36, "tbLiCell36");
            this.tbLiCell36.Name = "tbLiCell36";
            this.tbLiCell36.ReadOnly = true;
            // 
            // lblLiBoard1LoVCellNum
            // 
            resources.ApplyResources(this.lblLiBoard1LoVCellNum, "lblLiBoard1LoVCellNum");
            this.lblLiBoard1LoVCellNum.Name = "lblLiBoard1LoVCellNum";
            // 
            // lblLiCell36
            // 
            resources.ApplyResources(this.lblLiCell36, "lblLiCell36");
            this.lblLiCell36.Name = "lblLiCell36";
            // 
            // lblLiBoard2LoVCellNum
            // 
            resources.ApplyResources(this.lblLiBoard2LoVCellNum, "lblLiBoard2LoVCellNum");
            this.lblLiBoard2LoVCellNum.Name = "lblLiBoard2LoVCellNum";
            // 
            // tbLiCell35
            // 
            resources.ApplyResources(this.tbLiCell35, "tbLiCell35");
            this.tbLiCell35.Name = "tbLiCell35";
            this.tbLiCell35.ReadOnly = true;
            // 
            // tbLiBD0LoVolts
            // 
            resources.ApplyResources(this.tbLiBD0LoVolts, "tbLiBD0LoVolts");
            this.tbLiBD0LoVolts.Name = "tbLiBD0LoVolts";
            this.tbLiBD0LoVolts.ReadOnly = true;
            // 
            // lblLiCell35
            // 
            resources.ApplyResources(this.lblLiCell35, "lblLiCell35");
            this.lblLiCell35.Name = "lblLiCell35";
            // 
            // lblLiBD0LoVolts
            // 
            resources.ApplyResources(this.lblLiBD0LoVolts, "lblLiBD0LoVolts");
            this.lblLiBD0LoVolts.Name = "lblLiBD0LoVolts";
            // 
            // tbLiCell34
            // 
            resources.ApplyResources(this.tbLiCell34, "tbLiCell34");
            this.tbLiCell34.Name = "tbLiCell34";
            this.tbLiCell34.ReadOnly = true;
            // 
            // lblLiBoard2HiVCellNum
            // 
            resources.ApplyResources(this.lblLiBoard2HiVCellNum, "lblLiBoard2HiVCellNum");
            this.lblLiBoard2HiVCellNum.Name = "lblLiBoard2HiVCellNum";
            // 
            // lblLiCell34
            // 
            resources.ApplyResources(this.lblLiCell34, "lblLiCell34");
            this.lblLiCell34.Name = "lblLiCell34";
            // 
            // tbLiCell33
            // 
            resources.ApplyResources(this.tbLiCell33, "tbLiCell33");
            this.tbLiCell33.Name = "tbLiCell33";
            this.tbLiCell33.ReadOnly = true;
            // 
            // lblLiCell33
            // 
            resources.ApplyResources(this.lblLiCell33, "lblLiCell33");
            this.lblLiCell33.Name = "lblLiCell33";
            // 
            // tbLiCell32
            // 
            resources.ApplyResources(this.tbLiCell32, "tbLiCell32");
            this.tbLiCell32.Name = "tbLiCell32";
            this.tbLiCell32.ReadOnly = true;
            // 
            // lblLiCell32
            // 
            resources.ApplyResources(this.lblLiCell32, "lblLiCell32");
            this.lblLiCell32.Name = "lblLiCell32";
            // 
            // tbLiCell31
            // 
            resources.ApplyResources(this.tbLiCell31, "tbLiCell31");
            this.tbLiCell31.Name = "tbLiCell31";
            this.tbLiCell31.ReadOnly = true;
            // 
            // lblLiCell31
            // 
            resources.ApplyResources(this.lblLiCell31, "lblLiCell31");
            this.lblLiCell31.Name = "lblLiCell31";
            // 
            // tbLiCell30
            // 
            resources.ApplyResources(this.tbLiCell30, "tbLiCell30");
            this.tbLiCell30.Name = "tbLiCell30";
            this.tbLiCell30.ReadOnly = true;
            // 
            // lblLiCell30
            // 
            resources.ApplyResources(this.lblLiCell30, "lblLiCell30");
            this.lblLiCell30.Name = "lblLiCell30";
            // 
            // tbLiCell29
            // 
            resources.ApplyResources(this.tbLiCell29, "tbLiCell29");
            this.tbLiCell29.Name = "tbLiCell29";
            this.tbLiCell29.ReadOnly = true;
            // 
            // lblLiCell29
            // 
            resources.ApplyResources(this.lblLiCell29, "lblLiCell29");
            this.lblLiCell29.Name = "lblLiCell29";
            // 
            // tbLiCell28
            // 
            resources.ApplyResources(this.tbLiCell28, "tbLiCell28");
            this.tbLiCell28.Name = "tbLiCell28";
            this.tbLiCell28.ReadOnly = true;
            // 
            // lblLiCell28
            // 
            resources.ApplyResources(this.lblLiCell28, "lblLiCell28");
            this.lblLiCell28.Name = "lblLiCell28";
            // 
            // tbLiCell27
            // 
            resources.ApplyResources(this.tbLiCell27, "tbLiCell27");
            this.tbLiCell27.Name = "tbLiCell27";
            this.tbLiCell27.ReadOnly = true;
            // 
            // lblLiCell27
            // 
            resources.ApplyResources(this.lblLiCell27, "lblLiCell27");
            this.lblLiCell27.Name = "lblLiCell27";
            // 
            // tbLiCell26
            // 
            resources.ApplyResources(this.tbLiCell26, "tbLiCell26");
            this.tbLiCell26.Name = "tbLiCell26";
            this.tbLiCell26.ReadOnly = true;
            // 
            // lblLiCell26
            // 
            resources.ApplyResources(this.lblLiCell26, "lblLiCell26");
            this.lblLiCell26.Name = "lblLiCell26";
            // 
            // tbLiCell25
            // 
            resources.ApplyResources(this.tbLiCell25, "tbLiCell25");
            this.tbLiCell25.Name = "tbLiCell25";
            this.tbLiCell25.ReadOnly = true;
            // 
            // lblLiCell25
            // 
            resources.ApplyResources(this.lblLiCell25, "lblLiCell25");
            this.lblLiCell25.Name = "lblLiCell25";
        }
    }
	
}
