using System;
using System.Drawing;
using ZedGraph;
using System.Windows.Forms;
using System.IO;

namespace SelveTec
{
    public class ZedGraphPlottingData
    {
        public enum ZedPlotErrorCodes:int
        {
            NO_ERROR = 0,
            EXCEED_MAX_POINTS,
            UNKNOWN_CURVE_ID,
            EXCEED_MAX_CURVES,
            NO_GRAPH_OBJECT_SPECIFIED,
            UNKNOWN_DATA_FILE,
            DATAFILE_DOESNT_EXIST,
            GENERIC_ERROR,
            ILLEGAL_DATA_FILE_EXTENSION,
            EMPTY_DATA_FILE,
            GRAPH_PANE_ERROR
        };
        // Class used as a struct to sync up a pgn from the chart file with
        // a curve on a zedchart axis
        public struct PGNPlottingSyncData{
            private int m_zedAxisIndex;
            private int m_zedAxisCurveIndex;
            private int m_selIndex;
            private int m_hashCode;
            /// <summary>
            /// Struct Constructor
            /// </summary>
            /// <param name="zedAxisID">Which Y-Axis is associated with the curve</param>
            /// <param name="zedCurveID">Curve ID</param>
            /// <param name="selIndex">Index that the current curve is located in the listbox
            /// containing all the selected pgns</param>
            /// <param name="pgnID">Hash Code of the PGN Selected</param>
            public PGNPlottingSyncData(int zedAxisID, int zedCurveID, int selIndex, int pgnID)
            {
                m_zedAxisIndex = zedAxisID;
                m_zedAxisCurveIndex = zedCurveID;
                m_selIndex = selIndex;
                m_hashCode = pgnID;
            }
            public int ZedAxisID
            {
                get
                {
                    return m_zedAxisIndex;
                }
            }
            public int ZedCurveID
            {
                get
                {
                    return m_zedAxisCurveIndex;
                }
            }
            public int ListBoxIndex
            {
                get
                {
                    return m_selIndex;
                }
            }
            public int PGNHashCodeID
            {
                get
                {
                    return m_hashCode;
                }
            }
        };
        /// <summary>
        /// Sync table indexed by selection position, filled as curves are added and searched by
        /// hash when data is bound.
        /// </summary>
        PGNPlottingSyncData[] PlotSyncData = new PGNPlottingSyncData[200];

        // Class used to as a struct to manage multiple y axes
        public struct AxisManager
        {
            // Array of curves that are mapped to this axis
            public SingleCurveManager[] scm;
            // Number of curves assigned to this axis
            public int m_numCurves;
            // Axis Title
            public string AxisTitle;
        }
        public AxisManager[] AxisData = new AxisManager[4]; 
         
        #region Member Variables
        //zed graph control
        private ZedGraphControl zgc = null;

        // initial graph pane
        GraphPane myPane = null;

        // temp pane to hold curve data
        GraphPane myTempPane = null;

        // temporary graphing surface, holds temp pane of curve data
        ResizeableGraphingSurface myTempSurface = null;

        // sampling interval
        int m_iSamplingInterval = 0;
        // Main form object
        public SelrovelMainForm vMainFrm = null;
        // data file string
        string m_strDataFileName = null;
        // error code string
        string m_strErrorCode = null;
        // Test Type (live or static)
        GraphType m_enGraphType = GraphType.STATIC;
        // is the test in progress
        bool m_bSamplingData = false;
        // size of the buffer we are plotting from
        int m_BufferSize = 0;
        // id of the bike model
        string m_strBikeModelID = string.Empty;
        // from main form
        string m_strPlotDataDirectory = string.Empty;
        // from main form
        string m_strPGNChartDirectory = string.Empty;
        // number of y axes in use
        int m_numYAxes = 0;
        // number of different units detected
        int m_numUnits = 0;

        #endregion

        /// <summary>
        /// Constructor for plotting a static file
        /// </summary>
        /// <param name="strFileName">Name of the file to plot</param>
        /// <param name="frm">SelrovelMainForm handle, used for error messages</param>
        public ZedGraphPlottingData(string strFileName,SelrovelMainForm frm)
        {
            m_strDataFileName = strFileName;
            vMainFrm = frm;
            for (int i = 0; i < 4; i++)
            {
                // Each of the four axes gets room for 200 curves. m_numCurves tracks how many
                // slots are in use.
                AxisData[i].scm = new SingleCurveManager[200];
            }
            m_enGraphType = GraphType.STATIC;
            surface = new ResizeableGraphingSurface(vMainFrm);
            zgc = surface.zedGraphResizeCtrl;
            myPane = zgc.GraphPane;
        }

