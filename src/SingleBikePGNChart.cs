using System;

using System.IO;
using System.Windows.Forms;  // for message boxes
using System.Xml;  

namespace SelveTec
{
    public class SingleBikePGNChart
    {
        private string m_strBikeModelID; // each XML file is for just one bike model
        private string m_strFileVersion; // the version number of this file
        private string m_strXMLFileName; // fully qualified file name
        private UInt16 m_numPGNCodes;    // this is the number of PGN codes
        private Boolean m_bParsedSuccessfully;

        private string m_strErrorCode = null;
        private string m_strDirectory = System.String.Empty;

        private UInt16 m_numSelectedPGNCodes;

        /// <summary>
        /// The array has a fixed capacity of 1000 entries. m_numPGNCodes marks how many of them are
        /// in use.
        /// </summary>
        private PGNList[] pgns = new PGNList[1000]; // this array will hold all the PGN codes in the XML file


        public SingleBikePGNChart()
        {
            m_strBikeModelID = "N/A";      // this is the default
            m_strFileVersion = "000000"; // this means "N/V", 0 arbitrarily means that we don't have a legitimate number here
            m_strXMLFileName = null;
            m_bParsedSuccessfully = false;

            for (int i = 0; i < 1000; i++)
            {
                // Every slot is filled now so that the parsers and the lookup loops can use
                // pgns[i] without a null check. Slots at or past m_numPGNCodes still hold blank
                // entries.
                pgns[i] = new PGNList(); // fill it will instances of PGN lists
            }
            
        }

        // Get Hash Identifier From Label
        // Call if you want to convert a label to a hash code (an number that will be associated with this PGN)
        public UInt16 GetHashIdentifierByLabel(string strLabel)
        {
            for (int i = 0; i < m_numPGNCodes; i++)
            {
                if (pgns[i].Label == strLabel)
                    return pgns[i].HashCode;  // return immediatley if we find it
            }

            // The value 5000 is returned when no entry has this label. Callers have to test for it
            // instead of treating it as a real hash code.
            return 5000; // there is no PGN associated with this label
        }


        // New Get Hash Identifier From Label
        // Call if you want to convert a label to a hash code (an number that will be associated with this PGN)
        public UInt16 GetNewHashIdentifierByLabel(string strLabel)
        {
            for (int i = 0; i < m_numPGNCodes; i++)
            {
                if (pgns[i].NewLabel == strLabel)
                    return pgns[i].NewHashCode;  // return immediatley if we find it
            }

            // The value 5000 is returned when no entry has this new label. Callers have to test
            // for it instead of treating it as a real hash code.
            return 5000; // there is no PGN associated with this label
        }


        // Get Item Unit By Label
        // Call if you want to know what the units are for this PGN
        public string GetItemUnitByLabel(string strLabel)
        {

            for (int i = 0; i < m_numPGNCodes; i++)
            {
                if (pgns[i].Label == strLabel)
                    return pgns[i].Units;  // return immediatley if we find it
            }

            // When nothing matches, the result is an empty string rather than null, so callers
            // can't tell a missing label apart from an entry whose units are empty.
            return System.String.Empty;  // an empty string, there was no Item for this lab
        }


        // New Get Item Unit By Label
        // Call if you want to know what the units are for this PGN
        public string GetNewItemUnitByLabel(string strLabel)
        {
            for (int i = 0; i < m_numPGNCodes; i++)
            {
                if (pgns[i].NewLabel == strLabel)
                    return pgns[i].NewUnits;  // return immediatley if we find it
            }

            // When nothing matches, the result is an empty string rather than null, so callers
            // can't tell a missing label apart from an entry whose units are empty.
            return System.String.Empty;  // an empty string, there was no Item for this lab
        }


        // Clear All Selected
        // Call if you want to mark all PGNs as not selected
        public void ClearAllSelected()
        {
            for (int i = 0; i < m_numPGNCodes; i++)
            {
                pgns[i].SelectedFlag = false;
            }
        }


        // Clear All New Selected
        // Call if you want to mark all new PGNs as not selected
        public void ClearAllNewSelected()
        {
            for (int i = 0; i < m_numPGNCodes; i++)
            {
                pgns[i].PlotSelectedFlag = false;
            }
        }



