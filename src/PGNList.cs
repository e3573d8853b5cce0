/*
 * Holds one signal definition in two separate field sets, moves each set to and from XML, and
 * pulls a value out of raw message bytes. The first set is written by AppendPGNXmlBranch and read
 * back by ParsePGNXml. The second set is written by AppendNewPGNXmlBranch and read back by
 * ParseNewPGNXml. Only the second set drives extraction. MakeBitMask builds a mask from the two
 * bit boundaries, and GetValueAsUInt64 applies that mask and a shift to the first eight bytes of a
 * message, with GetValueAsDouble wrapping it. The mask must be built or loaded before extracting,
 * because a zero mask always yields zero.
 */
using System;
using System.Xml;

namespace SelveTec
{
    /// <summary>
    /// The two field sets are independent: no member copies values between them, so changing
    /// ScaleFactor leaves NewScaleFactor untouched, and the same goes for Label and NewLabel, Units
    /// and NewUnits, and the hash pair.
    /// </summary>
    public class PGNList
    {
        #region Member Variables

        /// <summary>
        /// Fields from here through m_hashCode form the first set, serialized under the element
        /// names Label, PGNHash, ID, SA, Bytes, Bits, ScaleFactor, Units, Plottable, Selected and
        /// UnitsClass.
        /// </summary>
        string m_strLabel;
        /// <summary>
        /// Written as uppercase hex padded to eight digits and parsed back as hex, e.g. 0xFEF1 is
        /// stored in the file as 0000FEF1.
        /// </summary>
        uint m_uiPGNID;
        /// <summary>
        /// Written as hex padded to at least two digits, e.g. 3 becomes 03, while 0x1A3 simply
        /// produces three digits.
        /// </summary>
        ushort m_uiSourceAddress;
        /// <summary>
        /// Byte and bit lists are kept as free text; nothing in this class interprets them, and
        /// extraction relies on the bit boundaries of the second set instead.
        /// </summary>
        string m_strByteList;
        string m_strBitList;
        double m_dblScaleFactor;
        string m_strUnits;
        /// <summary>
        /// Both first-set flags are stored in XML as the text 1 or 0.
        /// </summary>
        bool m_Plottable;
        bool m_Selected;
        string m_strUnitsClass;
        PGNTypes m_type;
        /// <summary>
        /// Only the parameterized constructor and ParsePGNXml can set this, since HashCode has no
        /// setter; it is written and parsed as a decimal number.
        /// </summary>
        ushort m_hashCode;
        /// <summary>
        /// Fields from here through m_uiHashCode form the second set, used by
        /// AppendNewPGNXmlBranch, ParseNewPGNXml and the bit extraction methods.
        /// </summary>
        string m_strNewLabel;
        /// <summary>
        /// Written as eight hex digits under the element name PGNID, the same way m_uiPGNID is
        /// formatted.
        /// </summary>
        uint m_uiPGN;
        /// <summary>
        /// Starts at 1.0 in the parameterless constructor but stays 0.0 after the parameterized
        /// one, which never assigns it.
        /// </summary>
        double m_dScaleFactor;
        double m_dOffset;
        /// <summary>
        /// Highest bit index of the field, counted from the least significant bit of the 64-bit
        /// word; MakeBitMask and GetValueAsUInt64 only act when this is at least
        /// m_bUpperBitBoundary.
        /// </summary>
        byte m_bLowerBitBoundary;
        /// <summary>
        /// Lowest bit index of the field and the right-shift count in GetValueAsUInt64, e.g. a
        /// value of 8 moves bit 8 down to bit 0.
        /// </summary>
        byte m_bUpperBitBoundary;
        string m_strNewUnits;
        /// <summary>
        /// Set only by MakeBitMask or by parsing a BitMask element, because BitMask has no setter;
        /// written as 16 hex digits.
        /// </summary>
        ulong m_uiBitMask;
        bool m_PlotEnable;
        bool m_PlotSelected;
        /// <summary>
        /// Second-set hash, written and parsed in decimal under the element name HashCode.
        /// </summary>
        ushort m_uiHashCode;

        /// <summary>
        /// Holds whatever callers store through Value; apart from the parameterless constructor
        /// zeroing it, no method here writes it, so extraction results are not kept in it.
        /// </summary>
        double m_dValue;
        #endregion

        public double Value
        {
            get { return m_dValue; }
            set { m_dValue = value; }
        }

        /// <summary>
        /// Gives every field of both sets a placeholder value, so all string fields are non-null
        /// and either serializer can run on a freshly built object.
        /// </summary>
        public PGNList()
        {
            m_strLabel = "DefaultLabel";
            m_uiPGNID = 0;
            m_uiSourceAddress = 0;
            m_strByteList = "N/A";
            m_strBitList = "N/A";
            m_dblScaleFactor = 0.0;
            m_strUnits = "N/A";
            m_Plottable = false;
            m_Selected = false;
            m_strUnitsClass = "N/A";
            m_type = PGNTypes.PGN_READ_TYPE;
            m_hashCode = 0x0000;
            m_strNewLabel = "DefaultLabel";
            m_uiPGN = 0x00000000;
            m_dScaleFactor = 1.0;
            m_dOffset = 0.0;
            m_bLowerBitBoundary = 0x00;
            m_bUpperBitBoundary = 0x00;
            m_strNewUnits = "Units";
            m_uiBitMask = 0;
            m_PlotEnable = false;
            m_PlotSelected = false;
            m_uiHashCode = 0x0000;
            m_dValue = 0.0;
        }

