/*
 * Keeps up to 200 bike PGN charts read from XML files in one directory tree and picks the one
 * whose BikeModelID matches the current model ID. ParseAllPGNFiles or ParseAllNewPGNFiles fills
 * the shared array and count, and reports which known models loaded as flags.
 * FindPGNChartByBikeModelID then selects the current chart from that list, building a default
 * chart when asked. UpdateNewPGNObjectValue writes decoded message values into the selected chart,
 * so a parse should come before the lookup and the lookup before any update. Failures are reported
 * in message boxes, through GetError, or both, depending on the step.
 */
using System;
using System.IO.Ports;
using System.IO;
using System.Windows.Forms;

namespace SelveTec
{
    /// <summary>
    /// Date:2012-12-07,2013-02-04
    /// to manager list of all needed PGN.pay special attention between PGN and upperconfigure
    /// </summary>
    class PGNListManager
    {
        /// <summary>
        /// Fixed at 200 slots, matching the file limit both parse methods check. Only slots 0 to
        /// m_iNumFiles-1 count as loaded charts; later slots may still hold charts that failed to
        /// parse, which the lookup never reads.
        /// </summary>
        private SingleBikePGNChart[] s_pgnfiles = new SingleBikePGNChart[200];//stored all xml config read
        /// <summary>
        /// Count of usable charts at the front of s_pgnfiles. It is reset to 0 at the start of each
        /// directory scan that gets past its checks, and raised by one for each chart that loads or
        /// each default chart added.
        /// </summary>
        private int m_iNumFiles;
        /// <summary>
        /// Model the lookup searches for until CurrentBikeModelID is set. It is matched against
        /// each chart's BikeModelID with exact, case-sensitive string equality.
        /// </summary>
        private string m_strCurrentBikeModelID = "VX1Ni"; //default config bike
        /// <summary>
        /// Chart chosen by the last successful lookup and null until then, so SelectedChart and
        /// UpdateNewPGNObjectValue need a successful FindPGNChartByBikeModelID first.
        /// </summary>
        private SingleBikePGNChart m_currentBikeChart = null;
        private SelrovelMainForm mainfrm=null;//main
        /// <summary>
        /// Set by a parse as soon as the directory is found to exist, even if the scan later fails.
        /// Default charts and charts loaded by ParseAllNewPGNFiles get this as their
        /// PGNChartDirectory.
        /// </summary>
        private string m_strDirectory = string.Empty;//all xml file stroed directory
        /// <summary>
        /// Result of the last directory scan, including XML files in subfolders, kept in the order
        /// GetFiles returned it.
        /// </summary>
        private FileInfo[] fileList;//filename list
        /// <summary>
        /// Last status text, read through GetError. Some failures only show a message box and leave
        /// the earlier text here.
        /// </summary>
        private string m_strErrorCode;//failure reason
        
