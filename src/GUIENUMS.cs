/*
 * Shared constants for the SelveTec GUI: bike models and modes, J1939 command and read
 * identifiers, ECU bit masks, SPN indices, charger setpoints, node addresses, firmware targets,
 * load error codes and plot-variable codes. Only enums and byte constants live here, so the
 * numbers themselves are the contract. Members without an explicit value take their position, and
 * reordering or inserting them renumbers every later one. Most CAN values follow one J1939 layout:
 * priority in the top bits, then the PF and PS bytes, then a source byte that is zero here.
 */
namespace SelveTec
{
    /// <summary>
    /// NORMAL is 0, so an unassigned BikeMode field reads as NORMAL.
    /// </summary>
    public enum BikeMode
    {
        NORMAL = 0,
        CHARGING = 1,
        CALIBRATION = 2
    }

    /// <summary>
    /// The values are single bits (1, 2, 4, 8), so models can be OR'ed into a mask, for example
    /// VX1Ni | VX2 = 5. The enum has no [Flags] and no zero member, though, so 5 prints as "5" and
    /// default(BikeTypeEnums) names no model.
    /// </summary>
    public enum BikeTypeEnums
    {
        VX1Ni = 1,
        VX1Li = 2,
        VX2 = 4,
        VX3Li = 8
    }

    public enum ButtonType
    {
        SEND = 0,
        EDIT
    }

    /// <summary>
    /// Most values are 29-bit J1939 identifiers. For example, 0x18EF4C00 splits into priority 6
    /// (0x18 &gt;&gt; 2), PF 0xEF (proprietary A), PS 0x4C (the charger's SourceAddresses value)
    /// and a source byte of zero. Every value is below 0x20000000, so each fits the uint ID of
    /// TPCANMsg even though the enum is long-backed.
    /// </summary>
    public enum CAN_CMD_PGN : long
    {
        CMD_CHARGER_PGN_01      = 0x18EF4C00,
        CMD_MC_PGN_01           = 0x18EF0500,
        /// <summary>
        /// PF 0xD9 is the J1939 DM14 memory-access request, and PS 0x05 equals MC_SA.
        /// </summary>
        CMD_MC_PGN_PRG          = 0x18D90500,
        CMD_ICM_PGN_01          = 0x18EFAA00,
        /// <summary>
        /// The ICM group uses PS 0xAA, and the PF byte picks the message: 0xD9 DM14 memory access,
        /// 0xEC transport-protocol connection management, 0xEB transport-protocol data, 0xD7 DM16
        /// binary data transfer.
        /// </summary>
        CMD_ICM_PGN_MEM_ACC     = 0x18D9AA00, // Memory access to ICM memory
        CMD_ICM_PGN_XFER_REQ    = 0x18ECAA00, // Memory Transfer request
        CMD_ICM_PGN_SEQUENCE_DATA       = 0x18EBAA00, // Send multiple at once Sequential data
        CMD_ICM_PGN_SINGLE_DATA = 0x18D7AA00, // Send a single Sequential data to memory communications ICM
        /// <summary>
        /// The charger group repeats the ICM layout with PS 0x4C in place of 0xAA.
        /// </summary>
        CMD_CHARGER_PGN_MEM_ACC         = 0x18D94C00, // Memory access to charger memory
        CMD_CHARGER_PGN_XFER_REQ        = 0x18EC4C00, // Memory Transfer request
        CMD_CHARGER_PGN_SEQUENCE_DATA   = 0x18EB4C00, // Send multiple at once Sequential data Charger
        CMD_CHARGER_PGN_SINGLE_DATA     = 0x18D74C00,// Send a single Sequential data to memory communications Charger
        /// <summary>
        /// The tilt group uses PS 0x27, which equals TILT_SA.
        /// </summary>
        CMD_TILT_PGN_01         = 0x18EF2700,
        CMD_TILT_PGN_MEM_ACC    = 0x18D92700, // Memory access to TILT memory
        CMD_TILT_PGN_XFER_REQ   = 0x18EC2700, // Memory Transfer request
        CMD_TILT_PGN_SEQUENCE_DATA = 0x18EB2700, // Send multiple at once Sequential data TILT
        CMD_TILT_PGN_SINGLE_DATA   = 0x18D72700, // Send a single Sequential data to memory communications TILT
        /// <summary>
        /// The BMS entries use PS 0x40 (BMS_SA), and this group has no transfer-request or
        /// sequence-data entries.
        /// </summary>
        CMD_BMS_PGN_MEM_ACC     = 0x18D94000, // Memory access to BMS memory
        CMD_BMS_PGN_SINGLE_DATA = 0x18D74000, // Send a single Sequential data to memory communications BMS
        CMD_BMS_PGN_01          = 0x18EF4000, // Command for the BMS
        /// <summary>
        /// The priority bits are zero here (0xEFAA00 against 0x18EFAA00). This value equals
        /// CMD_VX1_ICM_PGN_THROTTLE_CTRL, so the two names are one enum value and cannot both be
        /// case labels in one switch.
        /// </summary>
        CMD_VX2_ICM_PGN_01      = 0xEFAA00,   // Message Command to the ICM
        /// <summary>
        /// This entry and the next duplicate CMD_ICM_PGN_MEM_ACC and CMD_ICM_PGN_SINGLE_DATA, so
        /// ToString on such a value may return either name.
        /// </summary>
        CMD_VX2_ICM_PGN_MEM_ACC = 0x18D9AA00, // Memory access to ICM memory
        CMD_VX2_ICM_PGN_SINGLE_DATA = 0x18D7AA00, // Send a single Sequential data to memory communications ICM

