/*
 * Resets the battery-monitor display and its backing data to a known starting state.
 * InitializeBMSData holds m_cellupdateSemaphore for the whole reset, so any code that also waits
 * on it never sees the board array half rebuilt. It shows the voltage limits and replaces
 * m_sBMSData.m_sBoards with four freshly filled board records. It then pushes each board's stored
 * voltages into the forty cell boxes and eight high/low boxes through UpdateCellVoltageControl.
 * Finally it sets the hi/lo cell labels, PTC, temperature, sum and charge-mode controls to fixed
 * placeholder states.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;
using System.IO.Ports;
using System.Resources;
using System.Threading;

namespace SelveTec
{
	public partial class SelrovelMainForm : Form
	{
        /// <summary>
        /// Call with the UI controls already created, since every control is written directly from
        /// this method. The stored board values are overwritten, so anything read from the boards
        /// before the call is lost.
        /// </summary>
        public void InitializeBMSData()
        {
          // WaitOne has no timeout, so this blocks until the semaphore is free. The matching
          // Release is the last statement of the method, so the semaphore is held for the entire
          // reset.
          m_cellupdateSemaphore.WaitOne();

          // The "0.000" format gives three decimals, so a limit of 4.2 is shown as "4.200". The
          // separator comes from the current culture. These two boxes reflect m_sLimits as it is
          // at the time of the call; this method does not change the limits.
          tbLiMaximumCellVoltageLimit.Text = string.Format("{0:0.000}", m_sBMSData.m_sLimits.m_dblMaxVoltage);
          tbLiMinimumCellVoltageLimit.Text = string.Format("{0:0.000}", m_sBMSData.m_sLimits.m_dblMinVoltage);

          // A new four-element array replaces any earlier one. The size 4 must stay in step with
          // the loop bound below and with the four blocks of controls for boards 0 to 3; growing
          // one without the others leaves boards undisplayed or indexes past the end.
          m_sBMSData.m_sBoards = new BMS_Board_CellInformation[4];

          // Each of the four boards receives the same defaults, so after this loop every board
          // shows identical values.
          for(int iLoop=0; iLoop <4; iLoop++)
          {
            // Cells 1 and 2 start at 3.000 and cells 3 to 10 at 4.000, so the first two boxes of
            // each board are drawn from a different value than the rest.
            m_sBMSData.m_sBoards[iLoop].m_dblCell_1_Voltage = 3.000;
            m_sBMSData.m_sBoards[iLoop].m_dblCell_2_Voltage = 3.000;
            m_sBMSData.m_sBoards[iLoop].m_dblCell_3_Voltage = 4.000;
            m_sBMSData.m_sBoards[iLoop].m_dblCell_4_Voltage = 4.000;
            m_sBMSData.m_sBoards[iLoop].m_dblCell_5_Voltage = 4.000;
            m_sBMSData.m_sBoards[iLoop].m_dblCell_6_Voltage = 4.000;
            m_sBMSData.m_sBoards[iLoop].m_dblCell_7_Voltage = 4.000;
            m_sBMSData.m_sBoards[iLoop].m_dblCell_8_Voltage = 4.000;
            m_sBMSData.m_sBoards[iLoop].m_dblCell_9_Voltage = 4.000;
            m_sBMSData.m_sBoards[iLoop].m_dblCell_10_Voltage = 4.000;
            // The stored high value of 3.000 and low value of 2.000 are independent of the cell
            // defaults above. The high/low boxes therefore show these numbers, not the maximum and
            // minimum of the ten cells.
            m_sBMSData.m_sBoards[iLoop].m_dblCell_Hi_Value = 3.000;
            m_sBMSData.m_sBoards[iLoop].m_dblCell_Lo_Value = 2.000;
            // Both cell numbers are set to 1, but the labels below are set to "Cell NA" rather
            // than to these numbers.
            m_sBMSData.m_sBoards[iLoop].m_iHiCellNumber = 1;
            m_sBMSData.m_sBoards[iLoop].m_iLoCellNumber = 1;
            // Every stale counter and every temperature for the board starts at zero.
            m_sBMSData.m_sBoards[iLoop].m_iBoardTempStaleCounter = 0;
            m_sBMSData.m_sBoards[iLoop].m_iCell1_5StaleCounter = 0;
            m_sBMSData.m_sBoards[iLoop].m_iCell6_10StaleCounter = 0;
            m_sBMSData.m_sBoards[iLoop].m_iHiLoCellNumberStaleCounter = 0;
            m_sBMSData.m_sBoards[iLoop].m_iHiLoCellVoltageStaleCounter = 0;
            m_sBMSData.m_sBoards[iLoop].m_iLowBoardTemp = 0;
            m_sBMSData.m_sBoards[iLoop].m_iHiBoardTemp = 0;
            m_sBMSData.m_sBoards[iLoop].m_iAmbientTemp = 0;
          }

          // Only the control updates are inside this try. The board setup above runs before it and
          // is not covered.
          try
          {
						// Board index b and cell n map to box tbLiCell(10*b+n). Board 0 fills
						// tbLiCell1 to tbLiCell10, then its high and low boxes. Each call passes
						// the same min/max limits and false as the last argument.
						UpdateCellVoltageControl( tbLiCell1, m_sBMSData.m_sBoards[0].m_dblCell_1_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false );
						UpdateCellVoltageControl( tbLiCell2, m_sBMSData.m_sBoards[0].m_dblCell_2_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false );
						UpdateCellVoltageControl( tbLiCell3, m_sBMSData.m_sBoards[0].m_dblCell_3_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false );
						UpdateCellVoltageControl( tbLiCell4, m_sBMSData.m_sBoards[0].m_dblCell_4_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false );
						UpdateCellVoltageControl( tbLiCell5, m_sBMSData.m_sBoards[0].m_dblCell_5_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false );
						UpdateCellVoltageControl( tbLiCell6, m_sBMSData.m_sBoards[0].m_dblCell_6_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false );
						UpdateCellVoltageControl( tbLiCell7, m_sBMSData.m_sBoards[0].m_dblCell_7_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false );
						UpdateCellVoltageControl( tbLiCell8, m_sBMSData.m_sBoards[0].m_dblCell_8_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false );
						UpdateCellVoltageControl( tbLiCell9, m_sBMSData.m_sBoards[0].m_dblCell_9_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false );
						UpdateCellVoltageControl( tbLiCell10, m_sBMSData.m_sBoards[0].m_dblCell_10_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false );
						UpdateCellVoltageControl( tbLiBD0HiVolts, m_sBMSData.m_sBoards[0].m_dblCell_Hi_Value, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false );
						UpdateCellVoltageControl( tbLiBD0LoVolts, m_sBMSData.m_sBoards[0].m_dblCell_Lo_Value, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false );

						// Board 1 uses boxes 11 to 20. For example, board 1 cell 4 goes to
						// tbLiCell14 (10*1+4).
						UpdateCellVoltageControl( tbLiCell11, m_sBMSData.m_sBoards[1].m_dblCell_1_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false );
						UpdateCellVoltageControl( tbLiCell12, m_sBMSData.m_sBoards[1].m_dblCell_2_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false );
						UpdateCellVoltageControl( tbLiCell13, m_sBMSData.m_sBoards[1].m_dblCell_3_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false );
						UpdateCellVoltageControl( tbLiCell14, m_sBMSData.m_sBoards[1].m_dblCell_4_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false );
						UpdateCellVoltageControl( tbLiCell15, m_sBMSData.m_sBoards[1].m_dblCell_5_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false );
						UpdateCellVoltageControl( tbLiCell16, m_sBMSData.m_sBoards[1].m_dblCell_6_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false );
						UpdateCellVoltageControl( tbLiCell17, m_sBMSData.m_sBoards[1].m_dblCell_7_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false );
						UpdateCellVoltageControl( tbLiCell18, m_sBMSData.m_sBoards[1].m_dblCell_8_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false );
						UpdateCellVoltageControl( tbLiCell19, m_sBMSData.m_sBoards[1].m_dblCell_9_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false );
						UpdateCellVoltageControl( tbLiCell20, m_sBMSData.m_sBoards[1].m_dblCell_10_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false );
						UpdateCellVoltageControl( tbLiBD1HiVolts, m_sBMSData.m_sBoards[1].m_dblCell_Hi_Value, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false );
						UpdateCellVoltageControl( tbLiBD1LoVolts, m_sBMSData.m_sBoards[1].m_dblCell_Lo_Value, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false );

            // Board 2 uses boxes 21 to 30. For example, cell 3 goes to tbLiCell23.
            UpdateCellVoltageControl( tbLiCell21, m_sBMSData.m_sBoards[2].m_dblCell_1_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false );
            UpdateCellVoltageControl( tbLiCell22, m_sBMSData.m_sBoards[2].m_dblCell_2_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false );
            UpdateCellVoltageControl( tbLiCell23, m_sBMSData.m_sBoards[2].m_dblCell_3_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false );
            UpdateCellVoltageControl( tbLiCell24, m_sBMSData.m_sBoards[2].m_dblCell_4_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false );
            UpdateCellVoltageControl( tbLiCell25, m_sBMSData.m_sBoards[2].m_dblCell_5_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false );
            UpdateCellVoltageControl( tbLiCell26, m_sBMSData.m_sBoards[2].m_dblCell_6_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false );
            UpdateCellVoltageControl( tbLiCell27, m_sBMSData.m_sBoards[2].m_dblCell_7_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false );
            UpdateCellVoltageControl( tbLiCell28, m_sBMSData.m_sBoards[2].m_dblCell_8_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false );
            UpdateCellVoltageControl( tbLiCell29, m_sBMSData.m_sBoards[2].m_dblCell_9_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false );
            UpdateCellVoltageControl( tbLiCell30, m_sBMSData.m_sBoards[2].m_dblCell_10_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false );
            UpdateCellVoltageControl( tbLiBD2HiVolts, m_sBMSData.m_sBoards[2].m_dblCell_Hi_Value, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false );
            UpdateCellVoltageControl( tbLiBD2LoVolts, m_sBMSData.m_sBoards[2].m_dblCell_Lo_Value, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false );

            // Board 3 uses boxes 31 to 40, ending with tbLiCell40 for cell 10.
            UpdateCellVoltageControl( tbLiCell31, m_sBMSData.m_sBoards[3].m_dblCell_1_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false );
            UpdateCellVoltageControl( tbLiCell32, m_sBMSData.m_sBoards[3].m_dblCell_2_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false );
            UpdateCellVoltageControl( tbLiCell33, m_sBMSData.m_sBoards[3].m_dblCell_3_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false );
            UpdateCellVoltageControl( tbLiCell34, m_sBMSData.m_sBoards[3].m_dblCell_4_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false );
            UpdateCellVoltageControl( tbLiCell35, m_sBMSData.m_sBoards[3].m_dblCell_5_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false );
            UpdateCellVoltageControl( tbLiCell36, m_sBMSData.m_sBoards[3].m_dblCell_6_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false );
            UpdateCellVoltageControl( tbLiCell37, m_sBMSData.m_sBoards[3].m_dblCell_7_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false );
            UpdateCellVoltageControl( tbLiCell38, m_sBMSData.m_sBoards[3].m_dblCell_8_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false );
            UpdateCellVoltageControl( tbLiCell39, m_sBMSData.m_sBoards[3].m_dblCell_9_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false );
            UpdateCellVoltageControl( tbLiCell40, m_sBMSData.m_sBoards[3].m_dblCell_10_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false );
            UpdateCellVoltageControl( tbLiBD3HiVolts, m_sBMSData.m_sBoards[3].m_dblCell_Hi_Value, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false );
            UpdateCellVoltageControl( tbLiBD3LoVolts, m_sBMSData.m_sBoards[3].m_dblCell_Lo_Value, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false );

						// All eight high/low cell-number labels read "Cell NA" until something
						// else overwrites them.
						lblLiBoard0HiVCellNum.Text = "Cell NA";
						lblLiBoard0LoVCellNum.Text = "Cell NA";
						lblLiBoard1HiVCellNum.Text = "Cell NA";
						lblLiBoard1LoVCellNum.Text = "Cell NA";
            lblLiBoard2HiVCellNum.Text = "Cell NA";
            lblLiBoard2LoVCellNum.Text = "Cell NA";
            lblLiBoard3HiVCellNum.Text = "Cell NA";
            lblLiBoard3LoVCellNum.Text = "Cell NA";


						// All four PTC boxes show "Ok" on green. This is set here without reading
						// any board data.
						tbbmsPTC0.Text = "Ok";
						tbbmsPTC1.Text = "Ok";
            tbbmsPTC2.Text = "Ok";
            tbbmsPTC3.Text = "Ok";
            tbbmsPTC0.BackColor = Color.Green;
						tbbmsPTC1.BackColor = Color.Green;
            tbbmsPTC2.BackColor = Color.Green;
            tbbmsPTC3.BackColor = Color.Green;

						// Each board's ambient, high and low temperature boxes show "XXX" on red,
						// even though the stored temperatures were just set to 0.
						tbLiBD0AmbTemp.Text = "XXX";
						tbLiBD0AmbTemp.BackColor = Color.Red;
						tbLiBD0HiTemp.Text = "XXX";
						tbLiBD0HiTemp.BackColor = Color.Red;
						tbLiBD0LoTemp.Text = "XXX";
						tbLiBD0LoTemp.BackColor = Color.Red;

						tbLiBD1AmbTemp.Text = "XXX";
						tbLiBD1AmbTemp.BackColor = Color.Red;
						tbLiBD1HiTemp.Text = "XXX";
						tbLiBD1HiTemp.BackColor = Color.Red;
						tbLiBD1LoTemp.Text = "XXX";
						tbLiBD1LoTemp.BackColor = Color.Red;

            // Boards 2 and 3 get the same "XXX" on red treatment as boards 0 and 1.
            tbLiBD2AmbTemp.Text = "XXX";
            tbLiBD2AmbTemp.BackColor = Color.Red;
            tbLiBD2HiTemp.Text = "XXX";
            tbLiBD2HiTemp.BackColor = Color.Red;
            tbLiBD2LoTemp.Text = "XXX";
            tbLiBD2LoTemp.BackColor = Color.Red;

            tbLiBD3AmbTemp.Text = "XXX";
            tbLiBD3AmbTemp.BackColor = Color.Red;
            tbLiBD3HiTemp.Text = "XXX";
            tbLiBD3HiTemp.BackColor = Color.Red;
            tbLiBD3LoTemp.Text = "XXX";
            tbLiBD3LoTemp.BackColor = Color.Red;

            // The pack sum box is not computed here. It shows the same "XXX" on red placeholder as
            // the temperatures.
            tbSumOfAllCellVoltages.Text = "XXX";
            tbSumOfAllCellVoltages.BackColor = Color.Red;

            // All four charge-mode check boxes are cleared, so no charge mode appears active after
            // the reset.
            cbLiEndOfChargeMode.CheckState = CheckState.Unchecked;
            cbLiConstantCurrentChargeMode.CheckState = CheckState.Unchecked;
            cbLiConstantVoltageChargeMode.CheckState = CheckState.Unchecked;
            cbLiEqualizationChargeMode.CheckState = CheckState.Unchecked;
          }
          catch (Exception ex)
          {
              // Any exception from the control updates is shown in a message box titled "Semaphore
              // Error". Because of the catch, execution continues to the Release below. Prefixing
              // with "" just turns the message into a string.
              MessageBox.Show("" + ex.Message, "Semaphore Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
          }
          // This releases the one count taken at the start, so other waiters on
          // m_cellupdateSemaphore can proceed once the reset is finished.
          m_cellupdateSemaphore.Release();
        }
	}
}
