using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

namespace SelveTec.Tests
{
    /// <summary>
    /// Service, charger, encoder, tilt, instrument-panel and bus-test commands, the bike model
    /// radios and the settings file, run from their controls against the CAN stand-in.
    /// </summary>
    [Collection("program")]
    public class ServiceCommandTests
    {
        /// <summary>
        /// The one running program for the whole collection; every test acts on the same form, so
        /// state left by one test is seen by the next.
        /// </summary>
        readonly RunningProgram program;

        public ServiceCommandTests(RunningProgram program) { this.program = program; }

        /// <summary>
        /// Shared start of the sent charger and fuel-gauge command lines: identifier, data length
        /// and the trailing space, so a test can append the expected data bytes.
        /// </summary>
        const string ChargerCmd = "18EF4CF9 8 ";

        // ---- helpers ----

        /// <summary>Picks the bike model; the pages' controls are enabled from the data timer's first tick.</summary>
        void Model(string radio)
        {
            // Asserting on WaitFor makes the test fail here if the bus never reports active,
            // instead of later on a disabled control.
            program.Check(radio);
            Assert.True(program.WaitFor(() => program.Form.IsCanActive));
        }

        /// <summary>
        /// Queues the action on the UI thread without waiting, for steps that raise a modal message
        /// box; a blocking call would not return until the box was closed.
        /// </summary>
        void Begin(Action action) { program.Form.BeginInvoke(action); }

        /// <summary>Waits until TX holds at least <paramref name="count"/> lines the match accepts.</summary>
        string[] WaitSent(Func<string, bool> match, int count = 1, int ms = 5000)
        {
            // The deadline is fixed once, so the whole wait is bounded by ms no matter how many
            // polls run.
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            string[] hits;
            // Re-reads the whole sent log on each 50 ms poll. If the deadline passes first, the
            // loop stops with fewer hits than count and returns them, so the caller's assertion on
            // the result reports the shortfall.
            while ((hits = program.Sent().Where(match).ToArray()).Length < count && DateTime.Now < end)
                Thread.Sleep(50);
            return hits;
        }

        string Setting(string name)
        {
            // Reloads the file on every call, so it sees what the program has just saved. Single
            // throws unless exactly one element has that name.
            return XDocument.Load(Path.Combine(program.Folder, "SelrovelDiagnosticsToolMasterDataFile.xml")).Descendants(name).Single().Value;
        }

        string[] Tabs()
        {
            // Returns the tab page names in display order, so comparing arrays checks both which
            // tabs are shown and their order.
            return program.OnUi(() => program.Get<TabControl>("tabControlMaster").TabPages.Cast<TabPage>().Select(p => p.Name).ToArray());
        }

        void Limits(string min, string max)
        {
            // Types both limits before clicking, because the update button applies the pair at
            // once; tests call this with 2.650 and 3.650 at the end to put back the values the
            // others expect.
            program.Type("tbLiMinimumCellVoltageLimit", min);
            program.Type("tbLiMaximumCellVoltageLimit", max);
            program.Click("btnLiCellVoltageLimitUpdate");
        }

        // ---- bike model, settings, About, close ----

        [Fact]
        public void BikeModelRadioShowsTheModelsTabsLoadsItsChartAndIsSaved()
        {
            Model("rbVX2BikeChoice");
            // VX2 shows only these six tabs, while the VX3Li model below shows thirteen; the radio
            // controls the whole tab set, not just one page.
            Assert.Equal(new[] { "tabUserCmds", "tabFirmwareDownloadVX2", "tabDataPlot", "tabPgConfigPGN", "tabAboutPage", "tabGlobalStatus" }, Tabs());
            SingleBikePGNChart chart = program.OnUi(() => program.Get<PGNListManager>("pgn_man").SelectedChart);
            Assert.Equal("VX2", chart.BikeModelID);
            string[] listed = program.OnUi(() => program.Get<CheckedListBox>("chklbSelrovelDataPlot").Items.Cast<string>().ToArray());
            // Only the first NumberOfCodes entries of the chart count. The plot list must hold
            // exactly the labels whose PlotFlag is set, in chart order.
            Assert.Equal(chart.GetPGNs.Take((int)chart.NumberOfCodes).Where(p => p.PlotFlag).Select(p => p.Label).ToArray(), listed);
            Assert.Equal("VX2", Setting("BikeModelSelected"));

            Model("rbVX3LiBikeChoice");
            Assert.Equal(new[] { "tabCellVoltages", "tabTilt", "tabDataSummary", "tabEncoder", "tabUserCmds", "tabFirmwareDownloadVX3Li",
                "tabPgFuelGaugeAndThrottleDemo", "tabDataPlot", "tabHistory", "tabPgConfigPGN", "tabInstrumentPanel", "tabAboutPage", "tabGlobalStatus" }, Tabs());
            Assert.Equal("VX3Li", program.OnUi(() => program.Get<PGNListManager>("pgn_man").SelectedChart.BikeModelID));
            Assert.Equal("VX3Li", Setting("BikeModelSelected"));
        }

