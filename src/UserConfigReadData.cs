using System;
namespace SelveTec
{
    /// <summary>
    /// Describes one value inside a read PGN payload. The value is extracted by masking the bit
    /// range from UpperBitBoundary up to LowerBitBoundary, and the mask must be built with
    /// MakeBitMask before use.
    /// </summary>
    internal class UserConfigReadData
    {
        UInt32  m_uiPGN; // the parameter group number of this requested read PGN
        Byte    m_bSourceAddress; // typically the address of the  motor controller
        Byte    m_bDestinationAddress;// typically the address of the service tool
        Double  m_dblScaleFactor; // this public member can apply to all datatypes
        Double  m_dblOffset; //this public member can apply to all datatypes
        Byte    m_bLowerBitBoundary;
        Byte    m_bUpperBitBoundary; 
        string  m_strUnits;
        UInt64  m_uiBitMask; // represents the BitMask of interest

        public UserConfigReadData()
        {
            m_uiPGN = 0;
            m_bSourceAddress = 0;
         // The bit mask is not set here. It stays 0 until MakeBitMask or BitMask is called, so
         // values read as 0 until then.
         m_bDestinationAddress = 249;// typically the address of the service tool
            m_dblScaleFactor = 1.0;
            m_dblOffset = 0.0;
            m_bLowerBitBoundary = 0;
            m_bUpperBitBoundary = 0; 
            m_strUnits = "N/A";

        }

        // must ensure that DestinationAddress is the address of the service tool

        public double GetValueAsDouble(Byte[] msgdata)
        {
              Double result = 0;
              try
              {
                  // Returns the raw masked bits. ScaleFactor and Offset are not applied here. Any
                  // exception, such as a payload shorter than 8 bytes, gives 0.
                  result = Convert.ToDouble(GetValueAsUInt64(msgdata));
              }
              catch (Exception)
              {
                  ;
              }
          
            return result;
        }

        public UInt64 GetValueAsUInt64(Byte[] msgData)
        {
            UInt64 result = 0;
            UInt64 temp = 0;
            Byte[] arra = new Byte[8];
            UInt64 retval = 0;
         
            // UpperBitBoundary is the low bit index despite its name. Bytes are read in the
            // machine's byte order (little-endian on Windows); bits 8 to 15, for example, select
            // the second byte. An inverted range returns 0.
            if (m_bUpperBitBoundary <= m_bLowerBitBoundary)
            {
               // we take the first eight wokring bytes and this seems to make the bit manipulations easier...
                temp = BitConverter.ToUInt64(msgData, 0);
           
                // we have [ LowerBitBoundary, UpperBitBoundary ]
                result = (m_uiBitMask & temp);
                retval = (result >> (int)m_bUpperBitBoundary);

            }
            return retval;

        }

        public void MakeBitMask()
        {

            m_uiBitMask = 0;

            if (m_bUpperBitBoundary <= m_bLowerBitBoundary)
            {
               // A LowerBitBoundary of 64 or more wraps the shift count, because C# masks shift
               // counts to 6 bits for 64-bit values, so the mask is wrong.
               for (UInt64 i = m_bUpperBitBoundary; i <= m_bLowerBitBoundary; ++i)
                {
                    m_uiBitMask |= ( 1UL << (int)i );
                }


            }
        }// end function

        public UInt64 GetDataValue(Byte[] msgBytes)
        {
            UInt64 temp = 0;
            Byte[] tempbytes = new Byte[8];

            return temp;
        }

        public UInt64 BitMask
        {
            get
            {
                return m_uiBitMask;
            }
            set
            {
                m_uiBitMask = value;
            }
        }

        public Byte DestinationAddress
        {
            get
            {
                return m_bDestinationAddress;
            }
            set
            {
                m_bDestinationAddress = value;
            }
        }

        public string Units {get { return m_strUnits;} set { m_strUnits = value;}}
        public UInt32 PGN { get { return m_uiPGN; } set { m_uiPGN = value; } }
        public Byte SourceAddress { get { return m_bSourceAddress; } set { m_bSourceAddress = value; } }
        public Double ScaleFactor { get { return m_dblScaleFactor; } set { m_dblScaleFactor = value; } }
        public Double Offset { get { return m_dblOffset; } set { m_dblOffset = value; } }
        public Byte LowerBitBoundary { get { return m_bLowerBitBoundary; } set { m_bLowerBitBoundary = value; } }
        public Byte UpperBitBoundary { get { return m_bUpperBitBoundary; } set { m_bUpperBitBoundary = value; } }
    }

}
