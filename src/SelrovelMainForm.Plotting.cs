/*
 * Wires the main form's plotting controls to a ZedGraph-based plot object, and drives a small
 * instrument panel built from ChartFX gauges and picture boxes. Checked rows in the data-plot list
 * become selection flags on the selected PGN chart. The units of those items decide the axes, and
 * the items become curves before the graph is initialised as live or static.
 * ConfigureSystemForDataCapture runs these steps in a fixed order, and it is rerun when the
 * checked rows, the live-display box, or a confirmed sample count or period changes. Template
 * files load and save the same selection and timing settings, while the New* methods repeat the
 * pipeline using the chart's alternative labels and enable flags.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.ComponentModel;
using static SelveTec.ZedGraphPlottingData;
using ChartFX.WinForms.Gauge;
using System.Globalization; // parse hex http://stackoverflow.com/questions/364750/convert-hex-to-int-in-c-sharp

namespace SelveTec
{
    public partial class SelrovelMainForm : Form
    {


        #region SetupItemsForPGN...for plotting

            /// <summary>
            /// Asks the plot object which units the selected chart's items use, and writes a
            /// one-line summary to the status box. Only the unit names and count returned through
            /// the ref parameters shape the message, and the method returns true on every path.
            /// Example: a count of 2 with units "V" and "A" appends "Two Units detected: [V,A]". A
            /// count of 0 leaves the message empty, so only a newline is appended.
            /// </summary>
            public bool SetupAxesForPlotObject()
            {

                // Line A - Let Zed check what axes are required

                String strUnit1Name = String.Empty;
                String strUnit2Name = String.Empty;
                String strUnit3Name = String.Empty;
                String strUnit4Name = String.Empty;

                int iNumUnits = 0;

                if (zedPlotObject.AreTwoAxesNeeded(pgn_man.SelectedChart, ref strUnit1Name,
                    ref strUnit2Name, ref strUnit3Name, ref strUnit4Name, ref iNumUnits) == false)
                {
                }

                String strAxesDescriptorMsg = String.Empty;

                // Line A1 - Inform user of findings
                if (iNumUnits == 1)
                {
                    // Each branch lists exactly as many names as the count says, in slot order.
                    strAxesDescriptorMsg = "One Unit detected: [" + strUnit1Name + "]";

                }
                else if (iNumUnits == 2)
                {
                    strAxesDescriptorMsg = "Two Units detected: [" + strUnit1Name + "," + strUnit2Name + "]";

                }
                else if (iNumUnits == 3)
                {
                    strAxesDescriptorMsg = "Three Units detected: [" + strUnit1Name + "," + strUnit2Name + "," 
                        + strUnit3Name + "]";
                }
                else if (iNumUnits == 4)
                {
                    strAxesDescriptorMsg = "Four Units detected: [" + strUnit1Name + "," + strUnit2Name + "," 
                        + strUnit3Name + "," +  strUnit4Name + "]";
                }
                else if(iNumUnits > 2)
                {
                    // Only counts above four get here, because three and four are matched by the
                    // branches before it.
                    strAxesDescriptorMsg = "More than 2 units detected";

                }

                rtbGlobalStatusDisplay.AppendText(strAxesDescriptorMsg + "\n");



                return true;

            }

             /// <summary>
             /// Same summary as SetupAxesForPlotObject, but the unit query goes through
             /// NewAreTwoAxesNeeded, which matches the items marked by
             /// NewCleanAndReMarkSelectedItems. This method also returns true on every path.
             /// </summary>
             public bool NewSetupAxesForPlotObject()
            {

                // Line A - Let Zed check what axes are required

                String strUnit1Name = String.Empty;
                String strUnit2Name = String.Empty;
                String strUnit3Name = String.Empty;
                String strUnit4Name = String.Empty;

                int iNumUnits = 0;

                if (zedPlotObject.NewAreTwoAxesNeeded(pgn_man.SelectedChart, ref strUnit1Name,
                    ref strUnit2Name, ref strUnit3Name, ref strUnit4Name, ref iNumUnits) == false)
                {
                }

                String strAxesDescriptorMsg = String.Empty;

                // Line A1 - Inform user of findings
                if (iNumUnits == 1)
                {
                    strAxesDescriptorMsg = "One Unit detected: [" + strUnit1Name + "]";

                }
                else if (iNumUnits == 2)
                {
                    strAxesDescriptorMsg = "Two Units detected: [" + strUnit1Name + "," + strUnit2Name + "]";

                }
                else if (iNumUnits == 3)
                {
                    strAxesDescriptorMsg = "Three Units detected: [" + strUnit1Name + "," + strUnit2Name + "," 
                        + strUnit3Name + "]";
                }
                else if (iNumUnits == 4)
                {
                    strAxesDescriptorMsg = "Four Units detected: [" + strUnit1Name + "," + strUnit2Name + "," 
                        + strUnit3Name + "," +  strUnit4Name + "]";
                }
                else if(iNumUnits > 2)
                {
                    // Again reached only for counts above four.
                    strAxesDescriptorMsg = "More than 2 units detected";

                }

                rtbGlobalStatusDisplay.AppendText(strAxesDescriptorMsg + "\n");



                return true;

            }

            #region for ONE plotter:ZedGraph

            /// <summary>
            /// Rebuilds the chart's selection flags from the checked rows of the plot list. With
            /// nothing checked it disables the sampling button and returns false, which makes
            /// ConfigureSystemForDataCapture stop right after the reset. Otherwise it enables the
            /// button, clears every existing selection on the chart and marks each checked label
            /// again. The first label the chart cannot mark shows an error and returns false, and
            /// the labels marked before it stay marked.
            /// </summary>
            public bool CleanAndReMarkSelectedItems()
            {
                // Line A - is the list of items from the PGN nonempty
                String strError = String.Empty;

                // Implicit assumption: display Plot Item list loaded with PGN list items from XML
                // How many items did the user check from the PGN list
                CheckedListBox.CheckedIndexCollection chkedIndices;
                chkedIndices = chklbSelrovelDataPlot.CheckedIndices;
                // CheckedIndices reflects the list's current check state, so this reads what the
                // user sees now.
                if (chkedIndices.Count == 0)
                {
                    btnDataPlotSamplingButton.Enabled = false;

                    rtbGlobalStatusDisplay.AppendText("No items selected...additional configuration not required since it assumes accommodation of a finite amount of selected items.\n");
                    return false;
                }
                else
                {

                    btnDataPlotSamplingButton.Enabled = true;
                    // Line B - the PGNList manager object should be initialized...recall it's a list of lists
                    if (pgn_man == null)
                    {
                        strError = "PGNList Manager object is null...cannot clear selected items";

                        System.Windows.Forms.MessageBox.Show(strError);

                        rtbGlobalStatusDisplay.AppendText(strError + "\n");
                        return false;
                    }
                    else
                    {
                        // re-mark
                        pgn_man.SelectedChart.ClearAllSelected();

                        // Selections are cleared before re-marking, so only the rows checked at
                        // this moment end up selected on the chart.
                        String tmpLabel = String.Empty;
                        for (int i = 0; i < chkedIndices.Count; i++)
                        {
                            // Checked indices point into Items, whose entries are the Label
                            // strings added by LoadDataItemListBox, so the row text is handed back
                            // to the chart as the lookup label.
                            tmpLabel = (String)chklbSelrovelDataPlot.Items[(int)chkedIndices[i]];
                            if (pgn_man.SelectedChart.MarkPGNAsSelectedByLabel(tmpLabel) == false)
                            {
                                // The loop stops at the first failure, so later checked rows are
                                // not marked.
                                System.Windows.Forms.MessageBox.Show("Unable to mark PGN as selected for item: " + tmpLabel,
                                    "PGN Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                                rtbGlobalStatusDisplay.AppendText("PGN Error - Unable to mark PGN as selected for item: " + tmpLabel + "\n");

                                return false;
                            }
                        }

                        return true;
                    }
                }
            }

            /// <summary>
            /// Twin of CleanAndReMarkSelectedItems that clears with ClearAllNewSelected and looks
            /// rows up by the alternative label. It pairs with NewLoadDataItemListBox, which fills
            /// the list from NewLabel.
            /// </summary>
            public bool NewCleanAndReMarkSelectedItems()
            {
                // Line A - is the list of items from the PGN nonempty
                String strError = String.Empty;

                // Implicit assumption: display Plot Item list loaded with PGN list items from XML
                // How many items did the user check from the PGN list
                CheckedListBox.CheckedIndexCollection chkedIndices;
                chkedIndices = chklbSelrovelDataPlot.CheckedIndices;
                if (chkedIndices.Count == 0)
                {
                    btnDataPlotSamplingButton.Enabled = false;

                    rtbGlobalStatusDisplay.AppendText("No items selected...additional configuration not required since it assumes accommodation of a finite amount of selected items.\n");
                    return false;
                }
                else
                {

                    btnDataPlotSamplingButton.Enabled = true;
                    // Line B - the PGNList manager object should be initialized...recall it's a list of lists
                    if (pgn_man == null)
                    {
                        strError = "PGNList Manager object is null...cannot clear selected items";

                        System.Windows.Forms.MessageBox.Show(strError);

                        rtbGlobalStatusDisplay.AppendText(strError + "\n");
                        return false;
                    }
                    else
                    {
                        // re-mark
                        pgn_man.SelectedChart.ClearAllNewSelected();

                        String tmpLabel = String.Empty;
                        for (int i = 0; i < chkedIndices.Count; i++)
                        {
                            // Row text here must be a NewLabel value for
                            // MarkPGNAsSelectedByNewLabel to find it.
                            tmpLabel = (String)chklbSelrovelDataPlot.Items[(int)chkedIndices[i]];
                            if (pgn_man.SelectedChart.MarkPGNAsSelectedByNewLabel(tmpLabel) == false)
                            {
                                System.Windows.Forms.MessageBox.Show("Unable to mark PGN as selected for item: " + tmpLabel,
                                    "PGN Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                                rtbGlobalStatusDisplay.AppendText("PGN Error - Unable to mark PGN as selected for item: " 
                                    + tmpLabel + "\n");

                                return false;
                            }
                        }

                        return true;
                    }
                }
            }

            /// <summary>
            /// Every selection change in the list reruns the full capture configuration, resetting
            /// the plot and rebuilding its curves from the current checks.
            /// </summary>
            private void chklbSelrovelDataPlot_SelectedIndexChanged(object sender, EventArgs e)
            {
                ConfigureSystemForDataCapture();
            }

            #endregion

            #region For Chart Plotter:  ChartFX

            /// <summary>
            /// Opens the print preview of the ZedGraph control held by rgs.
            /// </summary>
            private void btnPlotPrintPreview_Click(object sender, EventArgs e)
            {
                // with ZedGraph
                rgs.zedGraphResizeCtrl.DoPrintPreview();

            }




            #endregion
        #endregion

            #region OldUIHandlers

            /// <summary>
            /// Loads a .tem test template chosen by the user and applies it to the plot list and
            /// the timing boxes. The path and directory fields are updated, and SaveDataFile is
            /// called, before parsing, so they change even if parsing fails. A template whose bike
            /// model ID differs from the selected chart is rejected and every row is unchecked. A
            /// matching template fills the sample count, period and live flag, and then rebuilds
            /// the plot.
            /// </summary>
            private void btnPlotTestTemplateBrowse_Click(object sender, EventArgs e)
            {
                // This method
                // Line A: puts up a form asking the user to pick a template
                // Line B: then proceeds to setup the state of the UI to reflect the file contents

                OpenFileDialog openPlotTestTemplateDlg = new OpenFileDialog();
                // Starts in the directory the last template came from, which is remembered in the
                // field set below.
                openPlotTestTemplateDlg.InitialDirectory = this.m_strCurrentPlotTemplateDirectory;
                openPlotTestTemplateDlg.AddExtension = true;
                openPlotTestTemplateDlg.Title = "Select Test Template File";
                openPlotTestTemplateDlg.Multiselect = false;
                openPlotTestTemplateDlg.Filter = "tem files (*.tem)|*.tem|All files (*.*)|*.*";
                openPlotTestTemplateDlg.FilterIndex = 0;
                openPlotTestTemplateDlg.ValidateNames = true;


                DialogResult result = openPlotTestTemplateDlg.ShowDialog();

                // Cancelling the dialog leaves all fields and the plot untouched.
                if (result == DialogResult.OK)
                {
                    m_strCurrentPlotTestTemplateFile = openPlotTestTemplateDlg.FileName;
                    // Directory.GetParent gives the folder holding the file, which is remembered
                    // so the next browse or save dialog opens there.
                    DirectoryInfo fileDir = Directory.GetParent(m_strCurrentPlotTestTemplateFile);
                    m_strCurrentPlotTemplateDirectory = fileDir.FullName;
                    this.tbPlotTestTemplate.Text = m_strCurrentPlotTestTemplateFile;

                    SaveDataFile();

                    // Built on the selected chart, the same chart whose bike model ID is compared
                    // after parsing.
                    PlotTestTemplate objPlotTestTemplate = new PlotTestTemplate(pgn_man.SelectedChart);
                    objPlotTestTemplate.FilePath = m_strCurrentPlotTestTemplateFile;
                    // The list box is passed by ref, so the parser works on the same list the user
                    // sees.
                    if (objPlotTestTemplate.ParseTestTemplateFile(ref chklbSelrovelDataPlot) == false)
                    {
                        // error
                        MessageBox.Show(objPlotTestTemplate.ErrorCode, "Plot TestTemplate Parsing Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {

                        // Check that the bike IDs match
                        if (pgn_man.SelectedChart.BikeModelID != objPlotTestTemplate.BikeModelID)
                        {
                            MessageBox.Show("Bike ID from test template: " + objPlotTestTemplate.BikeModelID +
                                " does not match one in currently selected PGN Chart: " +
                                pgn_man.SelectedChart.BikeModelID, "File incompatibility Error", MessageBoxButtons.OK, MessageBoxIcon.Error);



                            // uncheck all items
                            for (int index = 0; index < chklbSelrovelDataPlot.Items.Count; index++)
                            {
                                // Clearing every check means a rejected template leaves no earlier
                                // selection behind.
                                chklbSelrovelDataPlot.SetItemCheckState(index, CheckState.Unchecked);
                            }


                        }
                        else
                        {

                            // For now, let's have the time put the rate fields appropriately
                            this.tbTotalPlotSamples.Text = objPlotTestTemplate.NumberOfPoints.ToString();
                            // Assigning these texts raises the boxes' TextChanged validators,
                            // which trim characters off values that are not numbers or are above
                            // the maximum.
                            this.tbDataPlotSamplePeriod.Text = objPlotTestTemplate.SamplingPeriod.ToString();
                            // Setting Checked raises CheckedChanged only when the value actually
                            // changes; that handler reruns ConfigureSystemForDataCapture before
                            // the explicit steps below.
                            this.cbLiveDisplay.Checked = objPlotTestTemplate.LiveDisplayEnable;

                            // Total time in seconds, not truncated here. Example: 250 points at a
                            // 30 ms period gives 250 * 30 / 1000 = 7.5.
                            this.tbTotalSamplePlotTime.Text = ((double)objPlotTestTemplate.NumberOfPoints * (double)objPlotTestTemplate.SamplingPeriod / 1000.0).ToString();

                            // Same order as ConfigureSystemForDataCapture (reset, re-mark, axes,
                            // curves, init), but the data directory, sampling period and bike
                            // model are not pushed to the plot object here.
                            this.ResetPlottingResources();
                            this.CleanAndReMarkSelectedItems();
                            this.SetupAxesForPlotObject();
                            this.zedPlotObject.AddSelectedItemsAsCurves(pgn_man.SelectedChart);
                            this.zedPlotObject.InitGraph(cbLiveDisplay.Checked ? GraphType.LIVE : GraphType.STATIC);

                        }

                    }
                }

            }

            #region for new ZedGraph plotter

            /// <summary>
            /// Lets the user pick the folder where plot data files are stored. The chosen path goes
            /// into the field that ConfigureSystemForDataCapture later hands to the plot object.
            /// </summary>
            private void btnPlotDataFileNameBrowse_Click(object sender, EventArgs e)
            {
                FolderBrowserDialog folderBrowserDlg = new FolderBrowserDialog();
                folderBrowserDlg.RootFolder = Environment.SpecialFolder.Desktop;
                folderBrowserDlg.ShowNewFolderButton = true;
                folderBrowserDlg.Description = "Please select data file storage directory";

                DialogResult result = folderBrowserDlg.ShowDialog();
                // On cancel the stored directory and SaveDataFile are left alone.
                if (result == DialogResult.OK)
                {
                    this.m_strCurrentPlotDataDirectory = folderBrowserDlg.SelectedPath;
                    SaveDataFile();

                    // Only a non-empty path replaces the text shown in the path box.
                    if (m_strCurrentPlotDataDirectory != String.Empty)
                    {
                        this.tbPlotDataFilePath.Text = m_strCurrentPlotDataDirectory;
                    }
                }
            }

            /// <summary>
            /// Writes the currently checked rows and timing settings to a .tem file chosen by the
            /// user. The template records how many rows are checked and then parses the chart's
            /// plot-enabled items; a parse error is shown and nothing is saved. The bike model ID
            /// comes from the selected chart, not from the bike radio buttons.
            /// </summary>
            private void btnSavePlotTestTemplate_Click(object sender, EventArgs e)
            {
                // This method prompts user to confirm file selection or creation,
                // then assembles members of the test template from UI items, pgn_manager and
                // any additonal items presented by user to caller

                SaveFileDialog saveDialog = new SaveFileDialog();
                saveDialog.AddExtension = true;
                saveDialog.InitialDirectory = this.m_strCurrentPlotTemplateDirectory;
                saveDialog.Title = "Save Template";
                saveDialog.Filter = "template files (*.tem)|*.tem|All files (*.*)|*.*";
                saveDialog.FilterIndex = 0;
                // Cancelling returns without touching the current template path.
                DialogResult result = saveDialog.ShowDialog();
                if (result == DialogResult.OK)
                {
                    // The chosen file becomes the current template path, which the hover tooltip
                    // shows even if saving later fails.
                    this.m_strCurrentPlotTestTemplateFile = saveDialog.FileName;

                    //  create a new plot template from the currently selected chart 
                    // and the plot items user selected via UI.  This object "contains" items existing in
                    // selected chart (aka xml file) and re-uses member names accordingly
                    PlotTestTemplate objNewPlotTestTemplate = new PlotTestTemplate(pgn_man.SelectedChart);

                    // Count the number of selected data items...
                    CheckedListBox.CheckedIndexCollection chkedIndices;
                    chkedIndices = chklbSelrovelDataPlot.CheckedIndices;
                    objNewPlotTestTemplate.NumDataItemsSelectedByUser = chkedIndices.Count;
                    // now assert that the parsing of the chart will result in the same # of items...using
                    // the enable logic for plot data (rather than the selected logic for the display data)
                    if (objNewPlotTestTemplate.ParseChartForSelectedItems() == false)
                    {
                        // error
                        MessageBox.Show(objNewPlotTestTemplate.ErrorCode, "Enumeration Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {

                        // fill in the rest of the members
                        objNewPlotTestTemplate.FilePath = this.m_strCurrentPlotTestTemplateFile;
                        // Int32.Parse throws FormatException if either box is empty or is not a
                        // whole number, so both boxes must hold valid integers when saving.
                        objNewPlotTestTemplate.NumberOfPoints = Int32.Parse(tbTotalPlotSamples.Text);
                        objNewPlotTestTemplate.BikeModelID = pgn_man.SelectedChart.BikeModelID;
                        objNewPlotTestTemplate.SamplingPeriod = Int32.Parse(this.tbDataPlotSamplePeriod.Text);
                        objNewPlotTestTemplate.LiveDisplayEnable = this.cbLiveDisplay.Checked;

                        // Save errors are shown using the template's own error text.
                        if (objNewPlotTestTemplate.SaveTestTemplateFile() == false)
                        {
                            MessageBox.Show(objNewPlotTestTemplate.ErrorCode, "Template Save Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }

            /// <summary>
            /// The tooltip shows the stored template file path rather than the box's text.
            /// </summary>
            private void tbPlotTestTemplate_MouseHover(object sender, System.EventArgs e)
            {
                if (this.tbPlotTestTemplate.Text == null)
                {
                    toolTip1.SetToolTip(this.tbPlotTestTemplate, "Display selected template test file full path");
                }
                else
                {
                    toolTip1.SetToolTip(this.tbPlotTestTemplate, this.m_strCurrentPlotTestTemplateFile);
                }
            }

            private void tbPlotTestTemplate_MouseLeave(object sender, System.EventArgs e)
            {
                // Hides the tooltip as soon as the pointer leaves the box.
                this.toolTip1.Hide(this.tbPlotTestTemplate);
            }

            #endregion // plot test template stuff


            #region Plot Event Handlers

            #region PlotEvents and Notifications

            private void btnConfigPlotEventsAndNotifications_Click(object sender, EventArgs e)
            {

            }

            #endregion

            #region Sampling Period, Event source and Notification handlers
            /// <summary>
            /// Resets the plotting subsystem and rebuilds it from the current UI state. A reset
            /// failure shows a message box and returns false. A re-mark failure, including the case
            /// with nothing checked, only logs and returns false. A curve failure is shown and
            /// logged, but the rest of the setup still runs and the method returns true.
            /// </summary>
            private bool ConfigureSystemForDataCapture()
            {
                String strError = String.Empty;
                // The x-axis position restarts at zero for every fresh configuration.
                this.uiXAxisValue = 0;

                // Reset runs first so the re-marked items and new curves start from an empty plot.
                if (this.ResetPlottingResources() == false)
                {
                    strError = "ResetPlottingResources encountered an error...aborting plotting subsystem reset and preconfiguration";
                    System.Windows.Forms.MessageBox.Show(strError);
                    rtbGlobalStatusDisplay.AppendText(strError + "\n");
                    return false;
                }
                else
                {
                    rtbGlobalStatusDisplay.AppendText("Reset of Plotting Resources successful\n");

                    // Axes and curves below depend on the flags set by this re-mark, so it must
                    // come before them.
                    if (this.CleanAndReMarkSelectedItems() == false)
                    {
                        strError = "CleanAndReMarkSelectedItems encountered an error...aborting remainder of plotting subsystetm preconfiguration";

                        rtbGlobalStatusDisplay.AppendText(strError + "\n");
                        return false;
                    }
                    else
                    {

                        // Axes are worked out before curves are added, so each curve's unit has an
                        // axis available.
                        rtbGlobalStatusDisplay.AppendText("Cleanup and Reselection of data items successful\n");
                        // assert from selected PGNs if another axis is needed
                        this.SetupAxesForPlotObject();

                        // Assert all selected PGN items are made into curves with data buffers
                        if (zedPlotObject.AddSelectedItemsAsCurves(this.pgn_man.SelectedChart)
                            != ZedPlotErrorCodes.NO_ERROR)
                        {
                            // Unlike the earlier failures, this one does not end the method; the
                            // graph is still initialised with whatever curves were added.
                            strError = "Unable to add any or all selected items as curve objects to plot object";
                            MessageBox.Show(strError);
                            rtbGlobalStatusDisplay.AppendText(strError + "\n");
                        }

                        this.zedPlotObject.SetPlotDataDirectory = this.m_strCurrentPlotDataDirectory;
                        // The period box must hold a whole number here, because Int32.Parse throws
                        // on empty or non-numeric text. The value is kept in m_iSamplingInterval
                        // and given to the plot object in the same milliseconds the time
                        // computations divide by 1000.
                        this.m_iSamplingInterval = Int32.Parse(this.tbDataPlotSamplePeriod.Text);
                        this.zedPlotObject.SamplingPeriod = this.m_iSamplingInterval;


                        // Radio buttons map to bike model strings. If none is checked, the plot
                        // object's bike model is left as it was.
                        if (this.rbVX1NIBikeChoice.Checked)
                        {
                            zedPlotObject.SetBikeModelID = "VX1Ni";
                        }
                        else if (this.rbVX1LiBikeChoice.Checked)
                        {
                            zedPlotObject.SetBikeModelID = "VX1Li";
                        }
                        else if (this.rbVX2BikeChoice.Checked)
                        {
                            zedPlotObject.SetBikeModelID = "VX2";
                        }
                        else if (this.rbVX3LiBikeChoice.Checked)
                        {
                            zedPlotObject.SetBikeModelID = "VX3Li";
                        }


                        // InitGraph runs last, so the graph starts with curves, directory, period
                        // and model already set. The live checkbox picks LIVE or STATIC.
                        zedPlotObject.InitGraph(cbLiveDisplay.Checked ? GraphType.LIVE : GraphType.STATIC);

                        return true;
                    }
                }
            }

            /// <summary>
            /// Same pipeline as ConfigureSystemForDataCapture, but with the New* reset, re-mark,
            /// axis and curve steps, so selections are made from the alternative labels.
            /// </summary>
            private bool NewConfigureSystemForDataCapture()
            {
                String strError = String.Empty;
                this.uiXAxisValue = 0;

                if (this.NewResetPlottingResources() == false)
                {
                    strError = "ResetPlottingResources encountered an error...aborting plotting subsystem reset and preconfiguration";
                    System.Windows.Forms.MessageBox.Show(strError);
                    rtbGlobalStatusDisplay.AppendText(strError + "\n");
                    return false;
                }
                else
                {
                    rtbGlobalStatusDisplay.AppendText("Reset of Plotting Resources successful\n");

                    // A false here also covers the case of no checked rows, which is logged rather
                    // than shown in a box.
                    if (this.NewCleanAndReMarkSelectedItems() == false)
                    {
                        strError = "CleanAndReMarkSelectedItems encountered an error...aborting remainder of plotting subsystetm preconfiguration";

                        rtbGlobalStatusDisplay.AppendText(strError + "\n");
                        return false;
                    }
                    else
                    {

                        rtbGlobalStatusDisplay.AppendText("Cleanup and Reselection of data items successful\n");
                        // assert from selected PGNs if another axis is needed
                        this.NewSetupAxesForPlotObject();

                        // Assert all selected PGN items are made into curves with data buffers
                        if (zedPlotObject.AddSelectedNewItemsAsCurves(this.pgn_man.SelectedChart)
                            != ZedPlotErrorCodes.NO_ERROR)
                        {
                            // As in the original pipeline, this failure is reported and the setup
                            // still continues.
                            strError = "Unable to add any or all selected items as curve objects to plot object";
                            MessageBox.Show(strError);
                            rtbGlobalStatusDisplay.AppendText(strError + "\n");
                        }

                        this.zedPlotObject.SetPlotDataDirectory = this.m_strCurrentPlotDataDirectory;
                        this.m_iSamplingInterval = Int32.Parse(this.tbDataPlotSamplePeriod.Text);
                        this.zedPlotObject.SamplingPeriod = this.m_iSamplingInterval;


                        if (this.rbVX1NIBikeChoice.Checked)
                        {
                            zedPlotObject.SetBikeModelID = "VX1Ni";
                        }
                        else if (this.rbVX1LiBikeChoice.Checked)
                        {
                            zedPlotObject.SetBikeModelID = "VX1Li";
                        }
                        else if (this.rbVX2BikeChoice.Checked)
                        {
                            zedPlotObject.SetBikeModelID = "VX2";
                        }
                        else if (this.rbVX3LiBikeChoice.Checked)
                        {
                            zedPlotObject.SetBikeModelID = "VX3Li";
                        }


                        zedPlotObject.InitGraph(cbLiveDisplay.Checked ? GraphType.LIVE : GraphType.STATIC);

                        return true;
                    }
                }
            }


            /// <summary>
            /// Toggling live display rebuilds the whole configuration, so InitGraph runs again with
            /// the new graph type.
            /// </summary>
            private void cbLiveDisplay_CheckedChanged(object sender, EventArgs e)
            {
                this.ConfigureSystemForDataCapture();
            }

            private void cbEnableEventsAndNotifications_CheckedChanged(object sender, EventArgs e)
            {
            }

            /// <summary>
            /// Handles files dropped on the plot. Only the first path in the drop is taken, and it
            /// is passed to m_fileParseDelegate through BeginInvoke. BeginInvoke queues the call on
            /// the form's thread and returns at once, so the drop handler finishes before parsing
            /// starts. Activate then brings the form to the front.
            /// </summary>
            private void zedGraphSelrovelDataPlot_DragDrop(object sender, DragEventArgs e)
            {
                Array tmpData;


                string filename;
                string errMsg;
                try
                {
                    // GetData returns null when the drop holds no file list, in which case nothing
                    // is parsed.
                    tmpData = ((System.Array)e.Data.GetData(DataFormats.FileDrop));
                    if (tmpData != null)
                    {
                        filename = tmpData.GetValue(0).ToString();
                        // The file name is wrapped in an object array because BeginInvoke takes
                        // the delegate's arguments that way.
                        BeginInvoke(m_fileParseDelegate,
                            new object[] {filename});
                        Activate();
                    }
                }
                catch (Exception dragDropE)
                {
                    errMsg = dragDropE.Message;
                }


            }

            /// <summary>
            /// Only file drops are accepted, with a copy effect. Anything else gets no effect, so
            /// DragDrop is not raised for it.
            /// </summary>
            private void zedGraphSelrovelDataPlot_DragEnter(object sender, DragEventArgs e)
            {
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                    e.Effect = DragDropEffects.Copy;
                else
                    e.Effect = DragDropEffects.None;
            }
            #endregion

            /// <summary>
            /// Unchecks every row, then sets the sampling button from bSampleData alone, so the
            /// button stays enabled while sampling is on even with no rows checked.
            /// </summary>
            private void btnClearDataItemSelections_Click(object sender, EventArgs e)
            {
                // Uncheck all items in the display item list box
                for (int index = 0; index < chklbSelrovelDataPlot.Items.Count; index++)
                {
                    // Changing checks here does not itself rerun the capture configuration.
                    chklbSelrovelDataPlot.SetItemCheckState(index, CheckState.Unchecked);
                }

                if (this.bSampleData == false)
                {
                    btnDataPlotSamplingButton.Enabled = false;
                }
                else
                {
                    btnDataPlotSamplingButton.Enabled = true;
                }

            }

            /// <summary>
            /// Fills the plot list from the selected chart, adding only entries whose PlotFlag is
            /// set and showing their Label text. Rows start unchecked because the list is cleared
            /// first. It also shows the chart's XML file name without its directory. Always returns
            /// true.
            /// </summary>
            private bool LoadDataItemListBox()
            {
                chklbSelrovelDataPlot.Items.Clear();

                // get the filename only from the complete pathname


                FileInfo fi = null;

                try
                {
                    // FileInfo throws on a null or malformed path; the error is shown and the file
                    // name box keeps its previous text.
                    fi = new FileInfo(this.pgn_man.SelectedChart.PGNXmlFile);
                }
                catch (System.Exception e)
                {
                    MessageBox.Show(e.Message, "File Info Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                if (fi != null)
                {
                    this.tbPGNFileName.Text = fi.Name;
                }

                // Line A1 - populate the list box with unchecked items
                SingleBikePGNChart selectedPGNChart = this.pgn_man.SelectedChart;
                PGNList[] tmpPGNListArray = selectedPGNChart.GetPGNs;
                // The loop runs to NumberOfCodes, so the PGN array must hold at least that many
                // entries.
                for (int i = 0; i < (int)selectedPGNChart.NumberOfCodes; i++)
                {
                    if (tmpPGNListArray[i].PlotFlag == true)
                    {
                        chklbSelrovelDataPlot.Items.Add(tmpPGNListArray[i].Label);
                    }
                }

                return true;
            }

            /// <summary>
            /// Variant that filters on PlotEnableFlag and lists NewLabel texts, matching what
            /// NewCleanAndReMarkSelectedItems looks up.
            /// </summary>
            private bool NewLoadDataItemListBox()
            {
                chklbSelrovelDataPlot.Items.Clear();

                // get the filename only from the complete pathname


                FileInfo fi = null;

                try
                {
                    fi = new FileInfo(this.pgn_man.SelectedChart.PGNXmlFile);
                }
                catch (System.Exception e)
                {
                    MessageBox.Show(e.Message, "File Info Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                if (fi != null)
                {
                    this.tbPGNFileName.Text = fi.Name;
                }

                // Line A1 - populate the list box with unchecked items
                SingleBikePGNChart selectedPGNChart = this.pgn_man.SelectedChart;
                PGNList[] tmpPGNListArray = selectedPGNChart.GetPGNs;
                // Same bound as the original: NumberOfCodes entries must exist in the array.
                for (int i = 0; i < (int)selectedPGNChart.NumberOfCodes; i++)
                {
                    if (tmpPGNListArray[i].PlotEnableFlag == true)
                    {
                        chklbSelrovelDataPlot.Items.Add(tmpPGNListArray[i].NewLabel);
                    }
                }

                return true;
            }

            /// <summary>
            /// Live validation for the sample count, with an allowed range of 1 to 300000. A
            /// non-number or a value above the maximum loses its last character, and assigning Text
            /// raises this handler again, so trimming repeats until the value passes or the box is
            /// empty. Example: pasting 3000000 trims to 300000. Values below the minimum, such as
            /// 0, stay and are reported only when Return is pressed.
            /// </summary>
            private void tbTotalPlotSamples_TextChanged(object sender, EventArgs e)
            {
                Utility.UtilityErrorCodes err = Utility.UtilityErrorCodes.NO_ERROR;

                err = Utility.IsCorrectUnsignedInt(tbTotalPlotSamples.Text, 1, 300000);

                switch (err)
                {
                    case Utility.UtilityErrorCodes.INVALID_NUMBER_ERROR:
                    case Utility.UtilityErrorCodes.MAX_BOUNDARY_ERROR:
                        // The length check keeps Remove from being called on an empty string.
                        if (tbTotalPlotSamples.Text.Length > 0)
                        {
                            string tmpStrg = tbTotalPlotSamples.Text;
                            tbTotalPlotSamples.Text = tmpStrg.Remove(tbTotalPlotSamples.Text.Length - 1);
                        }
                        break;
                    case Utility.UtilityErrorCodes.MIN_BOUNDARY_ERROR:
                    default:
                        break;
                }
            }

            /// <summary>
            /// On Return, reports any range error for the sample count. A valid count also needs a
            /// sampling period; then the total time is shown and capture is reconfigured. The
            /// status is computed on every key but used only for Return, and an empty box on Return
            /// does nothing.
            /// </summary>
            private void tbTotalPlotSamples_KeyDown(object sender, KeyEventArgs e)
            {
                Utility.UtilityErrorCodes err = Utility.IsCorrectUnsignedInt(tbTotalPlotSamples.Text, 1, 300000);

                if (e.KeyCode == Keys.Return)
                {
                    if (tbTotalPlotSamples.Text.Length > 0)
                    {
                        String errorString = null;
                        switch (err)
                        {
                            case Utility.UtilityErrorCodes.INVALID_NUMBER_ERROR:
                                errorString = "Not a valid number";
                                break;
                            case Utility.UtilityErrorCodes.MAX_BOUNDARY_ERROR:
                                errorString = "Max Boundary Violation";
                                break;
                            case Utility.UtilityErrorCodes.MIN_BOUNDARY_ERROR:
                                errorString = "Min Boundary Violation";
                                break;
                            default:
                                break;
                        }
                        if (errorString != null)
                        {
                            MessageBox.Show(errorString, "Numeric Entry Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            // The period box is parsed just below, so it must not be empty.
                            if (this.tbDataPlotSamplePeriod.Text.Length == 0)
                            {
                                MessageBox.Show("Sampling period not set", "Numeric Entry Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }

                            // Whole seconds, truncated by the cast: 30 ms * 50 samples = 1500, and
                            // 1500 / 1000 = 1.5, shown as 1.
                            long computedTime = (long)((double.Parse(this.tbDataPlotSamplePeriod.Text) * double.Parse(this.tbTotalPlotSamples.Text)) / 1000.0);
                            this.tbTotalSamplePlotTime.Text = computedTime.ToString();

                            // The timer is off during reconfiguration and is switched on
                            // afterwards, whether or not it was running before Return.
                            if (this.CANDatatimer.Enabled == true)
                            {
                                this.CANDatatimer.Enabled = false;
                            }

                            this.ConfigureSystemForDataCapture();
                            this.CANDatatimer.Enabled = true;
                        }
                    }
                }
            }

            /// <summary>
            /// Same trimming validation for the sampling period, with a range of 25 to 300000.
            /// Example: typing 2 on the way to 25 is below the minimum and stays; typing 9 after
            /// 30000 gives 300009, above the maximum, so the 9 is removed.
            /// </summary>
            private void tbDataPlotSamplePeriod_TextChanged(object sender, EventArgs e)
            {
                Utility.UtilityErrorCodes err = Utility.UtilityErrorCodes.NO_ERROR;

                err = Utility.IsCorrectUnsignedInt(tbDataPlotSamplePeriod.Text, 25, 300000);

                switch (err)
                {
                    case Utility.UtilityErrorCodes.INVALID_NUMBER_ERROR:
                    case Utility.UtilityErrorCodes.MAX_BOUNDARY_ERROR:
                        if (tbDataPlotSamplePeriod.Text.Length > 0)
                        {
                            string tmpStrg = tbDataPlotSamplePeriod.Text;
                            tbDataPlotSamplePeriod.Text = tmpStrg.Remove(tbDataPlotSamplePeriod.Text.Length - 1);
                        }
                        break;
                    case Utility.UtilityErrorCodes.MIN_BOUNDARY_ERROR:
                    default:
                        break;
                }
            }

            /// <summary>
            /// Return handling for the period box. It mirrors the sample count box, except that it
            /// requires a sample count and also sets the timer interval.
            /// </summary>
            private void tbDataPlotSamplePeriod_KeyDown(object sender, KeyEventArgs e)
            {
                Utility.UtilityErrorCodes err = Utility.IsCorrectUnsignedInt(tbDataPlotSamplePeriod.Text, 25, 300000);

                if (e.KeyCode == Keys.Return)
                {
                    if (tbDataPlotSamplePeriod.Text.Length > 0)
                    {
                        String errorString = null;
                        switch (err)
                        {
                            case Utility.UtilityErrorCodes.INVALID_NUMBER_ERROR:
                                errorString = "Not a valid number";
                                break;
                            case Utility.UtilityErrorCodes.MAX_BOUNDARY_ERROR:
                                errorString = "Max Boundary Violation";
                                break;
                            case Utility.UtilityErrorCodes.MIN_BOUNDARY_ERROR:
                                errorString = "Min Boundary Violation";
                                break;
                            default:
                                break;
                        }
                        if (errorString != null)
                        {
                            MessageBox.Show(errorString, "Numeric Entry Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            // The sample count box is parsed in the time computation, so it must
                            // not be empty.
                            if (this.tbTotalPlotSamples.Text.Length == 0)
                            {
                                MessageBox.Show("Number of samples not set", "Numeric Entry Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }

                            // Same truncated seconds computation as on the sample count box; both
                            // boxes are parsed.
                            long computedTime = (long)((double.Parse(this.tbDataPlotSamplePeriod.Text) * double.Parse(this.tbTotalPlotSamples.Text)) / 1000.0);
                            this.tbTotalSamplePlotTime.Text = computedTime.ToString();
                            if (this.CANDatatimer.Enabled == true)
                            {
                                this.CANDatatimer.Enabled = false;
                            }

                            // The timer interval follows the sampling period in milliseconds, so
                            // ticks come once per period. Validation guarantees at least 25, so
                            // the interval is never zero, and it is set before
                            // ConfigureSystemForDataCapture reads the same box.
                            this.CANDatatimer.Interval = Int32.Parse(this.tbDataPlotSamplePeriod.Text);
                            this.ConfigureSystemForDataCapture();
                            this.CANDatatimer.Enabled = true;
                        }
                    }
                }
            }
            #endregion

            #endregion


        #region VX1NiInstrumentPanelHandlers

        /// <summary>
        /// Puts the VX1Ni instrument panel in its start state. The clock shows the current time,
        /// the fuel gauge is at 10, speed is 0 and trip A is selected. Every lamp and status
        /// indicator is off, the odometer reads 0.0, and the distance unit indicator is set.
        /// </summary>
        private void InitializeInstrumentPanel()
        {
            // Time indicator part
            DateTime curDateTime = DateTime.Now;
            this.m_iVX1NiTimeHours = curDateTime.Hour;
            this.m_iVX1NiTimeMinutes = curDateTime.Minute;
            // Current and previous hour and minute start equal, both holding the time shown at
            // start-up.
            this.m_iVX1NiPrevTimeHours = curDateTime.Hour;
            this.m_iVX1NiPrevTimeMinutes = curDateTime.Minute;

            // to get now date time string formatted as desired: http://msdn.microsoft.com/en-us/library/zdtaw1bw.aspx
            // (http://msdn.microsoft.com/en-us/library/system.datetime.tostring(VS.71).aspx
            String DisplayTime = curDateTime.ToString("HH:mm");
            // HH:mm is the 24-hour clock with two-digit fields; for example, 9:05 pm shows as
            // 21:05.
            SetVX1NiInstrumentPanelTime(DisplayTime);

            // Fuel gauge level
            SetVX1NiInstrumentPanelFuelGaugeLevel(10);

            // speed gauge value
            SetVX1NiInstrumentPanelSpeedGaugeValue(0);

            // trip indicator: 'A' is true (set)
            SetVX1InstrumentPanelTripABIndicator(true);

            // Set many booleans to false
            SetVX1NiInstrumentPanelBatteryChargingInProgressIndicator(false);
            // Their bool results are ignored here; for the setters shown below, a missing image
            // raises its own message box during start-up.
            SetVX1NiInstrumentPanelChargeIndicator(false);
            SetVX1NiInstrumentPanelHiBeamIndicator(false);
            SetVX1NiInstrumentPanelHotEngineIndicator(false);
            SetVX1NiInstrumentPanelKickStandIndicator(false);
            SetVX1NiInstrumentPanelLeftTurnSignal(false);
            SetVX1NiInstrumentPanelLowBeamIndicator(false);
            SetVX1NiInstrumentPanelMaintenanceIndicator(false);
            SetVX1NiInstrumentPanelParkLamps(false);
            SetVX1NiInstrumentPanelPlugIndicator(false);
            SetVX1NiInstrumentPanelReverseIndicator(false);
            SetVX1NiInstrumentPanelRightBlinker(false);

            // Odometer setting
            SetVX1NiInstrumentPanelOdometerIndicator(0.0);

            // Bluetooth
            SetVX1NiInstrumentPanelBlueToothIndicator(false);
            // Each of these indicators starts in the off state.
            SetVX1NiInstrumentPanelAntennaIndicator(false);
            SetVX1NiInstrumentPanelGoIndicator(false);
            SetVX1NiInstrumentPanelReadyIndicator(false);

            // Miles
            SetVX1InstrumentPanelKM_MilesIndicator(true);

            SetVX1NiInstrumentPanelSpeedGaugeValue(0);
        }

        /// <summary>
        /// Casts the speed control to a ChartFX Gauge and writes the value to its main indicator;
        /// no range check is done here.
        /// </summary>
        private void SetVX1NiInstrumentPanelSpeedGaugeValue(int iSpeed)
        {
            ((Gauge)this.radialSpeedGauge).MainIndicator.Value = iSpeed;
        }



        /// <summary>
        /// Same cast-and-assign as the speed gauge, but for the fuel gauge's main indicator.
        /// </summary>
        private void SetVX1NiInstrumentPanelFuelGaugeLevel(int iFGLevel)
        {
            ((Gauge)this.vgVX1NiInstrumentPanelFuelGauge).MainIndicator.Value = iFGLevel;
        }


        /// <summary>
        /// The string goes straight into the display panel's Value, so the caller decides the
        /// format.
        /// </summary>
        private void SetVX1NiInstrumentPanelTime(String strTime)
        {
            dpVX1NiTimePanel.Value = strTime;
        }

        #region Instrument panel indicators

        /// <summary>
        /// Shows the on or off left blinker image. The requested state is stored in
        /// m_bVX1NiLTSBlinkerOn before the image checks, so the flag follows the request even when
        /// an image is missing and false is returned. FlashVX1NiInstrumentPanelLeftBlinker reads
        /// that flag to decide the next state.
        /// </summary>
        private bool SetVX1NiInstrumentPanelLeftTurnSignal(bool bOnFlag)
        {
            this.m_bVX1NiLTSBlinkerOn = bOnFlag;
            if (this.imgLeftBlinkerIndicator == null)
            {
                MessageBox.Show("Left Blinker Indicator On image object is null", "Invalid Image object", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (this.imgLeftBlinkerIndicatorOff == null)
            {
                MessageBox.Show("Left Blinker Indicator Off image object is null", "Invalid Image object", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Both images were checked above, so either branch assigns a non-null image.
            if (bOnFlag == true)
            {
                this.pbVX1NiLeftBlinker.Image = this.imgLeftBlinkerIndicator;
            }
            else
            {
                this.pbVX1NiLeftBlinker.Image = this.imgLeftBlinkerIndicatorOff;
            }

            // StretchImage scales the image to fill the picture box whatever its own size.
            this.pbVX1NiLeftBlinker.SizeMode = PictureBoxSizeMode.StretchImage;

            return true;
        }

        /// <summary>
        /// Flips the left blinker only when m_iVX1NiLTSBlinkCntr is above four, and resets the
        /// counter to zero at that moment; otherwise it does nothing. The new state is the inverse
        /// of the stored flag, so successive flips alternate on and off.
        /// </summary>
        private void FlashVX1NiInstrumentPanelLeftBlinker()
        {
            if (this.m_iVX1NiLTSBlinkCntr > 4)
            {
                this.m_iVX1NiLTSBlinkCntr = 0;
                this.SetVX1NiInstrumentPanelLeftTurnSignal(!this.m_bVX1NiLTSBlinkerOn);
            }
        }

        /// <summary>
        /// Same pattern as the left turn signal: both images must exist before either is shown, but
        /// no on/off state is stored.
        /// </summary>
        private bool SetVX1NiInstrumentPanelParkLamps(bool bOnFlag)
        {
            if (this.imgParkingLampsIndicator == null)
            {
                MessageBox.Show("Parking Lamps Indicator On image object is null", "Invalid Image object", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (this.imgParkingLampsIndicatorOff == null)
            {
                MessageBox.Show("Parking Lamps Indicator Off image object is null", "Invalid Image object", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Chooses the lit or unlit parking lamp image from the flag.
            if (bOnFlag == true)
            {
                this.pbVX1NiParkingLights.Image = this.imgParkingLampsIndicator;
            }
            else
            {
                this.pbVX1NiParkingLights.Image = this.imgParkingLampsIndicatorOff;
            }

            this.pbVX1NiParkingLights.SizeMode = PictureBoxSizeMode.StretchImage;

            return true;
        }



        /// <summary>
        /// Engine-hot lamp with the same image-swap pattern; returns false with a message box if
        /// either image is missing.
        /// </summary>
        private bool SetVX1NiInstrumentPanelHotEngineIndicator(bool bOnFlag)
        {
            if (this.imgEngineHotIndicator == null)
            {
                MessageBox.Show("Engin Hot Indicator On image object is null", "Invalid Image object", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (this.imgEngineHotIndicatorOff == null)
            {
                MessageBox.Show("Engine Hot Indicator Off image object is null", "Invalid Image object", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (bOnFlag == true)
            {
                this.pbVX1NiHotTemp.Image = this.imgEngineHotIndicator;
            }
            else
            {
                this.pbVX1NiHotTemp.Image = this.imgEngineHotIndicatorOff;
            }

            this.pbVX1NiHotTemp.SizeMode = PictureBoxSizeMode.StretchImage;

            return true;
        }
        #endregion // Instrument panel indicators

        #endregion
    }
}