        /// <summary>
        /// Fills only the first set; every second-set field and m_dValue keep type defaults, so
        /// NewLabel and NewUnits are null, NewScaleFactor is 0.0 and the flags are false until
        /// assigned or parsed.
        /// </summary>
        public PGNList(string lbl, uint ID, ushort sA, string byteLst, string bitLst, double dblSF, string units, bool plotflag, bool selflag, string unitscls, PGNTypes inType, ushort inHash)
        {
            m_strLabel = lbl;
            m_uiPGNID = ID;
            m_uiSourceAddress = sA;
            m_strByteList = byteLst;
            m_strBitList = bitLst;
            m_dblScaleFactor = dblSF;
            m_strUnits = units;
            m_Plottable = plotflag;
            m_Selected = selflag;
            m_strUnitsClass = unitscls;
            m_type = inType;
            m_hashCode = inHash;
        }

        /// <summary>
        /// Both parse methods overwrite this with the type the caller passes in, not with anything
        /// read from the file.
        /// </summary>
        public PGNTypes PGNType
        {
            get { return m_type; }
            set { m_type = value; }
        }

        /// <summary>
        /// Read-only; the value comes from the constructor or ParsePGNXml.
        /// </summary>
        public ushort HashCode
        {
            get { return m_hashCode; }
        }

        public ushort NewHashCode
        {
            get {return m_uiHashCode;}
            set {m_uiHashCode = value;}
        }

        public string Label
        {
            get { return m_strLabel; }
            set { m_strLabel = value; }
        }

        public string NewLabel
        {
            get { return m_strNewLabel; }
            set { m_strNewLabel = value; }
        }

        public uint PGN_ID
        {
            get { return m_uiPGNID; }
            set { m_uiPGNID = value; }
        }

        public uint NewPGN
        {
            get { return m_uiPGN; }
            set { m_uiPGN = value; }
        }

        public ushort SourceAddress
        {
            get { return m_uiSourceAddress; }
            set { m_uiSourceAddress = value; }
        }

        public String byteList
        {
            get { return m_strByteList; }
            set { m_strByteList = value; }
        }

        /// <summary>
        /// Only stored, written and parsed here; GetValueAsDouble does not add it to the extracted
        /// value.
        /// </summary>
        public Double Offset
        {
            get { return m_dOffset; }
            set { m_dOffset = value; }
        }

        public byte LowerBitBoundary
        {
            get { return m_bLowerBitBoundary; }
            set { m_bLowerBitBoundary = value; }
        }

        public byte UpperBitBoundary
        {
            get { return m_bUpperBitBoundary; }
            set { m_bUpperBitBoundary = value; }
        }

        public String bitList
        {
            get { return m_strBitList; }
            set { m_strBitList = value; }
        }

        public double ScaleFactor
        {
            get { return m_dblScaleFactor; }
            set { m_dblScaleFactor = value; }
        }

        /// <summary>
        /// Like Offset, this is serialized but not applied by the extraction methods.
        /// </summary>
        public double NewScaleFactor
        {
            get { return m_dScaleFactor; }
            set { m_dScaleFactor = value; }
        }

        public string Units
        {
            get { return m_strUnits; }
            set { m_strUnits = value; }
        }

        public string NewUnits
        {
            get { return m_strNewUnits; }
            set { m_strNewUnits = value; }
        }

        public bool PlotFlag
        {
            get { return m_Plottable; }
            set { m_Plottable = value; }
        }

        public bool PlotEnableFlag
        {
            get { return m_PlotEnable; }
            set { m_PlotEnable = value; }
        }

        public bool PlotSelectedFlag
        {
            get { return m_PlotSelected; }
            set { m_PlotSelected = value; }
        }

        public bool SelectedFlag
        {
            get { return m_Selected; }
            set { m_Selected = value; }
        }
        public string UnitsClass
        {
            get { return m_strUnitsClass; }
            set { m_strUnitsClass = value; }
        }

        /// <summary>
        /// Read-only; after changing LowerBitBoundary or UpperBitBoundary, call MakeBitMask or the
        /// old mask stays in force.
        /// </summary>
        public ulong BitMask
        {
            get { return m_uiBitMask; }
        }