        // Mark PGN As Selected By Label
        // This function searches over all pgn codes for a matching label, it will return true immediately
        // if it finds the label
        public Boolean MarkPGNAsSelectedByLabel(string lbl)
        {
            // Only the first entry with a matching label is marked. Any duplicate labels after it
            // stay unselected.
            for (int i = 0; i < m_numPGNCodes; i++)
            {
                if (pgns[i].Label == lbl)
                {
                    pgns[i].SelectedFlag = true;

                    return true;
                }
            }

            return false;  // false means it wasn't found
        }

        // Mark PGN As Selected By New Label
        // This function searches over all new pgn codes for a matching label, it will return true immediately
        // if it finds the label
        public Boolean MarkPGNAsSelectedByNewLabel(string lbl)
        {
            // Only the first entry with a matching new label is marked. This sets the plot flag,
            // not the display flag.
            for (int i = 0; i < m_numPGNCodes; i++)
            {
                if (pgns[i].NewLabel == lbl)
                {
                    pgns[i].PlotSelectedFlag = true;

                    return true;
                }
            }

            return false;  // false means it wasn't found
        }


        // Remove PGN As Selected By New Label
        // This function removes a new PGN from the chart and, if asked to, saves this chart to its file.
        public Boolean RemovePGNAsSelectedByNewLabel(string lbl, Boolean bSaveFlag)
        {
            // The error text is reset at the start, so after this call ErrorMessage only describes
            // this removal.
            Boolean bFound = false;

            m_strErrorCode = "No Error";

            // find the PGN by label and remove it
            for (int i = 0; i < m_numPGNCodes; i++)
            {
                if (pgns[i].NewLabel == lbl)
                {
                    // The slot is set to null first, so an entry that is only cleared is skipped
                    // by the save loops, which test for null.
                    pgns[i] = null;
                    bFound = true;

                    // The later entries are moved up one slot and the count drops by one. The loop
                    // keeps running, so any later entry with the same label goes through the same step.
                    for (int j = i; j < m_numPGNCodes - 1; j++)
                        pgns[j] = pgns[j + 1];        // copy up
                    pgns[--m_numPGNCodes] = new PGNList();
                    i--;
                }
            }


            if (bFound && bSaveFlag)
            {
                // The chart is only written to disk when something was removed and the caller
                // asked for a save. An unsuccessful save here returns false and keeps the error
                // text from the save.
                if (!SaveNewXMLFile())  // attempt to save this PGN chart
                    return false;
            }

            if (!bFound)
                m_strErrorCode = "Item not found";

            return bFound;
        }



