/*
 * Builds and manages a grid of control groups on a split-container panel, either command groups
 * (checkbox, send and edit buttons) or read groups (checkbox, value text box, units label and edit
 * button), with the kind fixed by the type given to the constructor. Groups are kept in
 * m_qCtrlGroups and positioned on a three-column grid by an anchor point that advances after each
 * one is made, while RedrawControls separately adds their controls to the panel. The XML load
 * methods clear the panel and the list and rebuild groups from CtrlGrp elements, and the export
 * methods write the list back in the same element layout. Groups are addressed by GroupIndex,
 * which RefreshControls renumbers after deleting checked groups, and edit and send requests are
 * passed on to the parent form.
 */
using System;
using System.IO;
using System.Xml;
using System.Threading;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

namespace SelveTec
{
	/// <summary>
	/// Owns the group list and the layout state for a single panel; every list access casts entries
	/// to the command or read group class according to m_CtrlGrpType, so one instance must only
	/// ever hold one kind.
	/// </summary>
	internal class GUILayoutManager
	{
		/// <summary>
		/// Top-left corner of the first group; the anchor returns here whenever the panel is
		/// cleared or the layout is rebuilt.
		/// </summary>
		const int m_iOriginAnchorPtX = 10;
		const int m_iOriginAnchorPtY = 10;
		const int  m_iVControlGap = 30;
		/// <summary>
		/// Default file names, joined to the working directory with a backslash when a load or
		/// export is given an empty file name.
		/// </summary>
		const string m_strCmdCtrlCollectionFile = "SelrovelCmdCtrlCollection.xml";
		const string m_strReadCtrlCollectionFile = "SelrovelReadCtrlCollection.xml";

		/// <summary>
		/// Panel whose Controls collection receives the group controls; it is emptied by
		/// ClearControlsFromPanel and filled by the Redraw methods.
		/// </summary>
		private System.Windows.Forms.SplitterPanel	 m_pnlTarget;
		private SelrovelMainForm                      m_parent;
        /// <summary>
        /// Groups laid out since the last panel clear; the layout uses it to choose the column, and
        /// it drops to zero on a clear even while m_qCtrlGroups still holds groups.
        /// </summary>
        private int                                  m_iNumControlGroups;
        /// <summary>
        /// GroupIndex given to the next new group; a group just created therefore has index
        /// m_iCurrentGroupIndex - 1, which the loaders rely on.
        /// </summary>
        private int                                  m_iCurrentGroupIndex;
        private CtrlGrpType                          m_CtrlGrpType = CtrlGrpType.CMD;
        /// <summary>
        /// Holds UserCmdCtrlGrp or UserReadCtrlGrp objects in creation order; only loading and
        /// RefreshControls remove entries.
        /// </summary>
        private System.Collections.ArrayList		 m_qCtrlGroups;
		/// <summary>
		/// Position where the next group will be placed.
		/// </summary>
		private System.Drawing.Point			     m_ptCurrentAnchorPt;
		private string                               m_strWorkingDirectory = string.Empty;
		/// <summary>
		/// Text of the most recent failure; nothing resets it on success, so it is only meaningful
		/// right after a method returns false.
		/// </summary>
		private string                               m_strErrorMessage    = "No Errors";

        public GUILayoutManager( System.Windows.Forms.SplitterPanel pnl, SelrovelMainForm  parent, CtrlGrpType type )
		{
			m_pnlTarget          = pnl;
			m_parent             = parent;
			m_qCtrlGroups        = new ArrayList();
			m_iNumControlGroups  = 0;
			m_iCurrentGroupIndex = 0;
			m_CtrlGrpType        = type;
			m_ptCurrentAnchorPt  = new System.Drawing.Point (m_iOriginAnchorPtX, m_iOriginAnchorPtY );
            
		}

		public string WorkingDirectory
		{
			get
			{
				return m_strWorkingDirectory;
			}
			set
			{
				m_strWorkingDirectory = value;
			}
		}
        
		public string ErrorMessage
		{
			get
			{
				return m_strErrorMessage;
			}
		}
       