        CMD_VX1_ICM_PGN_THROTTLE_CTRL = 0xEFAA00, // Throttle control command message to ICM

        /// <summary>
        /// In CANopen, an SDO request goes out on COB-ID 0x600 plus the node ID, which is an 11-bit
        /// standard identifier rather than a 29-bit J1939 one.
        /// </summary>
        CMD_VX2_MC_PGN_SDO = 0x0600, // SDO based command message to MC2

        /// <summary>
        /// This is the only entry with a nonzero low byte: PF 0xEF, PS 0x27 (TILT_SA) and source
        /// 0xF9 (DIAGNOSTIC_SA) together make a complete identifier.
        /// </summary>
        CMD_VX3_ICM_TEST_TILT = 0x18EF27F9
    }
    /// <summary>
    /// Most values hold a J1939 PGN shifted left by eight, with the priority and source bytes zero.
    /// For example, READ_PGN_FEE0 is PGN 0xFEE0 stored as 0x00FEE000, so the name's four hex digits
    /// sit in bits 8 to 23.
    /// </summary>
    public enum CAN_READ_PGN : long
    {
        READ_PGN_FEE0           = 0x00FEE000,
        /// <summary>
        /// 0xFEE6 is the J1939 time/date PGN, and READ_IC_DATE carries the same PGN with priority 6
        /// added (0x18FEE600).
        /// </summary>
        READ_PGN_FEE6           = 0x00FEE600,
        READ_PGN_FEEB           = 0x00FEEB00,
        READ_PGN_FEEC           = 0x00FEEC00,
        READ_PGN_FEED           = 0x00FEED00,
        READ_PGN_FEEE           = 0x00FEEE00,
        READ_PGN_FEEF           = 0x00FEEF00,

        READ_PGN_FF05           = 0x00FF0500,
        READ_PGN_EEE0           = 0x00EEE000,
        READ_PGN_FEF1           = 0x00FEF100,
        /// <summary>
        /// 0xFECA is the J1939 DM1 active-trouble-code PGN.
        /// </summary>
        READ_PGN_FECA           = 0x00FECA00,
        READ_PGN_FF0F           = 0x00FF0F00,
        READ_PGN_F003           = 0x00F00300,
        READ_PGN_F004           = 0x00F00400,
        READ_PGN_F005           = 0x00F00500,
        READ_PGN_F006           = 0x00F00600,
        READ_PGN_F007           = 0x00F00700,
        READ_PGN_F008           = 0x00F00800,

        READ_PGN_FEF6           = 0x00FEF600,
        READ_PGN_FEE1           = 0x00FEE100,
        READ_PGN_FEE2           = 0x00FEE200,
        READ_PGN_FEF7           = 0x00FEF700,
        READ_PGN_FEF8           = 0x00FEF800,
        READ_PGN_FEF9           = 0x00FEF900,
        READ_PGN_FEFA           = 0x00FEFA00,
        READ_PGN_FEFC           = 0x00FEFC00,
        READ_PGN_FEFD           = 0x00FEFD00,
        READ_PGN_FF0A           = 0x00FF0A00,
        READ_PGN_FF0B           = 0x00FF0B00,
        READ_PGN_FF0C           = 0x00FF0C00,
        READ_PGN_FF0D           = 0x00FF0D00,
        READ_PGN_FF0E           = 0x00FF0E00,
        READ_PGN_FF10           = 0x00FF1000,
        READ_PGN_FF11           = 0x00FF1100,
        READ_PGN_FEF3           = 0x00FEF300,
        READ_PGN_FDF0           = 0x00FDF000,
        READ_PGN_FF14           = 0x00FF1400,
        READ_PGN_FF19           = 0x00FF1900,
        /// <summary>
        /// 0xEA00 is the J1939 request PGN.
        /// </summary>
        READ_PGN_EA00           = 0x00EA0000,
        /// <summary>
        /// 0xFEDA is the J1939 software identification PGN.
        /// </summary>
        READ_PGN_FEDA           = 0x00FEDA00,