        /// <summary>
        /// used for writing the current data structures to file
        /// </summary>
        public bool AppendPGNXmlBranch(ref XmlElement pgnelement, ref string strErrorCode, XmlDocument doc)
        {
            // Every child element and text node is created from the current field values before
            // anything is attached, so the written values reflect the fields at this moment.
            XmlElement xPGNLabel = doc.CreateElement("Label");
            XmlElement xPGNHash = doc.CreateElement("PGNHash");
            XmlElement xPGNID = doc.CreateElement("ID");
            XmlElement xPGNSA = doc.CreateElement("SA");
            XmlElement xPGNBytes = doc.CreateElement("Bytes");
            XmlElement xPGNBits = doc.CreateElement("Bits");
            XmlElement xPGNScaleFactor = doc.CreateElement("ScaleFactor");
            XmlElement xPGNUnits = doc.CreateElement("Units");
            XmlElement xPGNPlottable = doc.CreateElement("Plottable");
            XmlElement xPGNSelected = doc.CreateElement("Selected");
            XmlElement xPGNUnitsClass = doc.CreateElement("UnitsClass");

            XmlText TlabelText = doc.CreateTextNode(m_strLabel);
            XmlText TPGNHashText = doc.CreateTextNode(m_hashCode.ToString());
            // Hex formatting gives uppercase digits, e.g. 0x18FEF100 becomes 18FEF100 and 0xFEF1
            // is padded to 0000FEF1; ParsePGNXml reads this back with a hex parse.
            XmlText TPGNIDText = doc.CreateTextNode(m_uiPGNID.ToString("X").PadLeft(8, '0'));
            XmlText TPGNSAText = doc.CreateTextNode(m_uiSourceAddress.ToString("X").PadLeft(2, '0'));
            XmlText TbyteListText = doc.CreateTextNode(m_strByteList);
            XmlText TbitListText = doc.CreateTextNode(m_strBitList);
            // Invariant culture keeps a dot as the decimal separator, so ParsePGNXml, which also
            // parses invariantly, reads the same number back whatever the machine locale, e.g.
            // 0.125 never becomes 0,125.
            XmlText TScaleFactorText = doc.CreateTextNode(m_dblScaleFactor.ToString(System.Globalization.CultureInfo.InvariantCulture));
            XmlText TUnitsText = doc.CreateTextNode(m_strUnits);
            // Flags become 1 or 0; the reader treats any text other than exactly 0 as true, so
            // this round-trips.
            string strPlotFlagText = (m_Plottable) ? "1" : "0";
            XmlText TPlottableText = doc.CreateTextNode(strPlotFlagText);
            strPlotFlagText = (m_Selected) ? "1" : "0";
            XmlText TSelectedText = doc.CreateTextNode(strPlotFlagText);
            XmlText TUnitsClassText = doc.CreateTextNode(m_strUnitsClass);

            // Each text node is attached to its element in its own try; the first failure stops
            // the method with false and a message built from the label and the exception text.
            try
            {
                xPGNLabel.AppendChild(TlabelText);
            }
            catch (SystemException xe)
            {
                strErrorCode = "Error for PGN: " + m_strLabel + ": label Text Node Append Error" + xe.Message;
                return false;
            }

            try
            {
                xPGNHash.AppendChild(TPGNHashText);
            }
            catch (SystemException xe)
            {
                strErrorCode = "Error for PGN: " + m_hashCode.ToString() + ": hash Text Node Append Error" + xe.Message;
                return false;
            }

            try
            {
                xPGNID.AppendChild(TPGNIDText);
            }
            catch (SystemException xe)
            {
                strErrorCode = "Error for PGN: " + m_strLabel + ": id Text Node Append Error" + xe.Message;
                return false;
            }

            try
            {
                xPGNSA.AppendChild(TPGNSAText);
            }
            catch (SystemException xe)
            {
                strErrorCode = "Error for PGN: " + m_strLabel + ": sa Text Node Append Error" + xe.Message;
                return false;
            }

            try
            {
                xPGNBytes.AppendChild(TbyteListText);
            }
            catch (SystemException xe)
            {
                strErrorCode = "Error for PGN: " + m_strLabel + ": Bytes Text Node Append Error" + xe.Message;
                return false;
            }

            try
            {
                xPGNBits.AppendChild(TbitListText);
            }
            catch (SystemException xe)
            {
                strErrorCode = "Error for PGN: " + m_strLabel + ": Bits Text Node Append Error" + xe.Message;
                return false;
            }

            try
            {
                xPGNScaleFactor.AppendChild(TScaleFactorText);
            }
            catch (SystemException xe)
            {
                strErrorCode = "Error for PGN: " + m_strLabel + ": ScaleFactor Text Node Append Error" + xe.Message;
                return false;
            }

            try
            {
                xPGNUnits.AppendChild(TUnitsText);
            }
            catch (SystemException xe)
            {
                strErrorCode = "Error for PGN: " + m_strLabel + ": Units Text Node Append Error" + xe.Message;
                return false;
            }

            try
            {
                xPGNPlottable.AppendChild(TPlottableText);
            }
            catch (SystemException xe)
            {
                strErrorCode = "Error for PGN: " + m_strLabel + ": Plottable Text Node Append Error" + xe.Message;
                return false;
            }

            try
            {
                xPGNSelected.AppendChild(TSelectedText);
            }
            catch (SystemException xe)
            {
                strErrorCode = "Error for PGN: " + m_strLabel + ": Selected Text Node Append Error" + xe.Message;
                return false;
            }

            try
            {
                xPGNUnitsClass.AppendChild(TUnitsClassText);
            }
            catch (SystemException xe)
            {
                strErrorCode = "Error for PGN: " + m_strLabel + ": UnitsClass Text Node Append Error" + xe.Message;
                return false;
            }
            // Children are added to pgnelement in this fixed order; a failure midway returns false
            // with the earlier children already attached, so the caller's element can be left
            // partly filled.
            try
            {
                pgnelement.AppendChild(xPGNLabel);
            }
            catch (SystemException xe)
            {
                strErrorCode = "Error for PGN: " + m_strLabel + ": Label Node Append Error" + xe.Message;
                return false;
            }
            try
            {
                pgnelement.AppendChild(xPGNHash);
            }
            catch (SystemException xe)
            {
                strErrorCode = "Error for PGN: " + m_strLabel + ": Hash Node Append Error" + xe.Message;
                return false;
            }
            try
            {
                pgnelement.AppendChild(xPGNID);
            }
            catch (SystemException xe)
            {
                strErrorCode = "Error for PGN: " + m_strLabel + ": UnitsClass Text Node Append Error" + xe.Message;
                return false;
            }
            try
            {
                pgnelement.AppendChild(xPGNSA);
            }
            catch (SystemException xe)
            {
                strErrorCode = "Error for PGN: " + m_strLabel + ": UnitsClass Text Node Append Error" + xe.Message;
                return false;
            }
            try
            {
                pgnelement.AppendChild(xPGNBytes);
            }
            catch (SystemException xe)
            {
                strErrorCode = "Error for PGN: " + m_strLabel + ": UnitsClass Text Node Append Error" + xe.Message;
                return false;
            }
            try
            {
                pgnelement.AppendChild(xPGNBits);
            }
            catch (SystemException xe)
            {
                strErrorCode = "Error for PGN: " + m_strLabel + ": UnitsClass Text Node Append Error" + xe.Message;
                return false;
            }
            try
            {
                pgnelement.AppendChild(xPGNScaleFactor);
            }
            catch (SystemException xe)
            {
                strErrorCode = "Error for PGN: " + m_strLabel + ": UnitsClass Text Node Append Error" + xe.Message;
                return false;
            }
            try
            {
                pgnelement.AppendChild(xPGNUnits);
            }
            catch (SystemException xe)
            {
                strErrorCode = "Error for PGN: " + m_strLabel + ": UnitsClass Text Node Append Error" + xe.Message;
                return false;
            }
            try
            {
                pgnelement.AppendChild(xPGNPlottable);
            }
            catch (SystemException xe)
            {
                strErrorCode = "Error for PGN: " + m_strLabel + ": UnitsClass Text Node Append Error" + xe.Message;
                return false;
            }
            try
            {
                pgnelement.AppendChild(xPGNSelected);
            }
            catch (SystemException xe)
            {
                strErrorCode = "Error for PGN: " + m_strLabel + ": UnitsClass Text Node Append Error" + xe.Message;
                return false;
            }
            try
            {
                pgnelement.AppendChild(xPGNUnitsClass);
            }
            catch (SystemException xe)
            {
                strErrorCode = "Error for PGN: " + m_strLabel + ": UnitsClass Text Node Append Error" + xe.Message;
                return false;
            }
            

            // On success the error string is overwritten with this marker, so callers can read it
            // after either outcome.
            strErrorCode = "No Errors";
            return true;
        }
        /// <summary>
        /// used for writing the current data structures to file
        /// </summary>
        public bool AppendNewPGNXmlBranch(ref XmlElement pgnelement, ref string strErrorCode, XmlDocument doc)
        {
            // Element names here match what ParseNewPGNXml looks for; ParsePGNXml would skip
            // PGNID, both bit boundaries, Offset, BitMask and HashCode, because it expects ID and
            // PGNHash instead.
            XmlElement xPGNLabel = doc.CreateElement("Label");
            XmlElement xPGNID = doc.CreateElement("PGNID");
            XmlElement xLowerBitBoundary = doc.CreateElement("LowerBitBoundary");
            XmlElement xUpperBitBoundary = doc.CreateElement("UpperBitBoundary");
            XmlElement xScaleFactor = doc.CreateElement("ScaleFactor");
            XmlElement xOffset = doc.CreateElement("Offset");
            XmlElement xUnits = doc.CreateElement("Units");
            XmlElement xPlottable = doc.CreateElement("Plottable");
            XmlElement xSelected = doc.CreateElement("Selected");
            XmlElement xBitMask = doc.CreateElement("BitMask");
            XmlElement xHashCode = doc.CreateElement("HashCode");

            XmlText TlabelText = doc.CreateTextNode(m_strNewLabel);
            XmlText TPGNIDText = doc.CreateTextNode(m_uiPGN.ToString("X").PadLeft(8, '0'));
            // Bit boundaries are written in decimal, e.g. 15, and parsed back with byte.Parse.
            XmlText TLBitBoundText = doc.CreateTextNode(m_bLowerBitBoundary.ToString());
            XmlText TUpBitBoundText = doc.CreateTextNode(m_bUpperBitBoundary.ToString());
            XmlText TScaleFactorText = doc.CreateTextNode(m_dScaleFactor.ToString(System.Globalization.CultureInfo.InvariantCulture));
            // Offset uses invariant culture like the scale factor, so both parse back identically
            // on any locale.
            XmlText TOffsetText = doc.CreateTextNode(m_dOffset.ToString(System.Globalization.CultureInfo.InvariantCulture));
            XmlText TUnitsText = doc.CreateTextNode(m_strNewUnits);
            string strPlotFlagText = (m_PlotEnable) ? "1" : "0";
            XmlText TPlottableText = doc.CreateTextNode(strPlotFlagText);
            strPlotFlagText = (m_PlotSelected) ? "1" : "0";
            XmlText TSelectedText = doc.CreateTextNode(strPlotFlagText);
            // The 64-bit mask is padded to 16 hex digits, e.g. a mask of 0xFF00 is written as
            // 000000000000FF00.
            XmlText TBitMask = doc.CreateTextNode(m_uiBitMask.ToString("X").PadLeft(16, '0'));
            XmlText THashCode = doc.CreateTextNode(m_uiHashCode.ToString());


            // Same pattern as the first-set writer: text nodes go into their elements one by one,
            // and the first exception returns false.
            try
            {
                xPGNLabel.AppendChild(TlabelText);
            }
            catch (SystemException xe)
            {
                strErrorCode = "Error for PGN: " + m_strLabel + ": label Text Node Append Error" + xe.Message;
                return false;
            }

            try
            {
                xPGNID.AppendChild(TPGNIDText);
            }
            catch (SystemException xe)
            {
                strErrorCode = "Error for PGN: " + m_strLabel + ": PGN Text Node Append Error" + xe.Message;
                return false;
            }

            try
            {
                xLowerBitBoundary.AppendChild(TLBitBoundText);
            }
            catch (SystemException xe)
            {
                strErrorCode = "Error for PGN: " + m_strLabel + ": Lower Bit Boundary Text Node Append Error" + xe.Message;
                return false;
            }

            try
            {
                xUpperBitBoundary.AppendChild(TUpBitBoundText);
            }
            catch (SystemException xe)
            {
                strErrorCode = "Error for PGN: " + m_strLabel + ": Bits Text Node Append Error" + xe.Message;
                return false;
            }

            try
            {
                xScaleFactor.AppendChild(TScaleFactorText);
            }
            catch (SystemException xe)
            {
                strErrorCode = "Error for PGN: " + m_strLabel + ": ScaleFactor Text Node Append Error" + xe.Message;
                return false;
            }

            try
            {
                xOffset.AppendChild(TOffsetText);
            }
            catch (SystemException xe)
            {
                strErrorCode = "Error for PGN: " + m_strLabel + ": Offset Text Node Append Error" + xe.Message;
                return false;
            }

            try
            {
                xUnits.AppendChild(TUnitsText);
            }
            catch (SystemException xe)
            {
                strErrorCode = "Error for PGN: " + m_strLabel + ": Units Text Node Append Error" + xe.Message;
                return false;
            }

            try
            {
                xPlottable.AppendChild(TPlottableText);
            }
            catch (SystemException xe)
            {
                strErrorCode = "Error for PGN: " + m_strLabel + ": PlotEnable Text Node Append Error" + xe.Message;
                return false;
            }

            try
            {
                xSelected.AppendChild(TSelectedText);
            }
            catch (SystemException xe)
            {
                strErrorCode = "Error for PGN: " + m_strLabel + ": Plot Selected Text Node Append Error" + xe.Message;
                return false;
            }

            try
            {
                xBitMask.AppendChild(TBitMask);
            }
            catch (SystemException xe)
            {
                strErrorCode = "Error for PGN: " + m_strLabel + ": Bit Mask Text Node Append Error" + xe.Message;
                return false;
            }

            try
            {
                xHashCode.AppendChild(THashCode);
            }
            catch (SystemException xe)
            {
                strErrorCode = "Error for PGN: " + m_strLabel + ": Hash Code Text Node Append Error" + xe.Message;
                return false;
            }

            // Elements join pgnelement in a fixed order, and a failure partway leaves the earlier
            // ones attached.
            try
            {
                pgnelement.AppendChild(xPGNLabel);
            }
            catch (SystemException xe)
            {
                strErrorCode = "Error for PGN: " + m_strLabel + ": Label Node Append Error" + xe.Message;
                return false;
            }
            try
            {
                pgnelement.AppendChild(xPGNID);
            }
            catch (SystemException xe)
            {
                strErrorCode = "Error for PGN: " + m_strLabel + ": PGN Node Append Error" + xe.Message;
                return false;
            }
            try
            {
                pgnelement.AppendChild(xLowerBitBoundary);
            }
            catch (SystemException xe)
            {
                strErrorCode = "Error for PGN: " + m_strLabel + ": Lower Bit Boundary Node Append Error" + xe.Message;
                return false;
            }
            try
            {
                pgnelement.AppendChild(xUpperBitBoundary);
            }
            catch (SystemException xe)
            {
                strErrorCode = "Error for PGN: " + m_strLabel + ": Upper Bit Boundary Node Append Error" + xe.Message;
                return false;
            }
            try
            {
                pgnelement.AppendChild(xScaleFactor);
            }
            catch (SystemException xe)
            {
                strErrorCode = "Error for PGN: " + m_strLabel + ": ScaleFactor Node Append Error" + xe.Message;
                return false;
            }
            try
            {
                pgnelement.AppendChild(xOffset);
            }
            catch (SystemException xe)
            {
                strErrorCode = "Error for PGN: " + m_strLabel + ": Offset Node Append Error" + xe.Message;
                return false;
            }
            try
            {
                pgnelement.AppendChild(xUnits);
            }
            catch (SystemException xe)
            {
                strErrorCode = "Error for PGN: " + m_strLabel + ": Units Node Append Error" + xe.Message;
                return false;
            }
            try
            {
                pgnelement.AppendChild(xPlottable);
            }
            catch (SystemException xe)
            {
                strErrorCode = "Error for PGN: " + m_strLabel + ": Plot Enable Node Append Error" + xe.Message;
                return false;
            }
            try
            {
                pgnelement.AppendChild(xSelected);
            }
            catch (SystemException xe)
            {
                strErrorCode = "Error for PGN: " + m_strLabel + ": Plot Selected Node Append Error" + xe.Message;
                return false;
            }
            try
            {
                pgnelement.AppendChild(xBitMask);
            }
            catch (SystemException xe)
            {
                strErrorCode = "Error for PGN: " + m_strLabel + ": Bit Mask Node Append Error" + xe.Message;
                return false;
            }
            try
            {
                pgnelement.AppendChild(xHashCode);
            }
            catch (SystemException xe)
            {
                strErrorCode = "Error for PGN: " + m_strLabel + ": Hash Code Node Append Error" + xe.Message;
                return false;
            }

            // Marker text for success, overwriting whatever the caller passed in.
            strErrorCode = "No Errors";
            return true;
        }

