/*
 * Holds the parameters of a plotting test (bike model ID, sampling interval, point count,
 * live-display flag and the chart's selected items) and moves them between memory and an XML file
 * at FilePath. The save methods build an AnalysisParameters document from the fields and ask the
 * chart given to the constructor to attach its SelectedPGN element. The parse methods read the
 * same element names back into the fields and tick the matching entries in a CheckedListBox. Each
 * public operation returns false on failure and leaves a message in ErrorCode, so callers check
 * the result and then read ErrorCode. FilePath must be set before any save or parse call.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.IO;

namespace SelveTec
{
    /// <summary>
    /// Contains a template of all parameters selected by the user when running a test.
    /// Serialized in .xml format.
    /// </summary>
    public class PlotTestTemplate
    {
        /// <summary>
        /// Text of the BikeModelID element. The save methods write it as-is, and parsing replaces
        /// it with the text node found under that element.
        /// </summary>
        string m_strBikeModelID;
        /// <summary>
        /// Stored as SamplingInterval. Parsing accepts only text int.Parse can read, so "250" gives
        /// 250 while "2.5" fails the whole parse.
        /// </summary>
        int m_sampleInterval;
        /// <summary>
        /// Chart supplied at construction. It provides the selected-item count for the consistency
        /// check and builds the SelectedPGN element on save; nothing in this class reassigns it.
        /// </summary>
        SingleBikePGNChart m_currentChart;
        int m_numPoints;
        /// <summary>
        /// Count the caller reports through NumDataItemsSelectedByUser. It starts at 0, so
        /// ParseChartForSelectedItems compares against 0 unless the caller sets it first.
        /// </summary>
        int m_numDataItemsSelectedByUser;
        /// <summary>
        /// Count taken from the chart on the most recent ParseChartForSelectedItems call, exposed
        /// through NumComputedSelectedItems.
        /// </summary>
        int m_numComputedSelectedItems;
        /// <summary>
        /// Result message of the last operation. It is "No Errors" after a successful check or
        /// save, a description after a failure, and null until the first call.
        /// </summary>
        string m_strErrorCode;
        /// <summary>
        /// One path serves both as the save destination and as the parse source, so a template
        /// saved and then parsed with the same FilePath round-trips through the same file.
        /// </summary>
        string m_strTempFileName;
        bool m_bLiveDisplay;

        /// <summary>
        /// Write-only; the stored value is read only by ParseChartForSelectedItems.
        /// </summary>
        public int NumDataItemsSelectedByUser
        {
            set { m_numDataItemsSelectedByUser = value; }
        }

        public int NumComputedSelectedItems
        {
            get { return m_numComputedSelectedItems; }
        }

        public string FilePath
        {
            get { return m_strTempFileName; }
            set { m_strTempFileName = value; }
        }
        
        public string BikeModelID
        {
            get { return m_strBikeModelID; }
            set { m_strBikeModelID = value; }
        }

        public int SamplingPeriod
        {
            get { return m_sampleInterval; }
            set { m_sampleInterval = value; }
        }

        public int NumberOfPoints
        {
            get { return m_numPoints; }
            set { m_numPoints = value; }
        }

        public string ErrorCode
        {
            get { return m_strErrorCode; }
        }

        /// <summary>
        /// Saved as "1" or "0". When parsed, any integer other than 0 turns it on.
        /// </summary>
        public bool LiveDisplayEnable
        {
            get { return m_bLiveDisplay; }
            set { m_bLiveDisplay = value; }
        }

        /// <summary>
        /// An instance of this class must be initialized with the Chart that the user has configured for an analysis session.
        /// </summary>
        /// <param name="currentChart"></param>
        public PlotTestTemplate (SingleBikePGNChart currentChart)
        {
            // Counters start at zero and ErrorCode and FilePath at null, while the model ID and
            // sampling interval keep their default null and 0 until set or parsed.
            m_currentChart = currentChart;
            m_numPoints = 0;
            m_numDataItemsSelectedByUser = 0;
            m_numComputedSelectedItems = 0;
            m_strErrorCode = null;
            m_strTempFileName = null;
            m_bLiveDisplay = false;
        }


        /// <summary>
        /// Checks that the chart's count of selected codes equals the count the caller set. If the
        /// caller set 3 and the chart reports 2, ErrorCode becomes "Items selected by user: 3 does
        /// not match computed items selected: 2" and the method returns false; 3 and 3 returns
        /// true. The computed count is stored in either case.
        /// </summary>
        public bool ParseChartForSelectedItems()
        {
            m_numComputedSelectedItems = 0;

            m_numComputedSelectedItems = m_currentChart.NumberOfSelectedPGNCodes;

            if (m_numComputedSelectedItems != m_numDataItemsSelectedByUser)
            {
                m_strErrorCode = "Items selected by user: " + m_numDataItemsSelectedByUser.ToString() +
                    " does not match computed items selected: " + m_numComputedSelectedItems.ToString();
                return false;
            }

            m_strErrorCode = "No Errors";
            return true;
        }

        /// <summary>
        /// This function attempts to save an xml file that contains the test parameters for an instance of this class.
        /// </summary>
        /// <returns></returns>
        public bool SaveTestTemplateFile()
        {
            // Exit if file does not exist
            if (m_strTempFileName == null)
            {
                // Only a null path is rejected here; whether the path can actually be written is
                // discovered later, when Save runs.
                m_strErrorCode = "File: " + m_strTempFileName + " does not exist";
                return false;
            }
            
            XmlDocument xmlDoc = new XmlDocument();

            XmlDeclaration xd = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
            
            // DocumentElement is still null at this point, and XmlNode.InsertBefore with a null
            // reference node appends. The declaration therefore becomes the first child, and the
            // root added next follows it.
            xmlDoc.InsertBefore(xd, xmlDoc.DocumentElement);
            
            // Root element whose children are written in the order BikeModelID, SamplingInterval,
            // NumberOfPoints, LiveDisplayEnable, SelectedPGN. The parse methods match these exact
            // names, so renaming one here breaks reading it back.
            XmlElement selectedEltsRoot = xmlDoc.CreateElement("AnalysisParameters");
            xmlDoc.AppendChild(selectedEltsRoot);

            // Create an element here for each user selected parameter
            XmlElement bikeID = xmlDoc.CreateElement("BikeModelID");
            XmlText bikeIDNode = xmlDoc.CreateTextNode(m_strBikeModelID);
            bikeID.AppendChild(bikeIDNode);
            selectedEltsRoot.AppendChild(bikeID);

            XmlElement sampInterval = xmlDoc.CreateElement("SamplingInterval");
            // Numbers are written as their ToString text so that int.Parse in the parse methods
            // can read them back; for example, 100 becomes "100".
            XmlText sampIntervalNode = xmlDoc.CreateTextNode(m_sampleInterval.ToString());
            sampInterval.AppendChild(sampIntervalNode);
            selectedEltsRoot.AppendChild(sampInterval);

            XmlElement numSampPts = xmlDoc.CreateElement("NumberOfPoints");
            XmlText numSampPtsNode = xmlDoc.CreateTextNode(m_numPoints.ToString());
            numSampPts.AppendChild(numSampPtsNode);
            selectedEltsRoot.AppendChild(numSampPts);

            XmlElement liveDisplEn = xmlDoc.CreateElement("LiveDisplayEnable");
            XmlText liveDisplEnN;
            // Stored as "1" or "0", which the parsers' int.Parse accepts; text such as "True"
            // would make parsing fail.
            if (m_bLiveDisplay)
                liveDisplEnN = xmlDoc.CreateTextNode("1");
            else
                liveDisplEnN = xmlDoc.CreateTextNode("0");

            liveDisplEn.AppendChild(liveDisplEnN);
            selectedEltsRoot.AppendChild(liveDisplEn);

            // The empty SelectedPGN element is created from this document so the chart can add
            // nodes to it. It is passed by ref, so the chart may also hand back a different
            // element, and whatever the variable holds afterwards is appended. If the chart fails,
            // its ErrorMessage becomes ErrorCode and no file is written.
            XmlElement selectedPGNs = xmlDoc.CreateElement("SelectedPGN");
            // Iterate through the data selections made by the user 
            if (!this.m_currentChart.AttachSelectedPGN(ref selectedPGNs, xmlDoc)) // Attach Selected PGN to XML document and return corresponding element
            {
                m_strErrorCode = m_currentChart.ErrorMessage;
                return false;
            }

            selectedEltsRoot.AppendChild(selectedPGNs);

            try
            {
                // XmlDocument.Save writes the whole document to the path and replaces any existing
                // file. I/O, access and XML errors all derive from SystemException and are
                // reported as "File Save Error: ...".
                xmlDoc.Save(m_strTempFileName);
            }
            catch (SystemException ex)
            {
                m_strErrorCode = "File Save Error: " + ex.Message;
                return false;
            }
            m_strErrorCode = "No Errors";
            return true;
        }


        /// <summary>
        /// This function attempts to save an xml file that contains the test parameters for an instance of this class.
        /// </summary>
        /// <returns></returns>
        public bool SaveNewTestTemplateFile()
        {
            // Exit if file does not exist
            if (m_strTempFileName == null) {
                m_strErrorCode = "File: " + m_strTempFileName + " does not exist";
                return false;
            }

            // Builds the same document as SaveTestTemplateFile, with the same element names and
            // order, so both parse methods find the same scalar fields.
            XmlDocument xmlDoc = new XmlDocument();

            XmlDeclaration xd = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);

            xmlDoc.InsertBefore(xd, xmlDoc.DocumentElement);

            XmlElement selectedEltsRoot = xmlDoc.CreateElement("AnalysisParameters");
            xmlDoc.AppendChild(selectedEltsRoot);

            // Create an element here for each user selected parameter
            XmlElement bikeID = xmlDoc.CreateElement("BikeModelID");
            XmlText bikeIDNode = xmlDoc.CreateTextNode(m_strBikeModelID);
            bikeID.AppendChild(bikeIDNode);
            selectedEltsRoot.AppendChild(bikeID);

            XmlElement sampInterval = xmlDoc.CreateElement("SamplingInterval");
            XmlText sampIntervalNode = xmlDoc.CreateTextNode(m_sampleInterval.ToString());
            sampInterval.AppendChild(sampIntervalNode);
            selectedEltsRoot.AppendChild(sampInterval);

            XmlElement numSampPts = xmlDoc.CreateElement("NumberOfPoints");
            XmlText numSampPtsNode = xmlDoc.CreateTextNode(m_numPoints.ToString());
            numSampPts.AppendChild(numSampPtsNode);
            selectedEltsRoot.AppendChild(numSampPts);

            XmlElement liveDisplEn = xmlDoc.CreateElement("LiveDisplayEnable");
            XmlText liveDisplEnN;
            if (m_bLiveDisplay)
                liveDisplEnN = xmlDoc.CreateTextNode("1");
            else
                liveDisplEnN = xmlDoc.CreateTextNode("0");

            liveDisplEn.AppendChild(liveDisplEnN);
            selectedEltsRoot.AppendChild(liveDisplEn);

            // Unlike SaveTestTemplateFile, the SelectedPGN content comes from
            // AttachNewSelectedPGN. A failure again copies the chart's ErrorMessage into ErrorCode
            // and skips writing.
            XmlElement selectedPGNs = xmlDoc.CreateElement("SelectedPGN");
            // Iterate through the data selections made by the user 
            if (!this.m_currentChart.AttachNewSelectedPGN(ref selectedPGNs, xmlDoc)) // Attach Selected PGN to XML document and return corresponding element
            {
                m_strErrorCode = m_currentChart.ErrorMessage;
                return false;
            }

            selectedEltsRoot.AppendChild(selectedPGNs);

            try {
                xmlDoc.Save(m_strTempFileName);
            }
            catch (SystemException ex) {
                m_strErrorCode = "File Save Error: " + ex.Message;
                return false;
            }
            m_strErrorCode = "No Errors";
            return true;
        }


        /// <summary>
        /// This function reads the xml file that contains template of data items that must be charted
        /// </summary>
        /// <returns></returns>
        public bool ParseTestTemplateFile(ref CheckedListBox chklb)
        {
            // Fails before the list box is touched when the path is null, malformed or names no
            // existing file, so the current check marks survive those cases.
            if (m_strTempFileName == null)
            {
                m_strErrorCode = "null File Name error";
                return false;
            }
            FileInfo fi;
            try
            {
                // FileInfo rejects malformed paths with exceptions derived from SystemException,
                // which are reported as "FileInfo Error: ...".
                fi = new FileInfo(m_strTempFileName);
            }
            catch (SystemException ex)
            {
                m_strErrorCode = "FileInfo Error: " + ex.Message;
                return false;
            }

            if (!fi.Exists)
            {
                m_strErrorCode = "File: " + m_strTempFileName + " does not exist.";
                return false;
            }

            XmlTextReader xmlReader = null;

            try
            {
                xmlReader = new XmlTextReader(fi.FullName);
            }
            catch (SystemException ex)
            {
                m_strErrorCode = "XmlTextReader error: " + ex.Message;
                return false;
            }
            // With no resolver set, the reader does not fetch external resources such as DTDs
            // referenced by the file.
            xmlReader.XmlResolver = null;
            // first clear any selections on gui checked list box data selection

            for (int i = 0; i < chklb.Items.Count; i++)
                chklb.SetItemCheckState(i, CheckState.Unchecked);


            // Holds the name of the most recent element start seen, and text nodes are assigned to
            // a field by this name. For example, <SamplingInterval>50</SamplingInterval> sets the
            // interval to 50. All items were unchecked just above, so a successful parse leaves
            // exactly the items named in the file checked.
            string strReader = null;
            
            // Only an AnalysisParameters element is processed and every other node is skipped.
            // Each continue resumes the enclosing while loop rather than only leaving the switch.
            while(xmlReader.Read())
            {
                switch (xmlReader.NodeType)
                {
                    case XmlNodeType.Element:
                        strReader = xmlReader.Name;
                        // Step 1: Select A Node and make a subtree of it
                        if (strReader == "AnalysisParameters")
                        {
                            XmlReader subTree = null;
                            try
                            {
                                // ReadSubtree returns a reader limited to AnalysisParameters and
                                // its descendants, so the inner loop ends at that element's
                                // closing tag.
                                subTree = xmlReader.ReadSubtree();
                            }
                            catch (SystemException ex)
                            {
                                m_strErrorCode = "AP Subtree Error: " + ex.Message;
                                xmlReader.Close();
                                return false;
                            }

                            // Step 2: Read the subtree for previously selected data items
                            while (subTree.Read())
                            {
                                switch (subTree.NodeType)
                                {
                                    case XmlNodeType.Element:
                                        strReader = subTree.Name;
                                        // SelectedPGN's contents are read through a further
                                        // subtree, and each node is passed to ParsePGNXml. That
                                        // method writes its message straight into m_strErrorCode
                                        // through the out parameter, so on success ErrorCode is
                                        // left as the last call wrote it rather than "No Errors".
                                        if (strReader == "SelectedPGN")
                                        {
                                            XmlReader PGNTree = null;
                                            try
                                            {
                                               PGNTree = subTree.ReadSubtree();
                                            }
                                            catch (SystemException ex)
                                            {
                                                m_strErrorCode = "Selected PGN Subtree read error: " + ex.Message;
                                                subTree.Close();
                                                xmlReader.Close();
                                                return false;
                                            }
                                            // One PGNList is reused for every node of the subtree,
                                            // and its Label is looked up only when the call
                                            // reports the node ID "PGN".
                                            PGNList pgn = new PGNList();
                                            string strNodeID = null;
                                            while (PGNTree.Read())
                                            {
                                                if (!pgn.ParsePGNXml(PGNTree, out m_strErrorCode, PGNTypes.PGN_CUSTOM_ANY, out strNodeID))
                                                {
                                                    PGNTree.Close();
                                                    subTree.Close();
                                                    xmlReader.Close();
                                                    return false;
                                                }
                                                if (strNodeID == "PGN")
                                                {
                                                    // Mark the list box accordingly
                                                    CheckedListBox.ObjectCollection co = chklb.Items;
                                                    // IndexOf finds an item equal to the label, so the
                                                    // saved label must match a list entry exactly. A
                                                    // missing one fails the whole parse with "Data Item
                                                    // not Found in list".
                                                    int index = co.IndexOf(pgn.Label);
                                                    if (index == -1)
                                                    {
                                                        m_strErrorCode = "Parsing Plot Test Template::Data Item not Found in list";
                                                        PGNTree.Close();
                                                        subTree.Close();
                                                        xmlReader.Close();
                                                        return false;
                                                    }
                                                    chklb.SetItemCheckState(index, CheckState.Checked);
                                                }
                                            }
                                        }
                                        continue;
                                    // Text is attributed to the last element name seen; text under
                                    // any name not listed below is ignored.
                                    case XmlNodeType.Text:
                                        // Set the Bike Model ID
                                        if (strReader == "BikeModelID")
                                        {
                                            m_strBikeModelID = subTree.Value;
                                        }
                                        // Set the sampling interval
                                        else if (strReader == "SamplingInterval")
                                        {
                                            try
                                            {
                                                // int.Parse throws FormatException for text like
                                                // "abc" and OverflowException for "99999999999".
                                                // Both derive from SystemException, so the parse
                                                // stops with a message after closing both readers.
                                                m_sampleInterval = int.Parse(subTree.Value);
                                            }
                                            catch (SystemException ex)
                                            {
                                                m_strErrorCode = "Parsing Sampling Interval Error: " + ex.Message;
                                                subTree.Close();
                                                xmlReader.Close();
                                                return false;
                                            }
                                        }
                                        // Set number of points
                                        else if (strReader == "NumberOfPoints")
                                        {
                                            try
                                            {
                                                m_numPoints = int.Parse(subTree.Value);
                                            }
                                            catch (SystemException ex)
                                            {
                                                m_strErrorCode = "Parsing Number Of Points Error: " + ex.Message;
                                                subTree.Close();
                                                xmlReader.Close();
                                                return false;
                                            }
                                        }
                                        else if (strReader == "LiveDisplayEnable") // Set the live sampling
                                        {
                                            int liveDisplay;
                                            try
                                            {
                                                // Any integer other than 0 enables live display, so
                                                // "2" gives true, while non-numeric text fails the
                                                // parse.
                                                liveDisplay = int.Parse(subTree.Value);
                                            }
                                            catch (SystemException ex)
                                            {
                                                m_strErrorCode = "Parsing Live Display Enable Error: " + ex.Message;
                                                subTree.Close();
                                                xmlReader.Close();
                                                return false;
                                            }
                                            if (liveDisplay == 0)
                                                m_bLiveDisplay = false;
                                            else
                                                m_bLiveDisplay = true;
                                        }
                                        continue;
                                    default:
                                        continue;
                                }
                            }
                        }
                        continue;
                    case XmlNodeType.Text:
                        continue;
                    default:
                        continue;
                }
            }
            // A file with no AnalysisParameters element still returns true. In that case the
            // fields are unchanged and every list item is left unchecked. If a parse fails partway
            // instead, fields already read keep their new values and items already checked stay
            // checked.
            xmlReader.Close();
            return true;
        }

        /// <summary>
        /// This function reads the xml file that contains template of data items that must be charted
        /// </summary>
        /// <returns></returns>
        public bool ParseNewTestTemplateFile(ref CheckedListBox chklb)
        {
            // Follows the same flow as ParseTestTemplateFile. The only differences are that each
            // SelectedPGN node goes to ParseNewPGNXml and list items are matched against NewLabel
            // instead of Label.
            if (m_strTempFileName == null) {
                m_strErrorCode = "null File Name error";
                return false;
            }
            FileInfo fi;
            try {
                fi = new FileInfo(m_strTempFileName);
            }
            catch (SystemException ex) {
                m_strErrorCode = "FileInfo Error: " + ex.Message;
                return false;
            }

            if (!fi.Exists) {
                m_strErrorCode = "File: " + m_strTempFileName + " does not exist.";
                return false;
            }

            XmlTextReader xmlReader = null;

            try {
                xmlReader = new XmlTextReader(fi.FullName);
            }
            catch (SystemException ex) {
                m_strErrorCode = "XmlTextReader error: " + ex.Message;
                return false;
            }
            xmlReader.XmlResolver = null;
            // first clear any selections on gui checked list box data selection

            for (int i = 0; i < chklb.Items.Count; i++)
                chklb.SetItemCheckState(i, CheckState.Unchecked);


            string strReader = null;

            while (xmlReader.Read()) {
                switch (xmlReader.NodeType) {
                    case XmlNodeType.Element:
                        strReader = xmlReader.Name;
                        // Step 1: Select A Node and make a subtree of it
                        if (strReader == "AnalysisParameters")
                        {
                            XmlReader subTree = null;
                            try {
                                subTree = xmlReader.ReadSubtree();
                            }
                            catch (SystemException ex) {
                                m_strErrorCode = "AP Subtree Error: " + ex.Message;
                                xmlReader.Close();
                                return false;
                            }

                            // Step 2: Read the subtree for previously selected data items
                            while (subTree.Read()) {
                                switch (subTree.NodeType) {
                                    case XmlNodeType.Element:
                                        strReader = subTree.Name;
                                        if (strReader == "SelectedPGN") {
                                            XmlReader PGNTree = null;
                                            try {
                                                PGNTree = subTree.ReadSubtree();
                                            }
                                            catch (SystemException ex) {
                                                m_strErrorCode = "Selected PGN Subtree read error: " + ex.Message;
                                                subTree.Close();
                                                xmlReader.Close();
                                                return false;
                                            }
                                            PGNList pgn = new PGNList();
                                            string strNodeID = null;
                                            while (PGNTree.Read()) {
                                                // The out parameter writes this call's message into
                                                // ErrorCode, so a failure here returns with that
                                                // message.
                                                if (!pgn.ParseNewPGNXml(PGNTree, out m_strErrorCode, PGNTypes.PGN_CUSTOM_ANY, out strNodeID)) {
                                                    PGNTree.Close();
                                                    subTree.Close();
                                                    xmlReader.Close();
                                                    return false;
                                                }
                                                if (strNodeID == "PGN") {
                                                    // Mark the list box accordingly
                                                    CheckedListBox.ObjectCollection co = chklb.Items;
                                                    // Uses NewLabel for the lookup; a label missing from
                                                    // the list fails the parse exactly as in
                                                    // ParseTestTemplateFile.
                                                    int index = co.IndexOf(pgn.NewLabel);
                                                    if (index == -1) {
                                                        m_strErrorCode = "Parsing Plot Test Template::Data Item not Found in list";
                                                        PGNTree.Close();
                                                        subTree.Close();
                                                        xmlReader.Close();
                                                        return false;
                                                    }
                                                    chklb.SetItemCheckState(index, CheckState.Checked);
                                                }
                                            }
                                        }
                                        continue;
                                    case XmlNodeType.Text:
                                        // Set the Bike Model ID
                                        if (strReader == "BikeModelID") {
                                            m_strBikeModelID = subTree.Value;
                                        }
                                        // Set the sampling interval
                                        else if (strReader == "SamplingInterval") {
                                            try {
                                                m_sampleInterval = int.Parse(subTree.Value);
                                            }
                                            catch (SystemException ex) {
                                                m_strErrorCode = "Parsing Sampling Interval Error: " + ex.Message;
                                                subTree.Close();
                                                xmlReader.Close();
                                                return false;
                                            }
                                        }
                                        // Set number of points
                                        else if (strReader == "NumberOfPoints") {
                                            try {
                                                m_numPoints = int.Parse(subTree.Value);
                                            }
                                            catch (SystemException ex) {
                                                m_strErrorCode = "Parsing Number Of Points Error: " + ex.Message;
                                                subTree.Close();
                                                xmlReader.Close();
                                                return false;
                                            }
                                        }
                                        else if (strReader == "LiveDisplayEnable") // Set the live sampling
                                        {
                                            int liveDisplay;
                                            try
                                            {
                                                liveDisplay = int.Parse(subTree.Value);
                                            }
                                            catch (SystemException ex)
                                            {
                                                m_strErrorCode = "Parsing Live Display Enable Error: " + ex.Message;
                                                subTree.Close();
                                                xmlReader.Close();
                                                return false;
                                            }
                                            if (liveDisplay == 0)
                                                m_bLiveDisplay = false;
                                            else
                                                m_bLiveDisplay = true;
                                        }
                                        continue;
                                    default:
                                        continue;
                                }
                            }
                        }
                        continue;
                    case XmlNodeType.Text:
                        continue;
                    default:
                        continue;
                }
            }
            xmlReader.Close();
            return true;
        }

    }
}
