/*
 * Shows the form's stored firmware file paths in their text boxes and enables each firmware
 * program button only when its path names an existing file. It also totals the battery management
 * cell voltages from four boards into one shared field. UpdateFirmwareFilePaths reads the
 * m_str…FileName fields and writes only to controls, so it should run after those fields change,
 * such as after a file is chosen or settings are loaded. SumCellVoltages works only on m_sBMSData,
 * overwriting its sum each time it is called.
 */
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace SelveTec
{
    public partial class SelrovelMainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Runs in two passes: all text boxes are filled first, then each firmware family's path is
        /// checked on disk to set its program button. A button is tied to its own path field, so
        /// changing one family's path never affects another family's button unless they share a
        /// field.
        /// </summary>
        public void UpdateFirmwareFilePaths()
        {
            // Text is assigned before any existence check, so a path to a missing file still shows
            // in its box while its program button ends up disabled.
            this.tbChargerHexFile.Text = this.m_strChargerFirmwareFileName;
            this.tbMCHexFile.Text = this.m_strMotorControllerFirmwareFileName;
            this.tbICMHexFile.Text = this.m_strICMFirmwareFileName;
            this.tbLiBatteryChargerHexFile.Text = this.m_strVX1LiChargerFirmwareFileName;
            this.tbVX1LiMCFirmWareFile.Text = this.m_strVX1LiMCFirmwareFileName;
            this.tbVX1LiTiltControllerFWFile.Text = this.m_strICMFirmwareFileName;
            this.tbVX1LiBMSFirmwareFile.Text = this.m_strVX1LiBMSFirmwareFileName;
            this.tbVX2FWDownloadICMHexFile.Text = this.m_strVX2ICMFirmwareFileName;
            this.tbVX2FWDownloadMCHexFile.Text = this.m_strVX2MCFirmwareFileName;
            this.tbVX2MCdcfDownload.Text = this.m_strVX2MCDCFFirmwareFilename;
            this.tbVX3LiFWDownloadChargerHexFile.Text = this.m_strVX3LiChargerFirmwareFileName;
            this.tbVX3LiFWDownloadMCHexFile.Text = this.m_strVX3LiMCFirmwareFileName;
            this.tbVX3LiFWDownloadICHexFile.Text = this.m_strVX3LiICFirmwareFileName;
            this.tbVX3LiFWDownloadTiltControllerHexFile.Text = this.m_strVX3LiTiltFirmwareFileName;
            this.tbVX3LiFWDownloadBMSHexFile.Text = this.m_strVX3LiBMSFirmwareFileName;
            // A null or empty path skips the whole block, so the button keeps whatever Enabled
            // state it already had. Only a non-empty path decides the state: for example, a path
            // to an existing file enables the button, while a path to a file that was deleted
            // disables it.
            if (this.m_strChargerFirmwareFileName != null && this.m_strChargerFirmwareFileName.Length > 0)
            {
                FileInfo fileInfo = new FileInfo(this.m_strChargerFirmwareFileName);
                // FileInfo.Exists returns false instead of throwing when the file is absent, and
                // also returns false when the path names a directory. So a folder path leaves the
                // button disabled.
                if (fileInfo.Exists)
                {
                    this.btnBatteryChargerProgram.Enabled = true;
                }
                else
                {
                    this.btnBatteryChargerProgram.Enabled = false;
                }
            }
            if (this.m_strMotorControllerFirmwareFileName != null && this.m_strMotorControllerFirmwareFileName.Length > 0)
            {
                FileInfo fileInfoMotCtrl = new FileInfo(this.m_strMotorControllerFirmwareFileName);
                if (fileInfoMotCtrl.Exists)
                {
                    this.btnMotorControllerProgram.Enabled = true;
                }
                else
                {
                    this.btnMotorControllerProgram.Enabled = false;
                }
            }
            if (this.m_strICMFirmwareFileName != null && this.m_strICMFirmwareFileName.Length > 0)
            {
                FileInfo fileInfo = new FileInfo(this.m_strICMFirmwareFileName);
                if (fileInfo.Exists)
                {
                    this.btnICMFirmwareProg.Enabled = true;
                }
                else
                {
                    this.btnICMFirmwareProg.Enabled = false;
                }
            }
            if (this.m_strVX1LiChargerFirmwareFileName != null && this.m_strVX1LiChargerFirmwareFileName.Length > 0)
            {
                FileInfo fileInfoLiCharger = new FileInfo(this.m_strVX1LiChargerFirmwareFileName);
                if (fileInfoLiCharger.Exists)
                {
                    this.btnLiBatteryChargerProg.Enabled = true;
                }
                else
                {
                    this.btnLiBatteryChargerProg.Enabled = false;
                }
            }
            if (this.m_strVX1LiMCFirmwareFileName != null && this.m_strVX1LiMCFirmwareFileName.Length > 0)
            {
                FileInfo fileInfoVX1LiMC = new FileInfo(this.m_strVX1LiMCFirmwareFileName);
                if (fileInfoVX1LiMC.Exists)
                {
                    this.btnVX1LiMCFirmwareFileProg.Enabled = true;
                }
                else
                {
                    this.btnVX1LiMCFirmwareFileProg.Enabled = false;
                }
            }
            if (this.m_strICMFirmwareFileName != null && this.m_strICMFirmwareFileName.Length > 0)
            {
                FileInfo fileInfoLiTilt = new FileInfo(this.m_strICMFirmwareFileName);
                if (fileInfoLiTilt.Exists)
                {
                    this.btnVX1LiTiltFWProgram.Enabled = true;
                }
                else
                {
                    this.btnVX1LiTiltFWProgram.Enabled = false;
                }
            }
            if (this.m_strVX1LiBMSFirmwareFileName != null && this.m_strVX1LiBMSFirmwareFileName.Length > 0)
            {
                FileInfo fileInfoLiBMS = new FileInfo(this.m_strVX1LiBMSFirmwareFileName);
                if (fileInfoLiBMS.Exists)
                {
                    this.btnVX1LiBMSFWFileProgram.Enabled = true;
                }
                else
                {
                    this.btnVX1LiBMSFWFileProgram.Enabled = false;
                }
            }
            if (this.m_strVX2ICMFirmwareFileName != null && this.m_strVX2ICMFirmwareFileName.Length > 0)
            {
                FileInfo fileInfoVX2ICM = new FileInfo(this.m_strVX2ICMFirmwareFileName);
                if (fileInfoVX2ICM.Exists)
                {
                    this.btnVX2FWDownloadICMProg.Enabled = true;
                }
                else
                {
                    this.btnVX2FWDownloadICMProg.Enabled = false;
                }
            }
            // The VX3 Li blocks follow the same rule as the ones above, each with its own path
            // field and button, so they can be enabled or disabled independently.
            if (this.m_strVX3LiChargerFirmwareFileName != null && this.m_strVX3LiChargerFirmwareFileName.Length > 0)
            {
                FileInfo fileInfoVX3LiCharger = new FileInfo(this.m_strVX3LiChargerFirmwareFileName);
                if (fileInfoVX3LiCharger.Exists)
                {
                    this.btnVX3LiFWDownloadChargerProg.Enabled = true;
                }
                else
                {
                    this.btnVX3LiFWDownloadChargerProg.Enabled = false;
                }
            }
            if (this.m_strVX3LiMCFirmwareFileName != null && this.m_strVX3LiMCFirmwareFileName.Length > 0)
            {
                FileInfo fileInfoVX3LiMC = new FileInfo(this.m_strVX3LiMCFirmwareFileName);
                if (fileInfoVX3LiMC.Exists)
                {
                    this.btnVX3LiFWDownloadMCProg.Enabled = true;
                }
                else
                {
                    this.btnVX3LiFWDownloadMCProg.Enabled = false;
                }
            }
            if (this.m_strVX3LiICFirmwareFileName != null && this.m_strVX3LiICFirmwareFileName.Length > 0)
            {
                FileInfo fileInfoVX3LiIC = new FileInfo(this.m_strVX3LiICFirmwareFileName);
                if (fileInfoVX3LiIC.Exists)
                {
                    this.btnVX3LiFWDownloadICProg.Enabled = true;
                }
                else
                {
                    this.btnVX3LiFWDownloadICProg.Enabled = false;
                }
            }
            if (this.m_strVX3LiTiltFirmwareFileName != null && this.m_strVX3LiTiltFirmwareFileName.Length > 0)
            {
                FileInfo fileInfoVX3LiTilt = new FileInfo(this.m_strVX3LiTiltFirmwareFileName);
                if (fileInfoVX3LiTilt.Exists)
                {
                    this.btnVX3LiFWDownloadTiltControllerProg.Enabled = true;
                }
                else
                {
                    this.btnVX3LiFWDownloadTiltControllerProg.Enabled = false;
                }
            }
            if (this.m_strVX3LiBMSFirmwareFileName != null && this.m_strVX3LiBMSFirmwareFileName.Length > 0)
            {
                FileInfo fileInfoVX3LiBMS = new FileInfo(this.m_strVX3LiBMSFirmwareFileName);
                if (fileInfoVX3LiBMS.Exists)
                {
                    this.btnVX3LiFWDownloadBMSProg.Enabled = true;
                }
                else
                {
                    this.btnVX3LiFWDownloadBMSProg.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Adds ten cell voltages from each of four boards, 40 values in all, into
        /// m_sBMSData.m_dblSumOfAllCellVoltages. The method returns nothing, so callers read the
        /// sum from that field afterwards.
        /// </summary>
        public void SumCellVoltages()
        {
            // Resetting to zero first keeps repeated calls from piling onto the previous total.
            // Without it, calling twice with 3.6 V cells would give 288.0 instead of 144.0.
            this.m_sBMSData.m_dblSumOfAllCellVoltages = 0.0;
            // The board count is fixed at four. m_sBoards must therefore have at least four
            // entries, or indexing board 3 fails, and any boards past index 3 are ignored.
            for (int board = 0; board < 4; board++)
            {
                // Each cell is added one at a time into the shared field. For example, if every
                // cell reads 3.6 V, each board adds 36.0 and the final sum is 144.0.
                this.m_sBMSData.m_dblSumOfAllCellVoltages += this.m_sBMSData.m_sBoards[board].m_dblCell_1_Voltage;
                this.m_sBMSData.m_dblSumOfAllCellVoltages += this.m_sBMSData.m_sBoards[board].m_dblCell_2_Voltage;
                this.m_sBMSData.m_dblSumOfAllCellVoltages += this.m_sBMSData.m_sBoards[board].m_dblCell_3_Voltage;
                this.m_sBMSData.m_dblSumOfAllCellVoltages += this.m_sBMSData.m_sBoards[board].m_dblCell_4_Voltage;
                this.m_sBMSData.m_dblSumOfAllCellVoltages += this.m_sBMSData.m_sBoards[board].m_dblCell_5_Voltage;
                this.m_sBMSData.m_dblSumOfAllCellVoltages += this.m_sBMSData.m_sBoards[board].m_dblCell_6_Voltage;
                this.m_sBMSData.m_dblSumOfAllCellVoltages += this.m_sBMSData.m_sBoards[board].m_dblCell_7_Voltage;
                this.m_sBMSData.m_dblSumOfAllCellVoltages += this.m_sBMSData.m_sBoards[board].m_dblCell_8_Voltage;
                this.m_sBMSData.m_dblSumOfAllCellVoltages += this.m_sBMSData.m_sBoards[board].m_dblCell_9_Voltage;
                this.m_sBMSData.m_dblSumOfAllCellVoltages += this.m_sBMSData.m_sBoards[board].m_dblCell_10_Voltage;
            }
        }
    }
}