        [Fact]
        public void SettingsBringBackModelPathsLimitsAndUnitsAtTheNextStart()
        {
            Model("rbVX3LiBikeChoice");
            program.OnUi(() =>
            {
                // Sets the fields directly, standing in for the Browse dialogs, which cannot be
                // driven here.
                program.Form.m_strVX2MCFirmwareFileName = "/tmp/vx2/mc.hex";     // as the Browse dialogs set them
                program.Form.m_strVX2MCDCFFirmwareFilename = "/tmp/vx2/mc.dcf";
            });
            // The unit and limits set here must all reach the settings file, which is checked
            // right after.
            program.Check("rbRidingHistoryDistanceMiUnit");
            Limits("2.800", "3.900");
            Assert.Equal("VX3Li", Setting("BikeModelSelected"));
            Assert.Equal("2.800", Setting("MinimumBatteryCellVoltage"));
            Assert.Equal("MI", Setting("DistanceUnits"));
            Assert.Equal("/tmp/vx2/mc.dcf", Setting("VX2MCDCFFirmwareFileName"));

            // The next start: the constructor's defaults, then ReadDataFile and the path boxes.
            program.OnUi(() =>
            {
                // Both init flags are raised while the controls are reset, so that setting the
                // radios does not run the normal save path and overwrite the file under test.
                program.Set("m_bInitializing", true);
                program.Set("m_bInitBikeSelected", true);
                // Puts the form back to what its constructor would leave: VX1NI, km, limits 2.65 V
                // to 3.65 V and the default firmware names. Any value that survives must then have
                // come from the file.
                program.Get<RadioButton>("rbVX1NIBikeChoice").Checked = true;
                program.Get<RadioButton>("rbRidingHistoryDistanceKmUnit").Checked = true;
                program.Form.m_sBMSData.m_sLimits.m_dblMinVoltage = 2.65;
                program.Form.m_sBMSData.m_sLimits.m_dblMaxVoltage = 3.65;
                program.Form.m_strVX2MCFirmwareFileName = "DefaultVX2MCName.hex";
                program.Form.m_strVX2MCDCFFirmwareFilename = "DefaultVX2DCFName.dcf";
                // ReadDataFile fills the fields from the XML, and UpdateFirmwareFilePaths then
                // copies the restored paths into the text boxes; in the other order the boxes
                // would keep the defaults.
                program.Form.ReadDataFile();
                program.Form.UpdateFirmwareFilePaths();
                program.Set("m_bInitBikeSelected", false);
                program.Set("m_bInitializing", false);
            });
            Assert.True(program.OnUi(() => program.Get<RadioButton>("rbVX3LiBikeChoice").Checked));
            Assert.True(program.OnUi(() => program.Get<RadioButton>("rbRidingHistoryDistanceMiUnit").Checked));
            // The saved text 2.800 must come back as the double 2.8, so the file round-trip parses
            // the number, not just the string.
            Assert.Equal(2.8, program.OnUi(() => program.Form.m_sBMSData.m_sLimits.m_dblMinVoltage));
            Assert.Equal(3.9, program.OnUi(() => program.Form.m_sBMSData.m_sLimits.m_dblMaxVoltage));
            Assert.Equal("/tmp/vx2/mc.hex", program.Text("tbVX2FWDownloadMCHexFile"));
            Assert.Equal("/tmp/vx2/mc.dcf", program.Text("tbVX2MCdcfDownload"));

            // Puts km and the default limits back, since the settings persist for the other tests
            // sharing the program.
            program.Check("rbRidingHistoryDistanceKmUnit");
            Limits("2.650", "3.650");
        }

        [Fact]
        public void AboutShowsTheBuildDateAndRevision()
        {
            string about = program.Text("rtbAbout");
            Assert.Contains("Revision: 1.0.2.1", about);
            // Substring(13) drops the 13 characters of "Compiled on: ". Splitting the rest on two
            // spaces plus "at " gives the date part and the time part.
            string[] compiled = about.Split('\n').Single(l => l.StartsWith("Compiled on: ")).Substring(13).Split(new[] { "  at " }, StringSplitOptions.None);
            // Parsed with the en-US culture, so the check does not depend on the machine's
            // regional settings.
            DateTime shown = DateTime.Parse(compiled[0] + " " + compiled[1], new CultureInfo("en-US"));
            DateTime built = File.GetLastWriteTime(Path.Combine(program.Folder, "SelveTec.exe"));
            // The shown build time must lie within 10 minutes of the executable's write time,
            // allowing for the gap between compiling and writing the file.
            Assert.InRange((shown - built).TotalMinutes, -10, 10);
        }

