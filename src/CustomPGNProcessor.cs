/*
 * Checks user-entered text for four settings: a custom PGN, a source address, a byte position and
 * a scale factor. Each Is... method parses its string. On success it stores the value for the
 * matching Get... property and puts a success text in GetErrorCode. On failure it keeps the
 * previously stored value and puts the reason there instead. All four checks share one message
 * field, so it describes only the most recent check.
 */
namespace SelveTec
{
    using System;

    class CustomPGNProcessor
    {
        private uint m_uiCustomPGN;
        private uint m_uiSourceAddress;
        private uint m_uiByte;
        private double m_dblScaleFactor;
        private string m_strErrorCode = string.Empty;

        public CustomPGNProcessor()
        {
            m_uiCustomPGN = 0;
            m_uiSourceAddress = 0;
            m_uiByte = 0;
            m_dblScaleFactor = 0.0;
        }
        public string GetErrorCode
        {
            get { return m_strErrorCode; }
        }
        public uint GetPGNCode
        {
            get
            {
                return m_uiCustomPGN;
            }
        }
        /// <summary>
        /// A null argument is not equal to string.Empty. It therefore falls through to TryParse,
        /// fails there, and is reported as not hexadecimal.
        /// </summary>
        public bool IsPGNCorrect(string strPGN)
        {
            if (strPGN == string.Empty)
            {
                m_strErrorCode = "Empty String Error";
                return false;
            }
            uint pgn;
            // HexNumber accepts bare hex digits only, so a "0x" prefix makes parsing fail. For
            // example, "FEF1" gives 65265 and passes.
            bool bl = UInt32.TryParse(strPGN, System.Globalization.NumberStyles.HexNumber, null, out pgn);
            if (!bl)
            {
                m_strErrorCode = "Not a hexadecimal number";
                return false;
            }
            // The limit is inclusive: "FFFF" passes, while "10000" (65536) parses but is rejected
            // here.
            if (pgn > 0xFFFF)
            {
                m_strErrorCode = "PGN value must not be greater than 64K";
                return false;
            }
            m_uiCustomPGN = pgn;
            m_strErrorCode = "No Errors";
            return true;
        }
        public double GetScaleFactor
        {
            get
            {
                return m_dblScaleFactor;
            }
        }
        public bool IsScaleFactorAValidDouble(string dbl)
        {
            double f;
            // Parsed with the current culture, so the decimal separator follows system settings.
            // Any double, including zero or a negative value, is accepted.
            bool bl = Double.TryParse(dbl, out f);
            if (!bl)
            {
                m_strErrorCode = "Not a double";
                return false;
            }
            m_dblScaleFactor = f;
            m_strErrorCode = "No Errors";
            return true;
        }

        public uint GetSourceAddress
        {
            get
            {
                return m_uiSourceAddress;
            }
        }
        public bool IsAValidSourceAddress(string strSA)
        {
            UInt16 SA;
            // Parsing as UInt16 lets values up to FFFF parse before the range test. For example,
            // "100" becomes 256 and produces "Value: 100 is greater than 0xFF". Text beyond FFFF
            // fails parsing and is reported as not a hex number.
            bool bl = UInt16.TryParse(strSA, System.Globalization.NumberStyles.HexNumber, null, out SA);
            if (!bl)
            {
                m_strErrorCode = "Not a Hex Number";
                return false;
            }
            if (SA > 0xFF)
            {
                m_strErrorCode = "Value: " + SA.ToString("X") + " is greater than 0xFF";
                return false;
            }
            m_uiSourceAddress = (uint)SA;
            m_strErrorCode = "No Error";
            return true;
        }

        public uint GetByteNumber
        {
            get
            {
                return m_uiByte;
            }
        }
        public bool IsAValidByteReference(string strByte)
        {
            UInt16 iByte;
            // Also parsed as hex, but only 0 through 7 pass the range test that follows.
            bool bl = UInt16.TryParse(strByte, System.Globalization.NumberStyles.HexNumber, null, out iByte);
            if (!bl)
            {
                m_strErrorCode = "Value is not a number";
                return false;
            }
            if (iByte > 0x07)
            {
                m_strErrorCode = "Value cannot be greater than 7";
                return false;
            }
            m_uiByte = (uint)iByte;
            m_strErrorCode = "No Errors";
            return true;
        }
    }
}