        /// <summary>
        /// used for reading the data structures from file
        /// </summary>
        public bool ParsePGNXml(XmlReader xmlRdr, out string strErrorCode, PGNTypes pgnType, out string elementName)
        {
            // lastElement remembers the most recent start tag, so each later Text node is routed
            // to the field for that tag.
            string lastElement = null;
            elementName = null;
            XmlReader xmlSubRdr = null;
            XmlNodeType nType = xmlRdr.NodeType;
            // Only an element node is examined; any other node, or an element not named PGN,
            // returns true with No Errors and changes no field.
            if (nType == XmlNodeType.Element)
            {
                lastElement = xmlRdr.Name;
                // elementName is set before the PGN check, so the caller learns the name of any
                // element it passed in, and gets null for non-element nodes.
                elementName = lastElement;
                if (lastElement == "PGN")
                {
                    // subdivide
                    xmlSubRdr = null;
                    try
                    {
                        // ReadSubtree confines reading to the PGN element and its descendants; its
                        // first Read returns the PGN element itself, so lastElement briefly holds
                        // PGN.
                        xmlSubRdr = xmlRdr.ReadSubtree();
                    }
                    catch (SystemException xEx)
                    {
                        strErrorCode = xEx.Message;
                        return false; // oh well; tried..
                    }
                    while (xmlSubRdr.Read())
                    {
                        nType = xmlSubRdr.NodeType;
                        switch (nType)
                        {
                            case XmlNodeType.Element:
                                lastElement = xmlSubRdr.Name;
                                break;

                            // Only Text nodes carry values, so an empty element such as Units
                            // written as a self-closing tag yields no text and leaves the field at
                            // its previous value; unrecognised tags are ignored.
                            case XmlNodeType.Text:
                                if (lastElement == "Label")
                                {
                                    m_strLabel = xmlSubRdr.Value;
                                }
                                else if (lastElement == "PGNHash")
                                {
                                    try
                                    {
                                        // Decimal parse with invariant culture; text outside 0 to
                                        // 65535 or non-numeric text fails and ends the method with
                                        // false.
                                        m_hashCode = UInt16.Parse(xmlSubRdr.Value, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture);
                                    }
                                    catch (SystemException xEx)
                                    {
                                        strErrorCode = "HashCode - " + xEx.Message;
                                        // On a parse failure the sub-reader is closed and false is
                                        // returned; fields already assigned from this PGN keep
                                        // their new values and m_type is not updated.
                                        xmlSubRdr.Close();
                                        return false; // oh well; tried..
                                    }
                                }
                                else if (lastElement == "ID")
                                {
                                    try
                                    {
                                        // HexNumber accepts bare hex digits such as 18FEF100 or
                                        // 0000FEF1 but not a 0x prefix, which matches the writer's
                                        // format.
                                        m_uiPGNID = UInt32.Parse(xmlSubRdr.Value, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture);
                         
                                    }
                                    catch (SystemException xEx)
                                    {
                                        strErrorCode = "ID - " + xEx.Message;
                                        xmlSubRdr.Close();
                                        return false; // oh well; tried..
                                    }
                                }
                                else if (lastElement == "SA")
                                {
                                    try
                                    {
                                        // The SA text is parsed as hex, so 03 gives 3 and 1A gives
                                        // 26.
                                        m_uiSourceAddress = UInt16.Parse(xmlSubRdr.Value, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture);
                                    }
                                    catch (SystemException xEx)
                                    {
                                        strErrorCode = "SA - " + xEx.Message;
                                        xmlSubRdr.Close();
                                        return false; // oh well; tried..
                                    }
                                }
                                else if (lastElement == "Bytes")
                                {
                                    m_strByteList = xmlSubRdr.Value;
                                }
                                else if (lastElement == "Bits")
                                {
                                    m_strBitList = xmlSubRdr.Value;
                                }
                                else if (lastElement == "ScaleFactor")
                                {
                                    try
                                    {
                                        // Float style with invariant culture accepts forms like
                                        // 0.125 or 1E-3 but fails on a comma separator; the
                                        // message then includes the offending text in brackets.
                                        m_dblScaleFactor = double.Parse(xmlSubRdr.Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
                                    }
                                    catch (SystemException xEx)
                                    {
                                        strErrorCode = xEx.Message + "[" + xmlSubRdr.Value + "]";
                                        xmlSubRdr.Close();
                                        return false; // oh well; tried..
                                    }
                                }
                                else if (lastElement == "Units")
                                {
                                    m_strUnits = xmlSubRdr.Value;
                                }
                                else if (lastElement == "Plottable")
                                {
                                    // Only the exact text 0 gives false; 1, true or any other text
                                    // gives true.
                                    m_Plottable = (xmlSubRdr.Value == "0") ? false : true;
                                }
                                else if (lastElement == "Selected")
                                {
                                    m_Selected = (xmlSubRdr.Value == "0") ? false : true;
                                }
                                else if (lastElement == "UnitsClass")
                                {
                                    m_strUnitsClass = xmlSubRdr.Value;
                                }
                                break;
                        }
                    } // while (xmlSubRdr.Read())
                    
                    // The type comes from the caller and is assigned only after the whole subtree
                    // has been read without error.
                    m_type = pgnType;
                }// if pgn

            }
            // Reached on success and for any node that was not a PGN element.
            strErrorCode = "No Errors";
            return true;
        }
        /// <summary>
        /// used for reading the data structures from file
        /// </summary>
        public bool ParseNewPGNXml(XmlReader xmlRdr, out string strErrorCode, PGNTypes pgnType, out string elementName)
        {
            // Same traversal as ParsePGNXml, but it routes text into the second field set and
            // recognises the element names AppendNewPGNXmlBranch writes.
            string lastElement = null;
            elementName = null;
            XmlReader xmlSubRdr = null;
            XmlNodeType nType = xmlRdr.NodeType;
            if (nType == XmlNodeType.Element)
            {
                lastElement = xmlRdr.Name;
                elementName = lastElement;
                if (lastElement == "PGN")
                {
                    // subdivide
                    xmlSubRdr = null;
                    try
                    {
                        xmlSubRdr = xmlRdr.ReadSubtree();
                    }
                    catch (SystemException xEx)
                    {
                        strErrorCode = xEx.Message;
                        return false; // oh well; tried..
                    }
                    while (xmlSubRdr.Read())
                    {
                        nType = xmlSubRdr.NodeType;
                        switch (nType)
                        {
                            case XmlNodeType.Element:
                                lastElement = xmlSubRdr.Name;
                                break;

                            case XmlNodeType.Text:
                                if (lastElement == "Label")
                                {
                                    m_strNewLabel = xmlSubRdr.Value;
                                }
                                else if (lastElement == "HashCode")
                                {
                                    try
                                    {
                                        // Decimal parse into the second-set hash; a failure closes
                                        // the sub-reader and returns false.
                                        m_uiHashCode = UInt16.Parse(xmlSubRdr.Value, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture);
                                    }
                                    catch (SystemException xEx)
                                    {
                                        strErrorCode = "HashCode - " + xEx.Message;
                                        xmlSubRdr.Close();
                                        return false; // oh well; tried..
                                    }
                                }
                                else if (lastElement == "PGNID")
                                {
                                    try
                                    {
                                        // Parsed as hex, so the eight-digit form from the writer
                                        // round-trips, e.g. 0000FEF1 gives 0xFEF1.
                                        m_uiPGN = UInt32.Parse(xmlSubRdr.Value, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture);

                                    }
                                    catch (SystemException xEx)
                                    {
                                        strErrorCode = "PGNID - " + xEx.Message;
                                        xmlSubRdr.Close();
                                        return false; // oh well; tried..
                                    }
                                }
                                else if (lastElement == "LowerBitBoundary")
                                {
                                    // byte.Parse here has no try and uses the current culture;
                                    // text outside 0 to 255 or non-numeric text throws out of the
                                    // method instead of returning false.
                                    m_bLowerBitBoundary = byte.Parse(xmlSubRdr.Value);
                                }
                                else if (lastElement == "UpperBitBoundary")
                                {
                                    m_bUpperBitBoundary = byte.Parse(xmlSubRdr.Value);
                                }
                                else if (lastElement == "ScaleFactor")
                                {
                                    try
                                    {
                                        m_dScaleFactor = double.Parse(xmlSubRdr.Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
                                    }
                                    catch (SystemException xEx)
                                    {
                                        strErrorCode = xEx.Message + "[" + xmlSubRdr.Value + "]";
                                        xmlSubRdr.Close();
                                        return false; // oh well; tried..
                                    }
                                }
                                else if (lastElement == "Offset")
                                {
                                    try
                                    {
                                        // Offset is parsed invariantly like the scale factor, so
                                        // negative values such as -40 and decimals with a dot both
                                        // read correctly.
                                        m_dOffset = double.Parse(xmlSubRdr.Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
                                    }
                                    catch (SystemException xEx)
                                    {
                                        strErrorCode = xEx.Message + "[" + xmlSubRdr.Value + "]";
                                        xmlSubRdr.Close();
                                        return false; // oh well; tried..
                                    }
                                }
                                else if (lastElement == "Units")
                                {
                                    m_strNewUnits = xmlSubRdr.Value;
                                }
                                else if (lastElement == "Plottable")
                                {
                                    // As in the first set, only the exact text 0 clears these
                                    // flags.
                                    m_PlotEnable = (xmlSubRdr.Value == "0") ? false : true;
                                }
                                else if (lastElement == "Selected")
                                {
                                    m_PlotSelected = (xmlSubRdr.Value == "0") ? false : true;
                                }
                                else if (lastElement == "BitMask")
                                {
                                    // A malformed value throws out of the method rather than
                                    // returning false. Loading the mask here means MakeBitMask
                                    // need not run before extraction, but nothing checks the
                                    // loaded mask against the boundaries.
                                    m_uiBitMask = UInt64.Parse(xmlSubRdr.Value, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture);
                                }
                                break;
                        }
                    } // while (xmlSubRdr.Read())

                    // Set only after the subtree has been read without error, as in ParsePGNXml.
                    m_type = pgnType;
                }// if pgn
            }
            strErrorCode = "No Errors";
            return true;
        }

        /// <summary>
        /// Returns the extracted field as a double with no scale factor or offset applied; any
        /// exception, such as from a null array or one shorter than eight bytes, is swallowed and
        /// gives 0.
        /// </summary>
        public double GetValueAsDouble(byte[] msgdata)
        {
            double retVal = 0;

            try
            {
                // Converting a ulong to double cannot throw, so only GetValueAsUInt64 can fail
                // here.
                retVal = Convert.ToDouble(GetValueAsUInt64(msgdata));
            }
            catch (Exception )
            {
            }

            return retVal;
        }

        /// <summary>
        /// Gets the raw field by masking a 64-bit word with m_uiBitMask and shifting it right by
        /// m_bUpperBitBoundary; it depends on the mask having been built or loaded beforehand.
        /// </summary>
        public ulong GetValueAsUInt64(byte[] msgData)
        {
            ulong retVal = 0;
            ulong tmpVal = 0;
            ulong ul_ret_val = 0;

            // When m_bUpperBitBoundary exceeds m_bLowerBitBoundary, nothing is extracted and 0 is
            // returned.
            if (m_bUpperBitBoundary <= m_bLowerBitBoundary)
            {
                // BitConverter uses the machine byte order, so on a little-endian machine
                // msgData[0] is the least significant byte; bytes past index 7 are ignored and a
                // shorter array throws.
                tmpVal = BitConverter.ToUInt64(msgData, 0);
                // Worked example: boundaries 8 and 15 give mask 0xFF00; bytes 12 34 00 00 00 00 00
                // 00 read as 0x3412, mask to 0x3400, and the shift by 8 yields 0x34, which is 52.
                retVal = m_uiBitMask & tmpVal;

                // then do an bit shift based on our bit positions
                ul_ret_val = retVal >> m_bUpperBitBoundary;
            }
            return ul_ret_val;
        }

        /// <summary>
        /// Rebuilds the mask from the current boundaries; call it after changing either boundary,
        /// since GetValueAsUInt64 reads only the stored mask.
        /// </summary>
        public void MakeBitMask()
        {
            // Cleared first so bits from earlier boundaries or a loaded mask do not remain, and
            // inverted boundaries leave a zero mask.
            m_uiBitMask = 0;
            if (m_bUpperBitBoundary <= m_bLowerBitBoundary)
            {
                // Sets every bit from m_bUpperBitBoundary through m_bLowerBitBoundary inclusive,
                // e.g. 4 and 7 give 0xF0, while equal boundaries of 3 give the single bit 0x8.
                for (UInt64 idx = m_bUpperBitBoundary; idx <= m_bLowerBitBoundary; idx++)
                {
                    // Powers of two for indices 0 through 63 are exact in a double, so the cast
                    // yields exactly that one bit.
                    m_uiBitMask |= (UInt64)1 * (UInt64)(Math.Pow((Double)2.0, (Double)idx));
                }
            }
        }
    }
}
