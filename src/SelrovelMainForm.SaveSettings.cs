/*
 * Writes the form's settings to an XML file next to the running assembly, and drives the coloured
 * status boxes on the form. SaveDataFile reads form fields into one XmlDocument built in memory:
 * firmware file names for each bike family, the plot and history directories, battery cell voltage
 * limits, distance units, the pack amp-hour value and the checked bike radio button. It then
 * writes the document to disk with a bounded retry. Its validation branches only show modal error
 * boxes and never return early. The indicator methods turn a Boolean into a green or red box
 * colour and, since they set control properties, belong on the UI thread.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Reflection;

namespace SelveTec
{
    public partial class SelrovelMainForm : Form
    {
        // Method to save information to data file on exit
        public void SaveDataFile()
        {
            // Get Current Executable Directory
            Assembly myAssembly = Assembly.GetExecutingAssembly();

            // Directory.GetParent on the assembly's full path gives the folder holding the
            // executable, so a path ending in \App.exe yields its containing folder. The settings
            // file is therefore tied to the program's location, not to the process's current
            // working directory.
            DirectoryInfo currentDirectory = Directory.GetParent(myAssembly.Location);

            FileInfo myDataFile = new FileInfo(currentDirectory.FullName + @"\" + "SelrovelDiagnosticsToolMasterDataFile.xml");

            // Nothing touches the disk until the Save call in the retry loop, so an exception
            // while building leaves any earlier file on disk unchanged.
            XmlDocument xmlDataFile = new XmlDocument();

            // Create xml header
            XmlDeclaration xmldecl;
            // Passing null for standalone leaves that attribute out of the declaration; the
            // encoding written is UTF-8.
            xmldecl = xmlDataFile.CreateXmlDeclaration("1.0", "utf-8", null);

            // Add root node
            XmlElement root = xmlDataFile.CreateElement("SelrovelDataFileParameters");
            XmlElement fnames = xmlDataFile.CreateElement("FirmwareFileNames");

            // DocumentElement is still null here, and InsertBefore with a null reference node
            // appends to the end, so the declaration becomes the first child of the empty
            // document. The root must be appended after this line so the declaration stays ahead
            // of it.
            xmlDataFile.InsertBefore(xmldecl, xmlDataFile.DocumentElement);
            xmlDataFile.AppendChild(root);

            // One element per firmware slot, each later given its text node and attached under
            // FirmwareFileNames. These element names are the keys written to disk, so renaming one
            // changes the file format that any reader must match.
            XmlElement XMLVX1NiCharger = xmlDataFile.CreateElement("VX1NiChargerFirmwareFileName");
            XmlElement XMLVX1NiMC = xmlDataFile.CreateElement("VX1NiMCFirmwareFileName");
            XmlElement XMLVX1NiICM = xmlDataFile.CreateElement("VX1NiICMFirmwareFileName");
            XmlElement XMLVX1NiIC = xmlDataFile.CreateElement("VX1NiICFirmwareFileName");
            XmlElement XMLVX1LiCharger = xmlDataFile.CreateElement("VX1LiChargerFirmwareFileName");
            XmlElement XMLVX1LiMC = xmlDataFile.CreateElement("VX1LiMCFirmwareFileName");
            XmlElement XMLVX1LiTilt = xmlDataFile.CreateElement("VX1LiTiltFirmwareFileName");
            XmlElement XMLVX1LiIC = xmlDataFile.CreateElement("VX1LiICFirmwareFileName");
            XmlElement XMLVX1LiBMS = xmlDataFile.CreateElement("VX1LiBMSFirmwareFileName");
            XmlElement XMLVX2ICM = xmlDataFile.CreateElement("VX2ICMFirmwareFileName");
            XmlElement XMLVX2MC = xmlDataFile.CreateElement("VX2MCFirmwareFileName");
            XmlElement XMLVX2MCDCF = xmlDataFile.CreateElement("VX2MCDCFFirmwareFileName");

            XmlElement XMLVX3LiCharger = xmlDataFile.CreateElement("VX3LiChargerFirmwareFileName");
            XmlElement XMLVX3LiMC = xmlDataFile.CreateElement("VX3LiMCFirmwareFileName");
            XmlElement XMLVX3LiIC = xmlDataFile.CreateElement("VX3LiICFirmwareFileName");
            XmlElement XMLVX3LiTilt = xmlDataFile.CreateElement("VX3LiTiltFirmwareFileName");
            XmlElement XMLVX3LiBMS = xmlDataFile.CreateElement("VX3LiBMSFirmwareFileName");

            // Each text node stays null unless its field holds a non-empty string below.
            XmlText XMLVX1NiChargerfwfName = null;
            XmlText XMLVX1NiMCfwfName = null;
            XmlText XMLVX1NiICfwfName = null;
            XmlText XMLVX1NiICMfwfName = null;
            XmlText XMLVX1LiChargerfwfName = null;
            XmlText XMLVX1LiMCfwfName = null;
            XmlText XMLVX1LiTiltfwfName = null;
            XmlText XMLVX1LiICfwfName = null;
            XmlText XMLVX1LiBMSfwfName = null;

            XmlText XMLVX2ICMName = null;
            XmlText XMLVX2MCName = null;
            XmlText XMLVX2MCDCFName = null;

            XmlText XMLVX3LiChargerfwfName = null;
            XmlText XMLVX3LiMCfwfName = null;
            XmlText XMLVX3LiICfwfName = null;
            XmlText XMLVX3LiTiltfwfName = null;
            XmlText XMLVX3LiBMSfwfName = null;

            // The test rejects only null or zero length, so a name made only of spaces passes and
            // is stored as it is. An empty name shows a modal box and execution carries on, so
            // several missing names pop several boxes one after another before anything is saved.
            if ((m_strChargerFirmwareFileName != null) && (m_strChargerFirmwareFileName.Length > 0))
            {
                XMLVX1NiChargerfwfName = xmlDataFile.CreateTextNode(m_strChargerFirmwareFileName);
            }
            else
            {
                MessageBox.Show("No charger file name", "File Name error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            if ((m_strMotorControllerFirmwareFileName != null) && (m_strMotorControllerFirmwareFileName.Length > 0))
            {
                XMLVX1NiMCfwfName = xmlDataFile.CreateTextNode(m_strMotorControllerFirmwareFileName);
            }
            else
            {
                MessageBox.Show("No motor controller firmware file name", "File Name error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            if ((m_strICFirmwareFileName != null) && (m_strICFirmwareFileName.Length > 0))
            {
                XMLVX1NiICfwfName = xmlDataFile.CreateTextNode(m_strICFirmwareFileName);
            }
            else
            {
                MessageBox.Show("No IC controller firmware file name", "File Name Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            if ((m_strICMFirmwareFileName != null) && (m_strICMFirmwareFileName.Length > 0))
            {
                XMLVX1NiICMfwfName = xmlDataFile.CreateTextNode(m_strICMFirmwareFileName);
            }
            else
            {
                MessageBox.Show("No ICM controller firmware file name", "File Name Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            if ((m_strVX1LiChargerFirmwareFileName != null) && (m_strVX1LiChargerFirmwareFileName.Length > 0))
            {
                XMLVX1LiChargerfwfName = xmlDataFile.CreateTextNode(m_strVX1LiChargerFirmwareFileName);
            }
            else
            {
                MessageBox.Show("No Li Battery Charger firmware file name", "File Name Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            if ((m_strVX1LiMCFirmwareFileName != null) && (m_strVX1LiMCFirmwareFileName.Length > 0))
            {
                XMLVX1LiMCfwfName = xmlDataFile.CreateTextNode(m_strVX1LiMCFirmwareFileName);
            }
            else
            {
                MessageBox.Show("No Li Motor Controller firmware file name", "File Name Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            if ((m_strLiTiltFirmwareFileName != null) && (m_strLiTiltFirmwareFileName.Length > 0))
            {
                XMLVX1LiTiltfwfName = xmlDataFile.CreateTextNode(m_strLiTiltFirmwareFileName);
            }
            else
            {
                MessageBox.Show("No Tilt controller firmware file name", "File Name Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            if ((m_strVX1LiICFirmwareFileName != null) && (m_strVX1LiICFirmwareFileName.Length > 0))
            {
                XMLVX1LiICfwfName = xmlDataFile.CreateTextNode(m_strVX1LiICFirmwareFileName);
            }
            else
            {
                MessageBox.Show("No Li IC firmware file name", "File Name Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            if ((m_strVX1LiBMSFirmwareFileName != null) && (m_strVX1LiBMSFirmwareFileName.Length > 0))
            {
                XMLVX1LiBMSfwfName = xmlDataFile.CreateTextNode(m_strVX1LiBMSFirmwareFileName);
            }
            else
            {
                MessageBox.Show("No Li BMS firmware file name", "File Name Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            ///////////VX2/////////
            if ((m_strVX2ICMFirmwareFileName != null) && (m_strVX2ICMFirmwareFileName.Length > 0))
            {
                XMLVX2ICMName = xmlDataFile.CreateTextNode(m_strVX2ICMFirmwareFileName);
            }
            else
            {
                MessageBox.Show("No VX2 ICM file name", "File Name error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // This check has no else branch, so an empty VX2 MC name shows no message, unlike its
            // neighbours.
            if ((m_strVX2MCFirmwareFileName != null) && (m_strVX2MCFirmwareFileName.Length > 0))
            {
                XMLVX2MCName = xmlDataFile.CreateTextNode(m_strVX2MCFirmwareFileName);
            }

            if ((m_strVX2MCDCFFirmwareFilename != null) && (m_strVX2MCDCFFirmwareFilename.Length > 0))
            {
                XMLVX2MCDCFName = xmlDataFile.CreateTextNode(m_strVX2MCDCFFirmwareFilename);
            }
            else
            {
                MessageBox.Show("No VX2 MC DCF file name", "File Name error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            ///////////////////////////////////////
            if ((m_strVX3LiChargerFirmwareFileName != null) && (m_strVX3LiChargerFirmwareFileName.Length > 0))
            {
                XMLVX3LiChargerfwfName = xmlDataFile.CreateTextNode(m_strVX3LiChargerFirmwareFileName);
            }
            else
            {
                MessageBox.Show("No VX3Li Charger file name", "File Name error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            if ((m_strVX3LiMCFirmwareFileName != null) && (m_strVX3LiMCFirmwareFileName.Length > 0))
            {
                XMLVX3LiMCfwfName = xmlDataFile.CreateTextNode(m_strVX3LiMCFirmwareFileName);
            }
            else
            {
                MessageBox.Show("No VX3Li Motor Controller file name", "File Name error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            if ((m_strVX3LiICFirmwareFileName != null) || (m_strVX3LiICFirmwareFileName.Length > 0))
            {
                XMLVX3LiICfwfName = xmlDataFile.CreateTextNode(m_strVX3LiICFirmwareFileName);
            }
            else
            {
                MessageBox.Show("No VX3Li IC file name", "File Name error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            if ((m_strVX3LiTiltFirmwareFileName != null) || (m_strVX3LiTiltFirmwareFileName.Length > 0))
            {
                XMLVX3LiTiltfwfName = xmlDataFile.CreateTextNode(m_strVX3LiTiltFirmwareFileName);
            }
            else
            {
                MessageBox.Show("No VX3Li Tilt Controller file name", "File Name error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            if ((m_strVX3LiBMSFirmwareFileName != null) || (m_strVX3LiBMSFirmwareFileName.Length > 0))
            {
                XMLVX3LiBMSfwfName = xmlDataFile.CreateTextNode(m_strVX3LiBMSFirmwareFileName);
            }
            else
            {
                MessageBox.Show("No VX3Li BMS file name", "File Name error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            ////VX1Ni///////////
            XMLVX1NiCharger.AppendChild(XMLVX1NiChargerfwfName);
            XMLVX1NiMC.AppendChild(XMLVX1NiMCfwfName);
            XMLVX1NiICM.AppendChild(XMLVX1NiICMfwfName);
            XMLVX1NiIC.AppendChild(XMLVX1NiICfwfName);

            ///VX1Li////
            XMLVX1LiCharger.AppendChild(XMLVX1LiChargerfwfName);
            XMLVX1LiMC.AppendChild(XMLVX1LiMCfwfName);
            XMLVX1LiTilt.AppendChild(XMLVX1LiTiltfwfName);
            XMLVX1LiIC.AppendChild(XMLVX1LiICfwfName);
            XMLVX1LiBMS.AppendChild(XMLVX1LiBMSfwfName);

            ////VX2///////
            XMLVX2ICM.AppendChild(XMLVX2ICMName);
            XMLVX2MC.AppendChild(XMLVX2MCName);
            XMLVX2MCDCF.AppendChild(XMLVX2MCDCFName);

            //VX3Li///////
            XMLVX3LiCharger.AppendChild(XMLVX3LiChargerfwfName);
            XMLVX3LiMC.AppendChild(XMLVX3LiMCfwfName);
            XMLVX3LiIC.AppendChild(XMLVX3LiICfwfName);
            XMLVX3LiTilt.AppendChild(XMLVX3LiTiltfwfName);
            XMLVX3LiBMS.AppendChild(XMLVX3LiBMSfwfName);

            // Children appear in the file in the order appended here, which is not the creation
            // order. VX1Ni writes IC before ICM, and the VX3Li group is written BMS, Charger, IC,
            // MC, Tilt.
            fnames.AppendChild(XMLVX1NiCharger);
            fnames.AppendChild(XMLVX1NiMC);
            fnames.AppendChild(XMLVX1NiIC);
            fnames.AppendChild(XMLVX1NiICM);

            fnames.AppendChild(XMLVX1LiCharger);
            fnames.AppendChild(XMLVX1LiMC);
            fnames.AppendChild(XMLVX1LiTilt);
            fnames.AppendChild(XMLVX1LiIC);
            fnames.AppendChild(XMLVX1LiBMS);

            fnames.AppendChild(XMLVX2ICM);
            fnames.AppendChild(XMLVX2MC);
            fnames.AppendChild(XMLVX2MCDCF);

            fnames.AppendChild(XMLVX3LiBMS);
            fnames.AppendChild(XMLVX3LiCharger);
            fnames.AppendChild(XMLVX3LiIC);
            fnames.AppendChild(XMLVX3LiMC);
            fnames.AppendChild(XMLVX3LiTilt);

            // The firmware group is attached first, so it is always the root's first child
            // element.
            root.AppendChild(fnames);

            // Now the directories
            XmlElement templatedirs = xmlDataFile.CreateElement("PlotTestTemplateDirectory");
            XmlElement datadirs = xmlDataFile.CreateElement("PlotTestDataDirectory");
            XmlElement historydirs = xmlDataFile.CreateElement("HistoryDataStorageDirectory");

            // Like the firmware slots, these element names are the keys of the saved format.
            XmlElement BatMaxVoltageElement = xmlDataFile.CreateElement("MaximumBatteryCellVoltage");

            XmlElement BatMinVoltageElement = xmlDataFile.CreateElement("MinimumBatteryCellVoltage");

            XmlElement BikeModelSelected = xmlDataFile.CreateElement("BikeModelSelected");

            XmlElement RHDUnitsSelected = xmlDataFile.CreateElement("DistanceUnits");

            XmlElement PackChargeAmpHrs = xmlDataFile.CreateElement("PackChargeAmpHrs");

            // Make sure at least default string set
            //Write template direcotry & populate the xml file

            if (m_strCurrentPlotTemplateDirectory == null)
            {
                // A null directory is replaced by a subfolder under m_strWorkingDirectory, and the
                // field itself is assigned. Saving therefore also changes the in-memory setting.
                // An empty string is not null and is kept as is.
                m_strCurrentPlotTemplateDirectory = m_strWorkingDirectory + @"\" + "PlotTestTemplateDirectory";
            }

            if (m_strCurrentPlotDataDirectory == null)
            {
                m_strCurrentPlotDataDirectory = m_strWorkingDirectory + @"\" + "PlotTestDataDirectory";
            }

            if (m_strHistoryDataStorageDirectory == null)
            {
                m_strHistoryDataStorageDirectory = m_strWorkingDirectory + @"\" + "HistoryDataStorageDirectory";
            }
             
            // The directories are appended in the order template, history, data, which is their
            // order under the root after FirmwareFileNames.
            if (m_strCurrentPlotTemplateDirectory != null)
            {
                XmlText TemplateDirName = xmlDataFile.CreateTextNode(m_strCurrentPlotTemplateDirectory);
                templatedirs.AppendChild(TemplateDirName);
                root.AppendChild(templatedirs);
            }
            else
            {
                MessageBox.Show("ERROR - Null string value for template directory", "Invalid Directory Name", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            if(m_strHistoryDataStorageDirectory != null)
            {
                XmlText HistoryDirName = xmlDataFile.CreateTextNode(m_strHistoryDataStorageDirectory);
                historydirs.AppendChild(HistoryDirName);
                root.AppendChild(historydirs);
            }
            else
            {
                MessageBox.Show("ERROR - Null string value for history data storage directory", "Invalid Directory Name", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            if (m_strCurrentPlotDataDirectory != null)
            {
                XmlText DataDirName = xmlDataFile.CreateTextNode(m_strCurrentPlotDataDirectory);
                datadirs.AppendChild(DataDirName);
                root.AppendChild(datadirs);
            }
            else
            {
                MessageBox.Show("ERROR - Null string value for data directory", "Invalid Directory Name", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // The 0.000 format keeps exactly three decimals, so 3.6 becomes 3.600 and 4.1999
            // becomes 4.200. string.Format uses the current culture, so on some systems the
            // separator is a comma, for example 3,600.
            XmlText SetBatMinVoltageStringValue = xmlDataFile.CreateTextNode(string.Format("{0:0.000}", m_sBMSData.m_sLimits.m_dblMinVoltage));
            XmlText SetBatMaxVoltageStringValue = xmlDataFile.CreateTextNode(string.Format("{0:0.000}", m_sBMSData.m_sLimits.m_dblMaxVoltage));

            // Both the units and the amp-hour value are stored as their ToString() text, so
            // whatever reads the file has to turn that text back into the same type.
            XmlText SetRHDUnitCHosen = xmlDataFile.CreateTextNode(m_enRHDUnits.ToString());

            XmlText SetPackChargeAmpHrs = xmlDataFile.CreateTextNode(m_enPackAmpHrs.ToString());

            // The radio buttons are tested in a fixed order and the first checked one wins. The
            // labels VX1Ni, VX1Li, VX2 and VX3Li are the exact values written to
            // BikeModelSelected.
            XmlText BikeModelActive = null;

            //Add radio button selection state into file
            if (rbVX1NIBikeChoice.Checked)
            {
                BikeModelActive = xmlDataFile.CreateTextNode("VX1Ni");
            }
            else if (rbVX1LiBikeChoice.Checked)
            {
                BikeModelActive = xmlDataFile.CreateTextNode("VX1Li");
            }
            else if(rbVX2BikeChoice.Checked)
            {
                BikeModelActive = xmlDataFile.CreateTextNode("VX2");
            }
            else if(rbVX3LiBikeChoice.Checked)
            {
                BikeModelActive = xmlDataFile.CreateTextNode("VX3Li");
            }
            else
            {
                MessageBox.Show("None of the bike selection radio buttons are selected...cannot save bike selection state");
            }

            // With no bike chosen, the BikeModelSelected element is left out of the file entirely
            // rather than written empty.
            if (BikeModelActive != null)
            {
                BikeModelSelected.AppendChild(BikeModelActive);
                root.AppendChild(BikeModelSelected);
            }

            BatMaxVoltageElement.AppendChild(SetBatMaxVoltageStringValue);

            BatMinVoltageElement.AppendChild(SetBatMinVoltageStringValue);

            RHDUnitsSelected.AppendChild(SetRHDUnitCHosen);

            PackChargeAmpHrs.AppendChild(SetPackChargeAmpHrs);

            // These four elements follow the optional bike element, minimum before maximum, and
            // close the root's children.
            root.AppendChild(BatMinVoltageElement);
            root.AppendChild(BatMaxVoltageElement);
            root.AppendChild(RHDUnitsSelected);
            root.AppendChild(PackChargeAmpHrs);

            // Now trying to save to the file in some error trap loop
            int NumTries = 0;
            Boolean UpdatedFined = false;
            String ErrorExceptionMsg = null;

            do
            {
                try
                {
                    // This rebuilds the same path as above and overwrites any existing file.
                    // Because the sleeps run on the calling thread, ten failures stall it for
                    // about one second.
                    xmlDataFile.Save(currentDirectory.FullName + @"\" + "SelrovelDiagnosticsToolMasterDataFile.xml");
                    UpdatedFined = true;
                }
                catch (Exception errorText)
                {
                    ErrorExceptionMsg = errorText.Message;
                    NumTries++;
                    System.Threading.Thread.Sleep(100);
                }
            } while (((UpdatedFined == false) && (NumTries < 10)));

            // NumTries reaches 10 only when every attempt failed, because a success ends the loop
            // while fewer failures have been counted. Only the last exception's message is shown.
            if (NumTries >= 10)
            {
                MessageBox.Show(ErrorExceptionMsg, "File Save Warning after more than 10 retries", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return;
        } // End of save data file

        /// <summary>
        /// The CAN state is shown by both colour and text: green with "CAN Bus Active" for true,
        /// red with "CAN Bus Inactive" for false. The BLRegen, Go0, Ready0 and VPE indicators below
        /// change only the colour.
        /// </summary>
        public void CANActiveIndicator(Boolean flag)
        {
            if (flag)
            {
                tbCANActiveIndicator.BackColor = Color.Green;
                tbCANActiveIndicator.Text = "CAN Bus Active";
            }
            else
            {
                tbCANActiveIndicator.BackColor = Color.Red;
                tbCANActiveIndicator.Text = "CAN Bus Inactive";
            }
        }

        /// <summary>
        /// Green for true and red for false; the box's text is not touched.
        /// </summary>
        public void BLRegenIndicator(Boolean flag)
        {
            if (flag == true)
            {
                tbBLRegenIndicator.BackColor = Color.Green;
            }
            else
            {
                tbBLRegenIndicator.BackColor = Color.Red;
            }
        }

        /// <summary>
        /// Same green-for-true, red-for-false mapping, applied to the Go0 box.
        /// </summary>
        public void Go_0_Indicator(Boolean flag)
        {
            if(flag == true)
            {
                tbGo0Indicator.BackColor = Color.Green;
            }
            else
            {
                tbGo0Indicator.BackColor = Color.Red;
            }
        }

        public void ReverseIndicator(Boolean flag)
        {
            if (flag == true)
            {

            }
            else
            {

            }
        }

        /// <summary>
        /// Same mapping for the Ready0 box. Repeated calls with the same flag just reassign the
        /// same colour.
        /// </summary>
        public void Ready0Indicator(Boolean flag)
        {
            if (flag == true)
            {
                tbReady0Indicator.BackColor = Color.Green;
            }
            else
            {
                tbReady0Indicator.BackColor = Color.Red;
            }
        }

        /// <summary>
        /// Same mapping for the VPE box. Like the other indicators, it sets a control property
        /// directly, so it should be called on the form's UI thread.
        /// </summary>
        public void VPEIndicator(Boolean flag)
        {
            if (flag == true)
            {
                tbVPEIndicator.BackColor = Color.Green;
            }
            else
            {
                tbVPEIndicator.BackColor = Color.Red;
            }
        }
    } //end of class SelrovelMainForm
} //end of SelveTec
