/*
 * Checks the program as the shared RunningProgram fixture started it. The first test looks for its
 * tab pages and checks that the data plot list shows exactly the plot-flagged labels of the
 * selected bike's chart, in the chart's order. The second test feeds a fresh chart manager a
 * temporary folder holding only VX2, asks for a default VX1Ni chart, and expects the loaded VX2
 * chart to stay findable.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SelveTec.Tests
{
    [Collection("program")]
    public class StartTests
    {
        readonly RunningProgram program;

        public StartTests(RunningProgram program) { this.program = program; }

        [Fact]
        public void TheWindowOpensWithItsTabsAndTheSelectedBikesPlotItems()
        {
            Assert.Null(program.StartError);
            string[] pages = { "tabDataSummary", "tabService", "tabPgFirmwareDownload", "tabPgFuelGaugeAndThrottleDemo",
                "tabDataPlot", "tabHistory", "tabUserCmds", "tabPgConfigPGN", "tabInstrumentPanel", "tabAboutPage",
                "tabGlobalStatus", "tabTilt" };
            foreach (string page in pages)
                Assert.NotNull(program.Get<TabPage>(page));

            // Read on the UI thread, which owns the form and its chart manager.
            SingleBikePGNChart chart = program.OnUi(() => program.Get<PGNListManager>("pgn_man").SelectedChart);
            string model = chart.BikeModelID;
            // Only the first NumberOfCodes entries count, and Assert.Equal compares in order, so
            // the list must keep the chart's order.
            string[] expected = chart.GetPGNs.Take((int)chart.NumberOfCodes).Where(p => p.PlotFlag).Select(p => p.Label).ToArray();
            string[] listed = program.OnUi(() => program.Get<CheckedListBox>("chklbSelrovelDataPlot").Items.Cast<string>().ToArray());
            Assert.Contains(model, new[] { "VX1Ni", "VX1Li", "VX2", "VX3Li" });
            Assert.NotEmpty(listed);
            Assert.Equal(expected, listed);
        }

        [Fact]
        public void ADefaultChartMadeForTheSelectedBikeKeepsTheOtherLoadedCharts()
        {
            // The chart folder holds only the VX2 chart while VX1 Ni is selected, as the start finds it.
            string folder = Path.Combine(Path.GetTempPath(), "selvetec-pgn-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.Copy(Path.Combine(program.Folder, "PGNChartFilesDirectory", "VX2.xml"), Path.Combine(folder, "VX2.xml"));
            string[] selected = program.OnUi(() =>
            {
                // A new manager rather than the form's pgn_man, so the running form's charts stay
                // as they are.
                var charts = new PGNListManager(program.Form) { CurrentBikeModelID = "VX1Ni" };
                BikeTypeEnums found = 0;
                charts.ParseAllPGNFiles(folder, ref found);
                bool made = charts.FindPGNChartByBikeModelID(true);
                string first = charts.SelectedChart.BikeModelID;
                charts.CurrentBikeModelID = "VX2";
                return new[] { made.ToString(), first, charts.FindPGNChartByBikeModelID(false).ToString(), charts.SelectedChart.BikeModelID };
            });
            // Removed before asserting, so a failed check still leaves no folder behind.
            Directory.Delete(folder, true);
            // In order: default made, first model, VX2 found, second model.
            Assert.Equal(new[] { "True", "VX1Ni", "True", "VX2" }, selected);
        }
    }
}