        /// <summary>
        /// Despite the digits in its name, the value is PF 0xEF with PS 0x27, which is proprietary
        /// A directed at TILT_SA.
        /// </summary>
        READ_PGN_18EF           = 0x00EF2700,
        /// <summary>
        /// From here on the values are unshifted and below 0x800, so each fits an 11-bit standard
        /// identifier; 0x0000200 is simply 0x200.
        /// </summary>
        READ_PGN_0227           = 0x00000227,
        READ_PGN_0200           = 0x0000200,
        READ_PGN_0351           = 0x00000351,
        READ_PGN_0477           = 0x00000477,
        READ_PGN_0481           = 0x00000481,
        READ_PGN_0500           = 0x00000500,
        READ_IC_DATE            = 0x18FEE600
    }

    /// <summary>
    /// Bit masks for the ECU's 
    /// </summary>
    [System.Flags]
    public enum CAN_ECU_MASKS
    {
        /// <summary>
        /// Each member is one bit, so a set of nodes combines with |. For example, MC_MASK |
        /// ICM_MASK | BM1_MASK = 0x0023, which [Flags] prints as "MC_MASK, ICM_MASK, BM1_MASK". No
        /// member is zero, so an empty set prints as "0".
        /// </summary>
        MC_MASK = 0x0001,
        ICM_MASK = 0x0002,
        INS_MASK = 0x0004,
        BC_MASK = 0x0008,
        FC_MASK = 0x0010,
        BM1_MASK = 0x0020,
        BM2_MASK = 0x0040,
        BM3_MASK = 0x0080,
        BM4_MASK = 0x0100,
    }
    /// <summary>
    /// SPN defines for the GUI's are kept separate from the CAN defs for more access control
    /// </summary>
    public enum CAN_SPN_DEFS {
        /// <summary>
        /// The values run from 0 to 100 without gaps, so they can serve as array indices.
        /// NR_OF_J1939_SPNS takes 101 by position and counts them, which means a new SPN must go
        /// before it for that count to stay true.
        /// </summary>
        J1939_SPN_MC_STATUS            = 0,
        J1939_SPN_TVD = 1,
        J1939_SPN_AVG_DIST_CHARGE = 2,
        J1939_SPN_TOTAL_HRS = 3,
        J1939_SPN_MC_TEMP = 4,
        J1939_SPN_HRS_LAST_SERV = 5,
        J1939_SPN_DATE_LAST_SERV = 6,
        J1939_SPN_MC_ID_CODE_L = 7,
        J1939_SPN_MC_ID_CODE_H = 8,
        J1939_SPN_MOTOR_ID_CODE_L = 9,
        J1939_SPN_MOTOR_ID_CODE_H = 10,
        J1939_SPN_MFG_ID_CODE_L = 11,
        J1939_SPN_MFG_ID_CODE_H = 12,
        J1939_SPN_TOTAL_BUS_VOLT = 13,
        J1939_SPN_MC_DM1 = 14,
        J1939_SPN_ICM_DM1 = 15,
        J1939_SPN_INS_DM1 = 16,
        J1939_SPN_BC_DM1 = 17,
        J1939_SPN_FC_DM1 = 18,
        J1939_SPN_AMBIENT_TEMP = 19,
        J1939_SPN_HIGH_TEMP = 20,
        J1939_SPN_CHARGER_TEMP = 21,
        J1939_SPN_MOD_TEMP_1   = 22,
        J1939_SPN_MOD_TEMP_2    = 23,
        J1939_SPN_MOD_TEMP_3    = 24,
        J1939_SPN_MOD_TEMP_4    = 25,
        J1939_SPN_MOD_TEMP_5    = 26,
        J1939_SPN_MOD_TEMP_6    = 27,
        J1939_SPN_MOD_TEMP_1_4E = 28,
        J1939_SPN_MOD_TEMP_2_4E = 29,
        J1939_SPN_MOD_TEMP_3_4E = 30,
        J1939_SPN_MOD_TEMP_4_4E = 31,
        J1939_SPN_MOD_TEMP_5_4E = 32,
        J1939_SPN_MOD_TEMP_6_4E = 33,
        J1939_SPN_CAP_TEMP_1   =  34,
        J1939_SPN_CAP_TEMP_2        = 35,
        J1939_SPN_CAP_TEMP_3        = 36,
        J1939_SPN_VEH_SPEED         = 37,
        J1939_SPN_BATT_LEVEL        = 38,
        J1939_SPN_PLUG_ICON         = 39,
        J1939_SPN_PLUG_CHARGE_ICON  = 40,
        J1939_SPN_INC_ODO           = 41,
        J1939_SPN_CALC_ODO          = 42,
        J1939_SPN_ESTIMATED_RANGE   = 43,