		/// <summary>
		/// Rebuilds the command groups from XML: each CtrlGrp inside a CmdCtrlCollection element
		/// becomes a new group whose Label, PGN and DataByte1..DataByte8 text values are copied
		/// into its checkbox and message data. The groups are only listed and positioned here;
		/// RedrawControls must be called afterwards to show them. Assumes a CMD-type manager,
		/// because MakeNewCtrlGroup chooses the group kind from m_CtrlGrpType while GetMessageData
		/// casts each entry to the command group type.
		/// </summary>
		public bool LoadCmdCtrlSetFromXMLFile( string strFileName )
		{
			// Clearing happens before any check, so even a failed load leaves the panel and group
			// list empty and the anchor and counters reset to their origin.
			ClearControlsFromPanel();
			m_qCtrlGroups.Clear();
			if ( m_strWorkingDirectory == string.Empty )
			{
				m_strErrorMessage = "No Working directory specified";
				return false;
			}

			string strTmp = string.Empty;
			if ( strFileName == string.Empty )
			{
				strTmp = m_strWorkingDirectory + "\\" + m_strCmdCtrlCollectionFile;
			}
			else
			{
				strTmp = strFileName;
			}
			// FileInfo rejects malformed paths by throwing; that text is returned through
			// ErrorMessage rather than thrown.
			FileInfo fi = null;
			try
			{
				fi = new FileInfo( strTmp );
			}
			catch ( Exception ex )
			{
				m_strErrorMessage = "File Info Error: Cmd Ctrl Storage File: " + ex.Message;
				return false;
			}

			if ( !fi.Exists )
			{
				m_strErrorMessage = "File: [" + strTmp + "] doesn't exist";
				return false;
			}
			XmlTextReader reader = null;
			try
			{
				reader = new XmlTextReader( fi.FullName );
				// With no resolver the reader will not fetch external DTDs or entities named in
				// the file.
				reader.XmlResolver = null;
			}
			catch (System.SystemException  smex )
			{
				m_strErrorMessage = smex.Message;
				System.Windows.Forms.MessageBox.Show( m_strErrorMessage, 
					"XmlTextReader Error", 
					System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error );
				return false;
			}

			string nodeName = null;
			// Walks the whole document and only acts on CmdCtrlCollection elements; if none is
			// found, no groups are made and the method still returns true.
			while ( reader.Read() )
			{
				XmlNodeType nt = reader.NodeType;
				if ( nt != XmlNodeType.Element )
				{
					continue;
				}
				nodeName = reader.Name;
				if ( nodeName != "CmdCtrlCollection" )
				{
					continue;
				}
				XmlReader tmpRdr = null;
				try
				{
					// The subtree reader limits the CtrlGrp scan to this collection element.
					tmpRdr = reader.ReadSubtree();
					while ( tmpRdr.Read() )
					{
						nt = tmpRdr.NodeType;
						if ( nt != XmlNodeType.Element )
						{
							continue;
						}
						nodeName = tmpRdr.Name;
						if ( nodeName != "CtrlGrp" )
						{
							continue;
						}
						// Creating the group advances m_iCurrentGroupIndex, so the data object for
						// the group just made is found at the index before it.
						MakeNewCtrlGroup(String.Empty);
						UserConfigMessageData ucData = GetMessageData( this.m_iCurrentGroupIndex - 1 );
						XmlReader rdr = null;
						try
						{
							rdr = tmpRdr.ReadSubtree();
							// Text nodes belong to the element name last seen, so each value is
							// routed by nodeName, which is set on every element start.
							while ( rdr.Read() )
							{

								nt = rdr.NodeType;
								if ( nt == XmlNodeType.Element )
								{
									nodeName = rdr.Name;
									continue;
								}
								UserConfigCheckBox ucCheckBox = null;

								switch( nt )
								{
									case XmlNodeType.Text:
										if ( nodeName == "Label" )
										{
											ucCheckBox = this.GetCheckbox( this.m_iCurrentGroupIndex - 1 );
											// GetCheckbox returns null when no group has that
											// index, so this assignment relies on the group having
											// been created just above.
											ucCheckBox.Text = rdr.Value;
											continue;
										}
										if ( nodeName == "PGN" )
										{
											// Values are hexadecimal without a prefix; for example
											// "0000FEF1" gives 65265 and "1A" in a DataByte gives
											// 26. A value outside the byte range throws and ends
											// reading this group.
											ucData.PGN = System.UInt32.Parse( rdr.Value, System.Globalization.NumberStyles.HexNumber );
											continue;
										}
										if ( nodeName == "DataByte1" )
										{
											ucData.DataByte1 = System.Byte.Parse( rdr.Value, System.Globalization.NumberStyles.HexNumber );
											continue;
										}
										if ( nodeName == "DataByte2" )
										{
											ucData.DataByte2 = System.Byte.Parse( rdr.Value, System.Globalization.NumberStyles.HexNumber );
											continue;
										}
										if ( nodeName == "DataByte3" )
										{
											ucData.DataByte3 = System.Byte.Parse( rdr.Value, System.Globalization.NumberStyles.HexNumber );
											continue;
										}
										if ( nodeName == "DataByte4" )
										{
											ucData.DataByte4 = System.Byte.Parse( rdr.Value, System.Globalization.NumberStyles.HexNumber );
											continue;
										}
										if ( nodeName == "DataByte5" )
										{
											ucData.DataByte5 = System.Byte.Parse( rdr.Value, System.Globalization.NumberStyles.HexNumber );
											continue;
										}
										if ( nodeName == "DataByte6" )
										{
											ucData.DataByte6 = System.Byte.Parse( rdr.Value, System.Globalization.NumberStyles.HexNumber );
											continue;
										}
										if ( nodeName == "DataByte7" )
										{
											ucData.DataByte7 = System.Byte.Parse( rdr.Value, System.Globalization.NumberStyles.HexNumber );
											continue;
										}
										if ( nodeName == "DataByte8" )
										{
											ucData.DataByte8 = System.Byte.Parse( rdr.Value, System.Globalization.NumberStyles.HexNumber );
											continue;
										}
										continue;
									default:
										continue;
								}/* switch */

							}/* while */

						}
						catch ( Exception )
						{
							continue;
						}
					}/* while */
					
				}
				catch ( Exception )
				{
					continue;
				}
			}/* while */
			reader.Close();
			return true;
		}