        [Fact]
        public void ClosingStopsTheReadThreadAndTheDataTimer()
        {
            // The close handler runs as the form raises it, with no download or sampling to ask
            // about; the form stays open for the other tests, which get the background processes
            // back the way the program restarts them after a download.
            Assert.True(program.WaitFor(() => !program.Get<bool>("bSampleData") &&
                (program.Get<Thread>("m_threadFirmwareDownload") == null || program.Get<Thread>("m_threadFirmwareDownload").ThreadState == ThreadState.Stopped)));
            BindingFlags hidden = BindingFlags.Instance | BindingFlags.NonPublic;
            // Calls the protected OnFormClosing by reflection instead of Close, so the handler's
            // shutdown runs while the form stays open for the other tests.
            program.OnUi(() => typeof(Form).GetMethod("OnFormClosing", hidden).Invoke(program.Form, new object[] { new FormClosingEventArgs(CloseReason.UserClosing, false) }));
            try
            {
                Assert.Null(program.Get<Thread>("m_threadRead"));
                Assert.False(program.OnUi(() => program.Get<System.Windows.Forms.Timer>("CANDatatimer").Enabled));
                // In this frame 0x63 is 99, which the running program would show as 9.90 A, like
                // 0x2D showing as 4.50 elsewhere. After 700 ms the box must still not read 9.90,
                // which proves nothing is reading frames any more.
                program.Receive("18FEF74C 8 00 00 00 00 63 00 00 00");
                Thread.Sleep(700);
                Assert.NotEqual("9.90", program.Text("tbChargeCurrent"));
            }
            finally
            {
                // Restarting in finally makes the read thread and timer come back even when an
                // assertion above fails; otherwise every later test in the collection would see a
                // dead bus.
                program.OnUi(() => typeof(SelrovelMainForm).GetMethod("StartBackgroundProcesses", hidden).Invoke(program.Form, null));
            }
            // StartBackgroundProcesses is only invoked, so this waits until both the timer and the
            // read thread are really running again.
            Assert.True(program.WaitFor(() => program.Get<System.Windows.Forms.Timer>("CANDatatimer").Enabled && program.Get<Thread>("m_threadRead") != null));
        }

        // ---- service tab ----

        /// <summary>Records cell data for about 2.5 s at 1 s (61 s is refused) through the Service tab's button; returns the rows written, split into values.</summary>
        string[][] RecordCellData()
        {
            // A fresh GUID name in the temp folder keeps each recording's file separate.
            string file = Path.Combine(Path.GetTempPath(), "selvetec-cells-" + Guid.NewGuid().ToString("N") + ".cel");
            program.Set("m_strLiBatteryCellDataFile", file);     // as the save dialog sets it
            program.Type("tbBatCellDataSamplingInterval", "61");
            // An interval of 61 s must disable the record button, and 1 s must enable it again;
            // the button follows the interval box's validation as typed.
            Assert.False(program.OnUi(() => program.Get<Button>("btnLiCellTempVoltageRecord").Enabled));
            program.Type("tbBatCellDataSamplingInterval", "1");
            Assert.True(program.OnUi(() => program.Get<Button>("btnLiCellTempVoltageRecord").Enabled));
            try
            {
                program.Click("btnLiCellTempVoltageRecord");
                // The button caption toggles between Start and Stop Recording, and that caption is
                // the test's view of whether recording is on.
                Assert.Equal("Stop Recording", program.Text("btnLiCellTempVoltageRecord"));
                Thread.Sleep(2500);
                program.Click("btnLiCellTempVoltageRecord");
                Assert.Equal("Start Recording", program.Text("btnLiCellTempVoltageRecord"));
                // Each row is split on commas and trimmed, so the assertions compare bare values.
                string[][] lines = File.ReadAllLines(file).Select(l => l.Split(',').Select(v => v.Trim()).ToArray()).ToArray();
                Assert.Equal(new[] { "TimeStamp", "Cell1" }, lines[0].Take(2));
                Assert.Equal("Charge Current", lines[0].Last());
                // At a 1 s interval over 2.5 s, the count of data rows under the header depends on
                // when the first sample falls; the test accepts 2 or 3.
                Assert.InRange(lines.Length - 1, 2, 3);
                // 70 fields per row: the timestamp plus 69 values, which is where the test name's
                // 69 comes from.
                Assert.All(lines.Skip(1), row => Assert.Equal(70, row.Length));
                return lines.Skip(1).ToArray();
            }
            finally
            {
                // The file is deleted in finally, so a failed assertion leaves no file behind.
                File.Delete(file);
            }
        }

