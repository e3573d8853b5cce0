/*
 * Loads the form's startup settings from an XML file kept beside the executable, loads the
 * dashboard indicator images from an Images folder under the working directory, writes a small
 * sample captured data file, and resets the data plot panel controls. ReadDataFile reads the XML
 * forward-only and remembers the most recent element name, so each text value can be sent to a
 * form field, a BMS limit, an enum or a radio button. A FirmwareFileNames element is handed to a
 * nested subtree reader that fills the firmware file name fields and shares that same name
 * variable. Errors are mostly shown in message boxes. After an error, ReadDataFile either skips
 * the one value or returns early, keeping what it has already set. InitializeImages builds its
 * paths from m_strWorkingDirectory, so that field has to be set before it runs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using ZedGraph;
using System.Reflection;



namespace SelveTec
{
	/// <summary>
	/// This is the main form for SelveTec.
	/// It controls the GUI for interfacing with various microprocessors via the SelrovelDiagnosticsTool.
	/// </summary>
    public partial class SelrovelMainForm : System.Windows.Forms.Form
    {        
        /// <summary>
        /// Pick up the settings from the master data file in the application directory
        /// </summary>
        public void ReadDataFile()
        {
            // The reader is declared outside the try blocks because the read loop and the final
            // Close use it after it has been built.
            XmlTextReader reader = null;
            // Until the first element is read, name is null and matches none of the string
            // comparisons, so no field can be assigned from it.
            string name = null;

            //first store current assembly directory
            Assembly currentAssy = Assembly.GetExecutingAssembly();
            // Directory.GetParent of the assembly's Location gives the folder that holds the
            // assembly file. That folder is the base for the settings file path.
            DirectoryInfo currentWorkingDirectory = Directory.GetParent(currentAssy.Location);

            // The catch below returns early, so the code after it only runs once fileInfo has been
            // set.
            FileInfo fileInfo = null;

            try
            {
                // The path is built from the executable's folder, not the process current
                // directory, so launching from elsewhere still finds the settings file. The
                // FileInfo constructor can throw for a malformed path; in that case nothing is
                // loaded and the method returns.
                fileInfo = new FileInfo(currentWorkingDirectory.FullName + "\\SelrovelDiagnosticsToolMasterDataFile.xml");
            }
            catch (Exception dataFileException)
            {
                // Returning here leaves every setting, limit and radio button at the value it had
                // before the call.
                MessageBox.Show(dataFileException.Message, "File Info Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            try
            {
                // Each catch below shows a titled message box and returns, so a failed
                // construction never reaches the read loop. The specific exception types are
                // listed before the general Exception catch, which takes anything else.
                reader = new XmlTextReader(fileInfo.FullName);
                // A null resolver stops the reader from fetching any external resource the file
                // refers to, such as a DTD; only the file's own content is read.
                reader.XmlResolver = null;
            }
            catch (FileNotFoundException noMasterDataFileFound)
            {
                // Both this case and the directory case below show the exception text. Only the
                // box title differs, so the title tells the user whether the file or its folder
                // was missing.
                MessageBox.Show(noMasterDataFileFound.Message, "File Not Found Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            catch (DirectoryNotFoundException noMasterDataFileDirectoryFound)
            {
                MessageBox.Show(noMasterDataFileDirectoryFound.Message, "Directory Not Found Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            catch (InvalidOperationException invalidOperationException)
            {
                MessageBox.Show(invalidOperationException.Message, "Invalid Operation Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            catch (Exception genException)
            {
                MessageBox.Show(genException.Message, "General Operation Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            //read through the master data file
            while (reader.Read())
            {
                // The settings are read only from element text. Attributes are never examined, so
                // a value placed in an attribute is ignored. Node types other than Element and
                // Text, such as end tags, comments and whitespace, fall through the switch and
                // change nothing.
                switch (reader.NodeType)
                {

                    // An empty element such as an empty PlotTestDataDirectory produces an Element
                    // node with no Text node after it. Its field therefore keeps its previous
                    // value, and name stays set until the next element.
                    case XmlNodeType.Element: // start element

                        // The element name is kept across nodes, because each Text node arrives
                        // separately and is matched against the most recent start element. After a
                        // FirmwareFileNames subtree is read, name still holds the last inner
                        // element's name until the next outer element replaces it.
                        name = reader.Name;
                        // The comparison is exact and case-sensitive. If this tag were spelled
                        // with different case, no subtree reader would be made. Its children's
                        // text would then reach the outer Text case, match none of the outer
                        // names, and be ignored with no message.
                        if (name == "FirmwareFileNames")
                        {
                            //get sub tree to read firmware file names from
                            XmlReader firmWareFileNames = null;

                            try
                            {
                                // ReadSubtree needs the reader on an Element node, and it is at
                                // this point. Once the subtree reader is finished, the outer
                                // reader resumes after the FirmwareFileNames end tag, so these
                                // children never reach the outer Text case.
                                firmWareFileNames = reader.ReadSubtree();
                            }
                            catch (Exception readSubtreeError)
                            {
                                // Unlike the early returns above, this return happens after some
                                // settings may already have been assigned from earlier elements.
                                // Those values stay in place.
                                MessageBox.Show(readSubtreeError.Message, "Read SubTree Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                // The reader is closed before returning so the settings file is
                                // not left open.
                                reader.Close();
                                return;
                            }

                            // A subtree reader starts before its root, so the first Read lands on
                            // the FirmwareFileNames element itself and sets name to that. Text
                            // placed directly inside FirmwareFileNames, before any child,
                            // therefore reaches the final else and shows the Illegal Data box.
                            while (firmWareFileNames.Read())
                            {
                                // This inner switch handles the same two node types as the outer
                                // one. End tags do not reset name here either.
                                switch (firmWareFileNames.NodeType)
                                {

                                    case XmlNodeType.Element: // start element

                                        // Deeper nesting also overwrites name. Suppose a firmware
                                        // element such as VX2MCFirmwareFileName sits inside an
                                        // extra wrapper element within FirmwareFileNames. Its text
                                        // is still matched by its own name and sets the VX2 MC
                                        // field.
                                        name = firmWareFileNames.Name;

                                        break;

                                    case XmlNodeType.Text: //text


                                        // Whitespace between elements comes as Whitespace nodes,
                                        // not Text, so only real values reach this chain. Text
                                        // under any unlisted element shows one error box per text
                                        // node and assigns nothing.
                                        if (name == "VX1NiChargerFirmwareFileName")
                                        {
                                            // The Text node's value is stored exactly as read,
                                            // with entities expanded and no trimming. Spaces
                                            // inside the element become part of the file name. If
                                            // the same element appears twice, the later value
                                            // overwrites the earlier one.
                                            this.m_strChargerFirmwareFileName = firmWareFileNames.Value;
                                        }
                                        else if (name == "VX1NiMCFirmwareFileName")
                                        {
                                            // Each firmware name comparison is exact and
                                            // case-sensitive, like the outer ones. A tag whose
                                            // case differs falls through to the Illegal Data
                                            // branch.
                                            this.m_strMotorControllerFirmwareFileName = firmWareFileNames.Value;
                                        }

                                        else if (name == "VX1NiICMFirmwareFileName")
                                        {
                                            this.m_strICMFirmwareFileName = firmWareFileNames.Value;
                                        }

                                        else if (name == "VX1NiICFirmwareFileName")
                                        {
                                            this.m_strICFirmwareFileName = firmWareFileNames.Value;
                                        }

                                        else if (name == "VX1LiChargerFirmwareFileName")
                                        {
                                            this.m_strVX1LiChargerFirmwareFileName = firmWareFileNames.Value;
                                        }
                                        else if (name == "VX1LiMCFirmwareFileName")
                                        {
                                            this.m_strVX1LiMCFirmwareFileName = firmWareFileNames.Value;
                                        }
                                        else if (name == "VX1LiICFirmwareFileName")
                                        {
                                            this.m_strVX1LiICFirmwareFileName = firmWareFileNames.Value;
                                        }
                                        else if (name == "VX1LiTiltFirmwareFileName")
                                        {
                                            this.m_strLiTiltFirmwareFileName = firmWareFileNames.Value;
                                        }
                                        else if (name == "VX1LiBMSFirmwareFileName")
                                        {
                                            this.m_strVX1LiBMSFirmwareFileName = firmWareFileNames.Value;
                                        }

                                        else if (name == "VX2ICMFirmwareFileName")
                                        {
                                            this.m_strVX2ICMFirmwareFileName = firmWareFileNames.Value;
                                        }

                                        else if (name == "VX2MCFirmwareFileName")
                                        {
                                            this.m_strVX2MCFirmwareFileName = firmWareFileNames.Value;
                                        }

                                        else if (name == "VX2MCDCFFirmwareFileName")
                                        {
                                            this.m_strVX2MCDCFFirmwareFilename = firmWareFileNames.Value;
                                        }

                                        else if (name == "VX3LiChargerFirmwareFileName")
                                        {
                                            this.m_strVX3LiChargerFirmwareFileName = firmWareFileNames.Value;
                                        }
                                        else if (name == "VX3LiMCFirmwareFileName")
                                        {
                                            this.m_strVX3LiMCFirmwareFileName = firmWareFileNames.Value;
                                        }
                                        else if (name == "VX3LiICFirmwareFileName")
                                        {
                                            this.m_strVX3LiICFirmwareFileName = firmWareFileNames.Value;
                                        }
                                        else if (name == "VX3LiTiltFirmwareFileName")
                                        {
                                            this.m_strVX3LiTiltFirmwareFileName = firmWareFileNames.Value;
                                        }
                                        else if (name == "VX3LiBMSFirmwareFileName")
                                        {
                                            this.m_strVX3LiBMSFirmwareFileName = firmWareFileNames.Value;
                                        }

                                        else
                                        {
                                            // The message does not include the element name or its
                                            // value. With two unrecognised elements, the user sees
                                            // two identical boxes and reading continues after each
                                            // one.
                                            MessageBox.Show("Illegal Data", "XML Master Data File Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        }

                                        break;
                                }
                            }
                        }

                        // After the subtree loop ends, control returns to the outer loop, whose
                        // next Read moves on past the FirmwareFileNames end tag.
                        break;

                    // Only Text nodes are matched here. A value written as a CDATA section arrives
                    // as a CDATA node, skips this case, and leaves its setting unchanged. Text
                    // under any name not listed below is ignored with no message, unlike the
                    // firmware block.
                    case XmlNodeType.Text: //text

                        // The directory strings are stored as read. Nothing here checks that the
                        // directory exists or adds a trailing separator.
                        if (name == "PlotTestTemplateDirectory")
                        {
                            //read in the plot test template directory
                            this.m_strCurrentPlotTemplateDirectory = reader.Value;
                        }

                        else if (name == "HistoryDataStorageDirectory")
                        {
                            //read in the riding history data storage directory
                            this.m_strHistoryDataStorageDirectory = reader.Value;
                        }

                        else if (name == "PlotTestDataDirectory")
                        {
                            // Like the two directory settings above, this one is stored without
                            // checks. A later element with the same name replaces it.
                            this.m_strCurrentPlotDataDirectory = reader.Value;
                        }

                        else if (name == "MinimumBatteryCellVoltage")
                        {
                            try
                            {
                                // double.Parse uses the current culture, so a decimal separator
                                // that differs from the machine's setting makes the parse fail. On
                                // failure the previous limit is kept and only a message is shown.
                                m_sBMSData.m_sLimits.m_dblMinVoltage = double.Parse(reader.Value);
                            }
                            catch (Exception readMinVoltageException)
                            {
                                MessageBox.Show(readMinVoltageException.Message, "Read Dat File Min Cell Voltage Parse Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }

                        else if (name == "MaximumBatteryCellVoltage")
                        {
                            // The maximum is parsed on its own, like the minimum. The order of the
                            // two elements in the file does not matter, and each one replaces only
                            // its own limit.
                            try
                            {
                                m_sBMSData.m_sLimits.m_dblMaxVoltage = double.Parse(reader.Value);
                            }
                            catch (Exception readMaxVoltageException)
                            {
                                // On a parse failure the maximum keeps its earlier value, while a
                                // minimum that parsed successfully stays updated. The two limits
                                // can therefore come from different sources after a partial
                                // failure.
                                MessageBox.Show(readMaxVoltageException.Message, "Read Dat File Max Cell Voltage Parse Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }

                        else if (name == "PackChargeAmpHrs")
                        {
                            // The enum field and the radio button are both assigned from a single
                            // test of the text. For example, "forty_two" in lower case selects
                            // THIRTY.
                            try
                            {
                                // Any value other than exactly "FORTY_TWO", including a different
                                // case, selects THIRTY. The enum and the matching radio button are
                                // set together so the field and the UI agree.
                                if (reader.Value == "FORTY_TWO")
                                {
                                    m_enPackAmpHrs = CHARGER_PACK_AMPHRS.FORTY_TWO;
                                    rbRidingHistoryPackCharge42Amps.Checked = true;
                                }
                                else
                                {
                                    m_enPackAmpHrs = CHARGER_PACK_AMPHRS.THIRTY;
                                    rbRidingHistoryPackCharge30Amps.Checked = true;
                                }
                            }
                            catch (Exception packAmpHrsException)
                            {
                                MessageBox.Show(packAmpHrsException.Message, "Read Dat File Pack charge AmpHrs Parse Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }

                        else if (name == "DistanceUnits")
                        {
                            // The same pattern as the pack setting: one exact comparison picks
                            // both the enum value and the matching radio button.
                            try
                            {
                                // Any value other than exactly "KM" selects miles.
                                if (reader.Value == "KM")
                                {
                                    // For example, "km" or "Km" does not match and selects miles,
                                    // because the comparison is case-sensitive.
                                    m_enRHDUnits = RIDING_HISTORY_DISTANCE_UNITS.KM;
                                    rbRidingHistoryDistanceKmUnit.Checked = true;
                                }
                                else
                                {
                                    m_enRHDUnits = RIDING_HISTORY_DISTANCE_UNITS.MI;
                                    rbRidingHistoryDistanceMiUnit.Checked = true;
                                }
                            }
                            catch (Exception distanceUnitsException)
                            {
                                MessageBox.Show(distanceUnitsException.Message, "Read Dat File Distance Units Parse Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }

                        else if (name == "BikeModelSelected")
                        {
                            // Unlike the two settings above, the bike model has no enum field
                            // here. Only the radio button's Checked state records the choice.
                            try
                            {
                                // The match is exact and case-sensitive. An unknown model shows a
                                // message and leaves the current radio selection unchanged.
                                if (reader.Value == "VX1Ni")
                                {
                                    rbVX1NIBikeChoice.Checked = true;
                                }
                                else if (reader.Value == "VX1Li")
                                {
                                    rbVX1LiBikeChoice.Checked = true;
                                }
                                else if (reader.Value == "VX2")
                                {
                                    rbVX2BikeChoice.Checked = true;
                                }
                                else if (reader.Value == "VX3Li")
                                {
                                    rbVX3LiBikeChoice.Checked = true;
                                }
                                else
                                {
                                    // The offending value is put at the front of the message so
                                    // the user can see exactly what text was rejected.
                                    MessageBox.Show(reader.Value + " is an invalid bike selection", "Bike Selection Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                            catch (Exception masterDataFileException)
                            {
                                MessageBox.Show(masterDataFileException.Message, "Read Dat File Bike Model Selection", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }

                        break;
                }
            }

            //now close the reader
            reader.Close();
        }

        /* ----
         * Image Initialization
         * ----
         */
        private void InitializeImages()
        {
            // The images load in pairs, an indicator image followed by its Off image. No load
            // depends on an earlier one, so their order does not matter.
            try
            {
                // Each image is loaded in its own try block, so a missing or unreadable file
                // leaves only that field untouched and loading continues with the rest.
                // Image.FromFile holds the file open for as long as the Image lives.
                this.imgAntennaIndicator = Image.FromFile(Path.Combine(this.m_strWorkingDirectory, "Images", "antenna.gif"));
            }
            catch (Exception fileException)
            {
                // Every failure uses this same title. The exception message is what tells a
                // missing file apart from a file that cannot be decoded as an image.
                MessageBox.Show(fileException.Message, "File Not Found Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            try
            {
                // Path.Combine adds the separators itself, so m_strWorkingDirectory works with or
                // without a trailing backslash.
                this.imgAntennaIndicatorOff = Image.FromFile(Path.Combine(this.m_strWorkingDirectory, "Images", "antennaOff.gif"));
            }
            catch (Exception fileException)
            {
                MessageBox.Show(fileException.Message, "File Not Found Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            try
            {
                this.imgBatteryChargingIndicator = Image.FromFile(Path.Combine(this.m_strWorkingDirectory, "Images", "batterycharging.bmp"));
            }
            catch (Exception fileException)
            {
                MessageBox.Show(fileException.Message, "File Not Found Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            try
            {
                this.imgBatteryChargingIndicatorOff = Image.FromFile(Path.Combine(this.m_strWorkingDirectory, "Images", "batterychargingOff.bmp"));
            }
            catch (Exception fileException)
            {
                MessageBox.Show(fileException.Message, "File Not Found Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            try
            {
                // Image.FromFile decodes by the file's content, so the .gif, .bmp and .jpg files
                // all load through the same call.
                this.imgBlueToothIndicator = Image.FromFile(Path.Combine(this.m_strWorkingDirectory, "Images", "Bluetooth.jpg"));
            }
            catch (Exception fileExceptin)
            {
                MessageBox.Show(fileExceptin.Message, "File Not Found Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            try
            {
                this.imgBlueToothIndicatorOff = Image.FromFile(Path.Combine(this.m_strWorkingDirectory, "Images", "BluetoothOff.jpg"));
            }
            catch (Exception fileException)
            {
                MessageBox.Show(fileException.Message, "File Not Found Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            try
            {
                this.imgChargingAlertIndicator = Image.FromFile(Path.Combine(this.m_strWorkingDirectory, "Images", "ChargingSymbol.bmp"));
            }
            catch (Exception fileException)
            {
                MessageBox.Show(fileException.Message, "File Not Found Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            try
            {
                this.imgChargingAlertIndicatorOff = Image.FromFile(Path.Combine(this.m_strWorkingDirectory, "Images", "ChargingSymbolOff.bmp"));
            }
            catch (Exception fileException)
            {
                MessageBox.Show(fileException.Message, "File Not Found Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            try
            {
                this.imgElectricPlugIndicator = Image.FromFile(Path.Combine(this.m_strWorkingDirectory, "Images", "electricPlug.jpg"));
            }
            catch (Exception fileException)
            {
                MessageBox.Show(fileException.Message, "File Not Found Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            try
            {
                this.imgElectricPlugIndicatorOff = Image.FromFile(Path.Combine(this.m_strWorkingDirectory, "Images", "electricPlugOff.jpg"));
            }
            catch (Exception fileException)
            {
                MessageBox.Show(fileException.Message, "File Not Found Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            try
            {
                this.imgEngineHotIndicator = Image.FromFile(Path.Combine(this.m_strWorkingDirectory, "Images", "EngineHotSymbol.jpg"));
            }
            catch (Exception fileException)
            {
                MessageBox.Show(fileException.Message, "File Not Found Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            try
            {
                this.imgEngineHotIndicatorOff = Image.FromFile(Path.Combine(this.m_strWorkingDirectory, "Images", "EngineHotSymbolOff.jpg"));
            }
            catch (Exception fileException)
            {
                MessageBox.Show(fileException.Message, "File Not Found Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            try
            {
                this.imgGoIndicator = Image.FromFile(Path.Combine(this.m_strWorkingDirectory, "Images", "GoIndicator.bmp"));
            }
            catch (Exception fileException)
            {
                MessageBox.Show(fileException.Message, "File Not Found Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            try
            {
                this.imgGoIndicatorOff = Image.FromFile(Path.Combine(this.m_strWorkingDirectory, "Images", "GoIndicatorOff.bmp"));
            }
            catch (Exception fileException)
            {
                MessageBox.Show(fileException.Message, "File Not Found Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            try
            {
                this.imgHiBeamIndicator = Image.FromFile(Path.Combine(this.m_strWorkingDirectory, "Images", "HiBeam.jpg"));
            }
            catch (Exception fileException)
            {
                MessageBox.Show(fileException.Message, "File Not Found Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            try
            {
                this.imgHiBeamIndicatorOff = Image.FromFile(Path.Combine(this.m_strWorkingDirectory, "Images", "HiBeamOff.jpg"));
            }
            catch (Exception fileException)
            {
                MessageBox.Show(fileException.Message, "File Not Found Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            try
            {
                this.imgKickStandIndicator = Image.FromFile(Path.Combine(this.m_strWorkingDirectory, "Images", "KickStandSymbol.bmp"));
            }
            catch (Exception fileException)
            {
                MessageBox.Show(fileException.Message, "File Not Found Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            try
            {
                // A failure here leaves this field at whatever it held before, which may be null
                // if it was never set.
                this.imgKickStandindicatorOff = Image.FromFile(Path.Combine(this.m_strWorkingDirectory, "Images", "KickStandSymbolOff.bmp"));
            }
            catch (Exception fileException)
            {
                MessageBox.Show(fileException.Message, "File Not Found Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            try
            {
                this.imgLeftBlinkerIndicator = Image.FromFile(Path.Combine(this.m_strWorkingDirectory, "Images", "LeftBlinker.bmp"));
            }
            catch (Exception fileException)
            {
                MessageBox.Show(fileException.Message, "File Not Found Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            try
            {
                this.imgLeftBlinkerIndicatorOff = Image.FromFile(Path.Combine(this.m_strWorkingDirectory, "Images", "LeftBlinkerOff.bmp"));
            }
            catch (Exception fileException)
            {
                MessageBox.Show(fileException.Message, "File Not Found Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            try
            {
                this.imgLoBeamIndicator = Image.FromFile(Path.Combine(this.m_strWorkingDirectory, "Images", "LoBeam.jpg"));
            }
            catch (Exception fileException)
            {
                MessageBox.Show(fileException.Message, "File Not Found Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            try
            {
                this.imgLoBeamIndicatorOff = Image.FromFile(Path.Combine(this.m_strWorkingDirectory, "Images", "LoBeamOff.jpg"));
            }
            catch (Exception fileException)
            {
                MessageBox.Show(fileException.Message, "File Not Found Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            try
            {
                // Each assignment replaces the field with a new Image object. Calling this method
                // again loads every file again.
                this.imgMaintenanceIndicator = Image.FromFile(Path.Combine(this.m_strWorkingDirectory, "Images", "MaintenanceSymbol.jpg"));
            }
            catch (Exception fileException)
            {
                MessageBox.Show(fileException.Message, "File Not Found Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            try
            {
                this.imgMaintenanceIndicatorOff = Image.FromFile(Path.Combine(this.m_strWorkingDirectory, "Images", "MaintenanceSymbolOff.jpg"));
            }
            catch (Exception fileException)
            {
                MessageBox.Show(fileException.Message, "File Not Found Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            try
            {
                this.imgParkingLampsIndicator = Image.FromFile(Path.Combine(this.m_strWorkingDirectory, "Images", "ParkingLamps.bmp"));
            }
            catch (Exception fileException)
            {
                MessageBox.Show(fileException.Message, "File Not Found Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            try
            {
                this.imgParkingLampsIndicatorOff = Image.FromFile(Path.Combine(this.m_strWorkingDirectory, "Images", "ParkingLampsOff.bmp"));
            }
            catch (Exception fileException)
            {
                MessageBox.Show(fileException.Message, "File Not Found Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            try
            {
                this.imgReadyIndicator = Image.FromFile(Path.Combine(this.m_strWorkingDirectory, "Images", "ReadyIndicator.bmp"));
            }
            catch (Exception fileException)
            {
                MessageBox.Show(fileException.Message, "File Not Found Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            try
            {
                this.imgReadyIndicatorOff = Image.FromFile(Path.Combine(this.m_strWorkingDirectory, "Images", "ReadyIndicatorOff.bmp"));
            }
            catch (Exception fileException)
            {
                MessageBox.Show(fileException.Message, "File Not Found Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            try
            {
                this.imgReverseIndicator = Image.FromFile(Path.Combine(this.m_strWorkingDirectory, "Images", "ReverseSymbol.jpg"));
            }
            catch (Exception fileException)
            {
                MessageBox.Show(fileException.Message, "File Not Found Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            try
            {
                this.imgReverseIndicatorOff = Image.FromFile(Path.Combine(this.m_strWorkingDirectory, "Images", "ReverseSymbolOff.jpg"));
            }
            catch (Exception fileException)
            {
                MessageBox.Show(fileException.Message, "File Not Found Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            try
            {
                // Like every other entry, this path is relative to the Images folder under the
                // working directory, not to the assembly folder that ReadDataFile uses.
                this.imgRightBlinkerIndicator = Image.FromFile(Path.Combine(this.m_strWorkingDirectory, "Images", "RightBlinker.bmp"));
            }
            catch (Exception fileException)
            {
                MessageBox.Show(fileException.Message, "File Not Found Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            try
            {
                this.imgRightBlinkerIndicatorOff = Image.FromFile(Path.Combine(this.m_strWorkingDirectory, "Images", "RightBlinkerOff.bmp"));
            }
            catch (Exception fileException)
            {
                // The method returns normally however many images failed, and it gives the caller
                // no count. The only signal is the message boxes shown along the way.
                MessageBox.Show(fileException.Message, "File Not Found Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }      
        }

        /// <summary>
        /// MakeTestFakeDataFile
        /// Writes a small captured data file with four header columns and eight rows of sample values
        /// </summary>
        /// <param name="cdat">The captured data file to fill</param>
        public void MakeTestFakeDataFile(ref CapturedDataFile cdat)
        {
            // The path is fixed at the drive root, so each call overwrites the same file.
            cdat.FileName = "C:\\TestDataFile.dat";

            // The header array has four entries, and the row text below also has four values.
            String[] strHeaders = { "Header1", "Header2", "Header3", "Header4" };
            // The array is assigned to the captured data file directly. All properties are set
            // before the file is initialised for writing.
            cdat.Headers = strHeaders;
            // This count must equal the number of entries in strHeaders.
            cdat.ColumnsOfData = 4;
            // The sampling period is set like the other properties, before initialisation.
            cdat.SamplingPeriod = 200;

            // The file must be initialised for writing before any rows are copied and closed after
            // the last one.
            cdat.InitializeDataFileForWriting(false);

            // This writes 8 identical rows, each one line of four space-separated values to match
            // the four headers.
            for (int nRow = 0; nRow < 8; nRow++)
            {
                // The row holds four space-separated tokens, one per header. The last token has a
                // decimal part, so the sample data mixes whole and fractional values.
                String strRow = "1 2 3 4.6";
                // Each loop pass makes a separate call with the same row text and the same count
                // argument, so the file gets eight identical rows in all.
                cdat.CopyRowsToDataFile(strRow, 1);
            }

            // Closing ends the write. The caller's cdat still carries the FileName, Headers,
            // column count and sampling period set above.
            cdat.CloseDataFile();
        }

        /// <summary>
        /// InitDataPanel
        /// Sets up initial state of entire data panel in diagnostics GUI
        /// </summary>
        /// <returns>True - Successful, false - Failure</returns>
        public Boolean InitDataPanel()
        {
            //Forget a plot until we are done collecting data - ie "done" is raised
            btnActivatePlot.Enabled = false;

            //Can't log a Plot until we pick a bike..... 
            btnDataPlotSamplingButton.Enabled = false;

            //Prepare for a logging run

            progBDataPlot.Minimum = 0;
            // Minimum and Maximum are set before Value so that 0 lies inside the 0 to 100 range
            // when it is assigned.
            progBDataPlot.Maximum = 100;
            // The label text starts in step with the progress bar value of 0.
            lblDataSamplingProgress.Text = "Plot Data Buffer Fill Progress - 0 %";
            // A ProgressBar throws ArgumentOutOfRangeException when Value is set outside Minimum
            // to Maximum. With the range already 0 to 100, this assignment of 0 cannot fail.
            progBDataPlot.Value = 0;

            // Nothing here reports failure, so the result is always true.
            return true;
        }
    }
} //end of namespace
