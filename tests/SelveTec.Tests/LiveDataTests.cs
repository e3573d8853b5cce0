/*
 * These tests drive the shared running program with CAN frames and check its controls. Each frame
 * string is an identifier, a length and the payload bytes in hex. Feed appends frames through the
 * RunningProgram fixture and then polls a condition. The helpers read controls and fields through
 * OnUi so that they are touched on the window's thread. The fixture is one running program for the
 * whole collection, so each test first picks a bike model and tab. The last test stops and
 * restarts the data timer, and it restores the timer and its handler in a finally block so later
 * tests see a normal program.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ChartFX.WinForms.Gauge;
using Xunit;

namespace SelveTec.Tests
{
    /// <summary>
    /// Live data: frames appended to the stand-in's RX file, as the bike sends them, reach the
    /// window's displays with the values they encode.
    /// </summary>
    [Collection("program")]
    public class LiveDataTests
    {
        /// <summary>
        /// One program instance is shared by every test in the "program" collection, so control
        /// state left by one test carries into the next.
        /// </summary>
        readonly RunningProgram program;

        /// <summary>
        /// xUnit passes the collection's fixture here; nothing is started or reset per test.
        /// </summary>
        public LiveDataTests(RunningProgram program) { this.program = program; }

        /// <summary>
        /// Text reading goes through the fixture; the other readers below marshal their control
        /// access onto the UI thread with OnUi.
        /// </summary>
        string T(string control) { return program.Text(control); }
        Color Back(string control) { return program.OnUi(() => program.Get<Control>(control).BackColor); }
        bool Checked(string box) { return program.OnUi(() => program.Get<CheckBox>(box).Checked); }
        double Gauge(string gauge) { return program.OnUi(() => program.Get<Gauge>(gauge).MainValue); }
        object Panel(string panel) { return program.OnUi(() => program.Get<DigitalPanel>(panel).Value); }
        /// <summary>
        /// Compares by reference with the named image, so it holds only when the picture box shows
        /// that exact Image object.
        /// </summary>
        bool Shows(string pictureBox, string image) { return program.OnUi(() => program.Get<PictureBox>(pictureBox).Image == program.Get<Image>(image)); }

        /// <summary>Appends the frames and waits until the condition holds.</summary>
        void Feed(Func<bool> done, params string[] frames)
        {
            // Frames are appended in the given order, and the program reads them in that order.
            program.Receive(frames);
            // The wait condition is usually set by the last frame in the list, so success also
            // means the earlier frames were read; the failure message lists the frames to show
            // which batch stalled.
            Assert.True(program.WaitFor(done), "frames not shown: " + string.Join(", ", frames));
        }

        /// <summary>
        /// Decoding depends on the model radio button, so each test checks one before feeding
        /// frames.
        /// </summary>
        void Model(string radio) { program.Check(radio); }

        void ShowTab(string page)
        {
            // SelectedTab is set through OnUi because the TabControl belongs to the window's
            // thread.
            program.OnUi(() => program.Get<TabControl>("tabControlMaster").SelectedTab = program.Get<TabPage>(page));
        }

        [Fact]
        public void DataSummaryBoxesTurnGreenWithTheirFramesAndShowTheValues()
        {
            // The VX1 Li model is chosen first because the summary boxes and the DM1 decoding are
            // checked against that model.
            Model("rbVX1LiBikeChoice");
            ShowTab("tabDataSummary");
            // The whole bike once: MC (FEF1, FF05), ICM (F003, FF0F), IC (FEE6), charger (FEE0,
            // FEF7), the four BMS boards (FDF0) and the two packs (FEF6), then a DM1.
            string cells = " 8 89 89 89 89 89 88 88 08";
            // The DM1 frame comes last, so its fault text in tbErrorDisplay marks the whole batch
            // as read.
            Feed(() => T("tbErrorDisplay") == "Can Bus Fault",
                "18FEF105 8 00 80 10 00 00 00 34 64",
                "18FF0505 8 00 00 00 28 1E 1F 20 00",
                "18F00300 8 12 03 00 00 00 00 00 00",
                "18FF0F00 8 00 00 00 00 00 00 00 00",
                "18FEE617 8 07 05 00 00 00 00 00 00",
                "18FEE04C 8 00 0A 00 00 2C 01 00 00",
                "18FEF74C 8 00 00 00 00 2D 00 00 3A",
                "18FDF041" + cells, "18FDF042" + cells, "18FDF043" + cells, "18FDF044" + cells,
                "18FDF045" + cells, "18FDF046" + cells, "18FDF047" + cells, "18FDF048" + cells,
                "18FEF64D 8 39 14 39 39 39 39 39 39",
                "18FEF64E 8 39 14 39 39 39 39 39 39",
                "18FECA05 8 00 00 30 04 00 00 00 00");
            // Each box name is passed as the message, so a failure names the box that stayed
            // un-green.
            foreach (string box in new[] { "gbMotorControlStatus", "gbIcmStatus", "gbIcStatus", "gbChargerStatus",
                "gbBMS0Status", "gbBMS1Status", "gbBMS2Status", "gbBMS3Status", "gbBatteryTemperatures" })
                Assert.True(Back(box) == Color.Green, box);
            Assert.Equal("52", T("tbTotalBusVoltage"));
            Assert.Equal("48.8 Amps", T("tbBusCurrent"));
            Assert.Equal("786", T("tbthrottledatasummary"));
            Assert.Equal("40 deg C", T("tbMotorControllerTemperature"));
            Assert.Equal("30 deg C", T("tbCapacitorTemperature1"));
            Assert.Equal("32 deg C", T("tbCapacitorTemperature3"));
            Assert.Equal("4.50", T("tbDSChargercurrent"));
            Assert.Equal(Color.Red, Back("tbErrorDisplay"));
            Assert.True(Checked("cbEncoderFault") && Checked("cbCANbusFault") && Checked("cbMotorTempFault"));
            Assert.False(Checked("cbPhaseCurrentFault"));

            // An all-zero DM1 clears every fault: the text, the colour and the fault boxes all
            // reset.
            Feed(() => T("tbErrorDisplay") == "No Faults", "18FECA05 8 00 00 00 00 00 00 00 00");
            Assert.Equal(Color.Green, Back("tbErrorDisplay"));
            Assert.False(Checked("cbEncoderFault"));

            // Test DS (on a live bus) clears the update flags: the next frame paints every box red
            // until all of its frames came again.
            Assert.True(program.WaitFor(() => T("tbCANActiveIndicator") == "CAN Bus Active"));
            // This click only happens after the active indicator is seen, because on a silent bus
            // Test DS refuses, as the last test shows.
            program.Click("btnTestDS");
            Feed(() => Back("gbMotorControlStatus") == Color.Red, "18FEF105 8 00 80 10 00 00 00 34 64");
            // The BMS and IC boxes stay red because only the motor controller's frame has come
            // again since the click.
            Assert.Equal(Color.Red, Back("gbBMS0Status"));
            Assert.Equal(Color.Red, Back("gbIcStatus"));
            // The motor controller box needs both its frames, FEF1 and FF05, before it turns green
            // again.
            Feed(() => Back("gbMotorControlStatus") == Color.Green, "18FF0505 8 00 00 00 28 1E 1F 20 00");
        }

        [Fact]
        public void InstrumentPanelShowsSpeedFuelDistancesClockAndTellTales()
        {
            Model("rbVX1NIBikeChoice");
            ShowTab("tabInstrumentPanel");
            // The plug indicator depends on the last frame, so waiting for it covers the whole
            // batch.
            Feed(() => Shows("pbElectricPlugIndicator", "imgElectricPlugIndicator"),
                "18FEF105 8 00 80 32 00 00 00 34 64",
                "18FEFC21 8 7F 00 00 00 00 00 00 00",
                "18FEE017 8 00 00 00 00 D0 07 00 00",
                "18FEE04C 8 00 0A 00 00 2C 01 00 00",
                "18FEE617 8 07 05 00 00 00 00 00 00",
                "18FF0505 8 45 00 00 28 1E 1F 20 00",
                "18FECA05 8 15 00 00 00 00 00 00 00",
                "18FF0F00 8 56 11 00 00 00 00 00 00",
                "18FEE24C 8 00 00 00 00 00 00 00 01");
            // The gauges report a double, so the integer 50 is compared as 50.0.
            Assert.Equal(50, Gauge("radialSpeedGauge"));
            Assert.Equal(50, Gauge("vgVX1NiInstrumentPanelFuelGauge"));
            Assert.Equal("50", T("tbNumericFuelGauge"));
            // The trip meter is an InnerDigitalPanel, so its value is read from the DigitalPanel
            // inside it.
            Assert.Equal("00100.0", program.OnUi(() => program.Get<InnerDigitalPanel>("IDPTripMeter").DigitalPanel.Value));
            Assert.Equal("0150", Panel("dpVX1NiEstimatedRange"));
            Assert.Equal("07:05", Panel("dpVX1NiTimePanel"));
            Assert.True(Shows("pbReadyIndicator", "imgReadyIndicator") && Shows("pbGoIndicator", "imgGoIndicator")
                && Shows("pbVX1NiReverseIcon", "imgReverseIndicator"), "ready, go, reverse");
            Assert.True(Shows("pbVX1NiMaintenanceIndicator", "imgMaintenanceIndicator") && Shows("pbVX1NiBatteryChargeAlert", "imgChargingAlertIndicator")
                && Shows("pbVX1NiHotTemp", "imgEngineHotIndicator"), "wrench, battery, temperature");
            Assert.True(Shows("pbVX1NiParkingLights", "imgParkingLampsIndicator") && Shows("pbVX1NiKickStand", "imgKickStandIndicator")
                && Shows("pbVX1NiLowBeam", "imgLoBeamIndicator") && Shows("pbVX1NiHiBeam", "imgHiBeamIndicator")
                && Shows("pbVX1NiRightBlinker", "imgRightBlinkerIndicator"), "lamps, kick stand, beams, right blinker");
            Assert.True(Shows("pbVX1NiBatteryChargingIcon", "imgBatteryChargingIndicator"), "charging");

            // The left blinker flashes: the timer runs, and a frame after five of its ticks
            // toggles the picture.
            Assert.True(program.OnUi(() => program.Get<Timer>("tmrIndicatorFlashing").Enabled));
            // The blinker's state is taken before the pause, so the wait below only needs to see a
            // change, not a particular state.
            bool on = Shows("pbVX1NiLeftBlinker", "imgLeftBlinkerIndicator");
            // The pause leaves time for the flashing timer's five ticks before the next frame
            // arrives.
            System.Threading.Thread.Sleep(800);
            // The same ICM frame is sent again, because the toggle happens when a frame comes in
            // after the ticks, not on the timer alone.
            Feed(() => Shows("pbVX1NiLeftBlinker", "imgLeftBlinkerIndicator") != on, "18FF0F00 8 56 11 00 00 00 00 00 00");

            // Everything off again: blinker timer stops, plug and charging go dark.
            Feed(() => Shows("pbElectricPlugIndicator", "imgElectricPlugIndicatorOff"),
                "18FF0505 8 00 00 00 28 1E 1F 20 00",
                "18FECA05 8 00 00 00 00 00 00 00 00",
                "18FF0F00 8 00 00 00 00 00 00 00 00",
                "18FEE24C 8 00 00 00 00 00 00 00 00");
            // Clearing the blinker bits must also stop the flashing timer, not just swap the
            // picture.
            Assert.False(program.OnUi(() => program.Get<Timer>("tmrIndicatorFlashing").Enabled));
            Assert.True(Shows("pbReadyIndicator", "imgReadyIndicatorOff") && Shows("pbVX1NiLeftBlinker", "imgLeftBlinkerIndicatorOff")
                && Shows("pbVX1NiBatteryChargingIcon", "imgBatteryChargingIndicatorOff"));
        }

        [Fact]
        public void BatteryCellsBoardsAndPackTemperaturesShowTheirValues()
        {
            // Cell voltages and the board summary are checked on VX1 Li, and pack temperatures on
            // VX1 Ni further down.
            Model("rbVX1LiBikeChoice");
            ShowTab("tabCellVoltages");
            // Every cell its own raw value (1800 + 15 n counts of 1.5 mV), cell 1 below the
            // 2.65 V limit and cell 40 above 3.65 V. FDF0 from 0x41 + g carries cells 5g+1..5g+5.
            // The sum shows once every group is fresh, so the round goes twice as the bike sends it.
            int[] raw = Enumerable.Range(1, 40).Select(n => n == 1 ? 1700 : n == 40 ? 2500 : 1800 + 15 * n).ToArray();
            var round = new List<string>();
            for (int g = 0; g < 8; g++)
            {
                int[] c = raw.Skip(5 * g).Take(5).ToArray();
                // Each 12-bit raw value is split: its top eight bits (v >> 4) go in bytes one to
                // five, and its low nibbles are packed two per byte into bytes six to eight. For
                // group 0, 1700 = 0x6A4 gives "6A" and 1830 = 0x726 gives "72", and byte six is 4
                // | 6 << 4 = 0x64.
                round.Add("18FDF0" + (0x41 + g).ToString("X2") + " 8 " + string.Join(" ", c.Select(v => (v >> 4).ToString("X2"))) + " "
                    + ((c[0] & 15) | (c[1] & 15) << 4).ToString("X2") + " " + ((c[2] & 15) | (c[3] & 15) << 4).ToString("X2") + " " + (c[4] & 15).ToString("X2"));
            }
            // One FEF3 board summary from source 0x40 is added to the round; the values it should
            // give are listed further down.
            round.Add("18FEF340 8 14 37 19 98 38 A0 76 18");
            double sum = 0, expected = raw.Sum(v => v * 1.5E-3);
            // The round is sent twice because the sum shows only after every group is fresh. The
            // parsed sum must match the raw total × 1.5 mV to within 1e-6.
            Feed(() => double.TryParse(T("tbSumOfAllCellVoltages"), out sum) && Math.Abs(sum - expected) < 1e-6, round.Concat(round).ToArray());
            for (int n = 1; n <= 40; n++)
                Assert.Equal((raw[n - 1] * 1.5E-3).ToString("0.000"), T("tbLiCell" + n));
            // The colours follow the limits: yellow below 2.65 V, light green in range, red above
            // 3.65 V.
            Assert.Equal(Color.Yellow, Back("tbLiCell1"));
            Assert.Equal(Color.LightGreen, Back("tbLiCell23"));
            Assert.Equal(Color.Red, Back("tbLiCell40"));
            // FEF3 from the BMS: board 1, high cell 3 at 3.300 V, low cell 7 at 2.544 V,
            // temperatures 20/55/25, PTC hot.
            Assert.Equal("3.300", T("tbLiBD1HiVolts"));
            Assert.Equal("2.544", T("tbLiBD1LoVolts"));
            Assert.Equal("Cell 3", T("lblLiBoard1HiVCellNum"));
            Assert.Equal("Cell 7", T("lblLiBoard1LoVCellNum"));
            Assert.Equal("55", T("tbLiBD1HiTemp"));
            Assert.Equal(Color.Red, Back("tbLiBD1HiTemp"));
            Assert.Equal("20", T("tbLiBD1LoTemp"));
            Assert.Equal("25", T("tbLiBD1AmbTemp"));
            Assert.Equal("3.300", T("tbBMS1hv"));
            Assert.Equal("Hot", T("tbbmsPTC1"));

            // With no cell frames for 26 timer ticks the cells and the sum are marked stale.
            Assert.True(program.WaitFor(() => T("tbSumOfAllCellVoltages") == "XXX", 15000));
            for (int n = 1; n <= 40; n++)
                Assert.Equal("X.XXX", T("tbLiCell" + n));
            Assert.Equal("XXX", T("tbLiBD1HiTemp"));
            Assert.Equal("Cell NA", T("lblLiBoard1HiVCellNum"));

            // VX1 Ni: the two pack frames (FEF6 from 0x4D and 0x4E) fill the temperature list.
            Model("rbVX1NIBikeChoice");
            // Sixteen rows means both packs were read, and row 8 holding 19.5 shows the 0x4E frame
            // landed.
            Feed(() => program.Get<ListView>("lstViewBatteryTemperatures").Items.Count == 16
                && program.Get<ListView>("lstViewBatteryTemperatures").Items[8].SubItems[1].Text == "19.5",
                "18FEF64D 8 39 14 B5 00 39 39 39 41", "18FEF64E 8 39 0A 39 39 39 39 39 39");
            // The rows are copied into plain string arrays on the UI thread so the asserts below
            // run on stable data.
            string[][] rows = program.OnUi(() => program.Get<ListView>("lstViewBatteryTemperatures").Items.Cast<ListViewItem>()
                .Select(r => r.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(c => c.Text).ToArray()).ToArray());
            // The third column is the second converted to Fahrenheit; for example, 60.0 × 9/5 + 32
            // = 140.0.
            Assert.Equal(new[] { "Ambient Temp 4D", "39.1", "102.3" }, rows[0]);
            Assert.Equal(new[] { "Cal. Temp 4D", "60.0", "140.0" }, rows[1]);
            Assert.Equal(new[] { "Mod Temp 1 4D", "55.0", "131.0" }, rows[2]);
            Assert.Equal(new[] { "Mod Temp 5 4D", "-1.0", "30.2" }, rows[6]);
            Assert.Equal(new[] { "Mod Temp 6 4D", "1.7", "35.1" }, rows[7]);
            Assert.Equal(new[] { "Ambient Temp 4E", "19.5", "67.2" }, rows[8]);
        }

        [Fact]
        public void ChargerShowsModeVoltageCurrentTerminationAndPower()
        {
            Model("rbVX1NIBikeChoice");
            // The FEF8 power frame comes last, so "800 watts" marks all three charger frames as
            // read.
            Feed(() => T("tbChargerPowerSettings") == "800 watts",
                "18FEF74C 8 08 00 00 00 7B 00 00 3A",
                "18FEE14C 8 00 00 00 00 00 00 00 21",
                "18FEF84C 8 20 03 00 00 00 00 00 00");
            Assert.Equal("Charging", T("tbChargerMode"));
            Assert.Equal("58", T("tbChargerVoltage"));
            Assert.Equal("58", T("tbMeasuredChargerVoltage"));
            Assert.Equal("12.3", T("tbChargeCurrent"));
            Assert.Equal("CV amp Hour Limit", T("tbChargerLastTermination"));
            // When the FEF7 frame reports Off, the charge current is updated from the same frame
            // (4.50).
            Feed(() => T("tbChargerMode") == "Off", "18FEF74C 8 00 00 00 00 2D 00 00 3A");
            Assert.Equal("4.50", T("tbChargeCurrent"));

            // VX1 Li: the charger's mode comes from FEE2 and ticks its box on the service page.
            Model("rbVX1LiBikeChoice");
            // On VX1 Li the FEE2 frame's last byte selects the mode; 01 gives constant current and
            // ticks its box.
            Feed(() => T("tbChargerMode") == "Const Curr", "18FEE24C 8 00 00 00 00 00 00 00 01");
            Assert.True(Checked("cbLiConstantCurrentChargeMode"));
            // Moving to EQ also clears the constant-current box, so the two mode boxes never stay
            // ticked together.
            Feed(() => T("tbChargerMode") == "EQ", "18FEE24C 8 00 00 00 00 00 00 00 05");
            Assert.True(Checked("cbLiEqualizationChargeMode"));
            Assert.False(Checked("cbLiConstantCurrentChargeMode"));
            // Constant power is no charge: the boxes clear and the bike is back to normal.
            Feed(() => !Checked("cbLiEqualizationChargeMode"), "18FEE24C 8 00 00 00 00 00 00 00 00");
            // The same all-zero FEE2 frame is sent a second time, and this wait is for the mode
            // text "Off Line" rather than for the boxes.
            Feed(() => T("tbChargerMode") == "Off Line", "18FEE24C 8 00 00 00 00 00 00 00 00");
        }

        [Fact]
        public void FirmwareVersionsShowBesideTheirControllersAndTheBmsOnlyWhenAllFourAgree()
        {
            Model("rbVX3LiBikeChoice");
            // The BMS version appears only after all four BMS sources, 0x40 to 0x43, report the
            // same payload, so it is the wait condition.
            Feed(() => T("tbVX3LiFWDownloadBMSVersion") == "BM010203",
                "18FEDA4C 8 43 48 30 31 30 32 33 30",
                "18FEDA05 8 4D 43 30 31 30 32 30 33",
                "18FEDA17 8 49 43 30 31 30 32 30 33",
                "18FEDA27 8 54 4C 30 31 30 32 30 33",
                "18FEDA40 8 42 4D 30 31 30 32 30 33", "18FEDA41 8 42 4D 30 31 30 32 30 33",
                "18FEDA42 8 42 4D 30 31 30 32 30 33", "18FEDA43 8 42 4D 30 31 30 32 30 33");
            Assert.Equal("CH010230", T("tbVX3LiFWDownloadChargerVersion"));
            Assert.Equal("Charger 30 Ah", T("tbChargerAh"));
            Assert.Equal("MC010203", T("tbVX3LiFWDownloadMCVersion"));
            Assert.Equal("IC010203", T("tbVX3LiFWDownloadICVersion"));
            Assert.Equal("TL010203", T("tbVX3LiFWDownloadTiltControllerVersion"));
            foreach (string box in new[] { "tbVX3LiFWDownloadChargerVersion", "tbVX3LiFWDownloadMCVersion", "tbVX3LiFWDownloadICVersion",
                "tbVX3LiFWDownloadTiltControllerVersion", "tbVX3LiFWDownloadBMSVersion" })
                Assert.True(Back(box) == Color.Green, box);
            // One board on another version: the BMS field is red N/A.
            Feed(() => T("tbVX3LiFWDownloadBMSVersion") == "N/A", "18FEDA43 8 42 4D 30 31 30 32 30 34");
            Assert.Equal(Color.Red, Back("tbVX3LiFWDownloadBMSVersion"));

            // VX1 Ni: charger, motor controller and ICM.
            Model("rbVX1NIBikeChoice");
            Feed(() => T("tbICMFirmwareVersion") == "IM000100",
                "18FEDA4C 8 43 48 30 31 30 32 34 32", "18FEDA05 8 4D 43 30 31 30 32 30 33", "18FEDA00 8 49 4D 30 30 30 31 30 30");
            Assert.Equal("CH010242", T("tbChargerFirmwareVersion"));
            Assert.Equal("Charger 42 Ah", T("tbChargerAh"));
            Assert.Equal("MC010203", T("tbMCFirmwareVersion"));
            Assert.Equal(Color.Green, Back("tbICMFirmwareVersion"));
        }

        [Fact]
        public void TiltPageShowsRollPitchSwitchesAndStates()
        {
            Model("rbVX3LiBikeChoice");
            // The tilt page is shown before feeding, so its gauges and boxes are the ones being
            // updated.
            ShowTab("tabTilt");
            // Roll raw 1732 gives 45 degrees, pitch raw 2048 gives 0; calibrated roll 631 gives
            // 90 and calibrated pitch 0 gives 0.
            Feed(() => T("tbRoll") == "45" && Checked("cbKickStand"),
                "18FF0F80 8 77 02 00 08 00 00 C4 06",
                "18EF2780 8 00 00 FF 00 00 00 00 00",
                "18F00300 8 00 00 43 41 00 00 00 00");
            // The Roll and Level gauges must agree with the tbRoll and tbPitch text boxes.
            Assert.Equal(45, Gauge("Roll"));
            Assert.Equal("0", T("tbPitch"));
            Assert.Equal(0, Gauge("Level"));
            Assert.Equal("90", T("tbCalRoll"));
            Assert.Equal("0", T("tbCalPitch"));
            Assert.True(Checked("cbproxlockedswitch"));
            Assert.False(Checked("cbproxunlockedswitch"));
            Assert.True(Checked("cbTiltLocked") && !Checked("cbTiltUnlocked") && Checked("cbtiltcontroswitch"));
            Assert.True(Checked("cbparkLockstatus") && !Checked("cbparkunlockstatus") && !Checked("cbParkError"));
            // The right brake ticks both its tilt-page box and its data-summary box.
            Assert.True(Checked("cbRightBrake") && Checked("cbDSrightbrake") && !Checked("cbLeftBrake"));
            // The kill switch bit reads inverted: clear means killed.
            Assert.True(Checked("cbKillSwitch") && Checked("cbDSsidestand"));
            // The second F003 frame changes more than the kill bit: tilt unlock and kick stand
            // also follow its bytes.
            Feed(() => !Checked("cbKillSwitch"), "18F00300 8 00 00 00 10 00 00 00 00");
            Assert.True(Checked("cbTiltUnlocked") && !Checked("cbKickStand"));
        }

        [Fact]
        public void Vx2ShowsSpeedCurrentVoltageAndIcmVersion()
        {
            Model("rbVX2BikeChoice");
            // VX2 frames use three-digit identifiers, unlike the eight-digit ones of the other
            // models, and the ICM version text marks both as read.
            Feed(() => T("tbVX2FWDownloadICMVersion") == "23",
                "227 8 20 03 40 01 00 00 40 03",
                "500 8 00 00 05 00 00 00 17 00");
            Assert.Equal("52 Volts", T("tbTotalBusVoltage"));
            Assert.Equal("52 Volts", T("tbMCMeasuredVoltage"));
            Assert.Equal("20", T("textBox2"));
            // The speed is read from the uiPlotDataSpeed field, not from a control.
            Assert.Equal(50, program.OnUi(() => program.Get<ushort>("uiPlotDataSpeed")));
            Assert.Equal(Color.Green, Back("tbVX2FWDownloadICMVersion"));
            // A current high byte of FF keeps the last current.
            Feed(() => T("tbTotalBusVoltage") == "53 Volts", "227 8 20 03 40 FF 00 00 50 03");
            Assert.Equal("20", T("textBox2"));
        }

        [Fact]
        public void CustomPgnScanShowsTheScaledByteOfTheChosenPgnAndSource()
        {
            Model("rbVX1NIBikeChoice");
            ShowTab("tabDataPlot");
            // The PGN code, source and scale fields are read as hex, hex and a number; the byte
            // index 7 selects the last payload byte.
            program.Type("tbCustomPGNCode", "FEF1");
            program.Type("tbCustomPGNSourceAddress", "05");
            program.Type("tbCustomPGNBytes", "7");
            program.Type("tbCustomPGNScaleFactor", "0.5");
            Assert.True(program.OnUi(() => program.Get<Button>("btnCustomPGNScanEnable").Enabled));
            // The button toggles: its text shows which action the next click takes.
            program.Click("btnCustomPGNScanEnable");
            Assert.Equal("<Stop Scan>", T("btnCustomPGNScanEnable"));
            // The same PGN from another source is not shown.
            Feed(() => T("tbCustomPGNValue") == "50", "18FEF106 8 00 00 00 00 00 00 00 C8", "18FEF105 8 00 00 00 00 00 00 00 64");
            program.Click("btnCustomPGNScanEnable");
            Assert.Equal("<Start Scan>", T("btnCustomPGNScanEnable"));

            // A non-hex or empty field keeps the scan button off.
            program.Type("tbCustomPGNCode", "FXG1");
            Assert.False(program.OnUi(() => program.Get<Button>("btnCustomPGNScanEnable").Enabled));
            program.Type("tbCustomPGNCode", "FEF1");
            program.Type("tbCustomPGNSourceAddress", "");
            Assert.False(program.OnUi(() => program.Get<Button>("btnCustomPGNScanEnable").Enabled));
        }

        [Fact]
        public void FramesArriveUnaskedInOrderOnceEachWhileTheWindowAnswers()
        {
            Model("rbVX1NIBikeChoice");
            // Emptying the text first means the first level is a change, so TextChanged fires once
            // for every frame.
            program.Type("tbNumericFuelGauge", "");
            var seen = new List<string>();
            EventHandler record = (s, e) => seen.Add(((Control)s).Text);
            program.OnUi(() => program.Get<TextBox>("tbNumericFuelGauge").TextChanged += record);
            // The data timer zeroes the frame count on each tick: hold it while counting.
            program.OnUi(() => program.Get<Timer>("CANDatatimer").Stop());
            try
            {
                // The counter starts at zero, so after the burst it must equal exactly the 255
                // frames sent.
                program.OnUi(() => program.Set("CanMessageCounts", 0));
                // Level v is (v + 1) / 256 × 100; for example, v = 127 gives 50. Consecutive
                // levels always differ, so each frame yields one text change.
                string[] levels = Enumerable.Range(0, 255).Select(v => ((v + 1.0) / 256.0 * 100.0).ToString("")).ToArray();
                program.Receive(Enumerable.Range(0, 255).Select(v => "18FEFC21 8 " + v.ToString("X2") + " 00 00 00 00 00 00 00").ToArray());
                // The window answers while the burst is read.
                var clock = Stopwatch.StartNew();
                long worst = 0;
                // Each pass times an OnUi round trip, and the slowest one is recorded while the
                // burst is read.
                while (clock.ElapsedMilliseconds < 10000)
                {
                    var ping = Stopwatch.StartNew();
                    int count = program.OnUi(() => seen.Count);
                    worst = Math.Max(worst, ping.ElapsedMilliseconds);
                    if (count >= 255)
                        break;
                    System.Threading.Thread.Sleep(10);
                }
                // The extra pause lets any late or repeated update arrive, so the sequence check
                // below would see duplicates.
                System.Threading.Thread.Sleep(300);
                // An exact sequence match proves the frames were shown in order, once each, and
                // with none missing.
                Assert.Equal(levels, program.OnUi(() => seen.ToArray()));
                Assert.Equal(255, program.OnUi(() => program.Get<int>("CanMessageCounts")));
                Assert.True(worst < 500, "window answered after " + worst + " ms");
            }
            finally
            {
                // The handler is removed and the timer restarted even on failure, because the
                // program is shared with later tests.
                program.OnUi(() => program.Get<TextBox>("tbNumericFuelGauge").TextChanged -= record);
                program.OnUi(() => program.Get<Timer>("CANDatatimer").Start());
            }
            Assert.True(program.WaitFor(() => T("tbCANActiveIndicator") == "CAN Bus Active", 2000));
            // A silent bus: after more than ten ticks without frames the indicator goes inactive,
            // and Test DS refuses with a message.
            Assert.True(program.WaitFor(() => T("tbCANActiveIndicator") == "CAN Bus Inactive", 6000));
            // The click is started without waiting for it to finish; the refusal's message box
            // text is then taken by CloseMessageBox.
            program.BeginClick("btnTestDS");
            Assert.Contains("Can bus Not Active", program.CloseMessageBox());
            // One frame is enough to bring the indicator back to active.
            Feed(() => T("tbCANActiveIndicator") == "CAN Bus Active", "18FEFC21 8 00 00 00 00 00 00 00 00");
        }
    }
}