        [Fact]
        public void CellDataRecordingWritesOneRowOf69ValuesPerInterval()
        {
            Model("rbVX3LiBikeChoice");
            // The first frame carries 0x2D, which is 45 and shows as 4.50 A; the second is the
            // board summary whose values the rows are checked against.
            program.Receive("18FEF74C 8 00 00 00 00 2D 00 00 00", "18FEF340 8 14 1E 19 60 39 D0 77 00");
            // Waits until both frames have reached the boxes before recording starts, so every row
            // already holds them.
            Assert.True(program.WaitFor(() => program.Get<TextBox>("tbChargeCurrent").Text == "4.50" && program.Get<TextBox>("tbLiBD0HiTemp").Text == "30"));
            foreach (string[] row in RecordCellData())
            {
                // The summary frame's voltages land in columns 41 to 44 and its temperatures in 57
                // to 59, and the charge current is the last column, 69.
                Assert.Equal(new[] { "3.600", "3.000", "3.000", "7.000" }, row.Skip(41).Take(4));
                Assert.Equal(new[] { "30.000", "20.000", "25.000" }, row.Skip(57).Take(3));
                Assert.Equal("4.500", row[69]);
            }
        }

        [Fact]
        public void CellDataRecordingWithNoChargerReportingRecordsNoChargeCurrent()
        {
            Model("rbVX1LiBikeChoice");
            // As at a start with no charger frame received yet: the bike is not on charge.
            program.Set("m_dblChargerCurrent", 0.0);
            program.Type("tbChargeCurrent", "");
            // Board 0 cells 1-5 at 1800, 1802, 2000, 2400, 2046 counts of 1.5 mV, and its summary.
            program.Receive("18FDF041 8 70 70 7D 96 7F A8 00 0E", "18FEF340 8 14 1E 19 60 39 D0 77 00");
            Assert.True(program.WaitFor(() => program.Get<TextBox>("tbLiCell4").Text == "3.600" && program.Get<TextBox>("tbLiBD0HiTemp").Text == "30"));
            foreach (string[] row in RecordCellData())
            {
                // Worked: 1800 counts × 1.5 mV = 2.700 V and 2400 × 1.5 = 3.600 V, so cells 1 to 5
                // read 2.700, 2.703, 3.000, 3.600 and 3.069.
                Assert.Equal(new[] { "2.700", "2.703", "3.000", "3.600", "3.069" }, row.Skip(1).Take(5));
                Assert.Equal(new[] { "30.000", "20.000", "25.000" }, row.Skip(57).Take(3));
                Assert.Equal("0.000", row[69]);
            }
            // Recording with no charger reporting must leave the form open and the current box
            // still empty; it must not fill the box with the recorded 0.000.
            Assert.True(program.OnUi(() => program.Form.Visible && !program.Form.IsDisposed));
            Assert.Equal("", program.Text("tbChargeCurrent"));
        }

        [Fact]
        public void CellVoltageLimitsColourTheCellsAndAreSaved()
        {
            Model("rbVX3LiBikeChoice");
            Limits("3.000", "3.500");
            Assert.Equal("3.000", Setting("MinimumBatteryCellVoltage"));
            Assert.Equal("3.500", Setting("MaximumBatteryCellVoltage"));
            // Clearing the box first makes the following WaitFor wait for this frame, not pass at
            // once on a value an earlier test left there.
            program.Type("tbLiBD0HiVolts", "");     // an earlier test may have left 3.600 there
            program.Receive("18FEF340 8 14 1E 19 60 39 6C 77 00");     // hi 3.600 V, lo 2.850 V
            Assert.True(program.WaitFor(() => program.Get<TextBox>("tbLiBD0HiVolts").Text == "3.600"));
            // With limits 3.000 to 3.500, the high cell at 3.600 V is above the maximum and turns
            // red. The low cell at 2.850 V is below the minimum and turns yellow.
            Assert.Equal(System.Drawing.Color.Red, program.OnUi(() => program.Get<TextBox>("tbLiBD0HiVolts").BackColor));
            Assert.Equal(System.Drawing.Color.Yellow, program.OnUi(() => program.Get<TextBox>("tbLiBD0LoVolts").BackColor));
            Limits("2.650", "3.650");
        }

        [Fact]
        public void ANonNumberCellVoltageLimitIsRefused()
        {
            Model("rbVX3LiBikeChoice");
            double max = program.OnUi(() => program.Form.m_sBMSData.m_sLimits.m_dblMaxVoltage);
            // 4.1x does not parse as a double, so the update button is disabled as soon as the
            // text is typed.
            program.Type("tbLiMaximumCellVoltageLimit", "4.1x");
            Assert.False(program.OnUi(() => program.Get<Button>("btnLiCellVoltageLimitUpdate").Enabled));
            // The click handler's own parse check refuses it too, in a message box.
            program.BeginClick("btnLiCellVoltageLimitUpdate");
            Assert.Contains("Max Cell Voltage Double Parsing Error", program.CloseMessageBox());
            // The stored maximum must be unchanged, so a refused value never reaches the limits.
            Assert.Equal(max, program.OnUi(() => program.Form.m_sBMSData.m_sLimits.m_dblMaxVoltage));
            Limits("2.650", "3.650");
        }