        private double xaxis = 0.0;
        ResizeableGraphingSurface surface = null;
        // needed for live data plotting
        public ZedGraphPlottingData(int buffersize, SelrovelMainForm frm)
        {
            vMainFrm = frm;
            if (surface == null)
                surface = new ResizeableGraphingSurface(vMainFrm);
            if (surface != null)
            {
                zgc = surface.zedGraphResizeCtrl;
                myPane = zgc.GraphPane;
            }
            for (int i = 0; i < 4; i++)
            {
                AxisData[i].scm = new SingleCurveManager[200];
            }
            m_BufferSize = buffersize;
        }
        /// <summary>
        /// Loads a captured file and builds the graph in this order: check the file, read the
        /// buffer, find the chart for the file's bike model, require matching versions, mark the
        /// file's columns as selected, choose the axes, create the curves, bind the data, then swap
        /// in the new pane. Any failure returns a code and leaves the message in GetError.
        /// </summary>
        public ZedPlotErrorCodes InitializeFileDataPlotObject(string strPGNDirectory)
        {
            CapturedDataFile curData = new CapturedDataFile();
            if (m_strDataFileName == null)
            {
                m_strErrorCode = "Data File String is null";
                return ZedPlotErrorCodes.UNKNOWN_DATA_FILE;
            }
            FileInfo finfo = null;
            try
            {
                finfo = new FileInfo(m_strDataFileName);
            }
            catch (SystemException Se)
            {
                m_strErrorCode = "Failure to instantiate a FileInfo object: " + Se.Message;
                return ZedPlotErrorCodes.GENERIC_ERROR;
            }
            if (!finfo.Exists)
            {
                m_strErrorCode = "File: [" + m_strDataFileName + "] doesn't exist";
                return ZedPlotErrorCodes.DATAFILE_DOESNT_EXIST;
            }
            // check extension
            if (String.Compare(finfo.Extension, "*.dat", true) == 0)
            {
                m_strErrorCode = "Illegal Data file Extension: " + finfo.Extension;
                return ZedPlotErrorCodes.ILLEGAL_DATA_FILE_EXTENSION;
            }
            // check for zero size and read the buffersize
            if (finfo.Length == 0)
            {
                m_strErrorCode = "Data File is empty!!";
                return ZedPlotErrorCodes.EMPTY_DATA_FILE;
            }
            
            curData.FileName = m_strDataFileName;
            

            // the buffer size is whats in the file, we don't want to read the .dat file created by the data logger
            // for this purpose, but instead read the whole buffer as directed by the Parser
            int buffersz = 0;
            // read buffer size
            if (!curData.ReadBufferFullOfData(ref buffersz))
            {
                m_strErrorCode = curData.ErrorCode;
                return ZedPlotErrorCodes.GENERIC_ERROR;
            }

            // From here on, m_BufferSize is the length read from the file, and every curve and
            // binding below is sized by it.
            m_BufferSize = buffersz;

            int numcolumns = curData.ColumnsOfData;
            string[] datacolheaders = curData.Headers;
            string[] datacolunits = curData.Units;
            // use the pointlists from curData since readbuffer called
            RollingPointPairList[] datalist = curData.DataPPLists;

            string fileBikeModelID = curData.BikeIDCode;
            string fileVersion = curData.PGNChartFileVersion;
            // time to find the right bike

           
            // Need file to extract the list of pgns we are charting
            // unfortunately this list varies accross models
            PGNListManager pgm = new PGNListManager(vMainFrm);
            pgm.CurrentBikeModelID = fileBikeModelID;
            pgm.PGNChartDirectory = m_strPGNChartDirectory;
            BikeTypeEnums bt = 0;
            
            if (!pgm.ParseAllPGNFiles(strPGNDirectory,ref bt))
            {
                m_strErrorCode = pgm.GetError;
                return ZedPlotErrorCodes.GENERIC_ERROR;
            }

            // let user know which files we are mounting
            if (vMainFrm.IsHandleCreated)
            {
                if ((bt & BikeTypeEnums.VX1Ni) == BikeTypeEnums.VX1Ni)
                {
                    vMainFrm.BeginInvoke(vMainFrm.m_statusDisplayDelegate,
                       new object[1]{
                      "Found File for Bike Model VX1Ni"});
                }
                if ((bt & BikeTypeEnums.VX1Li) == BikeTypeEnums.VX1Li)
                {
                    vMainFrm.BeginInvoke(vMainFrm.m_statusDisplayDelegate,
                       new object[1]{
                      "Found File for Bike Model VX1Li"
                    });
                }
                if ((bt & BikeTypeEnums.VX2) == BikeTypeEnums.VX2)
                {
                    vMainFrm.BeginInvoke(vMainFrm.m_statusDisplayDelegate,
                        new object[1]{
                      "Found File for Bike Model VX2"
                    });
                }
                if ((bt & BikeTypeEnums.VX3Li) == BikeTypeEnums.VX3Li)
                {
                    vMainFrm.BeginInvoke(vMainFrm.m_statusDisplayDelegate,
                        new object[1]{
                      "Found File for Bike Model VX3Li"
                    });
                }
            }
            if (!pgm.FindPGNChartByBikeModelID(false))
            {
                m_strErrorCode = pgm.GetError;
                return ZedPlotErrorCodes.GENERIC_ERROR;
            }

            SingleBikePGNChart SelChart = pgm.SelectedChart;
            // make sure the version # match that what is in the file
            if (!fileVersion.Equals(SelChart.PGNFileVersion))
            {
                m_strErrorCode = "File Version of PGN chart: " + SelChart.PGNFileVersion.ToString() +
                                 " does not match that found in the data file: " + fileVersion.ToString();
                return ZedPlotErrorCodes.GENERIC_ERROR;
            }
            // Okay, now we have all of the PGNs that will be charted
            // lets make sure, the ones in the list are marked as selected in the master PGN list
            
            pgm.SelectedChart.ClearAllSelected();
            for (int i = 0; i < numcolumns; i++)
            {
                if (!SelChart.MarkPGNAsSelectedByLabel(datacolheaders[i]))
                {
                    m_strErrorCode = SelChart.ErrorMessage;
                    return ZedPlotErrorCodes.GENERIC_ERROR;
                }
            }

            // determine the # of y-axis we need (ie. how many unique unit labels we have)
            string yAxisTitle1 = String.Empty;
            string yAxisTitle2 = String.Empty;
            string yAxisTitle3 = String.Empty;
            string yAxisTitle4 = String.Empty;
            int numdiffunitsdetected = 0;
            // Must run before the curves are added, because it sets m_numYAxes and the axis titles
            // used for routing.
            if (!AreTwoAxesNeeded(SelChart, ref  yAxisTitle1, ref yAxisTitle2,
                 ref yAxisTitle3, ref yAxisTitle4, ref numdiffunitsdetected))
            {
                return ZedPlotErrorCodes.GENERIC_ERROR;
            }
            // add curves to the graph pane, but no data
            ZedPlotErrorCodes res = AddSelectedItemsAsCurves(SelChart);
            if (res != ZedPlotErrorCodes.NO_ERROR)
                return res;
            // max curves exceeded in resource files?
            if (numcolumns > 30)
            {
                m_strErrorCode = "Number of Curves Exceeds Allowed Maximum!!";
                return ZedPlotErrorCodes.EXCEED_MAX_CURVES;
            }

            // Bind data to the graph pane for the number of columns found
            // this is located in the data file
            RollingPointPairList pplist = null;
            PGNList[] SelPGNlist = SelChart.GetSelectedPGNs;
            // datalist is indexed by selection position, which relies on the selected PGNs coming
            // back in the same order as the file's columns.
            for (int curid = 0; curid < SelChart.NumberOfSelectedPGNCodes; curid++)
            {
                // A fresh list sized to the buffer is made for each column, so curves never share
                // point storage.
                pplist = new RollingPointPairList(m_BufferSize);
                pplist.Add(datalist[curid]);
                if (!BindCompleteDataSetToAxis(SelPGNlist[curid].HashCode, pplist, SelChart))
                    return ZedPlotErrorCodes.GENERIC_ERROR;
            }
             
            // now change to a temp graph pane and redraw
            ZedPlotErrorCodes iInitCode = InitGraph(GraphType.STATIC);
            if (iInitCode != ZedPlotErrorCodes.NO_ERROR)
            {
                m_strErrorCode = "Unable to Initialize Graphing Object!";
                return iInitCode;
            }
            // now plot
            return ZedPlotErrorCodes.NO_ERROR;
        }
        /// <summary>
        /// This new version, instead of looking up the pgn using the flags from the .dat file
        /// it looks up the pgn using the hashcode/new label found in the .dat file. This should
        /// make testing easier and more flexible for future changes in the future.
        /// </summary>
        /// <param name="strPGNDirectory"></param>
        /// <returns></returns>
        public ZedPlotErrorCodes InitializeNewFileDataPlotObject(string strPGNDirectory)
        {
            CapturedDataFile curData = new CapturedDataFile();
            if (m_strDataFileName == null)
            {
                m_strErrorCode = "Data File String is null";
                return ZedPlotErrorCodes.UNKNOWN_DATA_FILE;
            }
            FileInfo finfo = null;
            try
            {
                finfo = new FileInfo(m_strDataFileName);
            }
            catch (SystemException Se)
            {
                m_strErrorCode = "Failure to instantiate a FileInfo object: " + Se.Message;
                return ZedPlotErrorCodes.GENERIC_ERROR;
            }
            if (!finfo.Exists)
            {
                m_strErrorCode = "File: [" + m_strDataFileName + "] doesn't exist";
                return ZedPlotErrorCodes.DATAFILE_DOESNT_EXIST;
            }
            // check extension
            if (String.Compare(finfo.Extension, "*.dat", true) == 0)
            {
                m_strErrorCode = "Illegal Data file Extension: " + finfo.Extension;
                return ZedPlotErrorCodes.ILLEGAL_DATA_FILE_EXTENSION;
            }
            // check for zero size and read the buffersize
            if (finfo.Length == 0)
            {
                m_strErrorCode = "Data File is empty!!";
                return ZedPlotErrorCodes.EMPTY_DATA_FILE;
            }

            curData.FileName = m_strDataFileName;
            

            // the buffer size is whats in the file, we don't want to read the .dat file created by the data logger
            // for this purpose, but instead read the whole buffer as directed by the Parser
            int buffersz = 0;
            // read buffer size
            if (!curData.ReadBufferFullOfData(ref buffersz))
            {
                m_strErrorCode = curData.ErrorCode;
                return ZedPlotErrorCodes.GENERIC_ERROR;
            }

            m_BufferSize = buffersz;

            int numcolumns = curData.ColumnsOfData;
            string[] datacolheaders = curData.Headers;
            string[] datacolunits = curData.Units;
            // use the pointlists from curData since readbuffer called
            RollingPointPairList[] datalist = curData.DataPPLists;

            string fileBikeModelID = curData.BikeIDCode;
            string fileVersion = curData.PGNChartFileVersion;
            // time to find the right bike


            // Need file to extract the list of pgns we are charting
            // unfortunately this list varies accross models
            PGNListManager pgm = new PGNListManager(vMainFrm);
            pgm.CurrentBikeModelID = fileBikeModelID;
            pgm.PGNChartDirectory = m_strPGNChartDirectory;
            BikeTypeEnums bt = 0;

            if (!pgm.ParseAllNewPGNFiles(strPGNDirectory, ref bt))
            {
                m_strErrorCode = pgm.GetError;
                return ZedPlotErrorCodes.GENERIC_ERROR;
            }

            // let user know which files we are mounting
            if (vMainFrm.IsHandleCreated)
            {
                if ((bt & BikeTypeEnums.VX1Ni) == BikeTypeEnums.VX1Ni)
                {
                    vMainFrm.BeginInvoke(vMainFrm.m_statusDisplayDelegate,
                       new object[1]{
                      "Found File for Bike Model VX1Ni"});
                }
                if ((bt & BikeTypeEnums.VX1Li) == BikeTypeEnums.VX1Li)
                {
                    vMainFrm.BeginInvoke(vMainFrm.m_statusDisplayDelegate,
                       new object[1]{
                      "Found File for Bike Model VX1Li"
                    });
                }
                if ((bt & BikeTypeEnums.VX2) == BikeTypeEnums.VX2)
                {
                    vMainFrm.BeginInvoke(vMainFrm.m_statusDisplayDelegate,
                        new object[1]{
                      "Found File for Bike Model VX2"
                    });
                }
                if ((bt & BikeTypeEnums.VX3Li) == BikeTypeEnums.VX3Li)
                {
                    vMainFrm.BeginInvoke(vMainFrm.m_statusDisplayDelegate,
                        new object[1]{
                      "Found File for Bike Model VX3Li"
                    });
                }
            }
            if (!pgm.FindPGNChartByBikeModelID(false))
            {
                m_strErrorCode = pgm.GetError;
                return ZedPlotErrorCodes.GENERIC_ERROR;
            }

            SingleBikePGNChart SelChart = pgm.SelectedChart;
            // make sure the version # match that what is in the file
            if (!fileVersion.Equals(SelChart.PGNFileVersion))
            {
                m_strErrorCode = "File Version of PGN chart: " + SelChart.PGNFileVersion.ToString() +
                                 " does not match that found in the data file: " + fileVersion.ToString();
                return ZedPlotErrorCodes.GENERIC_ERROR;
            }
            // Okay, now we have all of the PGNs that will be charted
            // lets make sure, the ones in the list are marked as selected in the master PGN list
            pgm.SelectedChart.ClearAllNewSelected();
            for (int i = 0; i < numcolumns; i++)
            {
                if (!SelChart.MarkPGNAsSelectedByNewLabel(datacolheaders[i]))
                {
                    m_strErrorCode = SelChart.ErrorMessage;
                    return ZedPlotErrorCodes.GENERIC_ERROR;
                }
            }

            // determine the # of y-axis we need (ie. how many unique unit labels we have)
            string yAxisTitle1 = String.Empty;
            string yAxisTitle2 = String.Empty;
            string yAxisTitle3 = String.Empty;
            string yAxisTitle4 = String.Empty;
            int numdiffunitsdetected = 0;
            if (!NewAreTwoAxesNeeded(SelChart, ref  yAxisTitle1, ref yAxisTitle2,
                 ref yAxisTitle3, ref yAxisTitle4, ref numdiffunitsdetected))
            {
                return ZedPlotErrorCodes.GENERIC_ERROR;
            }
            // add curves to the graph pane, but no data
            ZedPlotErrorCodes res = AddSelectedNewItemsAsCurves(SelChart);
            if (res != ZedPlotErrorCodes.NO_ERROR)
                return res;
            // max curves exceeded in resource files?
            if (numcolumns > 30)
            {
                m_strErrorCode = "Number of Curves Exceeds Allowed Maximum!!";
                return ZedPlotErrorCodes.EXCEED_MAX_CURVES;
            }

            // Bind data to the graph pane for the number of columns found
            // this is located in the data file
            RollingPointPairList pplist = null;
            PGNList[] SelPGNlist = SelChart.GetNewSelectedPGNs;
            for (int curid = 0; curid < SelChart.NumberOfSelectedPGNCodes; curid++)
            {
                pplist = new RollingPointPairList(m_BufferSize);
                pplist.Add(datalist[curid]);
                // Binding uses NewHashCode, matching the hash stored in the sync entries by
                // AddSelectedNewItemsAsCurves.
                if (!BindCompleteDataSetToAxis(SelPGNlist[curid].NewHashCode, pplist, SelChart))
                    return ZedPlotErrorCodes.GENERIC_ERROR;
            }

            // now change to a temp graph pane and redraw
            ZedPlotErrorCodes iInitCode = InitGraph(GraphType.STATIC);
            if (iInitCode != ZedPlotErrorCodes.NO_ERROR)
            {
                m_strErrorCode = "Unable to Initialize Graphing Object!";
                return iInitCode;
            }
            // now plot
            return ZedPlotErrorCodes.NO_ERROR;
        }