		/// <summary>
		/// Read-group counterpart of LoadCmdCtrlSetFromXMLFile with the same clearing, path and
		/// error handling, reading a ReadCtrlCollection element. Each CtrlGrp fills the group's
		/// read data (PGN, destination address, scale, offset, bit boundaries, units, bit mask) and
		/// also its checkbox text and units label; it assumes a READ-type manager.
		/// </summary>
		public bool LoadReadCtrlSetFromXMLFile( string strFileName )
		{
			ClearControlsFromPanel();
			m_qCtrlGroups.Clear();
			if ( m_strWorkingDirectory == string.Empty )
			{
				m_strErrorMessage = "No Working directory specified";
				return false;
			}

			string strTmp = string.Empty;
			if ( strFileName == string.Empty )
			{
				strTmp = m_strWorkingDirectory + "\\" + m_strReadCtrlCollectionFile;
			}
			else
			{
				strTmp = strFileName;
			}
			FileInfo fi = null;
			try
			{
				fi = new FileInfo( strTmp );
			}
			catch ( Exception ex )
			{
				m_strErrorMessage = "File Info Error: Read Ctrl Storage File: " + ex.Message;
				return false;
			}

			if ( !fi.Exists )
			{
				m_strErrorMessage = "File: [" + strTmp + "] doesn't exist";
				return false;
			}
			XmlTextReader reader = null;
			try
			{
				reader = new XmlTextReader( fi.FullName );
				reader.XmlResolver = null;
			}
			catch (System.SystemException  smex )
			{
				m_strErrorMessage = smex.Message;
				System.Windows.Forms.MessageBox.Show( m_strErrorMessage, 
					"XmlTextReader Error", 
					System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error );
				return false;
			}

			string nodeName = null;
			while ( reader.Read() )
			{
				XmlNodeType nt = reader.NodeType;
				if ( nt != XmlNodeType.Element )
				{
					continue;
				}
				nodeName = reader.Name;
				if ( nodeName != "ReadCtrlCollection" )
				{
					continue;
				}
				XmlReader tmpRdr = null;
				try
				{
					tmpRdr = reader.ReadSubtree();
					while ( tmpRdr.Read() )
					{
						nt = tmpRdr.NodeType;
						if ( nt != XmlNodeType.Element )
						{
							continue;
						}
						nodeName = tmpRdr.Name;
						if ( nodeName != "CtrlGrp" )
						{
							continue;
						}
						MakeNewCtrlGroup(String.Empty);
						// Index minus one picks the group that MakeNewCtrlGroup has just added.
						UserConfigReadData ucData = GetReadConfigData( this.m_iCurrentGroupIndex - 1 );
						XmlReader rdr = null;
						try
						{
							rdr = tmpRdr.ReadSubtree();
							while ( rdr.Read() )
							{

								nt = rdr.NodeType;
								if ( nt == XmlNodeType.Element )
								{
									nodeName = rdr.Name;
									continue;
								}
								UserConfigCheckBox ucCheckBox = null;
								UserConfigLabel units = null;
								switch( nt )
								{
									case XmlNodeType.Text:
										if ( nodeName == "Label" )
										{
											ucCheckBox = this.GetCheckbox( this.m_iCurrentGroupIndex - 1 );
											ucCheckBox.Text = rdr.Value;
											continue;
										}
										if ( nodeName == "PGN" )
										{
											ucData.PGN = System.UInt32.Parse( rdr.Value, System.Globalization.NumberStyles.HexNumber );
											continue;
										}
										if ( nodeName == "DestinationAddress" )
										{
											ucData.DestinationAddress = System.Byte.Parse( rdr.Value, System.Globalization.NumberStyles.HexNumber );
											continue;
										}
										if ( nodeName == "ScaleFactor" )
										{
											// Scale factor and offset are decimal numbers parsed
											// in the current culture, matching the culture in
											// which the exporter writes them.
											ucData.ScaleFactor = System.Double.Parse( rdr.Value );
											continue;
										}
										if ( nodeName == "Offset" )
										{
											ucData.Offset = System.Double.Parse( rdr.Value );
											continue;
										}
										if ( nodeName == "LowerBitBoundary" )
										{
											// Bit boundaries are plain decimal bytes, unlike the
											// hexadecimal PGN, address and mask.
											ucData.LowerBitBoundary = System.Byte.Parse( rdr.Value );
											continue;
										}
										if ( nodeName == "UpperBitBoundary" )
										{
											ucData.UpperBitBoundary = System.Byte.Parse( rdr.Value );
											continue;
										}
										if ( nodeName == "Units" )
										{
											// Units is stored in the data object and also shown
											// directly on the group's label.
											ucData.Units = rdr.Value;
											units = this.GetUnitsLabel( this.m_iCurrentGroupIndex - 1 );
                                            units.Text = rdr.Value;
											continue;
										}
										if ( nodeName == "BitMask" )
										{
											// Hexadecimal 64-bit mask; for example
											// "00000000000000FF" gives 255.
											ucData.BitMask = UInt64.Parse( rdr.Value, System.Globalization.NumberStyles.HexNumber );
											continue;
										}
										continue;
									default:
										continue;
								}/* switch */

							}/* while */

						}
						catch ( Exception )
						{
							continue;
						}
					}/* while */
					
				}
				catch ( Exception )
				{
					continue;
				}
			}/* while */
			reader.Close();
			return true;
		}