        [Fact]
        public void StimulusButtonSendsTheMotorControllerAndChargerStimulusUntilStopped()
        {
            Model("rbVX3LiBikeChoice");
            program.ClearSent();
            program.Click("btnBMSChargerStimulous");
            Assert.Equal("Stop BMS MC/CH Stimulus", program.Text("btnBMSChargerStimulous"));
            // Waiting for two charger frames means at least about twenty motor-controller ticks
            // have gone by.
            Assert.Equal(2, WaitSent(l => l == "00FEE24C 8 00 00 00 00 00 00 00 00", 2).Length);
            program.Click("btnBMSChargerStimulous");
            Assert.Equal("Start BMS MC/CH Stimulus", program.Text("btnBMSChargerStimulous"));
            int mc = program.Sent().Count(l => l == "00FF0505 8 10 00 00 00 00 00 00 00"), ch = program.Sent().Count(l => l.StartsWith("00FEE24C"));
            // The charger frame goes out on every tenth tick, so a run that sent ch charger frames
            // sent between 10·ch and 10·ch+9 motor-controller frames.
            Assert.InRange(mc, 10 * ch, 10 * ch + 9);      // the charger frame on every tenth tick
            // The first sleep lets any frame already on its way arrive before the log is cleared;
            // the second sleep then shows that no new ones are sent.
            Thread.Sleep(300);
            program.ClearSent();
            Thread.Sleep(300);
            Assert.DoesNotContain(program.Sent(), l => l.StartsWith("00FF0505") || l.StartsWith("00FEE24C"));
        }

        [Fact]
        public void ChargerPowerRadiosSendThePowerSetting()
        {
            Model("rbVX3LiBikeChoice");
            program.ClearSent();
            program.Check("rbCharger1300w");
            program.Check("rbCharger800w");
            // The power is sent low byte first: 14 05 is 0x0514 = 1300 and 20 03 is 0x0320 = 800.
            // Each radio sends exactly one command, in the order they were checked.
            Assert.Equal(new[] { ChargerCmd + "AD FC 14 05 53 54 24 C0", ChargerCmd + "AD FC 20 03 53 54 24 C0" },
                program.Sent().Where(l => l.StartsWith(ChargerCmd + "AD FC")));
        }

        [Fact]
        public void ChargerVersionFrameWhoseAhDisagreesWithTheBatteryRadioSendsTheAhCommand()
        {
            Model("rbVX3LiBikeChoice");
            program.Check("rbchargerBattery42");
            program.ClearSent();
            // When the charger's Ah matches the checked battery radio, no Ah command may be sent;
            // the single-item assertion below depends on that.
            program.Receive("18FEDA4C 8 31 2E 30 2E 33 37 34 32");      // charger 42 Ah: agrees
            Assert.True(program.WaitFor(() => program.Get<TextBox>("tbChargerAh").Text == "Charger 42 Ah"));
            program.Receive("18FEDA4C 8 31 2E 30 2E 33 37 33 30");      // charger 30 Ah: disagrees
            Assert.True(program.WaitFor(() => program.Get<TextBox>("tbChargerAh").Text == "Charger 30 Ah"));
            // After the 30 Ah frame the command carries 2A, which is 42, the radio's value, not
            // the charger's value.
            Assert.Equal(new[] { ChargerCmd + "AB FC 2A 00 53 54 24 C0" }, WaitSent(l => l.StartsWith(ChargerCmd + "AB FC")));
            program.Check("rbchargerBattery30");
            program.Receive("18FEDA4C 8 31 2E 30 2E 33 37 34 32");
            // With the 30 Ah radio checked, a 42 Ah frame disagrees again; the second command
            // carries 1E, which is 30, so the value always comes from the radio.
            Assert.Equal(ChargerCmd + "AB FC 1E 00 53 54 24 C0", WaitSent(l => l.StartsWith(ChargerCmd + "AB FC"), 2).Last());
        }

        // ---- encoder and tilt ----