        J1939_SPN_TELLTALE_STATUS   = 44,

        J1939_SPN_MC_BUS_VOLT       = 45,
        J1939_SPN_MC_BUS_CURR       = 46,
        J1939_SPN_THROTTLE          = 47,

        J1939_SPN_RIGHT_BRAKE_SWITCH= 48,
        J1939_SPN_LEFT_BRAKE_SWITCH = 49,
        J1939_SPN_KILL_SWITCH       = 50,
        J1939_SPN_SIDE_STAND_SWITCH = 51,
        J1939_SPN_SEAT_SWITCH       = 52,
        J1939_SPN_LEFT_TURN_TT      = 53,
        J1939_SPN_POSITION_LAMP_TT  = 54,
        J1939_SPN_SIDE_CENTER_STAND_TT = 55,
        J1939_SPN_DIPPED_BEAM_TT       = 56,
        J1939_SPN_MAIN_BEAM_TT         = 57,
        J1939_SPN_RIGHT_TURN_TT        = 58,
        J1939_SPN_REVERSE              = 59,
        J1939_SPN_HORN_SWITCH          = 60,
        J1939_SPN_TRIP_ODO_A           = 61,
        J1939_SPN_TRIP_ODO_B           = 62,
        J1939_SPN_RIGHT_TURN_SWITCH    = 63,
        J1939_SPN_LEFT_TURN_SWITCH     = 64,
        J1939_SPN_HILO_SWITCH          = 65,
        J1939_SPN_PHASE_CURRENT_FAULT  = 66,
        J1939_SPN_BUS_CURRENT_FAULT    = 67,
        J1939_SPN_MOTOR_TEMP_FAULT     = 68,
        J1939_SPN_CAP_TEMP_FAULT       = 69,
        J1939_SPN_LOW_BUS_VOLT_FAULT   = 70,
        J1939_SPN_IGBT_FAULT           = 71,
        J1939_SPN_THROTTLE_FAULT       = 72,
        J1939_SPN_HEATSINK_TEMP_FAULT  = 73,
        J1939_SPN_CANBUS_FAULT         = 74,

        J1939_SPN_ICM_SW_L             = 75,
        J1939_SPN_ICM_SW_H             = 76,
        J1939_SPN_MC_SW_L              = 77,
        J1939_SPN_MC_SW_H              = 78,
        J1939_SPN_BC_SW_L              = 79,
        J1939_SPN_BC_SW_H              = 80,
        J1939_SPN_FC_SW_L              = 81,
        J1939_SPN_FC_SW_H              = 82,
        J1939_SPN_INS_SW_L             = 83,
        J1939_SPN_INS_SW_H             = 84,
        J1939_SPN_BM1_SW_L             = 85,
        J1939_SPN_BM1_SW_H             = 86,
        J1939_SPN_BM2_SW_L             = 87,
        J1939_SPN_BM2_SW_H             = 88,
        J1939_SPN_CALIBRATION_TEMP     = 89,
        J1939_SPN_AMBIENT_TEMP_4E      = 90,
        J1939_SPN_CALIBRATION_TEMP_4E  = 91,
        J1939_SPN_PLOT_CURRENT         = 92,
        J1939_SPN_PLOT_VOLTAGE         = 93,
        J1939_SPN_PLOT_BATT_LEVEL      = 94,
        J1939_SPN_PLOT_HIGH_BATT_TEMP  = 95,
        J1939_SPN_PLOT_SPEED           = 96,
        /// <summary>
        /// The BM3 and BM4 software pairs take 97 to 100, after the plot entries, rather than
        /// sitting next to BM1 and BM2 at 85 to 88.
        /// </summary>
        J1939_SPN_BM3_SW_L             = 97,
        J1939_SPN_BM3_SW_H             = 98,
        J1939_SPN_BM4_SW_L             = 99,
        J1939_SPN_BM4_SW_H             = 100,