		/// <summary>
		/// Writes every command group to XML as a CmdCtrlCollection root with one CtrlGrp per
		/// group, in list order, in the element layout that LoadCmdCtrlSetFromXMLFile reads. Each
		/// list entry is cast to the command group type, so it is meant for a CMD-type manager.
		/// Returns false with ErrorMessage set when the file cannot be written.
		/// </summary>
		public bool ExportCmdCtrlSetToXMLFile( string strFileName )
		{
			// Only a null working directory is refused here; the path is still built from it when
			// the file name is empty.
			if ( null == m_strWorkingDirectory )
			{
				m_strErrorMessage = "No Working directory provided";
				return false;
			}
			string strTmp = string.Empty;
			if ( strFileName == string.Empty )
			{
				strTmp = m_strWorkingDirectory + "\\" + m_strCmdCtrlCollectionFile;
			}
			else
			{
				strTmp = strFileName;
			}

			
			XmlDocument xmlDoc = new XmlDocument();
			XmlDeclaration xmldecl;
			xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
			XmlElement root = xmlDoc.CreateElement("CmdCtrlCollection"); 
			// The document has no element yet, so DocumentElement is null and the declaration ends
			// up as the first node; the root appended next follows it.
			xmlDoc.InsertBefore(xmldecl, xmlDoc.DocumentElement);
			
			
			xmlDoc.AppendChild(root);

			int iNumCtrlGrps            = this.m_qCtrlGroups.Count;
			for ( int i = 0; i < iNumCtrlGrps; i++ )
			{
				UserCmdCtrlGrp cmdCtrlGrp  = (UserCmdCtrlGrp) m_qCtrlGroups[i];
				UserConfigMessageData dataMsg = cmdCtrlGrp.dataObject;
				UserConfigCheckBox cb = cmdCtrlGrp.CheckBox;
				string labelValue          = cb.Text;

				XmlElement CtrlGrp  = xmlDoc.CreateElement("CtrlGrp"); 

				XmlElement Label    = xmlDoc.CreateElement("Label"); 
				XmlElement PGN      = xmlDoc.CreateElement("PGN"); 
				XmlElement DataByte1= xmlDoc.CreateElement("DataByte1");
				XmlElement DataByte2= xmlDoc.CreateElement("DataByte2");
				XmlElement DataByte3= xmlDoc.CreateElement("DataByte3");
				XmlElement DataByte4= xmlDoc.CreateElement("DataByte4");
				XmlElement DataByte5= xmlDoc.CreateElement("DataByte5");
				XmlElement DataByte6= xmlDoc.CreateElement("DataByte6");
				XmlElement DataByte7= xmlDoc.CreateElement("DataByte7");
				XmlElement DataByte8= xmlDoc.CreateElement("DataByte8");

				XmlText lblTxt     = xmlDoc.CreateTextNode(labelValue); 
				// Left padding with zeros keeps a fixed width; for example PGN 0xFEF1 is written
				// as "0000FEF1" and a data byte of 5 as "05".
				XmlText PGNTxt     = xmlDoc.CreateTextNode(dataMsg.PGN.ToString("X").PadLeft(8, '0'));  //hex Value of PGN

				XmlText Datatxt1   = xmlDoc.CreateTextNode(dataMsg.DataByte1.ToString("X").PadLeft(2, '0'));
				XmlText Datatxt2   = xmlDoc.CreateTextNode(dataMsg.DataByte2.ToString("X").PadLeft(2, '0'));
				XmlText Datatxt3   = xmlDoc.CreateTextNode(dataMsg.DataByte3.ToString("X").PadLeft(2, '0'));
				XmlText Datatxt4   = xmlDoc.CreateTextNode(dataMsg.DataByte4.ToString("X").PadLeft(2, '0'));
				XmlText Datatxt5   = xmlDoc.CreateTextNode(dataMsg.DataByte5.ToString("X").PadLeft(2, '0'));
				XmlText Datatxt6   = xmlDoc.CreateTextNode(dataMsg.DataByte6.ToString("X").PadLeft(2, '0'));
				XmlText Datatxt7   = xmlDoc.CreateTextNode(dataMsg.DataByte7.ToString("X").PadLeft(2, '0'));
				XmlText Datatxt8   = xmlDoc.CreateTextNode(dataMsg.DataByte8.ToString("X").PadLeft(2, '0'));

	
				Label.AppendChild(lblTxt);
				PGN.AppendChild(PGNTxt);
				DataByte1.AppendChild(Datatxt1);
				DataByte2.AppendChild(Datatxt2);
				DataByte3.AppendChild(Datatxt3);
				DataByte4.AppendChild(Datatxt4);
				DataByte5.AppendChild(Datatxt5);
				DataByte6.AppendChild(Datatxt6);
				DataByte7.AppendChild(Datatxt7);
				DataByte8.AppendChild(Datatxt8);

				CtrlGrp.AppendChild( Label );
				CtrlGrp.AppendChild( PGN );
				CtrlGrp.AppendChild( DataByte1 );
				CtrlGrp.AppendChild( DataByte2 );
				CtrlGrp.AppendChild( DataByte3 );
				CtrlGrp.AppendChild( DataByte4 );
				CtrlGrp.AppendChild( DataByte5 );
				CtrlGrp.AppendChild( DataByte6 );
				CtrlGrp.AppendChild( DataByte7 );
				CtrlGrp.AppendChild( DataByte8 );

				root.AppendChild( CtrlGrp );

			}

			// Retry state: iRetryCnt counts failed saves and sSaveFlag ends the loop on the first
			// success.
			int     iRetryCnt   = 0;
			bool    sSaveFlag   = false;

			// Up to 10 save attempts 100 ms apart, about 1 second in all. The method returns false
			// if every attempt fails.
			do 
			{
				try
				{
					xmlDoc.Save( strTmp );
					sSaveFlag = true;
				}
				catch ( Exception )
				{
					iRetryCnt++;
					Thread.Sleep( 100 );
				}
			} while( !sSaveFlag && ( iRetryCnt < 10 ) );
			if ( !sSaveFlag )
			{
				// The exception text is dropped; only the path is reported.
				m_strErrorMessage = "Unable to save file: [" + strTmp + "]";
			}
			return sSaveFlag;
		}
		
