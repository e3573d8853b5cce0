/*
 * Keeps a fixed table of riding-history records, one for each block laid back to back across a
 * memory range, with each block's start address worked out at construction. Callers fill records
 * through SetRidingHistoryBlock. They read them back by index, by matching a start address, or by
 * stepping backwards with GetNextReverseBlock, which moves the shared CurrentIndex cursor. Because
 * RIDING_HISTORY_DATA is a struct, every read hands back a copy, so edits must be written back
 * with SetRidingHistoryBlock.
 */
using System;

namespace SelveTec
{
    class RidingHistoryDataManager
    {
        private UInt16 m_uiNHA_Address;
        private UInt16 m_uiDataStartAddress;
        private UInt16 m_uiDataEndAddress;
        private int    m_uiNumDataBlocks;
        private RIDING_HISTORY_DATA[]   m_stRidingHistoryData;
        /// <summary>
        /// Cursor for GetNextReverseBlock; it starts at 0 and is decremented before each read.
        /// </summary>
        private int m_iCurrentIndex;

        public struct RIDING_HISTORY_DATA
        {
            public UInt16 m_uiBlockStartAddress;
            public int m_iOnTimeSeconds;
            public string m_strOnTimeString;
            public Double  m_dblDistanceKm;
            public Double  m_dblDistanceMi;

            public Double m_dblAmpHrs;
            public int m_iFaultCode;
            public byte m_bFuelGaugeStart;     
            public byte m_bFuelGaugeEnd;
            public Double m_dblChargeAmpHrs30;
            public Double m_dblChargeAmpHrs42;
            public int m_iBatteryTemperature;
            public byte m_bHiCellVoltage;
            public byte m_bLowCellVoltage;
            public int m_iRidingTimeInSecs;
            public string m_strRidingTimeString;
            public string m_strTimeStamp;
        }

        public RidingHistoryDataManager(UInt16 m_uiMinAddress, UInt16 m_uiMaxAddress, UInt16 ui_blockSize)
        {
            m_iCurrentIndex = 0;
            UInt16 theDataLength = (UInt16)(m_uiMaxAddress - m_uiMinAddress);

            m_uiDataStartAddress = m_uiMinAddress; // as stated, for the riding history data blocks
            m_uiDataEndAddress = m_uiMaxAddress; // as specified in the Read Memory function call
            // and the end of the riding history data block memory

            m_uiNumDataBlocks = 0;
            UInt16 temp;

            // copy all the data blocks

            temp = m_uiMinAddress;

            // Counts blocks by stepping from the minimum address in blockSize steps until the
            // maximum is reached; the do-while counts at least one block even when min equals max.
            // Example: min 0x100, max 0x200, size 0x40 steps through 0x140, 0x180, 0x1C0 and
            // 0x200, giving 4 blocks.
            do
            {
                ++m_uiNumDataBlocks;
               temp += ui_blockSize;

            } while (temp < m_uiMaxAddress);

          
            // allocate storage for RID blocks
            m_stRidingHistoryData = new RIDING_HISTORY_DATA[m_uiNumDataBlocks];

            
            for (int iIndex = 0; iIndex < m_uiNumDataBlocks; ++iIndex)
            {
                // Block i starts at start + size*i, truncated to 16 bits; with the example above
                // the starts are 0x100, 0x140, 0x180 and 0x1C0.
                m_stRidingHistoryData[iIndex].m_uiBlockStartAddress = (UInt16)(m_uiDataStartAddress + (ui_blockSize * iIndex));

                // Passing false keeps the start address just assigned while the other fields get
                // their defaults.
                InitRidingHistoryData(ref m_stRidingHistoryData[iIndex], false); 
            }

        } // end constructor

        // iteration important here
        public RIDING_HISTORY_DATA GetNextReverseBlock()
        {
            // Decrements before reading, so from the initial index 0 the first call wraps to the
            // last block; with 4 blocks the sequence is 3, 2, 1, 0, 3.
            --m_iCurrentIndex;
            if (m_iCurrentIndex < 0)
            {
                m_iCurrentIndex = m_uiNumDataBlocks - 1;
            }
            return m_stRidingHistoryData[m_iCurrentIndex];


        }