        /// <summary>
        /// initialize
        /// </summary>
        /// <param name="frm"></param>
        public PGNListManager(SelrovelMainForm frm)
        {
            // Starts with no charts, so a lookup before any parse can only succeed by building a
            // default chart.
            m_iNumFiles = 0;
            mainfrm = frm;
        }
        /// <summary>
        /// choose xml config part which is current bike model config 
        /// </summary>
        /// <param name="makedefaultflag"></param>
        /// <returns></returns>
        public bool FindPGNChartByBikeModelID(bool makedefaultflag)//get config associate current choice type:VX1Ni,etc
        {
            // Searches the loaded charts for m_strCurrentBikeModelID. When makedefaultflag is true
            // and none matches, it builds a default chart for that ID in the directory last
            // scanned. Returns true only when a chart is selected. Example: with charts VX1Ni and
            // VX2 loaded and the ID set to VX2, slot 1 is selected. With the ID VX3Li and
            // makedefaultflag false, it returns false with the text "2 Files Searched but none
            // found with ID VX3Li".
            bool found = false;
            if (m_iNumFiles > 0)//stored all config xml begin cooperate.
            {
                if (m_strCurrentBikeModelID != null)
                {

                    // The first matching chart wins; a later chart with the same ID is never
                    // selected.
                    for (int i = 0; i < m_iNumFiles; i++)
                    {
                        if (s_pgnfiles[i].BikeModelID == m_strCurrentBikeModelID)//find associate config part for current choice
                        {
                            m_currentBikeChart = s_pgnfiles[i];
                            found = true;
                            m_strErrorCode = "Found PGN Chart file associated with bike model: " + m_strCurrentBikeModelID;
                            break;
                        }

                    }
                    //if default:make default flag
                    if (makedefaultflag == true && !found)
                    {
                        // Overwrites whatever unloaded chart sat in this slot. The count is raised
                        // only after MakeDefaultPGNChartFile succeeds, so a failed default leaves
                        // the loaded list as it was.
                        s_pgnfiles[m_iNumFiles] = new SingleBikePGNChart();
                        s_pgnfiles[m_iNumFiles].BikeModelID = m_strCurrentBikeModelID;
                        s_pgnfiles[m_iNumFiles].PGNChartDirectory = m_strDirectory;
                        if (!s_pgnfiles[m_iNumFiles].MakeDefaultPGNChartFile())//default can't generate
                        {
                            // The message box is the only report here; m_strErrorCode keeps its
                            // earlier text.
                            MessageBox.Show(s_pgnfiles[m_iNumFiles].ErrorMessage, "Default PGN File Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                        // The default chart goes after the loaded ones, so they can still be found.
                        m_iNumFiles++;//already add one
                        found = true;
                        m_currentBikeChart = s_pgnfiles[m_iNumFiles - 1];
                    }
                }

                else //have not check currentmodelid
                {
                    // A null ID is checked only when charts are loaded. With no charts and
                    // makedefaultflag true, the null ID is passed on to the default chart.
                    m_strErrorCode = "Bike Model ID was not initialized";
                    return false;
                }
            }
            //no any one xml predefined, set up one by current modelid
            else if (makedefaultflag == true)
            {
                // With no charts loaded, slot 0 becomes the default chart and the count becomes 1,
                // replacing whatever a failed scan left there.
                s_pgnfiles[0] = new SingleBikePGNChart();
                s_pgnfiles[0].BikeModelID = m_strCurrentBikeModelID;
                s_pgnfiles[0].PGNChartDirectory = m_strDirectory;
                if (!s_pgnfiles[0].MakeDefaultPGNChartFile())
                {
                    MessageBox.Show(s_pgnfiles[0].ErrorMessage, "Default PGN File Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    return false;
                }
                m_iNumFiles = 1;
                found = true;
                m_currentBikeChart = s_pgnfiles[0];

            }
            //not find associate with current model how to handle
            if (found == false)
            {
                // Also reached when no charts are loaded and makedefaultflag is false, which puts
                // a count of 0 in the text.
                m_strErrorCode = m_iNumFiles.ToString() + " Files Searched but none found with ID " + m_strCurrentBikeModelID;
                return false;

            }
            return true;//find one associate to current
        }
        /// <summary>
        /// read all config xml ,according to directory
        /// </summary>
        /// <param name="strDirectory"></param>
        /// <returns></returns>
        public bool ParseAllPGNFiles(string strDirectory,ref BikeTypeEnums filesFound)
        {
            // Scans strDirectory and its subfolders for *.xml files, parses each with ParseXMLFile
            // and keeps the ones that load, OR-ing in a BikeTypeEnums flag for each of four known
            // model IDs. Returns false only when the directory is missing or unreadable, or holds
            // no XML files or more than 200. A single file that fails is shown in a box and
            // skipped, so true can come back with no charts loaded. Example: five files, two
            // VX1Ni, one VX2 and two failing, give m_iNumFiles 3 and filesFound VX1Ni | VX2.
            DirectoryInfo theFolder = null;
            // Cleared first, so the caller sees no models when any early check fails.
            filesFound = 0;
            try
            {
                theFolder = new DirectoryInfo(strDirectory);
                // Any failure before the count is reset leaves the charts from the previous scan
                // in place.
                if (!theFolder.Exists)
                {
                    m_strErrorCode = "Directory: " + strDirectory + " Not Found";
                    MessageBox.Show(m_strErrorCode, "Invalid Directory", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    return false;
                }
            }
            catch(SystemException ex)
            {
                m_strErrorCode = ex.Message;
                MessageBox.Show(m_strErrorCode, "Directory Info Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            m_strDirectory = strDirectory;
            //retrieves a filelist
            try
            {
                // AllDirectories takes files from every subfolder too, and all of them count
                // toward the 200 limit.
                fileList = theFolder.GetFiles("*.xml", SearchOption.AllDirectories);//get all file
            }
            catch (SystemException ex)
            {

                m_strErrorCode = ex.Message;
                MessageBox.Show(m_strErrorCode, "File List Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            int len = fileList.GetLength(0);//length of file
            if (len == 0)
            {
                m_strErrorCode = "No Files found";
                MessageBox.Show(m_strErrorCode, "No files Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }
            else
            {
                // The limit equals the array size, so index i stays inside the array for every
                // file in the loop.
                if (len > 200)
                {
                    m_strErrorCode = len.ToString() + " is more than the maximum of 200 files permitted by program design";
                    MessageBox.Show(m_strErrorCode, "To many files Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                else
                {
                    m_iNumFiles = 0;
                    for (int i = 0; i < len; i++)
                    {
                        // Each chart that loads is moved down to slot m_iNumFiles, so the lookup
                        // loop, which reads slots 0 to m_iNumFiles-1, sees only loaded charts.
                        s_pgnfiles[i] = new SingleBikePGNChart();
                        s_pgnfiles[i].PGNXmlFile = fileList[i].FullName;
                        bool loaded = s_pgnfiles[i].ParseXMLFile();
                        if (loaded)
                        {
                            // m_iNumFiles is reset before the loop, so a second call starts the
                            // count again.
                            s_pgnfiles[m_iNumFiles] = s_pgnfiles[i];
                            m_iNumFiles++;

                            // IDs other than these four still load and can be selected, but set no
                            // flag.
                            if (s_pgnfiles[i].BikeModelID == "VX1Ni")
                            {
                                filesFound |= BikeTypeEnums.VX1Ni;
                            }
                            else if (s_pgnfiles[i].BikeModelID == "VX1Li")
                            {
                                filesFound |= BikeTypeEnums.VX1Li;
                            }
                            else if (s_pgnfiles[i].BikeModelID == "VX2")
                            {
                                filesFound |= BikeTypeEnums.VX2;
                            }
                            else if (s_pgnfiles[i].BikeModelID == "VX3Li")
                            {
                                filesFound |= BikeTypeEnums.VX3Li;
                            }
                        }

                        else
                        {
                            MessageBox.Show("File: " + fileList[i].FullName + " did not parse correctly: Error: " +
                                s_pgnfiles[i].ErrorMessage, "File Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        }
                    }

                    // Reports success even when every file failed; NumberOfFiles gives the loaded
                    // count.
                    m_strErrorCode = "No Error";
                    return true;
                }
            }
        }

        /// <summary>
        /// Runs the same scan, checks and compaction as ParseAllPGNFiles, but reads each file with
        /// ParseNewXMLFile and gives every loaded chart the scanned directory as its
        /// PGNChartDirectory. Both methods reset m_iNumFiles and fill the array from slot 0, so
        /// only the last one called decides the chart list.
        /// </summary>
        public bool ParseAllNewPGNFiles(string strDirectory,ref BikeTypeEnums filesFound)
        {
            DirectoryInfo theFolder = null;
            filesFound = 0;
            try
            {
                theFolder = new DirectoryInfo(strDirectory);
                if (!theFolder.Exists)
                {
                    m_strErrorCode = "Directory: " + strDirectory + " Not Found";
                    MessageBox.Show(m_strErrorCode, "Invalid Directory", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    return false;
                }
            }
            catch (SystemException ex)
            {
                m_strErrorCode = ex.Message;
                MessageBox.Show(m_strErrorCode, "Directory Info Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            m_strDirectory = strDirectory;
            //retrieves a filelist
            try
            {
                fileList = theFolder.GetFiles("*.xml", SearchOption.AllDirectories);//all file name list from a directory and child
            }
            catch (SystemException ex)
            {

                m_strErrorCode = ex.Message;
                MessageBox.Show(m_strErrorCode, "File List Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            int len = fileList.GetLength(0);//file num 
            if (len == 0)
            {
                m_strErrorCode = "No Files found";
                MessageBox.Show(m_strErrorCode, "No files Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }
            else
            {
                if (len > 200)
                {
                    m_strErrorCode = len.ToString() + " is more than the maximum of 200 files permitted by program design";
                    MessageBox.Show(m_strErrorCode, "To many files Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;

                }
                else
                {
                    m_iNumFiles = 0;
                    for (int i = 0; i < len; i++)
                    {
                        s_pgnfiles[i] = new SingleBikePGNChart();
                        s_pgnfiles[i].PGNXmlFile = fileList[i].FullName;
                        // The same slot-versus-count rule applies as in ParseAllPGNFiles: each
                        // loaded chart is moved down to slot m_iNumFiles.
                        bool loaded = s_pgnfiles[i].ParseNewXMLFile();//check if right config file
                        if (loaded)
                        {
                            s_pgnfiles[m_iNumFiles] = s_pgnfiles[i];
                            m_iNumFiles++;
                            // s_pgnfiles[i] is the same object just copied to slot m_iNumFiles-1,
                            // so setting the directory here reaches the stored chart.
                            s_pgnfiles[i].PGNChartDirectory = m_strDirectory;

                            //different special one specific type
                            if (s_pgnfiles[i].BikeModelID == "VX1Ni")
                            {
                                filesFound |= BikeTypeEnums.VX1Ni;
                            }
                            else if (s_pgnfiles[i].BikeModelID == "VX1Li")
                            {
                                filesFound |= BikeTypeEnums.VX1Li;
                            }
                            else if (s_pgnfiles[i].BikeModelID == "VX2")
                            {
                                filesFound |= BikeTypeEnums.VX2;
                            }
                            else if (s_pgnfiles[i].BikeModelID == "VX3Li")
                            {
                                filesFound |= BikeTypeEnums.VX3Li;
                            }
                        }

                        
                        else
                        {
                            MessageBox.Show("File: " + fileList[i].FullName + " did not parse correctly: Error: " +
                                s_pgnfiles[i].ErrorMessage, "File Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        }
                    }

                    m_strErrorCode = "No Error";
                    return true;
                }
            }
        }
        /// <summary>
        /// Decodes one incoming message for the selected chart. It finds the first PGN entry whose
        /// NewPGN equals uipgn, reads its raw value from msgData, then scales and offsets it into
        /// Value. Example: raw 200, NewScaleFactor 0.5 and Offset -40 give 200 * 0.5 - 40 = 60.
        /// Returns false and changes nothing when no entry matches.
        /// </summary>
        public bool UpdateNewPGNObjectValue(uint uipgn, byte[] msgData)
        {
            PGNList[] pgnlist = SelectedChart.GetPGNs;
            bool parsed = false;
            // NumberOfCodes bounds the loop rather than the array length. The !parsed test stops
            // at the first match, so later entries with the same PGN are not updated.
            for (int i = 0, max = SelectedChart.NumberOfCodes; i < max && !parsed; i++)
            {
                if (pgnlist[i].NewPGN == uipgn) //incoming PGN matched PGN in the configurtion file
                {
                    // The mask is built on every matched message, before GetValueAsDouble reads
                    // the raw value.
                    pgnlist[i].MakeBitMask();
                    double doublevalue = pgnlist[i].GetValueAsDouble(msgData);
                    doublevalue *= pgnlist[i].NewScaleFactor;
                    doublevalue += pgnlist[i].Offset;
                    pgnlist[i].Value = doublevalue;
                    parsed = true;

                }
            }
            return parsed;//if have one stroe it or else discards
        }

        //get properties and set value
        #region properties get & set

        public int NumberOfFiles
        {
            // Loaded charts plus any default chart added by the lookup.
            get
            {
                return m_iNumFiles;
            }
        }
        public string CurrentBikeModelID
        {
            get
            {
                return m_strCurrentBikeModelID;
            }
            // Setting the ID does not change SelectedChart; FindPGNChartByBikeModelID must run
            // again to select the chart for the new model.
            set
            { m_strCurrentBikeModelID = value; }
        }
        public SingleBikePGNChart SelectedChart
        {
            get
            {
                return m_currentBikeChart;
            }
        }
        public string PGNChartDirectory
        {
            get
            {
                return m_strDirectory;
            }
            // Read only when later default charts are built; the next parse overwrites it.
            set
            { m_strDirectory = value; }
        }
        public string GetError
        {
            get
            {
                // Text from the last step that set it, such as "No Error" after a scan or the
                // found-chart note after a lookup.
                return m_strErrorCode;
            }
            
        }
        #endregion

    }
}