        NR_OF_J1939_SPNS           // Number of SPN definitions
    }
    /// <summary>
    /// The high byte of each value is the low byte of the setpoint. For example, 0xE803 swapped is
    /// 0x03E8 = 1000 and 0x2A00 is 0x002A = 42; likewise 0x1405 gives 1300, 0xDC05 gives 1500,
    /// 0x2003 gives 800 and 0x1E00 gives 30.
    /// </summary>
    public enum ChargerCommands
    {
        TO42AH = 0x2A00,
        TO30AH = 0x1E00,
        TO1000WATTS = 0xE803,
        TO1300WATTS = 0x1405,
        TO1500WATTS = 0xDC05,
        TO800WATTS = 0x2003
    }

    /// <summary>
    /// Members up to CONSTANT_VOLTAGE take 0 to 10 by position, and RST jumps to 15. A member
    /// inserted before RST therefore takes 11, and one added after RST takes 16.
    /// </summary>
    public enum ChargerModes
    {
        CONSTANT_POWER,
        CONSTANT_CURRENT,
        END_CHARGE,
        CP_TO_CC_TRANSITION_MODE,
        DELAY_MODE,
        EQUALIZATION,
        EQUALIZATION_CYCLE_ON,
        EQUALIZATION_CYCLE_OFF,
        FINAL_COOL_OFF,
        TOP_OFF,
        CONSTANT_VOLTAGE,
        RST = 0x0F,
    }

    /// <summary>
    /// THIRTY is 0 and FORTY_TWO is 1; these are positions, not the setpoint values held in
    /// ChargerCommands.
    /// </summary>
    public enum CHARGER_PACK_AMPHRS
    {
        THIRTY,
        FORTY_TWO
    }

    public enum CtrlGrpType
    {
        CMD = 0,
        READ
    }

    public enum DCFStates
    {
        GOTNOTHING = 0,
        GETTMAINOBJ,
        GETSUBOBJ,
        GETDATAVAL,
        GETDATATYPE,
        GETACCESSTYPE,
        GETMAINDATAVAL,
        GETMAINDATATYPE,
        GETMAINACCESSTYPE
    }

    public enum DirectionIndicator
    {
        FWD = 0,
        REV
    }

    /// <summary>
    /// The values 0 to 16 come from position alone, so inserting a target shifts every later one,
    /// and any number saved earlier would then name a different target.
    /// </summary>
    public enum FirmwareDownloadTarget
    {
        FW_DNLD_VX1NICHARGER = 0,
        FW_DNLD_VX1LICHARGER,
        FW_DNLD_VX1NIMOTORCONTROLLER,
        FW_DNLD_VX1NI_ICM,
        FW_DNLD_VX1LI_ICM,                    // VX1 li version
        FW_DNLD_VX1LIMOTORCONTROLLER,         // VX1 li version
        FW_DNLD_VX1LI_IC,                     // VX1 li version
        FW_DNLD_VX1LIBMS,                     // VX1 li version
        FW_DNLD_VX2ICM,                       // VX2
        FW_DNLD_VX2MCFW,                      // VX2
        FW_DNLD_VX2MCDCF,                      // VX2
        FW_DNLD_VX3LI_CHARGER,                     // VX3 li version
        FW_DNLD_VX3LI_MOTORCONTROLLER,          // VX3 li version
        FW_DNLD_VX3LI_ICM,                    // VX3 li version
        FW_DNLD_VX3LI_IC,                     // VX3 li version
        FW_DNLD_VX3LI_TILT,                   // VX3 li version
        FW_DNLD_VX3LI_BMS                   // VX3 li version
    };

    public enum GraphType : byte
    {
        STATIC = 0,
        LIVE,
    }

    /// <summary>
    /// Each value is the byte count minus one: _1BYTE is 0 and _8BYTES is 7, so adding 1 gives the
    /// size in bytes.
    /// </summary>
    public enum HexValueSizeIndicator
    {
        _1BYTE,
        _2BYTES,
        _3BYTES,
        _4BYTES,
        _5BYTES,
        _6BYTES,
        _7BYTES,
        _8BYTES
    }

    /// <summary>
    /// The nonzero values match Windows primary language identifiers, and SYSTEM_LANGID at 0 is
    /// also the default of an unassigned field.
    /// </summary>
    public enum LanguageIDs
    {
        SYSTEM_LANGID       = 0x0000,  // Untranslated strings, no language ID
        ENG_LANGID          = 0x0009,  // English
        GERMAN_LANGID       = 0x0007,  // German
        FRENCH_LANGID       = 0x000C,  // French
        ITALIAN_LANGID      = 0x0010,  // Italian
        SPANISH_LANGID      = 0x000a   // Spanish
    };