        // Save XML File
        // Saves the PGN chart to a previously opened file
        public Boolean SaveXMLFile()
        {
            // A file name has to be set first, either from PGNXmlFile or by
            // MakeDefaultPGNChartFile.
            if (m_strXMLFileName == null)
            {
                m_strErrorCode = "File: " + m_strXMLFileName + " does not exist";
                MessageBox.Show(m_strErrorCode, "Null String Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }

            // Create the document.
            XmlDocument doc = new XmlDocument();
            // The declaration is placed before the root element, so the file starts with the UTF-8
            // XML header.
            XmlDeclaration xmldecl;
            xmldecl = doc.CreateXmlDeclaration("1.0", "utf-8", null);
            doc.InsertBefore(xmldecl, doc.DocumentElement);

            
            // Add the root node.
            XmlElement root = doc.CreateElement("PGNChart");

            XmlElement bikeIDNode = doc.CreateElement("BikeModelID");
            XmlElement fileversionIDNode = doc.CreateElement("FileVersion");
            doc.AppendChild(root);

            XmlText bikeIDtext = doc.CreateTextNode(m_strBikeModelID);
            XmlText fileversiontext = doc.CreateTextNode(m_strFileVersion);
                        
            // Each append is wrapped on its own so that ErrorMessage names the step that failed.
            // The method then returns false without writing anything.
            try
            {
                bikeIDNode.AppendChild(bikeIDtext);
            }
            catch (SystemException excep)
            {
                m_strErrorCode = "Appending bikeIDtext node to BikeIDNode Error: " + excep.Message;

                return false;
            }

            try
            {
                fileversionIDNode.AppendChild(fileversiontext);
            }
            catch (SystemException excep)
            {
                m_strErrorCode = "Appending fileversion text node to FileVersionIDNode: "  + excep.Message;

                return false;
            }

            try
            {
                root.AppendChild(bikeIDNode);
            }
            catch(SystemException excep)
            {
                m_strErrorCode = "Appending bikeIDNode to root node: "  + excep.Message;

                return false;
            }

            try
            {
                root.AppendChild(fileversionIDNode);
            }
            catch (SystemException excep)
            {
                m_strErrorCode = "Appending fileversion node to rootnode: " + excep.Message;

                return false;
            }


            // There is one container for each PGN type. DefaultType is written with no children.
            XmlElement readPGNNode = doc.CreateElement("ReadPGN");
            XmlElement cmdPGNNode = doc.CreateElement("CmdPGN");
            XmlElement customReadPGNNode = doc.CreateElement("CustomReadPGN");
            XmlElement customCmdPGNNode = doc.CreateElement("CustomCmdPGN");
            XmlElement defaultTypeNode = doc.CreateElement("DefaultType");

            for (int i = 0; i < m_numPGNCodes; i++)
            {
                XmlElement pgn = doc.CreateElement("PGN");

                // Slots that were cleared by a removal are skipped instead of being written.
                if (pgns[i] != null)
                {
                    if (!pgns[i].AppendPGNXmlBranch(ref pgn, ref m_strErrorCode, doc))
                        return false;  // contains error message already
                    
                    // An entry whose type matches none of these cases is built and then dropped,
                    // so it never reaches the file.
                    switch (pgns[i].PGNType)
                    {
                        // predefined type
                        case PGNTypes.PGN_READ_TYPE:
                        {
                            try
                            {
                                readPGNNode.AppendChild(pgn);
                            }
                            catch (SystemException excep)
                            {
                                m_strErrorCode = "Error Appending Predefined Read PGN: " + pgns[i].Label + ": " + excep.Message;

                                return false;
                            }

                            break;
                        }

                        // predefined type
                        case PGNTypes.PGN_CMD_TYPE:
                        {
                            try
                            {
                                cmdPGNNode.AppendChild(pgn);
                            }
                            catch (SystemException excep)
                            {
                                m_strErrorCode = "Error Appending Predefined Cmd PGN: " + pgns[i].Label + ": " + excep.Message;

                                return false;
                            }

                            break;
                        }

                        // custom type
                        case PGNTypes.PGN_CUSTOM_READ_TYPE:
                        {
                            try
                            {
                                customReadPGNNode.AppendChild(pgn);
                            }
                            catch (SystemException excep)
                            {
                                m_strErrorCode = "Error Appending Custom Read PGN: " + pgns[i].Label + ": " + excep.Message;

                                return false;
                            }

                            break;
                        }

                        // custom type
                        case PGNTypes.PGN_CUSTOM_CMD_TYPE:
                        {
                            try
                            {
                                customCmdPGNNode.AppendChild(pgn);
                            }
                            catch (SystemException excep)
                            {
                                m_strErrorCode = "Error Appending Custom Cmd PGN: " + pgns[i].Label + ": " + excep.Message;

                                return false;
                            }

                            break;
                        }

                    } // end switch
                }
            }



            // The groups are appended after the loop, so they always appear in this order: read,
            // cmd, custom read, custom cmd, default.
            try
            {
                root.AppendChild(readPGNNode);  // finally append the readPGN  branch to the root
            }
            catch (SystemException excep)
            {
                m_strErrorCode = "Appending fileversion node to rootnode: " + excep.Message;

                return false;
            }

            try
            {
                root.AppendChild(cmdPGNNode);  // finally append the cmdPGN  branch to the root
            }
            catch (SystemException excep)
            {
                m_strErrorCode = "Appending fileversion node to rootnode: " + excep.Message;

                return false;
            }

            try
            {
                root.AppendChild(customReadPGNNode);  // finally append the customReadPGN  branch to the root
            }
            catch (SystemException excep)
            {
                m_strErrorCode = "Appending fileversion node to rootnode: " + excep.Message;

                return false;
            }


            try
            {
                root.AppendChild(customCmdPGNNode);  // finally append the customCmdPGN  branch to the root
            }
            catch (SystemException excep)
            {
                m_strErrorCode = "Appending fileversion node to rootnode: " + excep.Message;

                return false;
            }


            try
            {
                root.AppendChild(defaultTypeNode);  // finally append the DefaultPGN  branch to the root
            }
            catch (SystemException excep)
            {
                m_strErrorCode = "Appending fileversion node to rootnode: " + excep.Message;

                return false;
            }


            // The file on disk is only replaced once the whole document has been built. An error
            // before this point leaves the old file as it was.
            try
            {
                doc.Save(m_strXMLFileName);
            }
            catch (SystemException excep)
            {
                m_strErrorCode = "Error saving File: [" + m_strXMLFileName + "] " + excep.Message;

                return false;
            }

            m_strErrorCode = "No Errors";
            return true;
        }



        // Make Default PGN Chart File
        // Call to make a new default xml pgn chart, this version will be used to add new PGN items and then save to a new file.
        public Boolean MakeDefaultPGNChartFile()
        {
            // do we have a valid directory?
            DirectoryInfo di = null;
            // The directory is checked before the name is built, so a chart file is never made in
            // a missing folder. m_strDirectory is an empty string until PGNChartDirectory is set.
            try
            {
                di = new DirectoryInfo(m_strDirectory);

                if (!di.Exists)
                {
                    m_strErrorCode = "Directory: " + m_strDirectory + " Not Found";
                    MessageBox.Show(m_strErrorCode, "Invalid Directory", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    return false;
                }
            }
            catch (SystemException excep)
            {
                m_strErrorCode = excep.Message;
                MessageBox.Show(m_strErrorCode, "Directory Info Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }


            // we have a valid directory, make the file and save it 
            m_strXMLFileName = m_strDirectory + "\\" + "DefaultPGNChart_" + m_strBikeModelID + ".xml";

            // Create the document.
            XmlDocument doc = new XmlDocument();
            XmlDeclaration xmldecl;
            xmldecl = doc.CreateXmlDeclaration("1.0", "utf-8", null);
            doc.InsertBefore(xmldecl, doc.DocumentElement);


            // Add the root node.
            XmlElement root = doc.CreateElement("PGNChart");

            XmlElement bikeIDNode = doc.CreateElement("BikeModelID");
            XmlElement fileversionIDNode = doc.CreateElement("FileVersion");
            doc.AppendChild(root);

            XmlText bikeIDtext = doc.CreateTextNode(m_strBikeModelID);
            XmlText fileversiontext = doc.CreateTextNode(m_strFileVersion);

            try
            {
                bikeIDNode.AppendChild(bikeIDtext);
            }
            catch (SystemException excep)
            {
                m_strErrorCode = "Appending bikeIDtext node to BikeIDNode Error: " + excep.Message;

                return false;
            }

            try
            {
                fileversionIDNode.AppendChild(fileversiontext);
            }
            catch (SystemException excep)
            {
                m_strErrorCode = "Appending fileversion text node to FileVersionIDNode: " + excep.Message;

                return false;
            }

            try
            {
                root.AppendChild(bikeIDNode);
            }
            catch (SystemException excep)
            {
                m_strErrorCode = "Appending bikeIDNode to root node: " + excep.Message;

                return false;
            }

            try
            {
                root.AppendChild(fileversionIDNode);
            }
            catch (SystemException excep)
            {
                m_strErrorCode = "Appending fileversion node to rootnode: " + excep.Message;

                return false;
            }

            // An empty PGN element is written so that the new-layout parser finds at least one PGN
            // when it reads this file.
            XmlElement defaultPGN = doc.CreateElement("PGN"); // save a place holder PGN number so that parsing works
            root.AppendChild(defaultPGN);

            try
            {
                doc.Save(m_strXMLFileName);
            }
            catch (SystemException excep)
            {
                m_strErrorCode = "Error saving File: [" + m_strXMLFileName + "] " + excep.Message;

                return false;
            }

            m_strErrorCode = "No Errors";

            return true;
        }


        // Save New XML File
        // This function saves this XML file to a file with the NEW headings
        public Boolean SaveNewXMLFile()
        {
            // A file name has to be set first, either from PGNXmlFile or by
            // MakeDefaultPGNChartFile.
            if (m_strXMLFileName == null)
            {
                m_strErrorCode = "File: " + m_strXMLFileName + " does not exist";
                MessageBox.Show(m_strErrorCode, "Null String Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }


            // Create the XML document.
            XmlDocument doc = new XmlDocument();
            XmlDeclaration xmldecl;
            xmldecl = doc.CreateXmlDeclaration("1.0", "utf-8", null);
            doc.InsertBefore(xmldecl, doc.DocumentElement);


            // Add the root node.
            XmlElement root = doc.CreateElement("PGNChart");

            XmlElement bikeIDNode = doc.CreateElement("BikeModelID");
            XmlElement fileversionIDNode = doc.CreateElement("FileVersion");
            doc.AppendChild(root);

            XmlText bikeIDtext = doc.CreateTextNode(m_strBikeModelID);
            XmlText fileversiontext = doc.CreateTextNode(m_strFileVersion);

            try
            {
                bikeIDNode.AppendChild(bikeIDtext);
            }
            catch (SystemException excep)
            {
                m_strErrorCode = "Appending bikeIDtext node to BikeIDNode Error: " + excep.Message;

                return false;
            }

            try
            {
                fileversionIDNode.AppendChild(fileversiontext);
            }
            catch (SystemException excep)
            {
                m_strErrorCode = "Appending fileversion text node to FileVersionIDNode: " + excep.Message;

                return false;
            }

            try
            {
                root.AppendChild(bikeIDNode);
            }
            catch (SystemException excep)
            {
                m_strErrorCode = "Appending bikeIDNode to root node: " + excep.Message;

                return false;
            }

            try
            {
                root.AppendChild(fileversionIDNode);
            }
            catch (SystemException excep)
            {
                m_strErrorCode = "Appending fileversion node to rootnode: " + excep.Message;

                return false;
            }


            // write all the PGNs
            for (int i = 0; i < m_numPGNCodes; i++)
            {
                XmlElement pgn = doc.CreateElement("PGN");

                if (pgns[i] != null)
                {
                    // The called method fills in the error text itself, so this method only passes
                    // the failure on.
                    if (!pgns[i].AppendNewPGNXmlBranch(ref pgn, ref m_strErrorCode, doc))
                        return false;  // contains error message already

                    root.AppendChild(pgn);
                }
            }


            // done, time to store it all out
            try
            {
                doc.Save(m_strXMLFileName);
            }
            catch (SystemException excep)
            {
                m_strErrorCode = "Error saving File: [" + m_strXMLFileName + "] " + excep.Message;

                return false;
            }

            m_strErrorCode = "No Errors";
            return true;
        }


        // Parse XML File
        // If a valid XML file name exists, this function will parse it
        public Boolean ParseXMLFile()
        {
            // A null file name is reported in the else branch at the end of this method.
            if (m_strXMLFileName != null)
            {
                FileInfo fi = null;

                // make a file info instance
                try
                {
                    fi = new FileInfo(m_strXMLFileName);
                }
                catch (SystemException excep)
                {
                    m_strErrorCode = excep.Message;
                    MessageBox.Show(m_strErrorCode, "File Info Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    return false;
                }

                // make sure the file exists
                if (!fi.Exists)
                {
                    m_strErrorCode = "File: [" + m_strXMLFileName + "] doesn't exist";
                    MessageBox.Show(m_strErrorCode, "File Not Found Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    return false;
                }


                // all ok now, file exits, time to read it
                XmlTextReader reader = null;

                try
                {
                    reader = new XmlTextReader(fi.FullName);  
                    // With no resolver, no external DTD or entity is fetched while the file is
                    // read.
                    reader.XmlResolver = null;  // never resolve external entities
                }
                catch (SystemException excep)
                {
                    m_strErrorCode = excep.Message;
                    return false;
                }

                XmlNodeType nType;
                string strName = null;

                int numPGN = 0;


                // Only an element named PGNChart is read in detail. Other elements at the top are
                // passed over.
                while (reader.Read())
                {

                    nType = reader.NodeType;

                    if (nType == XmlNodeType.Element)
                    {
                        strName = reader.Name;

                        if (strName == "PGNChart")
                        {
                            XmlReader inner = null;

                            try
                            {
                                // The subtree reader stops at the end of PGNChart, so the inner
                                // loops can't read past the chart.
                                inner = reader.ReadSubtree();

                                while (inner.Read())
                                {
                                    nType = inner.NodeType;  // get the new node type
                                    switch (nType)
                                    {
                                        case XmlNodeType.Element:
                                        {
                                            strName = inner.Name;


                                            if (inner.Name == "ReadPGN" || inner.Name == "CmdPGN" ||
                                                inner.Name == "CustomReadPGN" || inner.Name == "CustomCmdPGN" ) 
                                            {
                                                XmlReader inner2 = null;

                                                try
                                                {
                                                    inner2 = inner.ReadSubtree();
                                                }
                                                catch (SystemException excep)
                                                {
                                                    m_strErrorCode = excep.Message;
                                                    inner.Close();
                                                    reader.Close();

                                                    return false;
                                                }

                                                while (inner2.Read())
                                                {
                                                    // The group type comes from the name of the element
                                                    // that opened this subtree. A later Element case
                                                    // overwrites strName, so the type is worked out
                                                    // again on every pass.
                                                    PGNTypes thisType = PGNTypes.PGN_ILLEGAL;

                                                    if (strName == "ReadPGN")
                                                        thisType = PGNTypes.PGN_READ_TYPE;
                                                    else if (strName == "CmdPGN")
                                                        thisType = PGNTypes.PGN_CMD_TYPE;
                                                    else if (strName == "CustomReadPGN")
                                                        thisType = PGNTypes.PGN_CUSTOM_READ_TYPE;
                                                    else if (strName == "CustomCmdPGN")
                                                        thisType = PGNTypes.PGN_CUSTOM_CMD_TYPE;

                                                    string XmlNodeName = null;

                                                    if (thisType != PGNTypes.PGN_ILLEGAL)
                                                    {
                                                        // The next free slot is filled in place, because the
                                                        // constructor already holds an instance in every
                                                        // array position.
                                                        if (!pgns[numPGN].ParsePGNXml(inner2, out m_strErrorCode, thisType, out XmlNodeName))
                                                        {
                                                            inner2.Close();
                                                            inner.Close();
                                                            reader.Close();

                                                            return false;
                                                        }

                                                        // The PGN parser also reports which element it
                                                        // stopped on. Only a finished PGN element moves the
                                                        // write slot forward, so other nodes inside the
                                                        // group don't use up an entry.
                                                        if (XmlNodeName == "PGN")
                                                            numPGN++; // only if we actaully parsed a PGN
                                                    }                                                    
                                                }

                                                // The count is set once for each group element that
                                                // is read, so the value left is the one from the
                                                // last group in the file.
                                                m_numPGNCodes = (UInt16)numPGN;
                                            }

                                            break;
                                        } // end case Element

                                        // Text values are stored by the name of the element last
                                        // opened, so the text under BikeModelID or FileVersion
                                        // replaces the default value.
                                        case XmlNodeType.Text:
                                        {
                                            if (strName == "BikeModelID")
                                            {
                                                m_strBikeModelID = inner.Value;
                                            }
                                            else if (strName == "FileVersion")
                                            {
                                                m_strFileVersion = inner.Value;
                                            }
                                          
                                            break;
                                        } // end case Text

                                    } // end switch
                                }
                            }
                            catch (SystemException excep)
                            {
                                m_strErrorCode = excep.Message;
                                reader.Close();  

                                return false;
                            }

                        } // end if strName == PGNChart
                    }
                } // end while
                reader.Close();
            }
            else
            {
                m_strErrorCode = "Null is an Invalid File Name";
                MessageBox.Show(m_strErrorCode, "Invalid File Name", MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }

            m_strErrorCode = "No Errors";
            // The parse is only marked as successful once every subtree has been read without an
            // error.
            m_bParsedSuccessfully = true;

            return true;
        }



        // Parse New XML File
        // If a valid XML file name exists, this function will parse it
        public Boolean ParseNewXMLFile()
        {
            // A null file name is reported in the else branch at the end of this method.
            if (m_strXMLFileName != null)
            {
                FileInfo fi = null;

                // make a file info instance
                try
                {
                    fi = new FileInfo(m_strXMLFileName);
                }
                catch (SystemException excep)
                {
                    m_strErrorCode = excep.Message;
                    MessageBox.Show(m_strErrorCode, "File Info Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    return false;
                }

                // make sure the file exists
                if (!fi.Exists)
                {
                    m_strErrorCode = "File: [" + m_strXMLFileName + "] doesn't exist";
                    MessageBox.Show(m_strErrorCode, "File Not Found Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    return false;
                }


                // all ok now, file exits, time to read it
                XmlTextReader reader = null;

                try
                {
                    reader = new XmlTextReader(fi.FullName);
                    // With no resolver, no external DTD or entity is fetched while the file is
                    // read.
                    reader.XmlResolver = null;  // never resolve external entities
                }
                catch (SystemException excep)
                {
                    m_strErrorCode = excep.Message;
                    MessageBox.Show(m_strErrorCode, "XmlTextReader Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                XmlNodeType nType;
                string strName = null;

                int numPGN = 0;


                while (reader.Read())
                {

                    nType = reader.NodeType;

                    if (nType == XmlNodeType.Element)
                    {
                        strName = reader.Name;

                        if (strName == "PGNChart")
                        {
                            XmlReader inner = null;

                            try
                            {
                                inner = reader.ReadSubtree();

                                while (inner.Read())
                                {
                                    nType = inner.NodeType;  // get the new node type
                                    switch (nType)
                                    {
                                        case XmlNodeType.Element:
                                            {
                                                strName = inner.Name;


                                                // Only PGN elements become entries. Each of them is
                                                // read as the read type, because the new layout
                                                // stores no grouping.
                                                if (inner.Name == "PGN")
                                                {
                                                    string XmlNodeName = null;

                                                    // The main subtree reader is handed over, so the PGN
                                                    // parser moves it past the element it reads.
                                                    if (!pgns[numPGN].ParseNewPGNXml(inner, out m_strErrorCode, PGNTypes.PGN_READ_TYPE, out XmlNodeName))
                                                    {
                                                        inner.Close();
                                                        reader.Close();

                                                        return false;
                                                    }

                                                    numPGN++;
                                                    m_numPGNCodes = (UInt16)numPGN;

                                                    // Entries are numbered by their position in the
                                                    // file, so after parsing, each entry's new hash code
                                                    // equals its index in the array.
                                                    pgns[numPGN].NewHashCode = (ushort) numPGN; // resave
                                                }

                                                break;
                                            } // end case Element

                                        case XmlNodeType.Text:
                                            {
                                                if (strName == "BikeModelID")
                                                {
                                                    m_strBikeModelID = inner.Value;
                                                }
                                                else if (strName == "FileVersion")
                                                {
                                                    m_strFileVersion = inner.Value;
                                                }

                                                break;
                                            } // end case Text

                                    } // end switch
                                }
                            }
                            catch (SystemException excep)
                            {
                                m_strErrorCode = excep.Message;
                                reader.Close();

                                return false;
                            }

                        } // end if strName == PGNChart
                    }
                } // end while
                reader.Close();
            }
            else
            {
                m_strErrorCode = "Null is an Invalid File Name";
                MessageBox.Show(m_strErrorCode, "Invalid File Name", MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }

            m_strErrorCode = "No Errors";
            m_bParsedSuccessfully = true;

            return true;
        }


        // AddANode
        // Call to add a node to the chart, save to file.
        public Boolean AddANode( PGNList newPGN )
        {
            // The entry is put after the last one in use and the whole chart is saved in the old
            // layout. If the save fails, the entry is still kept in memory.
            pgns[m_numPGNCodes++] = newPGN;

            if (!SaveXMLFile())
            {
                m_strErrorCode = "Unable To save PGN Chart after adding new PGN Node";

                return false;
            }

            m_strErrorCode = "No Errors";
            return true;
        }

        // Add A New Node
        // Call to add a new node using the new XML configuration
        public Boolean AddANewNode(PGNList newPGN)
        {
            // The entry is put after the last one in use before the renumbering step, so it also
            // gets a hash code equal to its index.
            pgns[m_numPGNCodes++] = newPGN;  // add the item to our list

            // renumber the new hash codes of all entities
            for (int i = 0; i < m_numPGNCodes; i++)
            {
                // This renumbers every entry, so each new hash code always equals the entry's
                // array index after an add. For example, the fourth entry gets 3.
                pgns[i].NewHashCode = (UInt16) i;
            }


            // The chart is saved in the new layout. If the save fails, the entry and the new
            // numbers stay in memory.
            if (!SaveNewXMLFile())
            {
                m_strErrorCode = "Unable To save PGN Chart after adding new PGN Node";

                return false;
            }

            m_strErrorCode = "No Errors";
            return true;
        }


        // AttachSelectedPGN (oldPGN chart)
        // This function, given a node and the current doc, will attach all selectedPGN codes to the node
        // This is so we can write out only these codes in the menu strip under "User Selected Read PGN File"
        public Boolean AttachSelectedPGN(ref XmlElement node, XmlDocument doc)
        {        
            // Only entries with the display flag set are attached, in array order, under the
            // element the caller passes in.
            for (int i = 0; i < m_numPGNCodes; i++)
            {
                if (pgns[i].SelectedFlag)
                {
                    XmlElement pgn = doc.CreateElement("PGN");
                    if (!pgns[i].AppendPGNXmlBranch(ref pgn, ref m_strErrorCode, doc))
                        return false;  // errormessgea already put out

                    node.AppendChild(pgn);
                }
            }

            return true;
        } 



        // Attach Selected PGN (new)
        // This function, given a node and the current doc, will attach all selectedPGN codes to the node
        // This is so we can write out only these codes in the menu strip under "User Selected Read PGN File"
        public Boolean AttachNewSelectedPGN(ref XmlElement node, XmlDocument doc)
        {
            // Only entries with the plot flag set are attached, in array order, under the element
            // the caller passes in.
            for (int i = 0; i < m_numPGNCodes; i++)
            {
                if (pgns[i].PlotSelectedFlag)
                {
                    XmlElement pgn = doc.CreateElement("PGN");
                    if (!pgns[i].AppendNewPGNXmlBranch(ref pgn, ref m_strErrorCode, doc))
                        return false;  // errormessgea already put out

                    node.AppendChild(pgn);
                }
            }

            return true;
        }


        ////////////////////// public entities /////////////

        public string BikeModelID
        {
            get { return m_strBikeModelID; }
            set { m_strBikeModelID = value; }
        }

        public string PGNXmlFile
        {
            get { return m_strXMLFileName; }
            set { m_strXMLFileName = value; }
        }

        /// <summary>
        /// This is read only. It changes only when a file is parsed, and it stays "000000" until
        /// then.
        /// </summary>
        public string PGNFileVersion
        {
            get { return m_strFileVersion; }
        }

        public UInt16 NumberOfCodes
        {
            get { return m_numPGNCodes; }
        }

        /// <summary>
        /// This returns the internal array itself, all 1000 slots of it. Only the first
        /// NumberOfCodes of them are in use.
        /// </summary>
        public PGNList[] GetPGNs
        {
            get { return pgns; }
   
        }

        // Get Selected PGNs
        // Use to get all PGN codes that are selected (cal with m_numSelectedPGNCodes after this function)
        public PGNList[] GetSelectedPGNs
        {
            // This getter also changes state: it resets and recounts the selected total.
            // NumberOfSelectedPGNCodes should be read after calling it.
            get 
            {
                // go through all pgns and get only ones with selected flag set
                PGNList[] retList = new PGNList[1000];
                m_numSelectedPGNCodes = 0;

                for (int i = 0; i < m_numPGNCodes; i++)
                {
                    if ( pgns[i].SelectedFlag )
                        retList[m_numSelectedPGNCodes++] = pgns[i]; // add the pgn to the returned list
                }

                return retList;                
            }
        }

        // Get New Selected PGNs
        // Use to get all PGN codes that are selected (new) (cal with m_numSelectedPGNCodes after this function)
        public PGNList[] GetNewSelectedPGNs
        {
            // This getter also changes state: it resets and recounts the selected total from the
            // plot flags. NumberOfSelectedPGNCodes should be read after calling it.
            get
            {
                // go through all pgns and get only ones with selected flag set
                PGNList[] retList = new PGNList[1000];
                m_numSelectedPGNCodes = 0;

                for (int i = 0; i < m_numPGNCodes; i++)
                {
                    if (pgns[i].PlotSelectedFlag)
                        retList[m_numSelectedPGNCodes++] = pgns[i]; // add the pgn to the returned list
                }

                return retList;
            }
        }


        /// <summary>
        /// This only holds the count from the last call to GetSelectedPGNs or GetNewSelectedPGNs,
        /// whichever ran most recently.
        /// </summary>
        public UInt16 NumberOfSelectedPGNCodes
        {
            get { return m_numSelectedPGNCodes; }

        }

        public string PGNChartDirectory
        {
            get { return m_strDirectory; }
            set { m_strDirectory = value; }
        }

        // Error Message
        // Call me if any function returns false, it will tell you what went wrong
        public string ErrorMessage
        {
            // This is null before any method that sets it has run. Methods that succeed set it to
            // a "No Error" text.
            get { return m_strErrorCode; }
        }
   
    } // end class
} // end SelveTec namespace