        /// <summary>
        /// Call this afer the graph pane has been filled up with data 
        /// </summary>
        /// <returns></returns>
        public bool PlotFileData()
        {
            // Turns on automatic X scaling so that the whole file fits, replacing the fixed
            // 200-sample window set up in InitGraph.
            surface.ControlBox = true;
            surface.Visible = true;
            myPane.XAxis.Scale.FormatAuto = true;
            myPane.XAxis.Scale.MaxAuto = true;
            myPane.AxisChange();
            zgc.Invalidate();


            return true;
        }
        
        public ZedPlotErrorCodes InitGraph(GraphType type)
        {
            // When the surface was disposed by curve creation, a new surface is built and the
            // temporary pane is moved onto it. Otherwise the existing control just takes the pane.
            if (surface.IsDisposed)
            {
                surface = new ResizeableGraphingSurface(vMainFrm);
                zgc = surface.zedGraphResizeCtrl;
                zgc.GraphPane = myTempPane;
                myPane = zgc.GraphPane;
                GC.Collect();
            }
            else
            {
                zgc.GraphPane = myTempPane;
                myPane = zgc.GraphPane;
                GC.Collect();
            }
           
            // set plot data directory
            surface.SetPlotDataDirectory = m_strPlotDataDirectory;

            // graph type
            m_enGraphType = type;
            surface.LocalGraphSessionType = type;
            // A static graph stays hidden until PlotFileData shows it. Only a live graph shows the
            // sampling trigger button.
            if (type == GraphType.STATIC)
            {
                surface.Hide();
                surface.HideSamplingTriggerButton = true;
            }

            if (type == GraphType.LIVE)
            {
                surface.HideSamplingTriggerButton = false;
            }
            
            if (myPane == null)
            {
                MessageBox.Show("Cannot Instantiate the graphpane object",
                                                "zedgraphpane error",
                                                MessageBoxButtons.OK,
                                                MessageBoxIcon.Error);
                return ZedPlotErrorCodes.GRAPH_PANE_ERROR;
            }

            // Set the PaneList background to white
            myPane.Chart.Fill.Type = FillType.None;
            // Set the x-axis title
            myPane.XAxis.Title.Text = "Time (Seconds)";
            // y axis title
            myPane.YAxis.Title.Text = AxisData[0].AxisTitle + "  (Solid Lines)";
            myPane.YAxis.Title.FontSpec.FontColor = Color.Black;
            // Set the graph title based if the boolean value passed in
            if (m_strBikeModelID == String.Empty)
            {
                myPane.Title.Text = "Selrovel Scooter Data";
            }
            else
            {
                myPane.Title.Text = "Selrovel Scooter Data (" + m_strBikeModelID + ")";
            }
            // add another axis if needed ON THE LEFT axis - may not need axis on the right side
            switch (m_numYAxes)
            {
                case 1:
                    myPane.Y2Axis.IsVisible = false;
                    break;
                case 2:
                    myPane.YAxis.Title.Text = AxisData[0].AxisTitle + "  (Solid Lines)";
                    myPane.Y2Axis.Title.Text = AxisData[1].AxisTitle + "  (Dashed Lines)";

                    // Make the Y axis labels red
                    myPane.YAxis.MajorTic.IsOpposite = false;
                    myPane.YAxis.MinorTic.IsOpposite = false;
                    myPane.Y2Axis.MajorTic.IsOpposite = false;
                    myPane.Y2Axis.MinorTic.IsOpposite = false;
                    myPane.YAxis.Title.FontSpec.FontColor = Color.Red;
                    myPane.Y2Axis.Title.FontSpec.FontColor = Color.Green;
                    myPane.Y2Axis.IsVisible = true;
                    break;
                default:
                    break;
            }

            myPane.XAxis.Scale.Min = 0.0;
            // The initial window spans 200 samples, with a minor tick every 2 and a major tick
            // every 10. With a 50 ms interval that gives 0 to 10 s, minor 0.1 s and major 0.5 s.
            // If SamplingPeriod is still 0, all three values are 0.
            myPane.XAxis.Scale.Max = (double)(200 * m_iSamplingInterval) / 1000.0;
            myPane.XAxis.Scale.MinorStep = (double)(2 * m_iSamplingInterval) / 1000.0;
            myPane.XAxis.Scale.MajorStep = (double)(10 * m_iSamplingInterval) / 1000.0;
        
            return ZedPlotErrorCodes.NO_ERROR;
        }

