using System;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;

namespace SelveTec
{
    public class Utility
    {
        #region HWVersion
        /// <summary>
        /// Hardware model flags, one bit each, so a feature mask can OR them together. A new model
        /// must take an unused bit, such as 0x10, or masks will match the wrong bikes.
        /// </summary>
        public const ushort VX1Li = 0x1;
        public const ushort VX1Ni = 0x2;
        public const ushort VX2 = 0x4;
        public const ushort VX3Li = 0x8;
        #endregion

        #region Enums

        public enum UtilityErrorCodes
        {
            NO_ERROR,
            INVALID_NUMBER_ERROR,
            MIN_BOUNDARY_ERROR,
            MAX_BOUNDARY_ERROR
        }
        #endregion

        #region Structures

        /// <summary>
        /// Matches the COFF file header field by field. The fields must stay in this order and keep
        /// these types, because GetBuildDateTime copies raw bytes straight into this struct.
        /// </summary>
        public struct _IMAGE_FILE_HEADER
        {
            public ushort Machine;
            public ushort NumberOfSections;
            public uint TimeDateStamp;
            public uint PointerToSymbolTable;
            public uint NumberOfSymbols;
            public ushort SizeOfOptionalHeader;
            public ushort Characteristics;
        }

        public struct BikeSelectionFWDownloadData
        {
            public ushort uiCharger;
            public ushort uiMotorController;
            public ushort uiICM;
            public ushort IC;
            public ushort TiltController;
            public ushort BatteryManagementSystem;
        };


        public struct BikeSelectionServiceData
        {
            public ushort uiCellVoltages;
            public ushort uiCellTemps;
            public ushort uiNiModuleTemps;
            public ushort uiModes;
            public ushort uiLimits;
            public ushort uiStimulus;
            public ushort uiRecording;
            public ushort uiTotalVoltages;
        };

        public struct BikeSelectionMasterControlData
        {
            public BikeSelectionFWDownloadData stFWDownloadData;
            public BikeSelectionServiceData stServiceData;
            public ushort uiBikeSelectionServiceData;
            public ushort uiBikeSelectionFWDownloadData;
            public ushort uiBikeSelectionCmdConfigData;
            public ushort uiBikeSelectionCANBusTestData;
            public ushort uiBikeSelectionPlotData;
            public ushort uiBikeSelectionRidingHistoryData;
            public ushort uiBikeSelectionViewPGNData;
            public ushort uiBikeSelectionDashboardData;
            public ushort uiBikeSelectionEncoderData;
            public ushort uiBikeSelectionDataSummaryData;
            public ushort uiBikeSelectionTiltData;
        };

        public static BikeSelectionMasterControlData stMasterBikeSelectionData;

        #endregion

        #region Member Variables
        static private string m_strErrorCode = String.Empty;
        #endregion

        #region Methods

        // Initialize data bits in the bikesellection array for applicability by Bike
        public static void InitializeBikeSelectionData()
        {
            // Each mask lists the models a feature applies to. For example, TiltData is VX3Li only
            // (0x8), and CmdConfigData covers all four models (0xF).
            stMasterBikeSelectionData.uiBikeSelectionCANBusTestData = VX1Li | VX1Ni | VX3Li;
            stMasterBikeSelectionData.uiBikeSelectionCmdConfigData = VX1Li | VX1Ni | VX2 | VX3Li;
            stMasterBikeSelectionData.uiBikeSelectionEncoderData = VX1Li | VX1Ni | VX3Li;
            stMasterBikeSelectionData.uiBikeSelectionDashboardData = VX1Li | VX1Ni | VX3Li;
            stMasterBikeSelectionData.uiBikeSelectionServiceData = VX1Li | VX3Li;
            stMasterBikeSelectionData.uiBikeSelectionPlotData = VX1Li | VX1Ni | VX2 | VX3Li;
            stMasterBikeSelectionData.uiBikeSelectionRidingHistoryData = VX1Li | VX1Ni | VX3Li;
            stMasterBikeSelectionData.uiBikeSelectionViewPGNData = VX1Li | VX1Ni | VX2 | VX3Li;
            stMasterBikeSelectionData.uiBikeSelectionFWDownloadData = VX1Li | VX1Ni | VX2 | VX3Li;
            stMasterBikeSelectionData.uiBikeSelectionDataSummaryData = VX1Li | VX1Ni | VX3Li;
            stMasterBikeSelectionData.uiBikeSelectionTiltData = VX3Li;

            // Initialize Service Data
            stMasterBikeSelectionData.stServiceData.uiCellTemps = (VX1Li | VX3Li);
            stMasterBikeSelectionData.stServiceData.uiCellVoltages = (VX1Li | VX3Li);
            stMasterBikeSelectionData.stServiceData.uiLimits = (VX1Li | VX3Li);
            stMasterBikeSelectionData.stServiceData.uiModes = (VX1Li | VX1Ni | VX3Li);
            stMasterBikeSelectionData.stServiceData.uiNiModuleTemps = (VX1Ni);
            stMasterBikeSelectionData.stServiceData.uiRecording = (VX1Li | VX3Li);
            stMasterBikeSelectionData.stServiceData.uiStimulus = (VX1Li | VX3Li);
            stMasterBikeSelectionData.stServiceData.uiTotalVoltages = (VX1Li | VX1Ni | VX3Li);

            // Initialize FW Download Data
            stMasterBikeSelectionData.stFWDownloadData.BatteryManagementSystem = (VX1Li | VX3Li);
            stMasterBikeSelectionData.stFWDownloadData.IC = (VX1Li | VX1Ni | VX3Li);
            stMasterBikeSelectionData.stFWDownloadData.TiltController = (VX3Li);
            stMasterBikeSelectionData.stFWDownloadData.uiCharger = (VX1Li | VX1Ni | VX3Li);
            stMasterBikeSelectionData.stFWDownloadData.uiICM = (VX1Li | VX1Ni | VX2);
            stMasterBikeSelectionData.stFWDownloadData.uiMotorController = (VX3Li);
        }