		/// <summary>
		/// Writes the read groups as a ReadCtrlCollection root with one CtrlGrp per group, using
		/// the element names that LoadReadCtrlSetFromXMLFile reads. Each entry is cast to the read
		/// group type, so it is meant for a READ-type manager.
		/// </summary>
		public bool ExportReadCtrlSetToXMLFile( string strFileName )
		{
			if ( null == m_strWorkingDirectory )
			{
				m_strErrorMessage = "No Working directory provided";
				return false;
			}
			string strTmp = string.Empty;
			if ( strFileName == string.Empty )
			{
				strTmp = m_strWorkingDirectory + "\\" + m_strReadCtrlCollectionFile;
			}
			else
			{
				strTmp = strFileName;
			}

			
			XmlDocument xmlDoc = new XmlDocument();
			XmlDeclaration xmldecl;
			xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
			XmlElement root = xmlDoc.CreateElement("ReadCtrlCollection"); 
			xmlDoc.InsertBefore(xmldecl, xmlDoc.DocumentElement);
			
			
			xmlDoc.AppendChild(root);

			int iNumCtrlGrps            = this.m_qCtrlGroups.Count;
			for ( int i = 0; i < iNumCtrlGrps; i++ )
			{
				UserReadCtrlGrp cmdCtrlGrp  = (UserReadCtrlGrp) m_qCtrlGroups[i];
				UserConfigReadData dataMsg = cmdCtrlGrp.DataObject;
				UserConfigCheckBox cb      = cmdCtrlGrp.CheckBox;
				string labelValue          = cb.Text;

				XmlElement CtrlGrp  = xmlDoc.CreateElement("CtrlGrp"); 


				XmlElement Label             = xmlDoc.CreateElement("Label"); 
				XmlElement PGN               = xmlDoc.CreateElement("PGN"); 
				XmlElement DestinationAddress= xmlDoc.CreateElement("DestinationAddress");
				XmlElement ScaleFactor       = xmlDoc.CreateElement("ScaleFactor");
				XmlElement Offset            = xmlDoc.CreateElement("Offset");
				XmlElement LowerBitBoundary  = xmlDoc.CreateElement("LowerBitBoundary");
				XmlElement UpperBitBoundary  = xmlDoc.CreateElement("UpperBitBoundary");
				XmlElement Units             = xmlDoc.CreateElement("Units");
				XmlElement BitMask           = xmlDoc.CreateElement("BitMask");

				XmlText lblTxt              = xmlDoc.CreateTextNode(labelValue); 
				// Hex values here are padded only to two digits, so PGN 0xFEF1 is written as
				// "FEF1" and 0x5 as "05"; the loader parses either form.
				XmlText PGNTxt              = xmlDoc.CreateTextNode(dataMsg.PGN.ToString("X").PadLeft(2, '0'));  //hex Value of PGN
				XmlText destAddrTxt         = xmlDoc.CreateTextNode(dataMsg.DestinationAddress.ToString("X").PadLeft(2, '0'));  

				// Default ToString uses the current culture, which is also the culture
				// Double.Parse uses when the file is loaded back.
				XmlText scaleFactorTxt      = xmlDoc.CreateTextNode(dataMsg.ScaleFactor.ToString());
				XmlText offsetTxt           = xmlDoc.CreateTextNode(dataMsg.Offset.ToString());
				XmlText lowerBoundsTxt      = xmlDoc.CreateTextNode(dataMsg.LowerBitBoundary.ToString());
				XmlText upperBoundsTxt      = xmlDoc.CreateTextNode(dataMsg.UpperBitBoundary.ToString());
				XmlText unitsTxt            = xmlDoc.CreateTextNode(dataMsg.Units);
				// The mask always takes 16 hex digits; for example 255 is written as
				// "00000000000000FF".
				XmlText bitMaskTxt          = xmlDoc.CreateTextNode(dataMsg.BitMask.ToString("X").PadLeft(16, '0'));
				
	
				Label.AppendChild(lblTxt);
				PGN.AppendChild(PGNTxt);
				DestinationAddress.AppendChild(destAddrTxt);
				ScaleFactor.AppendChild(scaleFactorTxt);
				Offset.AppendChild(offsetTxt);
				LowerBitBoundary.AppendChild(lowerBoundsTxt);
				UpperBitBoundary.AppendChild(upperBoundsTxt);
				Units.AppendChild(unitsTxt);
				BitMask.AppendChild(bitMaskTxt);

				CtrlGrp.AppendChild( Label );
				CtrlGrp.AppendChild( PGN );
				CtrlGrp.AppendChild( DestinationAddress );
				CtrlGrp.AppendChild( ScaleFactor );
				CtrlGrp.AppendChild( Offset );
				CtrlGrp.AppendChild( LowerBitBoundary );
				CtrlGrp.AppendChild( UpperBitBoundary );
				CtrlGrp.AppendChild( Units );
				CtrlGrp.AppendChild( BitMask );

				root.AppendChild( CtrlGrp );

			}

			int     iRetryCnt   = 0;
			bool    sSaveFlag   = false;

			// Same bounded retry as the command export: up to 10 attempts 100 ms apart, after
			// which the method reports failure.
			do 
			{
				try
				{
					xmlDoc.Save( strTmp );
					sSaveFlag = true;
				}
				catch ( Exception )
				{
					iRetryCnt++;
					Thread.Sleep( 100 );
				}
			} while( !sSaveFlag && ( iRetryCnt < 10 ) );
			if ( !sSaveFlag )
			{
				m_strErrorMessage = "Unable to save file: [" + strTmp + "]";
			}
			return sSaveFlag;
		}
		
		
		/// <summary>
		/// Makes a command group at the current anchor with the current index, then moves the
		/// anchor to the next grid cell. Column x = 10 + 355 * ((count + 1) % 3), and the row drops
		/// 40 pixels each time that value wraps to 0. Traced from the origin: groups land at
		/// (10,10), (365,10), (720,10), then (10,50).
		/// </summary>
		private void MakeCmdCtrlGroup( string lblValue )
		{
			UserCmdCtrlGrp quickCmd = new UserCmdCtrlGrp( m_ptCurrentAnchorPt, this.m_iCurrentGroupIndex, lblValue, this );
			m_qCtrlGroups.Add( quickCmd );
			// Count after adding this group; its remainder mod 3 is the column of the next group.
			int iNumControls = this.m_iNumControlGroups + 1;
			int ptX = 0;
			int ptY = 0;
			
			ptX = m_iOriginAnchorPtX + ( 355 * ( iNumControls % 3 ) );
			if ( 0 == iNumControls % 3 )
			{
				ptY = m_ptCurrentAnchorPt.Y + 40;
			} 
			else
			{
				ptY = m_ptCurrentAnchorPt.Y;
			}
			// Point is a value type, so a new Point replaces the anchor instead of changing a
			// shared one.
			m_ptCurrentAnchorPt = new System.Drawing.Point( ptX, ptY );
			m_iNumControlGroups++;
			m_iCurrentGroupIndex++;
			
		}
		