        [Fact]
        public void EncoderCalibrationShowsTheMaximumEncoderValueUntilGoDropsAndPhaseCheckWarnsFirst()
        {
            Model("rbVX3LiBikeChoice");
            program.ClearSent();
            program.Click("btnToggleEncoderCalibration");
            Assert.Equal(new[] { "18EF05F9 8 02 00 00 00 00 00 00 06" }, program.Sent().Where(l => l.StartsWith("18EF05F9")));
            // Both encoder buttons stay disabled while calibration runs, so neither can be pressed
            // a second time during it.
            Assert.False(program.OnUi(() => program.Get<Button>("btnToggleEncoderCalibration").Enabled || program.Get<Button>("btnEncoderCheckPhases").Enabled));
            program.Receive("18FF0505 8 04 00 00 00 00 00 00 00",           // Go on
                "18FEF105 8 00 80 10 00 00 00 00 00", "18FEF105 8 00 00 20 00 00 00 00 00", "18FEF105 8 00 00 08 00 00 00 00 00");
            Assert.True(program.WaitFor(() => program.Get<TextBox>("tbEncoderOffset").Text == "64"));
            // The short sleep gives later frames time to change the display; reading 64 again
            // shows the value holds.
            Thread.Sleep(300);
            Assert.Equal("64", program.Text("tbEncoderOffset"));
            Assert.Equal(64, program.OnUi(() => program.Get<ChartFX.WinForms.Gauge.HorizontalGauge>("hgEncoderOffset").MainValue));
            // Once Go drops, a later reading must not change the display, which keeps 64 and
            // re-enables both buttons.
            program.Receive("18FF0505 8 00 00 00 00 00 00 00 00", "18FEF105 8 00 00 40 00 00 00 00 00");   // Go off, then 128
            Assert.True(program.WaitFor(() => program.Get<Button>("btnToggleEncoderCalibration").Enabled && program.Get<Button>("btnEncoderCheckPhases").Enabled));
            Thread.Sleep(300);
            Assert.Equal("64", program.Text("tbEncoderOffset"));

            program.ClearSent();
            program.BeginClick("btnEncoderCheckPhases");
            // Waits for the modal warning to appear, so the check below sees the log from before
            // the box is answered.
            Assert.True(program.WaitFor(() => Application.OpenForms.Cast<Form>().Any(f => f != program.Form && f.Modal)));
            Assert.DoesNotContain(program.Sent(), l => l.StartsWith("18EF05F9"));          // the warning comes before the command
            Assert.Contains("The Rear Wheel will spin slowly", program.CloseMessageBox());
            // The phase check sends 01 in the same place where calibration sent 02, and only after
            // the warning is closed.
            Assert.Equal(new[] { "18EF05F9 8 01 00 00 00 00 00 00 06" }, WaitSent(l => l.StartsWith("18EF05F9")));
        }

        [Fact]
        public void TiltButtonsSendTheirCommandsToTheTiltController()
        {
            Model("rbVX3LiBikeChoice");
            program.ClearSent();
            foreach (string button in new[] { "btnTiltCalibrate", "btnCalibratePitch", "btntesttiltlock", "btnTestBrake" })
                program.Click(button);
            // Each button sends one frame to the same identifier, differing only in the first data
            // byte, in the order the buttons were clicked.
            Assert.Equal(new[] { "64", "67", "66", "65" }.Select(c => "18EF27F9 8 " + c + " 00 00 00 44 4E 4D 43"), program.Sent().Where(l => l.StartsWith("18EF27F9")));
        }

        // ---- instrument panel ----

        [Fact]
        public void SetDateTimeSendsTheTypedDateAndTime()
        {
            Model("rbVX3LiBikeChoice");
            // Fills the boxes from the local clock, month without a leading zero and year as two
            // digits; these two values are checked against DateTime.Now.
            program.Click("btnUpdateLocalTime");
            DateTime now = DateTime.Now;
            Assert.Equal(now.Month.ToString(), program.Text("tbSetMonth"));
            Assert.Equal((now.Year % 100).ToString(), program.Text("tbSetYear"));
            foreach (var box in new[] { Tuple.Create("tbSetMonth", "7"), Tuple.Create("tbSetDay", "4"), Tuple.Create("tbSetYear", "26"),
                Tuple.Create("tbSetHour", "13"), Tuple.Create("tbSetMinute", "45") })
                program.Type(box.Item1, box.Item2);
            program.ClearSent();
            program.Click("btnSetDateTime");
            // Traced from the typed values: 0D = 13 h, 2D = 45 min, 00, then 1A = 26 for the year,
            // 07 for the month and 04 for the day.
            Assert.Equal(new[] { "00FEEBF9 8 0D 2D 00 1A 07 04 00 AA" }, program.Sent().Where(l => l.StartsWith("00FEEBF9")));
            // An emptied box is refused in a message box and nothing is sent.
            program.Type("tbSetHour", "");
            program.ClearSent();
            program.BeginClick("btnSetDateTime");
            // An empty hour box stops the send with a message that names the hour.
            Assert.Contains("hour", program.CloseMessageBox());
            Assert.DoesNotContain(program.Sent(), l => l.StartsWith("00FEEBF9"));
        }

        [Fact]
        public void DateAndTimeBoxesDropAKeyThatLeavesTheirRange()
        {
            // Each tuple is box, typed text, and the text that must remain. A key that takes the
            // value out of range is dropped, so 13 keeps 1, 32 keeps 3 and 100 keeps 10. A month
            // of 0 keeps nothing, and the letter in 6x is dropped.
            foreach (var box in new[] { Tuple.Create("tbSetMonth", "13", "1"), Tuple.Create("tbSetMonth", "0", ""), Tuple.Create("tbSetDay", "32", "3"),
                Tuple.Create("tbSetYear", "100", "10"), Tuple.Create("tbSetHour", "24", "2"), Tuple.Create("tbSetMinute", "6x", "6") })
            {
                program.Type(box.Item1, box.Item2);
                Assert.Equal(box.Item3, program.Text(box.Item1));
            }
            // Refills the boxes from the clock, so the entries typed here are not left for later
            // tests.
            program.Click("btnUpdateLocalTime");
        }

