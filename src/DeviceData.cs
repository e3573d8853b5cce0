/*
 * Holds a device's memory images as UInt32 arrays: program memory as a page-by-word grid, plus
 * EEPROM, config words and user IDs. The constructor sizes every array, fills program memory with
 * the blank value and then resets each page's address range. It does not fill EEPROM or user IDs;
 * ClearEEPromMemory and ClearUserIDs do that, choosing fill values from byte widths.
 */
using System;

namespace SelveTec
{
    public class DeviceData
    {
        //program memory
        public UInt32[,] ProgramMemory;

        /// <summary>
        /// EEPrommMemory properties
        /// </summary>
        public UInt32[] EEPromMemory;

        /// <summary>
        /// ConfigWord properties
        /// </summary>
        public UInt32[] ConfigWords;

        /// <summary>
        /// UserIDs properties
        /// </summary>
        public UInt32[] UserIDs;

        // this scheme allows us to have one array per Memory Region
        public UInt32 numPages;
        public UInt32[] lowAddress;
        public UInt32[] highAddress;

        public UInt64[] pageStorage;

        public DeviceData( UInt32 Pages, UInt32 progMemSize, UInt16 eeMemSize, byte numConfigs, byte numIDs, UInt32 memBlankVal, int eeBytes, int idBytes )
        {
            // The first index is the page and the second is the word within that page.
            ProgramMemory = new UInt32[Pages, progMemSize];
            EEPromMemory = new UInt32[eeMemSize];
            ConfigWords = new UInt32[numConfigs];
            pageStorage = new UInt64[Pages];

            lowAddress = new UInt32[Pages];
            highAddress = new UInt32[Pages];

            UserIDs = new UInt32[numIDs];

            numPages = Pages;

            ClearProgramMemory( memBlankVal, progMemSize );
            SetAddressRange( progMemSize );
        }

        /// <summary>
        /// Resets every page so that lowAddress is ssize, highAddress is 0 and pageStorage is 0.
        /// For example, ssize 0x2000 gives low 0x2000 above high 0.
        /// </summary>
        public void SetAddressRange( UInt32 ssize )
        {
            for( int i = 0; i < (int)numPages; i++ )
            {
                lowAddress[i] = ssize;
                highAddress[i] = 0;
                pageStorage[i] = 0;
            }
        }

        public void ClearProgramMemory( UInt32 memBlankVal, UInt32 progMemSize )
        {
            for( int j = 0; j < (int)numPages; j++ )
            {
                for( int i = 0; i < (int)progMemSize; i++ )
                {
                    ProgramMemory[j, i] = memBlankVal;
                }
            }
        }
        /// <summary>
        /// Fills the array with memBlankVal, or with 0xFF when idBytes is 1. An empty array is left
        /// alone.
        /// </summary>
        public void ClearUserIDs( int idBytes, UInt32 memBlankVal )
        {
            if( UserIDs.Length > 0 )
            {
                UInt32 ee_val = memBlankVal;

                if( idBytes == 1 )
                {
                    ee_val = 0xFF;
                }

                for( int i = 0; i < UserIDs.Length; i++ )
                {
                    UserIDs[i] = ee_val;
                }
            }
        }
        /// <summary>
        /// The fill is 0xFF by default and 0xFFFF for two-byte cells. Because the 0xFFF check runs
        /// last, it wins: eeBytes 2 with memBlankVal 0xFFF fills 0xFFF.
        /// </summary>
        public void ClearEEPromMemory( int eeBytes, UInt32 memBlankVal )
        {
            if( EEPromMemory.Length > 0 )
            {
                UInt32 ee_val = 0xFF;

                if( eeBytes == 2 )
                {
                    ee_val = 0xFFFF;
                }
                if( memBlankVal == 0xFFF )
                {
                    ee_val = 0xFFF;
                }

                for( int i = 0; i < EEPromMemory.Length; i++ )
                {
                    EEPromMemory[i] = ee_val;
                }
            }
        }
    }
}
