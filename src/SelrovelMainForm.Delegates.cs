/*
 * Declares the main form's nested data types: a struct that ties a plot index to a selector index
 * and a hash, structures that hold battery-management cell, limit and total-voltage readings, an
 * enum of PGN codes, and delegate signatures for form callbacks. Each struct only holds values,
 * with no logic beyond its constructor and getters.
 */
using System;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using System.Windows.Forms;
using ZedGraph;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace SelveTec
{
    public partial class SelrovelMainForm : Form
    {
		#region Structs Enums & Delegates
        /// <summary>
        /// Every field is private and is set only by the constructor. Only the two indexes and the
        /// hash can be read back, so the limits and the event flag are stored but not exposed here.
        /// A default instance has zero for each int and false for the flag.
        /// </summary>
        public struct PlotPGN
        {
            private int zedIndex;
            private int selectorIndex;
            private int UpperLimit;
            private int LowerLimit;
            private bool enableEvents;
            private int hashCode;

            public PlotPGN(int zIdx, int selIdx, int uplim, int lolim, bool enable, int hash)
            {
                zedIndex = zIdx;
                selectorIndex = selIdx;
                UpperLimit = uplim;
                LowerLimit = lolim;
                enableEvents = enable;
                hashCode = hash;
            }

            public int GetZedIndex()
            {
                return zedIndex;
            }

            public int GetSelectorIndex()
            {
                return selectorIndex;
            }

            /// <summary>
            /// Returns the hash given to the constructor, not a value computed by the runtime's
            /// GetHashCode.
            /// </summary>
            public int GetHashIdentifier()
            {
                return hashCode;
            }
        };

        /// <summary>
        /// The fields fall into groups: cells 1–5, cells 6–10, the high and low cell values, the
        /// high and low cell numbers, and the board temperatures. Each group ends with its own int
        /// counter.
        /// </summary>
        public struct BMS_Board_CellInformation
        {
            public double m_dblCell_1_Voltage;
            public double m_dblCell_2_Voltage;
            public double m_dblCell_3_Voltage;
            public double m_dblCell_4_Voltage;
            public double m_dblCell_5_Voltage;
            public int m_iCell1_5StaleCounter;
            public double m_dblCell_6_Voltage;
            public double m_dblCell_7_Voltage;
            public double m_dblCell_8_Voltage;
            public double m_dblCell_9_Voltage;
            public double m_dblCell_10_Voltage;
            public int m_iCell6_10StaleCounter;
            public double m_dblCell_Hi_Value;
            public double m_dblCell_Lo_Value;
            public int m_iHiLoCellVoltageStaleCounter;
            public int m_iHiCellNumber;
            public int m_iLoCellNumber;
            public int m_iHiLoCellNumberStaleCounter;
            public int m_iLowBoardTemp;
            public int m_iHiBoardTemp;
            public int m_iAmbientTemp;
            public int m_iBoardTempStaleCounter;
        }; //End of BMS_Board_CellInformation structure

        public struct BMS_CellVoltageLimits
        {
            public double m_dblMinVoltage;
            public double m_dblMaxVoltage;
        }; //End of BMS_CellVoltageLimits structure

        /// <summary>
        /// The struct's default leaves m_sBoards null, so the array must be created before any
        /// board is indexed.
        /// </summary>
        public struct BMS_MasterData
        {
            public BMS_Board_CellInformation[] m_sBoards;
            public BMS_CellVoltageLimits m_sLimits;
            public double m_dblSumOfAllCellVoltages;
        }; //End of BMS_MasterData structure

        /// <summary>
        /// The codes are written as decimal uint values.
        /// </summary>
        public enum PGNCodes : uint
        {
            FUEL_GAUGE_PRESET_WRITE = 418335993,
            THROTTLE_INDICATOR_READ = 15729408,
			FUEL_GAUGE_READ = 16710732
        }; //End of PGNCodes enum

		public delegate void ParseFileDelegate (string strFileName);
		public delegate void ProcessRidingHistoryDelegate(UInt16[] buffer, int length);
		private delegate void ReadCANBusHandlerDelegate();
		public delegate void RestartBGProcessesDelegate();
		public delegate void SendSamplingButtonClickEventDelegate();
		public delegate void UpdateGUIDelegate(string statusMsg, int progress);
		public delegate void UpdateMCHistoryUploadDelegate (string statusMsg, int progress, MotorControllerInterfaceReason reason);
		public delegate void UpdateStatusDisplayDelegate(string msg);
		#endregion
    }
}