    public enum MotorControllerInterfaceReason
    {
        FILEOUTPUT = 0,
        RIDING_HISTORY,
        FIRMWARE_DOWNLOAD
    }

    /// <summary>
    /// PGN_ILLEGAL is 0, so a zero-initialized field reads as illegal until it is set.
    /// </summary>
    public enum PGNTypes : byte
    {
        PGN_ILLEGAL = 0,
        PGN_READ_TYPE,
        PGN_CMD_TYPE,
        PGN_CUSTOM_READ_TYPE,
        PGN_CUSTOM_CMD_TYPE,
        PGN_CUSTOM_ANY
    }

    public enum RIDING_HISTORY_DISTANCE_UNITS
    {
        KM = 0,
        MI
    }

    /// <summary>
    /// ICM_SA is 0x00, the enum's default, so an unset field cannot be told apart from the ICM
    /// address. DIAGNOSTIC_SA 0xF9 is the J1939 address of an off-board diagnostic tool.
    /// </summary>
    public enum SourceAddresses : byte
    {
        DIAGNOSTIC_SA = 0xF9,
        TILT_SA = 0x27,
        IC_SA = 0x17,
        MC_SA = 0x05,
        MC2_SA = 0x06,
        FC_SA = 0x3F,
        CHARGER_SA = 0x4C,
        ICM_SA = 0x00,
        FRONT_PACK_SA = 0x4D,
        REAR_PACK_SA = 0x4E,
        BMS_SA = 0x40,

        /// <summary>
        /// The eight BMS board addresses run from 0x41 to 0x48 and cover five cells each; for
        /// example, cells 21 to 25 sit at 0x45.
        /// </summary>
        BMS_BD0_CELLS1_5_SA   = 0x41,
        BMS_BD0_CELLS6_10_SA  = 0x42,
        BMS_BD1_CELLS11_15_SA = 0x43,
        BMS_BD1_CELLS16_20_SA = 0x44,
        BMS_BD2_CELLS21_25_SA = 0x45,
        BMS_BD2_CELLS26_30_SA = 0x46,
        BMS_BD3_CELLS31_35_SA = 0x47,
        BMS_BD3_CELLS36_40_SA = 0x48,
        FUEL_CELL_SA = 0x4A,
        CAN_IO_STATUS = 0x80,
        VX2_MC_DCF = 0x01
    }

    /// <summary>
    /// This is a zero-based byte index into a frame's eight data bytes: STARTBYTE1 is 0 and
    /// STARTBYTE8 is 7, matching the eight-byte DATA array of TPCANMsg.
    /// </summary>
    public enum StartByteIndicator
    {
        STARTBYTE1,
        STARTBYTE2,
        STARTBYTE3,
        STARTBYTE4,
        STARTBYTE5,
        STARTBYTE6,
        STARTBYTE7,
        STARTBYTE8
    }

    /// <summary>
    /// States of a tell-tale.
    /// </summary>
    public enum TellTaleStates
    {
        /// <summary>
        /// FLASHING is 0, so a zero-initialized state reads as flashing, not off.
        /// </summary>
        FLASHING = 0x00,
        ON = 0x01,
        OFF = 0x02
    }

    /// <summary>
    /// NO_ERRORS is 0 and the other codes count up by position, from ARG_EXC at 1 to
    /// BAD_REC_CHECKSUM at 16. The exception-mapped codes run from 1 to 10 and the hex-file codes
    /// from 11 to 16.
    /// </summary>
    public enum enFirmwareLoadErrorCodes
    {
        // return values
        NO_ERRORS = 0,
        // exception based errors
        ARG_EXC,            /* General argument exception */
        ARG_NULL_EXC,       /* Value can't be null exception */
        FILE_NOT_FOUND,     /* Could not find file */
        DIRECTORY_NOT_FOUND,/* directory not found */
        IO_EXC,             /* general IO exception */
        SECURITY_EXC,       /* General security exception */
        UNAUTH_ACCESS,      /* Unauthorized access exception */
        PATH_TOO_LONG,      /* path too long exception */
        NOT_SUPPORTED,      /* Not supported exception */
        INVALID_EXT,        /* Invalid hex file extension */
        // fw errors
        BAD_HEX_RECORD,     /* hex record incorrectly constructed */
        OUT_OF_MEMORY,      /* out of memory */
        FORMAT_EXC,         /* bad format string exception */
        OVERFLOW_EXC,       /* overflow exception */
        BUFFER_OVERRUN,     /* buffer overrun */
        BAD_REC_CHECKSUM    /* BAD Hex record checksum! */

    }