        public void InitRidingHistoryData(ref RIDING_HISTORY_DATA block, bool binitStartAddress)
        {
            // GetRidingHistoryBlock passes true for an index past the end, so the default record
            // it returns reports address 0.
            if (binitStartAddress)
            {
                block.m_uiBlockStartAddress = 0; // initialize riding history block address

            }
            block.m_bFuelGaugeEnd = 0;

            block.m_bFuelGaugeStart = 0;

            block.m_bHiCellVoltage = 0;

            block.m_bLowCellVoltage = 0;

            block.m_dblChargeAmpHrs30 = (-99.0);// so we are catching any anomalies in reported data
            block.m_dblChargeAmpHrs42 = (-99);
            block.m_dblDistanceKm = 0;
            block.m_dblDistanceMi = 0;
            block.m_dblAmpHrs = -99;
            block.m_iBatteryTemperature = 0;
            block.m_iFaultCode = 0;
            block.m_iOnTimeSeconds = 0;
            block.m_iRidingTimeInSecs = 0;
            block.m_strOnTimeString = String.Empty;
            block.m_strRidingTimeString = String.Empty;
            block.m_strTimeStamp = String.Empty;

        }

        public UInt16 NHA_Address { get { return m_uiNHA_Address; } set { m_uiNHA_Address = value; } }

        public UInt16 MemoryStartAddress { get { return m_uiDataStartAddress; } }
        public UInt16 MemoryEndAddress { get { return m_uiDataEndAddress; } }

        public int NumberOfBlocks { get { return m_uiNumDataBlocks; } }

        public UInt16[] BlockStartAddressArray
        {

            get
            {
                // Builds a fresh array on each read, in block order, so changing it does not alter
                // the stored records.
                UInt16[] uiAddressArray = new UInt16[m_uiNumDataBlocks];
                for (int iCnt = 0; iCnt < m_uiNumDataBlocks; ++iCnt)
                {
                    uiAddressArray[iCnt] = m_stRidingHistoryData[iCnt].m_uiBlockStartAddress;
                }
                return uiAddressArray;
            }
        }

        public RIDING_HISTORY_DATA     GetRidingHistoryBlock(int iIndex)
        {
            RIDING_HISTORY_DATA retval;
            retval = new RIDING_HISTORY_DATA();
            // An index past the last block returns a freshly defaulted record with address 0
            // instead of throwing.
            if (iIndex > m_uiNumDataBlocks - 1)
            {
                InitRidingHistoryData(ref retval, true);// initialize non-trivial values to defaults
                // and set the Iteration start address to 0
                
                return retval;
            }
            return m_stRidingHistoryData[iIndex];
        }

        public bool  SetRidingHistoryBlock(RIDING_HISTORY_DATA blockData, int iIndex)
        {
            // Rejects indices past the end and leaves the table unchanged; otherwise the struct is
            // stored as a copy.
            if (iIndex > m_uiNumDataBlocks - 1)
            {
                return false;
            }

            m_stRidingHistoryData[iIndex] = blockData;
            return true;

        }

        public int GetIndexMatchingNHA(UInt16 uiNHA)
        {
            int iNumBlocks = m_uiNumDataBlocks;

            // Linear scan for the first block whose start address equals the given value; -99
            // means no block matched.
            for (int iCnt = 0; iCnt < iNumBlocks; ++iCnt)
            {
                if (m_stRidingHistoryData[iCnt].m_uiBlockStartAddress == uiNHA)
                {
                    return iCnt;
                }
            }
            return -99;
        }

        /// <summary>
        /// Setting this to n makes the next GetNextReverseBlock call return block n-1, or the last
        /// block when n is 0.
        /// </summary>
        public int CurrentIndex { get { return m_iCurrentIndex; } set { m_iCurrentIndex = value; } }

    }
}