		/// <summary>
		/// Read-group version of MakeCmdCtrlGroup with the same grid: three columns 355 pixels
		/// apart and rows 40 pixels apart.
		/// </summary>
		private void MakeReadCtrlGroup( string lblValue )
		{
			UserReadCtrlGrp quickCmd = new UserReadCtrlGrp( m_ptCurrentAnchorPt, this.m_iCurrentGroupIndex, lblValue, this );
			m_qCtrlGroups.Add( quickCmd );
			int iNumControls = this.m_iNumControlGroups + 1;
			int ptX = 0;
			int ptY = 0;
			
			ptX = m_iOriginAnchorPtX + ( 355 * ( iNumControls % 3 ) );
			if ( 0 == iNumControls % 3 )
			{
				ptY = m_ptCurrentAnchorPt.Y + 40;
			} 
			else
			{
				ptY = m_ptCurrentAnchorPt.Y;
			}
			m_ptCurrentAnchorPt = new System.Drawing.Point( ptX, ptY );
			m_iNumControlGroups++;
			m_iCurrentGroupIndex++;
			
		}
		
		
		/// <summary>
		/// Creates one group of the kind fixed at construction; for any other type no group is made
		/// and the index does not advance.
		/// </summary>
		public void MakeNewCtrlGroup( string lblValue )
		{
			if ( this.m_CtrlGrpType == CtrlGrpType.CMD )
			{
				this.MakeCmdCtrlGroup( lblValue );
			} 
			else if ( this.m_CtrlGrpType == CtrlGrpType.READ )
			{
				this.MakeReadCtrlGroup( lblValue );
			} 
			else
			{
				MessageBox.Show ( "Illegal Ctrl Group type" );
			}
		}
		
		/// <summary>
		/// Checks every command group's checkbox, which marks them all for removal by
		/// RefreshControls.
		/// </summary>
		private void SelectAllCmdControlGroups()
		{
			int iNumControlGrps  = m_qCtrlGroups.Count;
			for ( int i = 0; i < iNumControlGrps; i++ )
			{
				UserCmdCtrlGrp ucc = ( UserCmdCtrlGrp )m_qCtrlGroups[i];
				ucc.CheckBox.CheckState = CheckState.Checked;
				
			}			
		}
		
		private void SelectAllReadControlGroups()
		{
			int iNumControlGrps  = m_qCtrlGroups.Count;
			for ( int i = 0; i < iNumControlGrps; i++ )
			{
				UserReadCtrlGrp ucc = ( UserReadCtrlGrp )m_qCtrlGroups[i];
				ucc.CheckBox.CheckState = CheckState.Checked;
				
			}			
		}
		
		/// <summary>
		/// Any type other than CMD is handled as READ here.
		/// </summary>
		public void SelectAllControlGroups()
		{
			if ( this.m_CtrlGrpType == CtrlGrpType.CMD )
			{
				this.SelectAllCmdControlGroups();
			} 
			else
			{
				this.SelectAllReadControlGroups();
			}
		}
		
		/// <summary>
		/// Empties the panel and resets the anchor and both counters, but leaves m_qCtrlGroups
		/// untouched so the groups can be positioned and redrawn again.
		/// </summary>
		public void ClearControlsFromPanel()
		{
			m_pnlTarget.Controls.Clear();
			m_pnlTarget.Update();
			m_ptCurrentAnchorPt = new Point( m_iOriginAnchorPtX, m_iOriginAnchorPtY );
			m_iCurrentGroupIndex = 0;
			m_iNumControlGroups = 0;
			
		}
		
		/// <summary>
		/// Adds each command group's checkbox, send and edit buttons to the panel, in list order.
		/// </summary>
		private void RedrawCmdControls()
		{
			int iNumControlGrps  = m_qCtrlGroups.Count;
			for ( int i = 0; i < iNumControlGrps; i++ )
			{
				UserCmdCtrlGrp ucc = ( UserCmdCtrlGrp )m_qCtrlGroups[i];
				m_pnlTarget.Controls.Add( ucc.CheckBox );
				m_pnlTarget.Controls.Add( ucc.SendButton );
				m_pnlTarget.Controls.Add( ucc.EditButton );
				m_pnlTarget.Update();
			}
		}
		
		/// <summary>
		/// Adds each read group's checkbox, value box, units label and edit button to the panel.
		/// </summary>
		private void RedrawReadControls()
		{
			int iNumControlGrps  = m_qCtrlGroups.Count;
			for ( int i = 0; i < iNumControlGrps; i++ )
			{
				UserReadCtrlGrp ucr = ( UserReadCtrlGrp )m_qCtrlGroups[i];
				m_pnlTarget.Controls.Add( ucr.CheckBox );
				m_pnlTarget.Controls.Add( ucr.TextBox );
				m_pnlTarget.Controls.Add( ucr.UnitsLabel );

				m_pnlTarget.Controls.Add( ucr.EditButton );
				m_pnlTarget.Update();
			}
		}
		
		/// <summary>
		/// The panel is not cleared first, so calling this twice without ClearControlsFromPanel
		/// adds the same control objects again.
		/// </summary>
		public void RedrawControls()
		{
			if ( m_CtrlGrpType == CtrlGrpType.CMD )
			{
				this.RedrawCmdControls();
			} 
			else
			{
				this.RedrawReadControls();
			}
		}
		