        public void BringGraphingSurfaceToFront()
        {
            if (!surface.IsDisposed)
            {
                surface.BringToFront();
            }
        }

        /// <summary>
        /// scroll the x axis along with the latest sample and redraw
        /// </summary>
        public void UpdateXAxis()
        {
            // Scrolls the time axis so the newest sample stays one major step in from the right
            // edge, keeping the window 200 samples wide. With a 50 ms interval, Max = 10 s and
            // MajorStep = 0.5 s: sample 190 (9.5 s) leaves the axis alone, sample 191 (9.55 s)
            // moves it to Min = 0.05 s and Max = 10.05 s.
            Scale xScale = zgc.GraphPane.XAxis.Scale;
            // xaxis is the sample index last stored by AddAMultiYAxisPoint, so it is converted to
            // seconds with the same interval before comparing.
            if ((xaxis * m_iSamplingInterval) / 1000.0 > xScale.Max - xScale.MajorStep)
            {
                xScale.Max = (xaxis * m_iSamplingInterval) / 1000.0 + xScale.MajorStep;
                // Min is derived from the new Max, so the visible span stays at 200 sampling
                // intervals however far the capture runs.
                xScale.Min = xScale.Max - (200.0 * m_iSamplingInterval) / 1000.0;
            }
            zgc.AxisChange();
            zgc.Invalidate();
            surface.Show();
        }