        [Fact]
        public void FuelGaugePresetSendsThePercentScaledTo255()
        {
            Model("rbVX3LiBikeChoice");
            program.OnUi(() => program.Get<NumericUpDown>("fuelGaugeValue").Value = 50);
            program.ClearSent();
            program.Click("setFuelGauge");
            // 50 percent × 255 / 100 = 127.5, which is sent as 7F, 127.
            Assert.Equal(new[] { ChargerCmd + "A0 7F 43 4C 45 41 52 20" }, program.Sent().Where(l => l.StartsWith(ChargerCmd + "A0")));
        }

        [Fact]
        public void ControlModeSendsTheThrottleEvery20msUntilMonitorMode()
        {
            Model("rbVX3LiBikeChoice");
            program.ClearSent();
            // Checking the radio raises a modal caution, so it is set with BeginInvoke and the box
            // is closed next.
            Begin(() => program.Get<RadioButton>("rbControlMode").Checked = true);
            Assert.Contains("Caution the Rear wheel must be elevated", program.CloseMessageBox());
            // 700 is 0x02BC, sent low byte first as BC 02 at the start of each throttle frame.
            program.OnUi(() => program.Get<TrackBar>("trackBarThrottle").Value = 700);       // 0x02BC
            string[] frames = WaitSent(l => l.StartsWith("00F00300 8 BC 02"), 10);
            // Entering control mode sends the 03 mode frame to 00EFAAF9, and returning to monitor
            // mode sends 04 to the same identifier.
            Assert.Equal("00EFAAF9 8 03 00 00 00 00 00 00 00", program.Sent().First(l => l.StartsWith("00EFAAF9")));
            foreach (byte[] b in frames.Select(l => l.Split(' ').Skip(2).Select(h => Convert.ToByte(h, 16)).ToArray()))
            {
                Assert.Equal(0xBE, b[4]);
                // In every throttle frame byte 4 is fixed at 0xBE, and byte 5 is the byte-wrapped
                // sum of bytes 3 and 7.
                Assert.Equal((byte)(b[3] + b[7]), b[5]);
            }
            Begin(() => program.Get<RadioButton>("rbMonitorMode").Checked = true);
            Assert.Contains("Normal Throttle control is enabled", program.CloseMessageBox());
            Assert.Single(WaitSent(l => l == "00EFAAF9 8 04 00 00 00 00 00 00 00"));
            // Waits for any throttle frame already sent to arrive, then clears; at a 20 ms period,
            // 200 ms would hold about ten frames if sending had not stopped.
            Thread.Sleep(100);
            program.ClearSent();
            Thread.Sleep(200);
            Assert.DoesNotContain(program.Sent(), l => l.StartsWith("00F00300"));
        }

        [Fact]
        public void KmMiAndTripButtonsSwitchThePanelsDisplay()
        {
            Model("rbVX3LiBikeChoice");
            // The Instrument Panel tab is selected before the odometer frame is fed in.
            program.OnUi(() => program.Get<TabControl>("tabControlMaster").SelectedTab = program.Get<TabPage>("tabInstrumentPanel"));
            program.Receive("18FEE017 8 00 00 00 00 D0 07 00 00");      // odometer 100.0 km
            Func<string> trip = () => program.OnUi(() => program.Get<ChartFX.WinForms.Gauge.InnerDigitalPanel>("IDPTripMeter").DigitalPanel.Value.ToString());
            Assert.True(program.WaitFor(() => trip() == "00100.0"));
            program.Click("btnVX1NiKm_MiToggle");
            Assert.True(program.OnUi(() => program.Get<Label>("lblVX1NiMilesScale").Visible && !program.Get<Label>("lblVX1NiKMScale").Visible));
            // 100.0 km shows as 62.1 miles after the toggle, and toggling again shows 100.0 km.
            Assert.Equal("00062.1", trip());
            program.Click("btnVX1NiKm_MiToggle");
            Assert.Equal("00100.0", trip());

            program.Click("btnVX1NiIncrementTripAB");
            // The trip button moves the panel from Trip A to Trip B and back, and changes both the
            // label and the speed gauge's first title.
            Assert.True(program.OnUi(() => program.Get<Label>("lblVX1NiTripB").Visible));
            Assert.Equal("Trip B", program.OnUi(() => program.Get<ChartFX.WinForms.Gauge.RadialGauge>("radialSpeedGauge").Titles[0].Text));
            program.Click("btnVX1NiIncrementTripAB");
            Assert.Equal("Trip A", program.OnUi(() => program.Get<ChartFX.WinForms.Gauge.RadialGauge>("radialSpeedGauge").Titles[0].Text));
        }

        // ---- CAN bus fuel-gauge test and global status ----