		/// <summary>
		/// Deletes every checked group, then lays out the survivors from the origin and shows them
		/// again. Group indexes are renumbered from 0 in list order, so any index saved before the
		/// call may now name another group. With no groups the method returns after clearing and
		/// the panel stays empty.
		/// </summary>
		public void RefreshControls()
		{
			this.ClearControlsFromPanel();
			int iNumGroups = this.m_qCtrlGroups.Count;
			if ( iNumGroups > 0 )
			{
				int iIterator = 0;
				if ( m_CtrlGrpType == CtrlGrpType.CMD )
				{
					// The index advances only when nothing was removed, because Remove shifts
					// later entries down. Example: [A checked, B, C checked] removes A at 0, keeps
					// B and moves to 1, removes C at 1, leaving [B].
					do 
					{
						UserCmdCtrlGrp ucCmdGrp = (UserCmdCtrlGrp)m_qCtrlGroups[iIterator];
						if ( ucCmdGrp.CheckBox.Checked == true )
						{
							this.m_qCtrlGroups.Remove( ucCmdGrp );
						} 
						else
						{
							iIterator++;
						}
					} while ( iIterator < m_qCtrlGroups.Count ); 
				} 
				else
				{
					do 
					{
						UserReadCtrlGrp ucReadGrp = (UserReadCtrlGrp)m_qCtrlGroups[iIterator];
						if ( ucReadGrp.CheckBox.Checked == true )
						{
							this.m_qCtrlGroups.Remove( ucReadGrp );
						} 
						else
						{
							iIterator++;
						}
					} while ( iIterator < m_qCtrlGroups.Count ); 
				}
			}
			else
			{
				return;
			}

			iNumGroups = this.m_qCtrlGroups.Count;
			// Column selector for the group after the current one, worked out like iNumControls in
			// MakeCmdCtrlGroup.
			int iCurrentXOffset = 0;
			
			m_ptCurrentAnchorPt = new System.Drawing.Point( m_iOriginAnchorPtX, m_iOriginAnchorPtY );
			m_iCurrentGroupIndex = 0;
			if ( m_CtrlGrpType == CtrlGrpType.CMD )
			{
				for ( int i = 0; i < iNumGroups; i++ )
				{
					UserCmdCtrlGrp ucCmdGrp = (UserCmdCtrlGrp)m_qCtrlGroups[i];
					// Moves the group's controls to the new anchor and gives it the next index;
					// the post-increment hands out 0, 1, 2 and so on.
					ucCmdGrp.RefreshControlPositionInformation( m_ptCurrentAnchorPt, m_iCurrentGroupIndex++ );
					// m_iNumControlGroups was reset to 0 by ClearControlsFromPanel, so this
					// reproduces the grid that the Make methods build.
					iCurrentXOffset = this.m_iNumControlGroups + 1;
					int ptX = 0;
					int ptY = 0;

					ptX = m_iOriginAnchorPtX + ( 355 * ( iCurrentXOffset % 3 ) );
					if ( 0 == iCurrentXOffset % 3 )
					{
						ptY = m_ptCurrentAnchorPt.Y + 40;
					} 
					else
					{
						ptY = m_ptCurrentAnchorPt.Y;
					}
					
					// Assigning the fields of the Point field works because m_ptCurrentAnchorPt is
					// a field, not a copy returned by a property.
					m_ptCurrentAnchorPt.X = ptX;
					m_ptCurrentAnchorPt.Y = ptY;
					this.m_iNumControlGroups++;
				}
			} 
			else
			{
				for ( int i = 0; i < iNumGroups; i++ )
				{
					UserReadCtrlGrp ucReadGrp = (UserReadCtrlGrp)m_qCtrlGroups[i];
					ucReadGrp.RefreshControlPositionInformation( m_ptCurrentAnchorPt, m_iCurrentGroupIndex++ );
					iCurrentXOffset = this.m_iNumControlGroups + 1;
					int ptX = 0;
					int ptY = 0;

					ptX = m_iOriginAnchorPtX + ( 355 * ( iCurrentXOffset % 3 ) );
					if ( 0 == iCurrentXOffset % 3 )
					{
						ptY = m_ptCurrentAnchorPt.Y + 40;
					} 
					else
					{
						ptY = m_ptCurrentAnchorPt.Y;
					}
					
					m_ptCurrentAnchorPt.X = ptX;
					m_ptCurrentAnchorPt.Y = ptY;
					this.m_iNumControlGroups++;
				}
			}
			
			// The controls are added only after every group has its new position and index.
			this.RedrawControls();
		}
		
		/// <summary>
		/// Number of groups laid out since the last clear, not the list count; right after
		/// ClearControlsFromPanel it reads 0.
		/// </summary>
		public int NumCtrls
		{
			get
			{
				return this.m_iNumControlGroups;
			}
		}
		
		/// <summary>
		/// Passes the group index to the parent form so that it can fill its edit controls for a
		/// command group.
		/// </summary>
		public void UpdateEditPanelData( int iGrpIndex )
		{
			this.m_parent.UpdateUserConfigurationEditCtrl( iGrpIndex );
		}

		public void UpdateReadEditPanelData( int iGrpIndex )
		{
			this.m_parent.UpdateUserReadConfigurationEditCtrls( iGrpIndex );
		}
		
		/// <summary>
		/// Linear search by GroupIndex; returns null when no read group has that index. Casts every
		/// entry, so it is only valid for a READ-type manager.
		/// </summary>
		public UserConfigReadData GetReadConfigData( int GrpIndex )
		{
			int iTmp = m_qCtrlGroups.Count;
			for ( int i = 0; i < iTmp; i++ )
			{
				UserReadCtrlGrp ucr = (UserReadCtrlGrp)this.m_qCtrlGroups[i];
				if ( ucr.GroupIndex == GrpIndex )
				{
					return ucr.DataObject;
				}
			}
			return null;
		}
		