        /// <summary>
        /// Function reads the PE header of the file for linkerstamp 
        /// to returns the build time of application.
        /// </summary> 
        /// <param name="assembly">Current running application</param>        
        /// <returns>Returns application build time as System.DateTime instance</returns>        
        public static DateTime GetBuildDateTime(Assembly assembly)
        {
            if (File.Exists(assembly.Location))
            {
                // The buffer must hold both the 4-byte reads and the whole header struct, which is
                // 20 bytes with sequential layout.
                var buffer = new byte[Math.Max(Marshal.SizeOf(typeof(_IMAGE_FILE_HEADER)), 4)];
                using (var fileStream = new FileStream(assembly.Location, FileMode.Open, FileAccess.Read))
                {
                    // Offset 0x3C in the DOS header holds the file offset of the PE signature.
                    fileStream.Position = 0x3C;
                    fileStream.Read(buffer, 0, 4);
                    fileStream.Position = BitConverter.ToUInt32(buffer, 0); // COFF header offset
                    // Skips the 4-byte signature so the next read starts at the COFF header.
                    fileStream.Read(buffer, 0, 4); // "PE\0\0"
                    fileStream.Read(buffer, 0, buffer.Length);
                }
                // The buffer is pinned so its address stays fixed while PtrToStructure reads from
                // it. It is freed in the finally block even if the marshalling throws.
                var pinnedBuffer = GCHandle.Alloc(buffer, GCHandleType.Pinned);

                try
                {
                    var coffHeader = (_IMAGE_FILE_HEADER)Marshal.PtrToStructure(pinnedBuffer.AddrOfPinnedObject(), typeof(_IMAGE_FILE_HEADER));

                    // TimeDateStamp counts seconds since 1970-01-01 UTC. For example, a stamp of
                    // 86400 gives 1970-01-02 00:00 UTC, which is then converted to local time.
                    return TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1) + new TimeSpan(coffHeader.TimeDateStamp * TimeSpan.TicksPerSecond));
                }
                finally
                {
                    pinnedBuffer.Free();
                }
            }

            // Returns DateTime.MinValue when the assembly has no file on disk.
            return new DateTime();
        }

        /// <summary>
        /// Function checks for a valid hex byte
        /// </summary> 
        /// <param name="strValue">string to convert to hex</param>        
        /// <returns>false if not a hex number</returns>        
        public static bool CheckIfHexByte(string strValue)
        {

            // Only values up to FF pass, so the entry must fit in one byte. On
            // failure the exception text is shown to the user before returning false.
            try
            {
                UInt16 result = Byte.Parse(strValue, System.Globalization.NumberStyles.HexNumber);
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message);
                return false;
            }

            return true;

        } // End CheckIfHexByte

        /// <summary>
        /// Function determines if the input string is an unsigned int and returns true or false
        /// </summary> 
        /// <param name="value">String to convert to unsigned int</param>        
        /// <param name="minValue">Minimum value allowed in the bounded string</param>        
        /// <param name="maxValue">Maximum value allowed in the bounded string</param>        
        /// <returns>UtilityErrorCodes</returns>        
        public static UtilityErrorCodes IsCorrectUnsignedInt (string value, UInt32 minValue, UInt32 maxValue)
        {
            UInt32 unsigned_value = 0;
            // Empty, negative or non-numeric input fails here, before any range check.
            if (UInt32.TryParse(value, out unsigned_value) == false) // If the input string can't be parsed into an unsigned int
            {
                return UtilityErrorCodes.INVALID_NUMBER_ERROR;
            }else if ((minValue == 0) && (maxValue == 0)){ // If no checking of input value is required
                return UtilityErrorCodes.NO_ERROR;
            }else if (unsigned_value < minValue) { // If the unsigned input is too small
                return UtilityErrorCodes.MIN_BOUNDARY_ERROR; 
            }else if (unsigned_value > maxValue) { // If the usingned input is too large
                return UtilityErrorCodes.MAX_BOUNDARY_ERROR;
            }

            return UtilityErrorCodes.NO_ERROR; //Otherwise assume no errors
        } // End IsCorrectUnsignedInt
        
        /// <summary>
        /// Function determines if the given file exists
        /// </summary>   
        /// <param name="strFilePath">File String to check for existence</param>        
        /// <returns>True if file Exists Otherwise False</returns>        
        public static bool DoesFileExist (string strFilePath)
        {
            FileInfo fInfo = null;

            try
            {
                // The FileInfo constructor throws for a null, empty or malformed path. Those cases
                // end up as an error message rather than an exception.
                fInfo = new FileInfo(strFilePath);
            }
            catch (Exception e)
            {
                // The error text is kept in a single static field. Each failure overwrites it, and
                // a successful check does not clear it.
                m_strErrorCode = "File Error - " + e.Message;
                return false;
            }

            if (fInfo.Exists == false)
            {
                m_strErrorCode = "File: [" + strFilePath + "] does not exist";
                return false;
            }

            return true;
        } // End DoesFileExist

        /// <summary>
        /// Returns the text from the last failed DoesFileExist call. The same text can still be
        /// returned after a later call succeeds.
        /// </summary>
        public static String GetErrorMessage
        {
            get { return m_strErrorCode; }
        }

        #endregion
    }
}