        [Fact]
        public void FuelGaugeTestStepsTheLevelCountsReadbackMismatchesAndRestoresTheLevel()
        {
            Model("rbVX3LiBikeChoice");
            program.Receive("18FEFC00 8 80 00 00 00 00 00 00 00");      // gauge at 0x80 before the test
            // The gauge level before the test is 0x80; the test checks later that this level is
            // sent again on stop.
            Assert.True(program.WaitFor(() => !program.Form.CanNotActive && program.Get<TextBox>("tbNumericFuelGauge").Text == "50.390625"));
            program.ClearSent();
            program.Click("btnFuelGaugeTestToggle");
            try
            {
                Assert.Equal("Stop Fuel Gauge Test", program.Text("btnFuelGaugeTestToggle"));
                string[] steps = WaitSent(l => l.StartsWith(ChargerCmd + "A0"), 3);
                // The level rises by 5 on each step: 00, 05, 0A. Split(' ')[3] is the data byte
                // after the A0 command byte.
                Assert.Equal(new[] { "00", "05", "0A" }, steps.Take(3).Select(l => l.Split(' ')[3]));
                // Setting the level to 250 and clearing the log in one UI call means the next
                // steps start from 250: FA, then FF capped at 255, then back to 00.
                program.OnUi(() => { program.Set("m_fuelGaugeLevel", (byte)250); program.ClearSent(); });
                steps = WaitSent(l => l.StartsWith(ChargerCmd + "A0"), 3);
                Assert.Equal(new[] { "FA", "FF", "00" }, steps.Take(3).Select(l => l.Split(' ')[3]));     // back to 0 after 255
                // 21 readbacks in a row that disagree with the level sent are expected to count as
                // a single readback error.
                program.Receive(Enumerable.Repeat("18FEFC00 8 02 00 00 00 00 00 00 00", 21).ToArray());     // 21 mismatches in a row
                Assert.True(program.WaitFor(() => program.Get<TextBox>("tbReadbackErrors").Text == "1", 3000));
                Assert.NotEqual("0", program.Text("tbFuelGaugeSetCommands"));
            }
            finally
            {
                // Stopping in finally makes sure a failed assertion does not leave the test
                // sending presets to later tests.
                StopFuelGaugeTest();
            }
            Assert.Equal("Start Fuel Gauge Test", program.Text("btnFuelGaugeTestToggle"));
            Func<string[]> presets = () => program.Sent().Where(l => l.StartsWith(ChargerCmd + "A0")).ToArray();
            // On stop, the level read before the test, 80, is sent once more as the last preset,
            // and none follow within 500 ms.
            Assert.Equal(ChargerCmd + "A0 80 43 4C 45 41 52 20", presets().Last());
            int sent = presets().Length;
            Thread.Sleep(500);
            Assert.Equal(sent, presets().Length);
        }

        [Fact]
        public void FuelGaugeTestIsRefusedWhileTheBusIsInactive()
        {
            Model("rbVX3LiBikeChoice");
            // Waits up to 6 s with no frames received, until the program marks the bus inactive.
            Assert.True(program.WaitFor(() => program.Form.CanNotActive, 6000));
            program.ClearSent();
            program.BeginClick("btnFuelGaugeTestToggle");
            Assert.Contains("Can bus Not Active", program.CloseMessageBox());
            try
            {
                // checkCAN reads the flag again once the box is closed, so the refusal holds only
                // while no frame (say from another test's responder) woke the bus meanwhile.
                if (program.OnUi(() => program.Form.CanNotActive))
                {
                    Assert.Equal("Start Fuel Gauge Test", program.Text("btnFuelGaugeTestToggle"));
                    Thread.Sleep(500);
                    Assert.DoesNotContain(program.Sent(), l => l.StartsWith(ChargerCmd + "A0"));
                }
            }
            finally
            {
                // Stops the test if the wake-up case started it, so it does not keep running into
                // later tests.
                StopFuelGaugeTest();
            }
        }

        void StopFuelGaugeTest()
        {
            // The helper does nothing unless the test is running, so it is safe to call from
            // finally in both tests.
            if (!program.OnUi(() => program.Get<bool>("FuelGaugeTestEnable")))
                return;
            // The toggle is refused while the bus is inactive, so a gauge frame is fed in first to
            // make it active.
            program.Receive("18FEFC00 8 7F 00 00 00 00 00 00 00");      // the bus must be active to stop
            program.WaitFor(() => !program.Form.CanNotActive);
            program.Click("btnFuelGaugeTestToggle");
        }

        [Fact]
        public void ClearGlobalStatusEmptiesTheStatusDisplay()
        {
            // Appends a line first, so clearing is seen to empty text that was really there.
            program.OnUi(() => program.Get<RichTextBox>("rtbGlobalStatusDisplay").AppendText("status line\n"));
            program.Click("btnClearGlobalStatusDisplay");
            Assert.Equal("", program.Text("rtbGlobalStatusDisplay"));
        }
    }
}