		/// <summary>
		/// Command-group counterpart of GetReadConfigData, also returning null when nothing
		/// matches.
		/// </summary>
		public UserConfigMessageData GetMessageData( int GrpIndex )
		{
			int iTmp = m_qCtrlGroups.Count;
			for ( int i = 0; i < iTmp; i++ )
			{
				UserCmdCtrlGrp ucr = (UserCmdCtrlGrp)this.m_qCtrlGroups[i];
				if ( ucr.GroupIndex == GrpIndex )
				{
					return ucr.dataObject;
				}
			}
			return null;
		}

		/// <summary>
		/// For a READ-type manager, writes a scaled value into the text box of every group whose
		/// PGN equals uipgn; groups are matched on PGN alone. Value = GetValueAsDouble(msgData) *
		/// ScaleFactor + Offset; for example raw 100, scale 0.5 and offset -40 give 10. A null
		/// group or data object stops the scan with false, leaving later groups unchanged.
		/// </summary>
		public bool SetGroupByPGNAndSourceAddress( uint uipgn, byte[] msgData )
		{
			int iTmp = m_qCtrlGroups.Count;
			if ( m_CtrlGrpType == CtrlGrpType.READ )
			{

				for ( int i = 0; i < iTmp; i++ )
				{
					UserReadCtrlGrp ucr = (UserReadCtrlGrp)this.m_qCtrlGroups[i];
					if ( ucr != null )
					{
						UserConfigReadData readData = ucr.DataObject;
						if ( readData != null )
						{
							if ( readData.PGN == uipgn )
							{
								UserConfigTextBox textb = ucr.TextBox;
								double tmp = readData.GetValueAsDouble( msgData );
								tmp *= readData.ScaleFactor;
								tmp += readData.Offset;
								textb.Text = tmp.ToString();
							}
						} 
						else
						{
							return false;
						}
					}
					else
					{
						return false;
					}
				}
			} 
			else if ( m_CtrlGrpType == CtrlGrpType.CMD )
			{
				MessageBox.Show( "CMD control group not used for reading Messages" );
				return false;
			}
			else
			{
				MessageBox.Show( "Unknown control group type" );
				return false;
			}
			// Also reached when no group matched the PGN.
			return true;
		}
		
		/// <summary>
		/// Finds the checkbox of the group with the given index in either group kind; null when
		/// none matches.
		/// </summary>
		public UserConfigCheckBox GetCheckbox( int grpIndex )
		{
			int iCtrls = m_qCtrlGroups.Count;
			if ( m_CtrlGrpType == CtrlGrpType.CMD )
			{	
				for ( int i = 0; i < iCtrls; i++ )
				{
					UserCmdCtrlGrp ucg = (UserCmdCtrlGrp)m_qCtrlGroups[i];
					if ( ucg.GroupIndex == grpIndex )
					{
						return ucg.CheckBox;
					}
				}
			} 
			else
			{
				for ( int i = 0; i < iCtrls; i++ )
				{
					UserReadCtrlGrp ucg = (UserReadCtrlGrp)m_qCtrlGroups[i];
					if ( ucg.GroupIndex == grpIndex )
					{
						return ucg.CheckBox;
					}
				}
			}
			return null;
		}
		
		/// <summary>
		/// Only read groups have a units label; for a CMD-type manager, or when no index matches,
		/// this returns null.
		/// </summary>
		public UserConfigLabel GetUnitsLabel( int grpIndex )
		{
			int iCtrls = m_qCtrlGroups.Count;
			if ( m_CtrlGrpType == CtrlGrpType.READ )
			{
				for ( int i = 0; i < iCtrls; i++ )
				{
					UserReadCtrlGrp ucg = (UserReadCtrlGrp)m_qCtrlGroups[i];
					if ( ucg.GroupIndex == grpIndex )
					{
						return ucg.UnitsLabel;
					}
				}
			}
			return null;
		}		
		
		/// <summary>
		/// Enables or disables a button of the group with the given index, with the group checking
		/// the button type. Read groups have only an edit button, so any other type is refused
		/// before the search. Returns true when no group has that index, as no step fails.
		/// </summary>
		public bool EnableButton( int iGrpIndex, ButtonType btnType, bool Flag )
		{
			if ( m_CtrlGrpType == CtrlGrpType.CMD )
			{
				int iNumCtrlGrps = m_qCtrlGroups.Count;
				for ( int i = 0; i < iNumCtrlGrps; i++ )
				{
					UserCmdCtrlGrp cCmdGrp = (UserCmdCtrlGrp)(m_qCtrlGroups[i]);
					if ( cCmdGrp.GroupIndex == iGrpIndex )
					{
						if ( !cCmdGrp.EnableButton( btnType, Flag ) )
						{
							MessageBox.Show( "Illegal Button Type Code" );
							return false;
						}
					}
				}
			} 
			else if ( m_CtrlGrpType == CtrlGrpType.READ )
			{
				if ( btnType != ButtonType.EDIT )
				{
					MessageBox.Show( "Illegal Button Type for Read Control Group" );
					return false;
				}
				int iNumCtrlGrps = m_qCtrlGroups.Count;
				for ( int i = 0; i < iNumCtrlGrps; i++ )
				{
					UserReadCtrlGrp cReadGrp = (UserReadCtrlGrp)(m_qCtrlGroups[i]);
					if ( cReadGrp.GroupIndex == iGrpIndex )
					{
						if ( !cReadGrp.EnableButton( Flag ) )
						{
							MessageBox.Show( "Unknown Error Attempting to change enabled state of edit button" );
							return false;
						}
					}
				}
			}
			else
			{
				MessageBox.Show( "Illegal Control Group Type" );
				return false;
			}

			return true;
		}
		
		/// <summary>
		/// Passes a send request for the given group index on to the parent form.
		/// </summary>
		public void RelaySendSignalToMainForm( int iGrpIndex )
		{
			m_parent.SendMessage( iGrpIndex );
		}
		
	}//end of class GUILayoutManager
}