    /// <summary>
    /// Plot-variable codes: each PGN chart entry's PGNHash holds one of these, and the plot
    /// sampling in CANDatatimer maps it to the variable that the receive code fills.
    /// </summary>
    public enum PGNPlottingOffset
    {
        /// <summary>
        /// The codes start at 1, so 0 matches no plot variable. Cell voltages follow 30 + 10 ×
        /// (board − 1) + cell; for example, CELL_3_BOARD_2 is 30 + 10 + 3 = 43.
        /// </summary>
        SPEED_PGN_BASE = 1,
        CHARGER_CURRENT_BASE = 2,
        CONTROLLER_THROTTLE_BASE = 3,
        MOTOR_CURRENT_BASE = 4,
        MOTOR_VOLTAGE_BASE = 5,
        BATTERY_LEVEL_BASE = 6,
        BATTERY_TEMP_BASE = 7,
        MOTOR_SPEED_BASE = 8,
        MC_TEMP_BASE = 9,
        MC_TEMP_CAP1_BASE = 10,
        MC_TEMP_CAP2_BASE = 11,
        MC_TEMP_CAP3_BASE = 12,
        MC_BUS_VOLTAGE_BASE = 13,
        MC_BUS_CURRENT_BASE = 14,
        FRONT_CALIBRATION_TEMP_BASE = 15,
        FRONT_AMBIENT_TEMP_BASE = 16,
        /// <summary>
        /// Front module temperatures are 16 + module (FRONT_MOD1 = 17), and rear ones are 24 +
        /// module (REAR_MOD6 = 30).
        /// </summary>
        FRONT_MOD1_TEMP_BASE = 17,
        FRONT_MOD2_TEMP_BASE = 18,
        FRONT_MOD3_TEMP_BASE = 19,
        FRONT_MOD4_TEMP_BASE = 20,
        FRONT_MOD5_TEMP_BASE = 21,
        FRONT_MOD6_TEMP_BASE = 22,
        REAR_CALIBRATION_TEMP_BASE = 23,
        REAR_AMBIENT_TEMP_BASE = 24,
        REAR_MOD1_TEMP_BASE = 25,
        REAR_MOD2_TEMP_BASE = 26,
        REAR_MOD3_TEMP_BASE = 27,
        REAR_MOD4_TEMP_BASE = 28,
        REAR_MOD5_TEMP_BASE = 29,
        REAR_MOD6_TEMP_BASE = 30,
        CELL_1_BOARD_1_VOLTAGE_BASE = 31,
        CELL_2_BOARD_1_VOLTAGE_BASE = 32,
        CELL_3_BOARD_1_VOLTAGE_BASE = 33,
        CELL_4_BOARD_1_VOLTAGE_BASE = 34,
        CELL_5_BOARD_1_VOLTAGE_BASE = 35,
        CELL_6_BOARD_1_VOLTAGE_BASE = 36,
        CELL_7_BOARD_1_VOLTAGE_BASE = 37,
        CELL_8_BOARD_1_VOLTAGE_BASE = 38,
        CELL_9_BOARD_1_VOLTAGE_BASE = 39,
        CELL_10_BOARD_1_VOLTAGE_BASE = 40,
        CELL_1_BOARD_2_VOLTAGE_BASE = 41,
        CELL_2_BOARD_2_VOLTAGE_BASE = 42,
        CELL_3_BOARD_2_VOLTAGE_BASE = 43,
        CELL_4_BOARD_2_VOLTAGE_BASE = 44,
        CELL_5_BOARD_2_VOLTAGE_BASE = 45,
        CELL_6_BOARD_2_VOLTAGE_BASE = 46,
        CELL_7_BOARD_2_VOLTAGE_BASE = 47,
        CELL_8_BOARD_2_VOLTAGE_BASE = 48,
        CELL_9_BOARD_2_VOLTAGE_BASE = 49,
        CELL_10_BOARD_2_VOLTAGE_BASE = 50,
        CELL_1_BOARD_3_VOLTAGE_BASE = 51,
        CELL_2_BOARD_3_VOLTAGE_BASE = 52,
        CELL_3_BOARD_3_VOLTAGE_BASE = 53,
        CELL_4_BOARD_3_VOLTAGE_BASE = 54,
        CELL_5_BOARD_3_VOLTAGE_BASE = 55,
        CELL_6_BOARD_3_VOLTAGE_BASE = 56,
        CELL_7_BOARD_3_VOLTAGE_BASE = 57,
        CELL_8_BOARD_3_VOLTAGE_BASE = 58,
        CELL_9_BOARD_3_VOLTAGE_BASE = 59,
        CELL_10_BOARD_3_VOLTAGE_BASE = 60,
        CELL_1_BOARD_4_VOLTAGE_BASE = 61,
        CELL_2_BOARD_4_VOLTAGE_BASE = 62,
        CELL_3_BOARD_4_VOLTAGE_BASE = 63,
        CELL_4_BOARD_4_VOLTAGE_BASE = 64,
        CELL_5_BOARD_4_VOLTAGE_BASE = 65,
        CELL_6_BOARD_4_VOLTAGE_BASE = 66,
        CELL_7_BOARD_4_VOLTAGE_BASE = 67,
        CELL_8_BOARD_4_VOLTAGE_BASE = 68,
        CELL_9_BOARD_4_VOLTAGE_BASE = 69,
        CELL_10_BOARD_4_VOLTAGE_BASE = 70,
        /// <summary>
        /// Board temperatures interleave per pack, with HI at 69 + 2n and LO at 70 + 2n; for
        /// example, BMS_3_LO is 76.
        /// </summary>
        BMS_1_HI_BOARD_TEMP_BASE = 71,
        BMS_1_LO_BOARD_TEMP_BASE = 72,
        BMS_2_HI_BOARD_TEMP_BASE = 73,
        BMS_2_LO_BOARD_TEMP_BASE = 74,
        BMS_3_HI_BOARD_TEMP_BASE = 75,
        BMS_3_LO_BOARD_TEMP_BASE = 76,
        BMS_4_HI_BOARD_TEMP_BASE = 77,
        BMS_4_LO_BOARD_TEMP_BASE = 78,
        BMS_1_AMBIENT_TEMP_BASE = 79,
        BMS_2_AMBIENT_TEMP_BASE = 80,
        BMS_3_AMBIENT_TEMP_BASE = 81,
        BMS_4_AMBIENT_TEMP_BASE = 82,
        /// <summary>
        /// Voltages follow the same pattern, with HI at 81 + 2n and LO at 82 + 2n; for example,
        /// BMS_2_LO is 86.
        /// </summary>
        BMS_1_HI_VOLTAGE_BASE = 83,
        BMS_1_LO_VOLTAGE_BASE = 84,
        BMS_2_HI_VOLTAGE_BASE = 85,
        BMS_2_LO_VOLTAGE_BASE = 86,
        BMS_3_HI_VOLTAGE_BASE = 87,
        BMS_3_LO_VOLTAGE_BASE = 88,
        BMS_4_HI_VOLTAGE_BASE = 89,
        BMS_4_LO_VOLTAGE_BASE = 90,
        TILTLOCK_CURRENT_BASE = 91,
        TILTLOCK_VERTSENSOR_BASE = 92,
        TILTLOCK_HORIZSENSOR_BASE = 93,
        TILTLOCK_STATUS_BASE = 94,
        TILTLOCK_SWITCHSTATUS_BASE = 95,
        TILTLOCK_CHECKSEQOK_BASE = 96,
        TILTLOCK_CAMSWITCH_BASE = 97,
        TILTLOCK_FAULTSTATE_BASE = 98,
        BT_CANIO_LOCK_BASE = 99,
        BT_CANIO_UNLOCK_BASE = 100,
    }

    /// <summary>
    /// Maximum lengths, in hex characters, of the fields of the read and command edit forms.
    /// </summary>
    public enum ProcessReadConfigDataConstants
    {
        /// <summary>
        /// Two hex characters make one byte, so FOUR_CHARS covers a 16-bit value and EIGHT_CHARS a
        /// 32-bit one.
        /// </summary>
        TWO_CHARS = 2,
        THREE_CHARS = 3,
        FOUR_CHARS = 4,
        EIGHT_CHARS = 8
    }

    /// <summary>
    /// CANopen data-type codes of a .dcf entry's DataType byte.
    /// </summary>
    public static class enDataTypes
    {
        /// <summary>
        /// The codes match the CANopen types INTEGER16 (0x03), INTEGER32 (0x04), UNSIGNED16 (0x06)
        /// and UNSIGNED32 (0x07). Because they are byte constants rather than an enum, they compare
        /// directly with a byte without a cast.
        /// </summary>
        public const byte INT16 = 0x03;
        public const byte INT32 = 0x04;
        public const byte UINT16 = 0x06;
        public const byte UINT32 = 0x07;
    }
}
