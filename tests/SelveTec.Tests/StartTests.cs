/*
 * Checks the already started program: startup raised no error, the main window has each expected
 * tab page, and the plot list shows the selected bike chart's plottable items.
 */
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

            SingleBikePGNChart chart = program.OnUi(() => program.Get<PGNListManager>("pgn_man").SelectedChart);
            string model = chart.BikeModelID;
            // Only the first NumberOfCodes entries of GetPGNs count; of those, the labels flagged
            // for plotting must appear in the checked list box in the same order.
            string[] expected = chart.GetPGNs.Take((int)chart.NumberOfCodes).Where(p => p.PlotFlag).Select(p => p.Label).ToArray();
            string[] listed = program.OnUi(() => program.Get<CheckedListBox>("chklbSelrovelDataPlot").Items.Cast<string>().ToArray());
            Assert.Contains(model, new[] { "VX1Ni", "VX1Li", "VX2", "VX3Li" });
            Assert.NotEmpty(listed);
            Assert.Equal(expected, listed);
        }
    }
}