        /// <summary>
        /// bind a complete dataset (array of rollingpointlists) to a curve
        /// in the graphpane
        /// </summary>
        /// <param name="iHashCode">hash code assigned to the data, needed
        ///                        for syncdata lookup table</param>
        /// <param name="ppl">point pair list that get tied to the graph object</param>
        /// <param name="curChart">The Chart that we are performing the data point lookup based on</param>
        /// <returns>true/false , false if curveid doesn't exist</returns>
        public bool BindCompleteDataSetToAxis(int iHashCode, RollingPointPairList ppl, SingleBikePGNChart curChart)
        {
            // Every sync entry whose hash matches is bound, because the loop does not stop at the
            // first match. Only the first NumberOfSelectedPGNCodes entries are searched, so the
            // sync table must have been filled by one of the AddSelected...AsCurves methods for
            // the same chart.
            for (int i = 0; i < curChart.NumberOfSelectedPGNCodes; i++)
            {
                // on first loop find the id
                if (PlotSyncData[i].PGNHashCodeID == iHashCode)
                {
                    int zedaxisindex = PlotSyncData[i].ZedAxisID;
                    int zedcurveindex = PlotSyncData[i].ZedCurveID;
                    // error check for invalid axis index
                    if (zedaxisindex > 1 || zedaxisindex < 0)
                    {
                        m_strErrorCode = "Axis Index of: " + zedaxisindex.ToString()
                                        + " is out of range";
                        return false;
                    }
                    // The curve index must name a curve already registered on that axis, from 0 to
                    // m_numCurves - 1.
                    if (zedcurveindex < 0 || zedcurveindex > (AxisData[zedaxisindex].m_numCurves - 1))
                    {
                        m_strErrorCode = "Curve Index of: " + zedcurveindex.ToString() +
                                         " is out of Range and cannot exceed " + (AxisData[zedaxisindex].m_numCurves - 1).ToString();
                        return false;
                    }
                    // remove old data first
                    AxisData[zedaxisindex].scm[zedcurveindex].ClearData();
                    // bind to axis
                    for (int p = 0; p < m_BufferSize; p++)
                    {
                        AxisData[zedaxisindex].scm[zedcurveindex].AddPointPair(ppl[p].X, ppl[p].Y);
                    }
    
                }
            }

            return true;
            
        }
        /// <summary>
        /// This method adds the selected pgns of the chart as curves to a temporary graph pane.
        /// </summary>
        /// <param name="curChart"></param>
        /// <returns></returns>
        public ZedPlotErrorCodes AddSelectedItemsAsCurves(SingleBikePGNChart curChart)
        {
            // get current bike selected
            PGNList[] SelandSortedPGN = curChart.GetSelectedPGNs;

            // Dispose current resizeable deal
            if (!surface.IsDisposed)
            {
                this.surface.Controls.Clear();
                this.surface.Dispose();
            }
            // run through the loop again
            // and this time add the curves
            // time to create new ones
            this.myTempSurface = new ResizeableGraphingSurface(vMainFrm);
            // Curves go onto this temporary pane. It only becomes visible once InitGraph assigns
            // it to the control.
            myTempPane = myTempSurface.zedGraphResizeCtrl.GraphPane;
            for (int i = 0; i < (curChart.NumberOfSelectedPGNCodes); i++)
            {
                // get selected items label
                string strCurveLabel = SelandSortedPGN[i].Label;
                string strUnits = SelandSortedPGN[i].Units;
                int iHashCode = SelandSortedPGN[i].HashCode;
                SingleCurveManager tmpSCM = new SingleCurveManager(strCurveLabel, Color.Black, m_BufferSize, m_enGraphType, strUnits, iHashCode);
                
                // Add a curve
                LineItem lnI = null;
                try
                {
                    lnI = myTempPane.AddCurve(tmpSCM.Label, tmpSCM.CurveData, tmpSCM.LineColor, SymbolType.None);
                }
                catch (SystemException Se)
                {
                    m_strErrorCode = Se.Message;
                    return ZedPlotErrorCodes.GENERIC_ERROR;
                }
                // Curves are routed by m_numYAxes, so AreTwoAxesNeeded must run first. When it is
                // 0, the default branch registers no curve and writes no sync entry.
                switch (m_numYAxes)
                {
                    case 1:
                        // add curve to the proper axis
                       AxisData[0].scm[AxisData[0].m_numCurves] = tmpSCM;
                       AxisData[0].m_numCurves++;
                       lnI.Line.Style = System.Drawing.Drawing2D.DashStyle.Solid;
                       // The palette has 23 colours. The 24th curve on an axis wraps back to the
                       // first colour.
                       lnI.Color = clrArray[(AxisData[0].m_numCurves-1) % 23];
                       lnI.IsY2Axis = false;
                       // lock in the syncing of pgn and axis info
                       PlotSyncData[i] =
                            new PGNPlottingSyncData(0, AxisData[0].m_numCurves - 1, -1,iHashCode);
                        break;
                    case 2:
                        // Units are matched to an axis by exact string comparison with the axis
                        // title set in AreTwoAxesNeeded.
                        if (strUnits == AxisData[0].AxisTitle)
                        {
                            // add curve to the proper axis
                            AxisData[0].scm[AxisData[0].m_numCurves] = tmpSCM;
                            AxisData[0].m_numCurves++;
                            lnI.Line.Style = System.Drawing.Drawing2D.DashStyle.Solid;
                            lnI.Color = clrArray[(AxisData[0].m_numCurves-1) % 23];
                            lnI.IsY2Axis = false;
                            // lock in the syncing of pgn and axis info
                            PlotSyncData[i] =
                                 new PGNPlottingSyncData(0, AxisData[0].m_numCurves - 1, -1,iHashCode);
                        }
                        else if (strUnits == AxisData[1].AxisTitle)
                        {
                            // add curve to the proper axis
                            AxisData[1].scm[AxisData[1].m_numCurves] = tmpSCM;
                            AxisData[1].m_numCurves++;
                            // Curves on the second axis are drawn dashed and placed on Y2,
                            // matching the "(Dashed Lines)" axis title set in InitGraph.
                            lnI.Line.Style = System.Drawing.Drawing2D.DashStyle.Dash;
                            lnI.Color = clrArray[(AxisData[1].m_numCurves-1) % 23];
                            lnI.IsY2Axis = true;
                            // lock in the syncing of pgn and axis info
                            PlotSyncData[i] =
                                 new PGNPlottingSyncData(1, AxisData[1].m_numCurves - 1, -1,iHashCode);
                        }
                        else
                        {
                            // A curve whose units match neither title stays on the pane but is not
                            // registered on an axis, and PlotSyncData[i] keeps whatever it held
                            // before.
                            MessageBox.Show("Unit: " + strUnits + " does "
                                 + " not match any axis titles", "Axis Title MisMatch",
                                  MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        break;
                    default:
                        break;
                }
                
                
            }
            return ZedPlotErrorCodes.NO_ERROR;
        }
        /// <summary>
        /// New Version
        /// </summary>
        /// <param name="curChart"></param>
        /// <returns></returns>
        public ZedPlotErrorCodes AddSelectedNewItemsAsCurves(SingleBikePGNChart curChart)
        {
            // get current bike selected
            PGNList[] SelandSortedPGN = curChart.GetNewSelectedPGNs;

            // Dispose current resizeable deal
            if (!surface.IsDisposed)
            {
                // The surface is disposed before the curves are built, so that InitGraph creates a
                // fresh surface to show the temporary pane.
                this.surface.Controls.Clear();
                this.surface.Dispose();
            }
            // run through the loop again
            // and this time add the curves
            // time to create new ones
            this.myTempSurface = new ResizeableGraphingSurface(vMainFrm);
            myTempPane = myTempSurface.zedGraphResizeCtrl.GraphPane;
            for (int i = 0; i < (curChart.NumberOfSelectedPGNCodes); i++)
            {
                // get selected items label
                string strCurveLabel = SelandSortedPGN[i].NewLabel;
                string strUnits = SelandSortedPGN[i].NewUnits;
                int iHashCode = SelandSortedPGN[i].NewHashCode;
                SingleCurveManager tmpSCM = new SingleCurveManager(strCurveLabel, Color.Black, m_BufferSize, m_enGraphType, strUnits, iHashCode);

                // Add a curve
                LineItem lnI = null;
                try
                {
                    lnI = myTempPane.AddCurve(tmpSCM.Label, tmpSCM.CurveData, tmpSCM.LineColor, SymbolType.None);
                }
                catch (SystemException Se)
                {
                    m_strErrorCode = Se.Message;
                    return ZedPlotErrorCodes.GENERIC_ERROR;
                }
                // Same routing as AddSelectedItemsAsCurves, but using the New label, units and
                // hash fields.
                switch (m_numYAxes)
                {
                    case 1:
                        // add curve to the proper axis
                        AxisData[0].scm[AxisData[0].m_numCurves] = tmpSCM;
                        AxisData[0].m_numCurves++;
                        lnI.Line.Style = System.Drawing.Drawing2D.DashStyle.Solid;
                        lnI.Color = clrArray[(AxisData[0].m_numCurves - 1) % 23];
                        lnI.IsY2Axis = false;
                        // lock in the syncing of pgn and axis info
                        PlotSyncData[i] =
                             new PGNPlottingSyncData(0, AxisData[0].m_numCurves - 1, -1, iHashCode);
                        break;
                    case 2:
                        if (strUnits == AxisData[0].AxisTitle)
                        {
                            // add curve to the proper axis
                            AxisData[0].scm[AxisData[0].m_numCurves] = tmpSCM;
                            AxisData[0].m_numCurves++;
                            lnI.Line.Style = System.Drawing.Drawing2D.DashStyle.Solid;
                            lnI.Color = clrArray[(AxisData[0].m_numCurves - 1) % 23];
                            lnI.IsY2Axis = false;
                            // lock in the syncing of pgn and axis info
                            PlotSyncData[i] =
                                 new PGNPlottingSyncData(0, AxisData[0].m_numCurves - 1, -1, iHashCode);
                        }
                        else if (strUnits == AxisData[1].AxisTitle)
                        {
                            // add curve to the proper axis
                            AxisData[1].scm[AxisData[1].m_numCurves] = tmpSCM;
                            AxisData[1].m_numCurves++;
                            lnI.Line.Style = System.Drawing.Drawing2D.DashStyle.Dash;
                            lnI.Color = clrArray[(AxisData[1].m_numCurves - 1) % 23];
                            lnI.IsY2Axis = true;
                            // lock in the syncing of pgn and axis info
                            PlotSyncData[i] =
                                 new PGNPlottingSyncData(1, AxisData[1].m_numCurves - 1, -1, iHashCode);
                        }
                        else
                        {
                            MessageBox.Show("Unit: " + strUnits + " does "
                                 + " not match any axis titles", "Axis Title MisMatch",
                                  MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        break;
                    default:
                        break;
                }


            }
            return ZedPlotErrorCodes.NO_ERROR;
        }

        
        public ZedPlotErrorCodes AddAMultiYAxisPoint(int zedAxisIndex, int zedCurveIndex, double x, double y, int samplingInterval)
        {
            // x is a sample index, not a time. Index m_BufferSize - 1 is the last one accepted, so
            // a buffer of 500 allows 0 to 499.
            if (x > (m_BufferSize - 1))
                return ZedPlotErrorCodes.EXCEED_MAX_POINTS;
            // either update
            xaxis = (double)x;
            
            // bind new data point
            double flTimeinSeconds = (double)x * (double)samplingInterval / 1000.0;
            // Only axis indices 0 and 1 take points. Any other index falls through and still
            // returns NO_ERROR without storing anything.
            switch (zedAxisIndex)
            {
                case 0:
                    if (!AxisData[0].scm[zedCurveIndex].AddPointPair(flTimeinSeconds,y))
                         return ZedPlotErrorCodes.EXCEED_MAX_POINTS;
                         break;
                case 1:
                    if (!AxisData[1].scm[zedCurveIndex].AddPointPair(flTimeinSeconds,y))
                         return ZedPlotErrorCodes.EXCEED_MAX_POINTS;
                         break;
            }
            return ZedPlotErrorCodes.NO_ERROR;
        }
        
        /// <summary>
        /// final call to render and plot data
        /// </summary>
        /// <returns></returns>
        public ZedPlotErrorCodes PlotAStaticDataBlock()
        {
            if (zgc == null)
                return ZedPlotErrorCodes.NO_GRAPH_OBJECT_SPECIFIED;

            surface.Visible = true;
            // Automatic maximum lets the X axis grow to cover all of the static data.
            myPane.XAxis.Scale.FormatAuto = true;
            myPane.XAxis.Scale.MaxAuto = true;
            zgc.AxisChange();
            zgc.Invalidate();
           
            return ZedPlotErrorCodes.NO_ERROR;
        }
        /// <summary>
        /// Unlike ClearCurveData, this also empties the pane's curve list and tolerates a missing
        /// pane or control.
        /// </summary>
        public void ClearAll()
        {
            for (int i = 0; i < 4; i++)
            {
                for (int p = 0; p < AxisData[i].m_numCurves; p++)
                {
                    AxisData[i].scm[p].ClearData();
                }
                AxisData[i].m_numCurves = 0;
            }
            if (myPane != null)
                myPane.CurveList.Clear();
            if (zgc != null)
            {
                zgc.AxisChange();
                zgc.Invalidate();
            }
        }
        /// <summary>
        /// This resets the curve counts but leaves the curves on the pane, and it requires zgc to
        /// be set.
        /// </summary>
        public void ClearCurveData()
        {
            for (int i = 0; i < 4; i++)
            {
                for (int p = 0; p < AxisData[i].m_numCurves; p++)
                {
                    AxisData[i].scm[p].ClearData();
                }
                AxisData[i].m_numCurves = 0;
            }
            zgc.AxisChange();
            zgc.Invalidate();
        }
        public GraphType AssignedGraphType
        {
            get
            {
                return m_enGraphType;
            }
        }
         #region Helper Data
        private Color[] clrArray = { Color.Aqua, Color.DarkOrange,
                                     Color.Green, Color.DarkGoldenrod,
                                     Color.DarkMagenta, Color.DarkBlue,
                                     Color.DarkOliveGreen, Color.Aquamarine,
                                     Color.Red, Color.DarkSeaGreen,
                                     Color.Azure,Color.Bisque,
                                     Color.Black,Color.BlanchedAlmond,
                                     Color.Blue,Color.BlueViolet,
                                     Color.Brown,Color.BurlyWood,
                                     Color.CadetBlue,Color.Chartreuse,
                                     Color.Chocolate,Color.Coral,
                                     Color.Crimson};
        #region Axis management helper functions
        // helper function
        public bool AreTwoAxesNeeded(SingleBikePGNChart curChart, ref string yAxisTitle1, 
                               ref string yAxisTitle2, ref string yAxisTitle3,
                               ref string yAxisTitle4, ref int NumDiffUnitsDetected)
        {
            // only one y-axis allowed now
            string[] unitsarr = new string[40];
            // unitsarr holds at most 40 distinct unit strings.
            int numUnits = 0;
            PGNList[] tmpList = curChart.GetSelectedPGNs;
            for (int i = 0; i < curChart.NumberOfSelectedPGNCodes; i++)
            {
                // Collects the distinct unit strings in first-seen order. The first unit found
                // becomes axis 0 and the second becomes axis 1.
                if (numUnits == 0)
                {
                    unitsarr[numUnits++] = tmpList[i].Units;
                }
                else
                {
                    bool found = false;
                    for (int p = 0; p < numUnits; p++)
                    {
                        if (unitsarr[p] == tmpList[i].Units)
                            found = true;
                    }
                    if (!found)
                    {
                        unitsarr[numUnits++] = tmpList[i].Units;
                    }
                }

            }
            // With no selected PGNs, m_numYAxes is 0 and no curves get registered afterwards.
            if (numUnits == 0)
            {
                yAxisTitle1 = String.Empty;
                yAxisTitle2 = String.Empty;
                yAxisTitle3 = String.Empty;
                yAxisTitle4 = String.Empty;
                m_numYAxes = 0;
            }
            else if (numUnits == 1)
            {
                yAxisTitle1 = unitsarr[0];
                yAxisTitle2 = String.Empty;
                yAxisTitle3 = String.Empty;
                yAxisTitle4 = String.Empty;
                m_numYAxes = numUnits;
            }
            else if (numUnits == 2)
            {
                yAxisTitle1 = unitsarr[0];
                yAxisTitle2 = unitsarr[1];
                yAxisTitle3 = String.Empty;
                yAxisTitle4 = String.Empty;
                m_numYAxes = numUnits;
            }
            else if (numUnits > 2)
            {
                yAxisTitle1 = "Magnitude";
                yAxisTitle2 = String.Empty;
                yAxisTitle3 = String.Empty;
                yAxisTitle4 = String.Empty;
                m_numYAxes = 1;
            }
            NumDiffUnitsDetected = numUnits;
            m_numUnits = numUnits;
            // initialize the number of scm structs
            AxisData[0].AxisTitle = yAxisTitle1;
            AxisData[0].m_numCurves = 0;
            AxisData[1].AxisTitle = yAxisTitle2;
            AxisData[1].m_numCurves = 0;
            AxisData[2].AxisTitle = yAxisTitle3;
            AxisData[2].m_numCurves = 0;
            AxisData[3].AxisTitle = yAxisTitle4;
            AxisData[3].m_numCurves = 0;
            return true;
        }


        /// <summary>
        /// New Version
        /// </summary>
        /// <param name="curChart"></param>
        /// <param name="yAxisTitle1"></param>
        /// <param name="yAxisTitle2"></param>
        /// <param name="yAxisTitle3"></param>
        /// <param name="yAxisTitle4"></param>
        /// <param name="NumDiffUnitsDetected"></param>
        /// <returns></returns>
        public bool NewAreTwoAxesNeeded(SingleBikePGNChart curChart, ref string yAxisTitle1,
                               ref string yAxisTitle2, ref string yAxisTitle3,
                               ref string yAxisTitle4, ref int NumDiffUnitsDetected)
        {
            // only one y-axis allowed now
            string[] unitsarr = new string[40];
            int numUnits = 0;
            PGNList[] tmpList = curChart.GetNewSelectedPGNs;
            for (int i = 0; i < curChart.NumberOfSelectedPGNCodes; i++)
            {
                // Same unit grouping as AreTwoAxesNeeded, but over the New unit fields.
                if (numUnits == 0)
                {
                    unitsarr[numUnits++] = tmpList[i].NewUnits;
                }
                else
                {
                    bool found = false;
                    for (int p = 0; p < numUnits; p++)
                    {
                        if (unitsarr[p] == tmpList[i].NewUnits)
                            found = true;
                    }
                    if (!found)
                    {
                        unitsarr[numUnits++] = tmpList[i].NewUnits;
                    }
                }

            }
            if (numUnits == 0)
            {
                yAxisTitle1 = String.Empty;
                yAxisTitle2 = String.Empty;
                yAxisTitle3 = String.Empty;
                yAxisTitle4 = String.Empty;
                m_numYAxes = 0;
            }
            else if (numUnits == 1)
            {
                yAxisTitle1 = unitsarr[0];
                yAxisTitle2 = String.Empty;
                yAxisTitle3 = String.Empty;
                yAxisTitle4 = String.Empty;
                m_numYAxes = numUnits;
            }
            else if (numUnits == 2)
            {
                yAxisTitle1 = unitsarr[0];
                yAxisTitle2 = unitsarr[1];
                yAxisTitle3 = String.Empty;
                yAxisTitle4 = String.Empty;
                m_numYAxes = numUnits;
            }
            else if (numUnits > 2)
            {
                yAxisTitle1 = "Magnitude";
                yAxisTitle2 = String.Empty;
                yAxisTitle3 = String.Empty;
                yAxisTitle4 = String.Empty;
                m_numYAxes = 1;
            }
            NumDiffUnitsDetected = numUnits;
            m_numUnits = numUnits;
            // initialize the number of scm structs
            AxisData[0].AxisTitle = yAxisTitle1;
            AxisData[0].m_numCurves = 0;
            AxisData[1].AxisTitle = yAxisTitle2;
            AxisData[1].m_numCurves = 0;
            AxisData[2].AxisTitle = yAxisTitle3;
            AxisData[2].m_numCurves = 0;
            AxisData[3].AxisTitle = yAxisTitle4;
            AxisData[3].m_numCurves = 0;
            return true;
        }
        #endregion
        #endregion
        #region Access member variables
        public int BufferSize
        {
            get
            {
                return m_BufferSize;
            }
            // Changing the buffer size clears every curve, since existing curves were sized to the
            // old buffer.
            set
            {
                m_BufferSize = value;
                ClearAll();
            }
        }
        // Access to member variables
        public GraphType DataTestType
        {
            get
            {
                return m_enGraphType;
            }
        }
        public PGNPlottingSyncData[] GetPlotSyncData
        {
            get
            {
                return PlotSyncData;
            }
        }
        public string GetError
        {
            get
            {
                return m_strErrorCode;
            }
        }
        public string SetBikeModelID
        {
            set
            {
                m_strBikeModelID = value;
            }
        }
        public string PGNChartDirectory
        {
            set
            {
                m_strPGNChartDirectory = value;
            }
        }
        public int SamplingPeriod
        {
            get
            {
                return m_iSamplingInterval;
            }
            set
            {
                m_iSamplingInterval = value;
            }
        }
        public bool TestInProgress
        {
            set
            {
                m_bSamplingData = value;
                if (!surface.IsDisposed && surface != null)
                {
                    surface.TestInProgress = m_bSamplingData;
                }
            }
        }
        public string SetPlotDataDirectory
        {
            set
            {
                m_strPlotDataDirectory = value;
            }
        }
        #endregion
        
      
    }
}
