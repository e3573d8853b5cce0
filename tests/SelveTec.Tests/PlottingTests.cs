/*
 * Drives the program's plot tab through a shared RunningProgram and checks what it does. The
 * nested Bike class sends one motor-controller frame every 50 ms on a background thread. Tests
 * pick items, set the sample count and period, start sampling, and then read the live ZedGraph
 * curves from the window that ZedGraphPlottingData holds. Other tests save a capture or a template
 * through a file dialog that the test thread answers, load it back by browsing or by a simulated
 * drop, and check that bad entries and mismatched files are refused. Each test gets its own
 * temporary folder, and Dispose returns the tab to its starting state so the tests can run in any
 * order.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using ZedGraph;

namespace SelveTec.Tests
{
    /// <summary>
    /// The plot tab: live sampling of PGN items into the ZedGraph window, saving a capture, plotting
    /// a data file, test templates and files dropped on the tab.
    /// </summary>
    [Collection("program")]
    public class PlottingTests : IDisposable
    {
        /// <summary>
        /// Shared by every class in the "program" collection; xUnit passes the same RunningProgram
        /// to each test instance and runs the collection's tests one at a time.
        /// </summary>
        readonly RunningProgram program;
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own folder named with
        /// a fresh Guid; Dispose deletes it together with everything the test wrote there.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "selvetec-plot-" + Guid.NewGuid().ToString("N"));

        public PlottingTests(RunningProgram program)
        {
            this.program = program;
            Directory.CreateDirectory(folder);
        }

        /// <summary>Leaves the tab as the program starts it: nothing checked or sampling, default count and period.</summary>
        public void Dispose()
        {
            // Sampling is stopped first, because clearing the selections or changing the count
            // while a run is active would act on a live capture.
            if (program.Get<bool>("bSampleData"))
                program.OnUi(() => program.Form.StopSampling());
            program.Click("btnClearDataItemSelections");
            program.Check("cbLiveDisplay", false);
            program.Type("tbTotalPlotSamples", "500");
            program.Type("tbDataPlotSamplePeriod", "200");
            // The period is committed with Return, which is the step that loads it into
            // CANDatatimer (see the interval check in the first test); typing alone would leave
            // the previous test's period on the timer.
            program.PressKey("tbDataPlotSamplePeriod", Keys.Return);
            Directory.Delete(folder, true);
        }

        [Fact]
        public void LiveSamplingOfTwoItemsDrawsTheValuesTheFramesCarried()
        {
            // The bike starts with current 12 and voltage 48; its Dispose stops the frame thread
            // before the curves are read, so the points can't change during the asserts.
            using (Bike bike = new Bike(program, 12, 48))
            {
                SelectItems("Motor Current", "Motor Voltage");
                program.Check("cbLiveDisplay", false);
                program.Type("tbTotalPlotSamples", "20");
                program.PressKey("tbTotalPlotSamples", Keys.Return);
                program.Type("tbDataPlotSamplePeriod", "100");
                program.PressKey("tbDataPlotSamplePeriod", Keys.Return);
                // The total time shown is count × period: 20 samples × 100 ms = 2 s, shown as "2".
                Assert.Equal("2", program.Text("tbTotalSamplePlotTime"));
                Assert.Equal(100, program.OnUi(() => program.Get<System.Windows.Forms.Timer>("CANDatatimer").Interval));

                program.Click("btnDataPlotSamplingButton");
                Assert.Equal("Stop Sampling", program.Text("btnDataPlotSamplingButton"));
                // Waiting for at least 8 samples makes sure the early points carry 12/48 before
                // the values switch to 30/60, so both values must show up in each curve.
                Assert.True(program.WaitFor(() => program.Get<ushort>("uiXAxisValue") >= 8));
                bike.Values(30, 60);
                // A run of 20 × 100 ms should last about 2 s; the 15000 ms limit only guards
                // against a run that never ends.
                Assert.True(program.WaitFor(() => !program.Get<bool>("bSampleData"), 15000));
                Assert.Equal("Start Sampling", program.Text("btnDataPlotSamplingButton"));
            }

            CurveItem[] curves = program.OnUi(() => LiveCurves());
            Assert.Equal(new[] { "Motor Current", "Motor Voltage" }, curves.Select(c => c.Label.Text).ToArray());
            PointPair[] current = Points(curves[0]), voltage = Points(curves[1]);
            Assert.Equal(20, current.Length);
            // The X values are sample index × period in seconds (0, 0.1, …, 1.9). They are rounded
            // to 6 places because multiples of 0.1 aren't exact in doubles; for example 3 × 0.1
            // gives 0.30000000000000004.
            Assert.Equal(Enumerable.Range(0, 20).Select(i => Math.Round(i * 0.1, 6)), current.Select(p => Math.Round(p.X, 6)));
            Assert.Equal(12, current.First().Y);
            Assert.Equal(30, current.Last().Y);
            // Each point must carry one of the two values that were sent; any other Y would mean a
            // frame was decoded wrongly or a point was interpolated.
            Assert.All(current, p => Assert.Contains(p.Y, new double[] { 12, 30 }));
            Assert.Equal(48, voltage.First().Y);
            Assert.Equal(60, voltage.Last().Y);
            Assert.All(voltage, p => Assert.Contains(p.Y, new double[] { 48, 60 }));
            Assert.True(program.OnUi(() => LiveWindow().Visible));
            // Checks that the live window is laid out: the graph control has a size and the save
            // button lies inside the window's client area.
            Assert.True(program.OnUi(() => LiveWindow().zedGraphResizeCtrl.Width > 0 && LiveWindow().zedGraphResizeCtrl.Height > 0
                && LiveWindow().ClientRectangle.Contains(((Control)Field(LiveWindow(), "btnPlotDataSave")).Bounds)));
        }

        [Fact]
        public void StopSamplingInTheLiveWindowEndsTheRunBeforeTheBufferIsFull()
        {
            using (new Bike(program, 5, 40))
            {
                SelectItems("Motor Current");
                program.Check("cbLiveDisplay", true);
                program.Type("tbTotalPlotSamples", "500");
                program.Type("tbDataPlotSamplePeriod", "100");
                program.Click("btnDataPlotSamplingButton");
                Assert.True(program.WaitFor(() => program.Get<ushort>("uiXAxisValue") >= 3));
                Assert.True(program.OnUi(() => LiveWindow().Visible));

                // Clicks the live window's own Stop button by raising OnClick directly, the same
                // path a user's click takes.
                program.OnUi(() => Raise((Control)Field(LiveWindow(), "btnActivePlotSampler"), "OnClick", EventArgs.Empty));
                Assert.False(program.Get<bool>("bSampleData"));
                Assert.Equal("Start Sampling", program.Text("btnDataPlotSamplingButton"));
                Assert.Equal("Operation Complete", program.Text("lblDataSamplingProgress"));
                // The point count is read twice, 500 ms apart; an equal count proves no more
                // samples arrive after the stop.
                int taken = program.OnUi(() => LiveCurves()[0].Points.Count);
                Thread.Sleep(500);
                Assert.Equal(taken, program.OnUi(() => LiveCurves()[0].Points.Count));
                // At least the 3 samples waited for above, and far short of the 500 requested, so
                // the run ended early.
                Assert.InRange(taken, 3, 100);
                Assert.All(Points(program.OnUi(() => LiveCurves()[0])), p => Assert.Equal(5, p.Y));
            }
        }

        [Fact]
        public void ACaptureSavedFromTheGraphWindowIsBrowsedBackIntoTheSameCurves()
        {
            string path = Path.Combine(folder, "capture.dat");
            using (new Bike(program, 7, 50))
            {
                SelectItems("Motor Current", "Motor Voltage");
                program.Check("cbLiveDisplay", false);
                program.Type("tbTotalPlotSamples", "5");
                program.Type("tbDataPlotSamplePeriod", "100");
                program.Click("btnDataPlotSamplingButton");
                Assert.True(program.WaitFor(() => !program.Get<bool>("bSampleData"), 15000));
            }
            // With 5 samples at 100 ms and constant frames, each curve is expected to be 0/7 …
            // 0.4/7 and 0/50 … 0.4/50.
            string[] live = program.OnUi(() => LiveCurves().Select(Describe).ToArray());
            Assert.Equal(new[] { "Motor Current: 0/7 0.1/7 0.2/7 0.3/7 0.4/7", "Motor Voltage: 0/50 0.1/50 0.2/50 0.3/50 0.4/50" }, live);

            // Posted with BeginInvoke so the modal save dialog the click opens doesn't hold up the
            // test thread, which then answers the dialog and closes the result box.
            program.Form.BeginInvoke(new Action(() => Raise((Control)Field(LiveWindow(), "btnPlotDataSave"), "OnClick", EventArgs.Empty)));
            program.AnswerFileDialog(path);
            Assert.Equal("File Save Successful|Successfully Saved Data|OK", program.CloseMessageBox());
            string[] lines = File.ReadAllLines(path);
            Assert.Contains("BikeModelID:VX1Ni", lines);
            Assert.Contains("Sampling Period: 100", lines);
            // The file ends with the header row, the units row and one row per sample, with values
            // separated by ';' in curve order.
            Assert.Equal(new[] { "Motor Current,Motor Voltage", "Amps,Volts", "7;50", "7;50", "7;50", "7;50", "7;50" }, lines.Skip(lines.Length - 7));

            // The main window's closing, answered Yes to saving, saves the same way to a time-stamped file in the data folder.
            string dataFolder = program.Get<string>("m_strCurrentPlotDataDirectory");
            // The folder is listed beforehand so the new time-stamped file can be found as the one
            // file that wasn't there before.
            string[] before = Directory.GetFiles(dataFolder);
            program.Form.BeginInvoke(new Action(() => program.Form.SaveCurrentDataStream(string.Empty)));
            Assert.Equal("File Save Successful|Successfully Saved Data|OK", program.CloseMessageBox());
            string temp = Directory.GetFiles(dataFolder).Except(before).Single();
            Assert.StartsWith("TempDataFile", Path.GetFileName(temp));
            // The first line is skipped because it holds the save time, which differs between the
            // two files; everything after it must match.
            Assert.Equal(File.ReadAllLines(path).Skip(1), File.ReadAllLines(temp).Skip(1));
            File.Delete(temp);

            int windows = program.OnUi(() => GraphWindows().Length);
            program.BeginClick("btnDataFileToPlotBrowse");
            program.AnswerFileDialog(path);
            // A null box within 500 ms means the browse loaded the file without an error message.
            Assert.Null(program.CloseMessageBox(500));
            Assert.Equal(path, program.Text("tbDataFileToPlot"));
            Assert.Equal(windows + 1, program.OnUi(() => GraphWindows().Length));
            // A capture read back from file must give exactly the live curves' labels and points.
            Assert.Equal(live, program.OnUi(() => GraphWindows().Last().zedGraphResizeCtrl.GraphPane.CurveList.Select(Describe).ToArray()));
            CloseGraphWindowsBut(LiveWindow());
        }

        [Fact]
        public void ATemplateSavedAndLoadedBackRestoresTheSelectionAndSettings()
        {
            string path = Path.Combine(folder, "two items.tem");
            program.Check("rbVX1NIBikeChoice");
            SelectItems("Battery Level", "Motor Controller Temp");
            program.Type("tbTotalPlotSamples", "40");
            program.Type("tbDataPlotSamplePeriod", "250");
            program.Check("cbLiveDisplay", true);
            // BeginClick leaves the save dialog open for AnswerFileDialog to fill in.
            program.BeginClick("btnSavePlotTestTemplate");
            program.AnswerFileDialog(path);
            Assert.Null(program.CloseMessageBox(500));
            Assert.True(File.Exists(path));

            program.Click("btnClearDataItemSelections");
            Assert.Empty(CheckedItems());
            // With nothing checked, the sampling button is disabled.
            Assert.False(program.OnUi(() => program.Get<Button>("btnDataPlotSamplingButton").Enabled));
            program.Type("tbTotalPlotSamples", "500");
            program.Type("tbDataPlotSamplePeriod", "200");
            program.Check("cbLiveDisplay", false);

            program.BeginClick("btnPlotTestTemplateBrowse");
            program.AnswerFileDialog(path);
            Assert.Null(program.CloseMessageBox(500));
            Assert.Equal(new[] { "Battery Level", "Motor Controller Temp" }, CheckedItems());
            Assert.Equal("40", program.Text("tbTotalPlotSamples"));
            Assert.Equal("250", program.Text("tbDataPlotSamplePeriod"));
            // 40 samples × 250 ms = 10 s; the loaded template recomputes the total time as well as
            // restoring the two fields.
            Assert.Equal("10", program.Text("tbTotalSamplePlotTime"));
            Assert.True(program.OnUi(() => program.Get<CheckBox>("cbLiveDisplay").Checked));
            Assert.Equal(path, program.Text("tbPlotTestTemplate"));
            // Loading the template also sets up the live curves for the restored items, in list
            // order.
            Assert.Equal(new[] { "Battery Level", "Motor Controller Temp" }, program.OnUi(() => LiveCurves().Select(c => c.Label.Text).ToArray()));

            string dataFolder = program.Get<string>("m_strCurrentPlotDataDirectory");
            // The data folder the program had before is kept so the finally block can put it back
            // and save it, leaving later tests and the settings file pointing at the original
            // folder.
            try
            {
                program.BeginClick("btnPlotDataFileNameBrowse");
                CloseFolderDialog(folder);
                Assert.True(program.WaitFor(() => program.Get<TextBox>("tbPlotDataFilePath").Text == folder));
                Assert.Equal(folder, program.Get<string>("m_strCurrentPlotDataDirectory"));
            }
            finally
            {
                program.OnUi(() =>
                {
                    program.Set("m_strCurrentPlotDataDirectory", dataFolder);
                    program.Get<TextBox>("tbPlotDataFilePath").Text = dataFolder;
                    // SaveDataFile writes the restored folder back to the settings.
                    program.Form.SaveDataFile();
                });
            }
        }

        [Fact]
        public void DroppingATemplateOrADataFileOnThePlotTabLoadsIt()
        {
            program.Check("rbVX1NIBikeChoice");
            string tem = Path.Combine(folder, "dropped.tem"), dat = Path.Combine(folder, "dropped.dat");
            // The template asks for a 300 ms interval and 30 points, which are the values checked
            // after the drop.
            File.WriteAllText(tem, Template("VX1Ni", "Speed", "Throttle"));
            // A 250 ms file with three rows, so the plotted X values are expected to be 0, 0.25
            // and 0.5 s.
            File.WriteAllText(dat, DataFile("000001", "Speed,Throttle", "km/h,Counts", "10;100", "20;200", "30;300"));
            TabPage tab = program.Get<TabPage>("tabDataPlot");

            // Dragging a file over the tab is offered as Copy; plain text is refused with None.
            Assert.Equal(DragDropEffects.Copy, Drag(tab, "OnDragEnter", new DataObject(DataFormats.FileDrop, new[] { tem })));
            Assert.Equal(DragDropEffects.None, Drag(tab, "OnDragEnter", new DataObject(DataFormats.Text, "Speed")));

            Drag(tab, "OnDragDrop", new DataObject(DataFormats.FileDrop, new[] { tem }));
            Assert.True(program.WaitFor(() => program.Get<TextBox>("tbPlotTestTemplate").Text == tem));
            Assert.Equal(new[] { "Speed", "Throttle" }, CheckedItems());
            Assert.Equal("30", program.Text("tbTotalPlotSamples"));
            Assert.Equal("300", program.Text("tbDataPlotSamplePeriod"));

            int windows = program.OnUi(() => GraphWindows().Length);
            Drag(tab, "OnDragDrop", new DataObject(DataFormats.FileDrop, new[] { dat }));
            // The drop loads the file asynchronously, so the test waits for the extra graph window
            // instead of checking at once.
            Assert.True(program.WaitFor(() => GraphWindows().Length == windows + 1));
            Assert.Null(program.CloseMessageBox(500));
            Assert.Equal(new[] { "Speed: 0/10 0.25/20 0.5/30", "Throttle: 0/100 0.25/200 0.5/300" },
                program.OnUi(() => GraphWindows().Last().zedGraphResizeCtrl.GraphPane.CurveList.Select(Describe).ToArray()));
            CloseGraphWindowsBut(LiveWindow());
        }

        [Fact]
        public void AWrongSampleCountOrPeriodIsRefused()
        {
            program.Type("tbDataPlotSamplePeriod", "100");
            program.PressKey("tbDataPlotSamplePeriod", Keys.Return);
            program.Type("tbTotalPlotSamples", "300001");
            // The box keeps at most 30000: typing "300001" leaves "30000", the sixth digit being
            // dropped, and "4x" leaves "4" because the letter is refused.
            Assert.Equal("30000", program.Text("tbTotalPlotSamples"));
            program.Type("tbTotalPlotSamples", "4x");
            Assert.Equal("4", program.Text("tbTotalPlotSamples"));
            program.Type("tbDataPlotSamplePeriod", "350000");
            // The period box likewise stops at 35000, so "350000" leaves "35000".
            Assert.Equal("35000", program.Text("tbDataPlotSamplePeriod"));

            program.Type("tbTotalPlotSamples", "0");
            // Return is posted with BeginInvoke because the boundary error is a modal box that
            // would otherwise block the test thread.
            program.Form.BeginInvoke(new Action(() => program.PressKey("tbTotalPlotSamples", Keys.Return)));
            Assert.Equal("Numeric Entry Error|Min Boundary Violation|OK", program.CloseMessageBox());
            program.Type("tbDataPlotSamplePeriod", "10");
            program.Form.BeginInvoke(new Action(() => program.PressKey("tbDataPlotSamplePeriod", Keys.Return)));
            Assert.Equal("Numeric Entry Error|Min Boundary Violation|OK", program.CloseMessageBox());
            // After the refused entries, the timer still runs at the 100 ms committed at the
            // start.
            Assert.Equal(100, program.OnUi(() => program.Get<System.Windows.Forms.Timer>("CANDatatimer").Interval));
        }

        [Fact]
        public void ADataFileOfAnotherChartVersionOrATemplateOfAnotherBikeIsRefused()
        {
            program.Check("rbVX1NIBikeChoice");
            string dat = Path.Combine(folder, "old.dat"), tem = Path.Combine(folder, "vx2.tem");
            // The chart version in the file, 000009, differs from the chart's 000001, which the
            // error text quotes.
            File.WriteAllText(dat, DataFile("000009", "Speed", "km/h", "10", "20"));
            File.WriteAllText(tem, Template("VX2", "Speed"));

            program.BeginClick("btnDataFileToPlotBrowse");
            program.AnswerFileDialog(dat);
            Assert.Equal("File Parsing Error|File Version of PGN chart: 000001 does not match that found in the data file: 000009|OK", program.CloseMessageBox());

            SelectItems("Throttle");
            program.BeginClick("btnPlotTestTemplateBrowse");
            program.AnswerFileDialog(tem);
            Assert.Equal("File incompatibility Error|Bike ID from test template: VX2 does not match one in currently selected PGN Chart: VX1Ni|OK", program.CloseMessageBox());
            // A refused template still clears the selection: Throttle was checked before the
            // browse, and afterwards nothing is.
            Assert.True(program.WaitFor(() => program.Get<CheckedListBox>("chklbSelrovelDataPlot").CheckedItems.Count == 0));
        }

        static string Template(string bike, params string[] labels)
        {
            // Builds a template whose bike ID and items vary; the interval (300), point count (30)
            // and live flag (0) are fixed.
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><AnalysisParameters><BikeModelID>" + bike + "</BikeModelID>" +
                "<SamplingInterval>300</SamplingInterval><NumberOfPoints>30</NumberOfPoints><LiveDisplayEnable>0</LiveDisplayEnable><SelectedPGN>" +
                string.Concat(labels.Select(l => "<PGN><Label>" + l + "</Label></PGN>")) + "</SelectedPGN></AnalysisParameters>";
        }

        /// <summary>A .dat file as CapturedDataFile lays it out, sampled every 250 ms.</summary>
        static string DataFile(string chartVersion, string headers, string units, params string[] rows)
        {
            // The comment section is padded with 512 spaces. The column count is the number of
            // comma-separated headers, and each data row holds one value per column, separated by
            // ';'.
            return "Time Stamp: now\nBikeModelID:VX1Ni\nFileVersion:" + chartVersion + "\nComments:\n" + new string(' ', 512) +
                "\nSampling Period: 250\nNumber Of Columns: " + headers.Split(',').Length + "\n" + headers + "\n" + units + "\n" + string.Join("\n", rows) + "\n";
        }

        /// <summary>Checks the labels in the item list as a user's clicks do: each click checks an item and selects it.</summary>
        void SelectItems(params string[] labels)
        {
            program.OnUi(() =>
            {
                CheckedListBox list = program.Get<CheckedListBox>("chklbSelrovelDataPlot");
                // The selection is cleared before the items are unchecked, so no stale selection
                // is left when the new items are checked.
                list.SelectedIndex = -1;
                for (int i = 0; i < list.Items.Count; i++)
                    list.SetItemChecked(i, false);
                foreach (string label in labels)
                {
                    // IndexOf gives -1 for a label that isn't in the list, and SetItemChecked then
                    // throws, so a misspelt label fails the test at once.
                    int i = list.Items.IndexOf(label);
                    list.SetItemChecked(i, true);
                    list.SelectedIndex = i;
                }
            });
        }

        string[] CheckedItems()
        {
            return program.OnUi(() => program.Get<CheckedListBox>("chklbSelrovelDataPlot").CheckedItems.Cast<string>().ToArray());
        }

        ResizeableGraphingSurface LiveWindow()
        {
            // The live graph window isn't exposed, so it is taken from the non-public "surface"
            // field of the form's zedPlotObject.
            return (ResizeableGraphingSurface)Field(program.Get<ZedGraphPlottingData>("zedPlotObject"), "surface");
        }

        CurveItem[] LiveCurves()
        {
            return LiveWindow().zedGraphResizeCtrl.GraphPane.CurveList.ToArray();
        }

        static ResizeableGraphingSurface[] GraphWindows()
        {
            // Only visible graph windows are counted, so a hidden live window doesn't change the
            // before/after counts in the tests.
            return Application.OpenForms.OfType<ResizeableGraphingSurface>().Where(f => f.Visible).ToArray();
        }

        void CloseGraphWindowsBut(ResizeableGraphingSurface keep)
        {
            // Closes every extra window a file plot opened and keeps the live window, which later
            // tests read again.
            program.OnUi(() => { foreach (Form f in GraphWindows().Where(w => w != keep)) f.Close(); });
        }

        static PointPair[] Points(CurveItem curve)
        {
            // Reads each point through the curve's indexer, from 0 to Count - 1.
            return Enumerable.Range(0, curve.Points.Count).Select(i => curve.Points[i]).ToArray();
        }

        static string Describe(CurveItem c)
        {
            // Produces "Label: x/y x/y …", for example "Motor Current: 0/7 0.1/7", so whole curves
            // can be compared as strings.
            return c.Label.Text + ": " + string.Join(" ", Points(c).Select(p => p.X + "/" + p.Y));
        }

        static object Field(object o, string name)
        {
            // Reads an instance field of any visibility; a wrong name makes GetField return null,
            // and GetValue then throws NullReferenceException.
            return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        static void Raise(Control c, string method, EventArgs e)
        {
            // Calls Control's protected On… method (such as OnClick or OnDragDrop), which raises
            // the event to the handlers as user input would.
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { e });
        }

        /// <summary>Raises DragEnter or DragDrop on the control as a drag of the data does, and returns the effect the handler set.</summary>
        DragDropEffects Drag(Control c, string method, DataObject data)
        {
            return program.OnUi(() =>
            {
                // The drag is at (10,10) with no keys held, allows Copy or Move and starts at
                // None, so the returned Effect is whatever the handler set.
                DragEventArgs e = new DragEventArgs(data, 0, 10, 10, DragDropEffects.Copy | DragDropEffects.Move, DragDropEffects.None);
                Raise(c, method, e);
                return e.Effect;
            });
        }

        /// <summary>Picks the folder in the folder browser (Mono's dialog form keeps its dialog as "owner") and presses OK.</summary>
        void CloseFolderDialog(string path)
        {
            Form dialog = program.WaitForDialog();
            program.OnUi(() =>
            {
                ((FolderBrowserDialog)Field(dialog, "owner")).SelectedPath = path;
                // The OK button is found by its text among the dialog form's buttons.
                dialog.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
            });
            // Waiting for the dialog to close ensures the handler has gone on before the test
            // checks the path box.
            program.WaitForClosed(dialog);
        }

        /// <summary>Plays the motor controller of a VX1 Ni: PGN FEE6 from 05 (motor current, voltage) every 50 ms.</summary>
        sealed class Bike : IDisposable
        {
            /// <summary>
            /// Sends frame about every 50 ms until stop is set; it is a background thread so a
            /// failed test can't keep the process alive.
            /// </summary>
            readonly Thread thread;
            /// <summary>
            /// Volatile because Values replaces the frame from the test thread while the sender
            /// thread reads it.
            /// </summary>
            volatile string frame;
            volatile bool stop;

            public Bike(RunningProgram program, int current, int voltage)
            {
                program.Check("rbVX1NIBikeChoice");
                Values(current, voltage);
                thread = new Thread(() => { while (!stop) { program.Receive(frame); Thread.Sleep(50); } });
                thread.IsBackground = true;
                thread.Start();
                // The constructor returns only once the program no longer reports CanNotActive, so
                // the tests start sampling against a bus that is already live.
                Assert.True(program.WaitFor(() => !program.Get<bool>("CanNotActive")));
            }

            public void Values(int current, int voltage)
            {
                // Each value is written as one two-digit hex byte: current 12 and voltage 48 give
                // "18FEE605 8 0C 30 00 00 00 00 00 00". The callers keep both values within
                // 0..255.
                frame = string.Format("18FEE605 8 {0:X2} {1:X2} 00 00 00 00 00 00", current, voltage);
            }

            public void Dispose()
            {
                stop = true;
                // Join waits for the last Receive to finish, so no frame arrives after the bike is
                // disposed.
                thread.Join();
            }
        }
    }
}
