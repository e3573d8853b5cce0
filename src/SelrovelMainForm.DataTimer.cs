/*
 * Runs on a Windows Forms timer and, while no firmware thread is running, does one pass of
 * background work per tick over state shared with the rest of the form. It first ages the
 * per-board battery data in m_sBMSData under m_cellupdateSemaphore. There are four boards, each
 * with counters for temperatures, cells 1-5, cells 6-10 and hi/lo values, and any counter past 25
 * turns its display fields into stale markers. It then judges CAN traffic from the message count
 * gathered since the previous tick, may send one fuel gauge preset command over the PCAN channel,
 * and starts the CAN read thread if none exists. When sampling is on, it reads one value per
 * selected plot signal, adds each to its ZedGraph curve at a shared x value, and updates the
 * buffer fill progress. While a firmware thread runs, it only disables the plotting controls and
 * clears the progress display.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using Peak.Can.Basic;
using ZedGraph;


namespace SelveTec
{
    public partial class SelrovelMainForm : Form
    {
        /// <summary>
        /// Each tick does the steps in a fixed order. The stale checks run first, then the CAN
        /// activity check that reads and clears CanMessageCounts, then the fuel gauge write, then
        /// the read-thread start, and last the plot sample. The handler leaves early only when the
        /// plot store reports it is full, which skips the rest of that tick's sampling work.
        /// </summary>
        private void CANDatatimer_Tick(object sender, EventArgs e)
        {
            // TXMessage starts with an 8-byte DATA array, but the fuel gauge block replaces the
            // whole message with the one GetFuelGaugePresetCmd returns. This initial value is
            // therefore never written to the bus by this handler.
            TPCANMsg TXMessage = new TPCANMsg();
            TXMessage.DATA = new byte[8];
            TPCANStatus stsResult;
            // A new CANMessages is built from this form on every tick. Here it is used only to
            // build the fuel gauge command.
            CANMessages canMsgs = new CANMessages(this);

            // Everything in this branch, stale aging included, is skipped while the firmware
            // thread runs. The stale counters do not advance during that time, and the else branch
            // at the end runs instead.
            if (IsFirmwareThreadRunning() == false)
            {
                // WaitOne blocks the timer's thread until the semaphore is free. The matching
                // Release comes after the last board's checks, so all four boards are aged and
                // their stale displays written as one unit with respect to other holders of the
                // same semaphore. Any new way out of the code between the two calls must also
                // release it.
                m_cellupdateSemaphore.WaitOne();
                // Every stale counter in this handler works the same way: it only gains 1 per tick
                // here, and its display is marked once the count exceeds 25. Starting from 0 with
                // nothing else changing it, ticks 1 to 25 leave the display alone and tick 26
                // marks it. Each later tick writes the same markers again.
                m_sBMSData.m_sBoards[0].m_iBoardTempStaleCounter++;
                if (m_sBMSData.m_sBoards[0].m_iBoardTempStaleCounter > 25)
                {
                    // All three temperature boxes of board 0 are marked together because one
                    // counter covers them. The red background set here is not reverted anywhere in
                    // this handler.
                    tbLiBD0HiTemp.Text = "XXX"; tbLiBD0LoTemp.Text = "XXX"; tbLiBD0AmbTemp.Text = "XXX";
                    tbLiBD0AmbTemp.BackColor = Color.Red; tbLiBD0LoTemp.BackColor = Color.Red; tbLiBD0HiTemp.BackColor = Color.Red;
                }

	            // Cells 1-5 of board 0 feed tbLiCell1 to tbLiCell5. Throughout this handler the
	            // box number is 10 times the board index plus the cell number, so board 2 cell 3
	            // is tbLiCell23.
	            m_sBMSData.m_sBoards[0].m_iCell1_5StaleCounter++;
	            if (m_sBMSData.m_sBoards[0].m_iCell1_5StaleCounter > 25)
	            {
	                // A stale group is redrawn from the last stored voltage, with the shared
	                // pack-wide min and max limits and false as the last argument. The same call
	                // form is used for every stale cell group and hi/lo pair below.
	                UpdateCellVoltageControl(tbLiCell1, m_sBMSData.m_sBoards[0].m_dblCell_1_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false);
	                UpdateCellVoltageControl(tbLiCell2, m_sBMSData.m_sBoards[0].m_dblCell_2_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false);
                    UpdateCellVoltageControl(tbLiCell3, m_sBMSData.m_sBoards[0].m_dblCell_3_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false);
                    UpdateCellVoltageControl(tbLiCell4, m_sBMSData.m_sBoards[0].m_dblCell_4_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false);
                    UpdateCellVoltageControl(tbLiCell5, m_sBMSData.m_sBoards[0].m_dblCell_5_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false);
                    // One pack-sum box is shared by all eight cell groups. Any single stale group
                    // on any board therefore sets it to "XXX" in red.
                    tbSumOfAllCellVoltages.Text = "XXX";
                    tbSumOfAllCellVoltages.BackColor = Color.Red;
	            }

	            // Cells 6-10 have their own counter, separate from cells 1-5, so one half of a
	            // board can go stale while the other half keeps its normal display.
	            m_sBMSData.m_sBoards[0].m_iCell6_10StaleCounter++;
	            if (m_sBMSData.m_sBoards[0].m_iCell6_10StaleCounter > 25)
	            {
	                UpdateCellVoltageControl(tbLiCell6, m_sBMSData.m_sBoards[0].m_dblCell_6_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false);
	                UpdateCellVoltageControl(tbLiCell7, m_sBMSData.m_sBoards[0].m_dblCell_7_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false);
                    UpdateCellVoltageControl(tbLiCell8, m_sBMSData.m_sBoards[0].m_dblCell_8_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false);
                    UpdateCellVoltageControl(tbLiCell9, m_sBMSData.m_sBoards[0].m_dblCell_9_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false);
                    UpdateCellVoltageControl(tbLiCell10, m_sBMSData.m_sBoards[0].m_dblCell_10_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false);
                    tbSumOfAllCellVoltages.Text = "XXX";
                    tbSumOfAllCellVoltages.BackColor = Color.Red;
	            }

	            // Both hi/lo counters are advanced, but only the voltage counter is tested. When
	            // it passes 25, the cell-number labels are also set to "Cell NA". The cell-number
	            // counter alone never triggers anything in this handler.
	            m_sBMSData.m_sBoards[0].m_iHiLoCellNumberStaleCounter++;
	            m_sBMSData.m_sBoards[0].m_iHiLoCellVoltageStaleCounter++;
	            if (m_sBMSData.m_sBoards[0].m_iHiLoCellVoltageStaleCounter > 25)
	            {
	                // The hi and lo boxes are redrawn from the last stored hi and lo values of
	                // board 0, checked against the same limits used for single cells.
	                UpdateCellVoltageControl(tbLiBD0HiVolts, m_sBMSData.m_sBoards[0].m_dblCell_Hi_Value, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false);
	                UpdateCellVoltageControl(tbLiBD0LoVolts, m_sBMSData.m_sBoards[0].m_dblCell_Lo_Value, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false);
                    lblLiBoard0HiVCellNum.Text = "Cell NA";
                    lblLiBoard0LoVCellNum.Text = "Cell NA";    
	            }

                // Board 1 repeats board 0's checks with its own counters and its own BD1 controls.
                // Only the array index and the control names differ.
                m_sBMSData.m_sBoards[1].m_iBoardTempStaleCounter++;
                if (m_sBMSData.m_sBoards[1].m_iBoardTempStaleCounter > 25)
                {
                    tbLiBD1HiTemp.Text = "XXX"; tbLiBD1LoTemp.Text = "XXX"; tbLiBD1AmbTemp.Text = "XXX";
                    tbLiBD1AmbTemp.BackColor = Color.Red; tbLiBD1LoTemp.BackColor = Color.Red; tbLiBD1HiTemp.BackColor = Color.Red;
                }


	            // Board 1's cells map to tbLiCell11 to tbLiCell20 by the same rule: index 1 times
	            // 10 plus the cell number.
	            m_sBMSData.m_sBoards[1].m_iCell1_5StaleCounter++;
	            if (m_sBMSData.m_sBoards[1].m_iCell1_5StaleCounter > 25)
	            {
	                UpdateCellVoltageControl(tbLiCell11, m_sBMSData.m_sBoards[1].m_dblCell_1_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false);
	                UpdateCellVoltageControl(tbLiCell12, m_sBMSData.m_sBoards[1].m_dblCell_2_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false);
                    UpdateCellVoltageControl(tbLiCell13, m_sBMSData.m_sBoards[1].m_dblCell_3_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false);
                    UpdateCellVoltageControl(tbLiCell14, m_sBMSData.m_sBoards[1].m_dblCell_4_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false);
                    UpdateCellVoltageControl(tbLiCell15, m_sBMSData.m_sBoards[1].m_dblCell_5_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false);
                    tbSumOfAllCellVoltages.Text = "XXX";
                    tbSumOfAllCellVoltages.BackColor = Color.Red;
	            }

	            m_sBMSData.m_sBoards[1].m_iCell6_10StaleCounter++;
	            if (m_sBMSData.m_sBoards[1].m_iCell6_10StaleCounter > 25)
	            {
	                UpdateCellVoltageControl(tbLiCell16, m_sBMSData.m_sBoards[1].m_dblCell_6_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false);
	                UpdateCellVoltageControl(tbLiCell17, m_sBMSData.m_sBoards[1].m_dblCell_7_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false);
                    UpdateCellVoltageControl(tbLiCell18, m_sBMSData.m_sBoards[1].m_dblCell_8_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false);
                    UpdateCellVoltageControl(tbLiCell19, m_sBMSData.m_sBoards[1].m_dblCell_9_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false);
                    UpdateCellVoltageControl(tbLiCell20, m_sBMSData.m_sBoards[1].m_dblCell_10_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false);
                    tbSumOfAllCellVoltages.Text = "XXX";
                    tbSumOfAllCellVoltages.BackColor = Color.Red;
	            }

	            m_sBMSData.m_sBoards[1].m_iHiLoCellNumberStaleCounter++;
	            m_sBMSData.m_sBoards[1].m_iHiLoCellVoltageStaleCounter++;
	            // As for board 0, the hi/lo display of board 1 goes stale on the voltage counter
	            // only.
	            if (m_sBMSData.m_sBoards[1].m_iHiLoCellVoltageStaleCounter > 25)
	            {
	                UpdateCellVoltageControl(tbLiBD1HiVolts, m_sBMSData.m_sBoards[1].m_dblCell_Hi_Value, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false);
	                UpdateCellVoltageControl(tbLiBD1LoVolts, m_sBMSData.m_sBoards[1].m_dblCell_Lo_Value, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false);
	                lblLiBoard1HiVCellNum.Text = "Cell NA";
	                lblLiBoard1LoVCellNum.Text = "Cell NA";
	            }

                // Board 2 uses its BD2 controls and tbLiCell21 to tbLiCell30.
                m_sBMSData.m_sBoards[2].m_iBoardTempStaleCounter++;
                if (m_sBMSData.m_sBoards[2].m_iBoardTempStaleCounter > 25)
                {
                    tbLiBD2HiTemp.Text = "XXX"; tbLiBD2LoTemp.Text = "XXX"; tbLiBD2AmbTemp.Text = "XXX";
                    tbLiBD2AmbTemp.BackColor = Color.Red; tbLiBD2LoTemp.BackColor = Color.Red; tbLiBD2HiTemp.BackColor = Color.Red;
                }


	            // Board 2's first five cells map to tbLiCell21 to tbLiCell25.
	            m_sBMSData.m_sBoards[2].m_iCell1_5StaleCounter++;
	            if (m_sBMSData.m_sBoards[2].m_iCell1_5StaleCounter > 25)
	            {
	                UpdateCellVoltageControl(tbLiCell21, m_sBMSData.m_sBoards[2].m_dblCell_1_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false);
	                UpdateCellVoltageControl(tbLiCell22, m_sBMSData.m_sBoards[2].m_dblCell_2_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false);
                    UpdateCellVoltageControl(tbLiCell23, m_sBMSData.m_sBoards[2].m_dblCell_3_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false);
                    UpdateCellVoltageControl(tbLiCell24, m_sBMSData.m_sBoards[2].m_dblCell_4_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false);
                    UpdateCellVoltageControl(tbLiCell25, m_sBMSData.m_sBoards[2].m_dblCell_5_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false);
                    tbSumOfAllCellVoltages.Text = "XXX";
                    tbSumOfAllCellVoltages.BackColor = Color.Red;
	            }

	            m_sBMSData.m_sBoards[2].m_iCell6_10StaleCounter++;
	            if (m_sBMSData.m_sBoards[2].m_iCell6_10StaleCounter > 25)
	            {
	                UpdateCellVoltageControl(tbLiCell26, m_sBMSData.m_sBoards[2].m_dblCell_6_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false);
	                UpdateCellVoltageControl(tbLiCell27, m_sBMSData.m_sBoards[2].m_dblCell_7_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false);
                    UpdateCellVoltageControl(tbLiCell28, m_sBMSData.m_sBoards[2].m_dblCell_8_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false);
                    UpdateCellVoltageControl(tbLiCell29, m_sBMSData.m_sBoards[2].m_dblCell_9_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false);
                    UpdateCellVoltageControl(tbLiCell30, m_sBMSData.m_sBoards[2].m_dblCell_10_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false);
                    tbSumOfAllCellVoltages.Text = "XXX";
                    tbSumOfAllCellVoltages.BackColor = Color.Red;
	            }

	            m_sBMSData.m_sBoards[2].m_iHiLoCellNumberStaleCounter++;
	            m_sBMSData.m_sBoards[2].m_iHiLoCellVoltageStaleCounter++;
	            if (m_sBMSData.m_sBoards[2].m_iHiLoCellVoltageStaleCounter > 25)
	            {
	                UpdateCellVoltageControl(tbLiBD2HiVolts, m_sBMSData.m_sBoards[2].m_dblCell_Hi_Value, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false);
	                UpdateCellVoltageControl(tbLiBD2LoVolts, m_sBMSData.m_sBoards[2].m_dblCell_Lo_Value, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false);
	                lblLiBoard2HiVCellNum.Text = "Cell NA";
	                lblLiBoard2LoVCellNum.Text = "Cell NA";
	            }

                // Board 3 uses its BD3 controls and tbLiCell31 to tbLiCell40. It is the last board
                // aged here, so another board would need its own block placed before the Release.
                m_sBMSData.m_sBoards[3].m_iBoardTempStaleCounter++;
                if (m_sBMSData.m_sBoards[3].m_iBoardTempStaleCounter > 25)
                {
                    tbLiBD3HiTemp.Text = "XXX"; tbLiBD3LoTemp.Text = "XXX"; tbLiBD3AmbTemp.Text = "XXX";
                    tbLiBD3AmbTemp.BackColor = Color.Red; tbLiBD3LoTemp.BackColor = Color.Red; tbLiBD3HiTemp.BackColor = Color.Red;
                }


	            m_sBMSData.m_sBoards[3].m_iCell1_5StaleCounter++;
	            if (m_sBMSData.m_sBoards[3].m_iCell1_5StaleCounter > 25)
	            {
	                UpdateCellVoltageControl(tbLiCell31, m_sBMSData.m_sBoards[3].m_dblCell_1_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false);
	                UpdateCellVoltageControl(tbLiCell32, m_sBMSData.m_sBoards[3].m_dblCell_2_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false);
                    UpdateCellVoltageControl(tbLiCell33, m_sBMSData.m_sBoards[3].m_dblCell_3_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false);
                    UpdateCellVoltageControl(tbLiCell34, m_sBMSData.m_sBoards[3].m_dblCell_4_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false);
                    UpdateCellVoltageControl(tbLiCell35, m_sBMSData.m_sBoards[3].m_dblCell_5_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false);
                    tbSumOfAllCellVoltages.Text = "XXX";
                    tbSumOfAllCellVoltages.BackColor = Color.Red;
	            }

	            m_sBMSData.m_sBoards[3].m_iCell6_10StaleCounter++;
	            // Board 3's cells 6-10 map to tbLiCell36 to tbLiCell40.
	            if (m_sBMSData.m_sBoards[3].m_iCell6_10StaleCounter > 25)
	            {
	                UpdateCellVoltageControl(tbLiCell36, m_sBMSData.m_sBoards[3].m_dblCell_6_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false);
	                UpdateCellVoltageControl(tbLiCell37, m_sBMSData.m_sBoards[3].m_dblCell_7_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false);
                    UpdateCellVoltageControl(tbLiCell38, m_sBMSData.m_sBoards[3].m_dblCell_8_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false);
                    UpdateCellVoltageControl(tbLiCell39, m_sBMSData.m_sBoards[3].m_dblCell_9_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false);
                    UpdateCellVoltageControl(tbLiCell40, m_sBMSData.m_sBoards[3].m_dblCell_10_Voltage, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false);
                    tbSumOfAllCellVoltages.Text = "XXX";
                    tbSumOfAllCellVoltages.BackColor = Color.Red;
	            }

	            m_sBMSData.m_sBoards[3].m_iHiLoCellNumberStaleCounter++;
	            m_sBMSData.m_sBoards[3].m_iHiLoCellVoltageStaleCounter++;
	            if (m_sBMSData.m_sBoards[3].m_iHiLoCellVoltageStaleCounter > 25)
	            {
	                UpdateCellVoltageControl(tbLiBD3HiVolts, m_sBMSData.m_sBoards[3].m_dblCell_Hi_Value, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false);
	                UpdateCellVoltageControl(tbLiBD3LoVolts, m_sBMSData.m_sBoards[3].m_dblCell_Lo_Value, m_sBMSData.m_sLimits.m_dblMinVoltage, m_sBMSData.m_sLimits.m_dblMaxVoltage, false);
	                lblLiBoard3HiVCellNum.Text = "Cell NA";
	                lblLiBoard3LoVCellNum.Text = "Cell NA";
	            }

	            // The semaphore is released only after all four boards, pairing with the WaitOne
	            // at the top of the branch. The CAN and plotting work below runs without holding
	            // it.
	            m_cellupdateSemaphore.Release(); 


                // The flag is set true when this block starts and false when it ends. On any tick
                // that finds it already true, the whole activity check is skipped, including the
                // clearing of CanMessageCounts.
                if (CANReadThreadSemaphore == false)
                {
                    CANReadThreadSemaphore = true;

                   // The timeout counter only grows in this handler and is not reset here. It
                   // therefore acts as a start-up grace period: for the first 10 passes the
                   // indicator shows active even if no messages arrive.
                   m_iCANMessageTimeOutCounter++;
                   // On passes 1 to 10 the counter is at most 10, so the else branch runs whatever
                   // the count. From pass 11 on, the result depends only on CanMessageCounts, the
                   // number of messages counted since the previous pass. A count of 0 turns the
                   // indicator off and sets CanNotActive; any nonzero count turns the indicator
                   // back on and clears it.
                   if ((CanMessageCounts == 0) && (m_iCANMessageTimeOutCounter > 10))
                   {
                       // The indicator call is repeated on every silent pass after the grace
                       // period, not only when the state changes.
                       CANActiveIndicator(false);
                       CanNotActive = true;
                   }
                   else
                   {
                        CANActiveIndicator(true);
                        CanNotActive = false;
                    }


                    // InitializeTabs(true) runs only on a pass where IsCanActive was false.
                    // IsCanActive is then set true unconditionally, so after the first pass this
                    // handler does not initialise the tabs again, whether or not messages arrive.
                    if (IsCanActive == false)
                    {
                        InitializeTabs(true);
                    }
                    IsCanActive = true;
                    

                    // The plot selection list is enabled only when no sampling is running. During
                    // sampling this line leaves it in whatever state it already had.
                    if (bSampleData == false)
                    {
                        chklbSelrovelDataPlot.Enabled = true;
                    }

                    // Clearing the count here makes each pass judge only the messages counted
                    // since the previous pass. If the clear ran before the check above, every pass
                    // after the grace period would see 0 and report the bus as inactive.
                    CanMessageCounts = 0;
                    CANReadThreadSemaphore = false;
                }


                // The same flag pattern as the CAN block applies here: set on entry, cleared on
                // exit, and skipped on any tick that finds it already set.
                if (FuelGaugeSemaphore == false)
                {
                    FuelGaugeSemaphore = true;
                    // A command is sent only after CAN has been marked active and the fuel gauge
                    // test is enabled, so at most one preset command goes out per tick.
                    if(IsCanActive == true && FuelGaugeTestEnable == true)
                    {
                        // The current level is sent first and stepped afterwards. The first
                        // command of a test therefore carries whatever value m_fuelGaugeLevel held
                        // when the test was enabled.
                        TXMessage = canMsgs.GetFuelGaugePresetCmd(m_fuelGaugeLevel);
                        stsResult = PCANBasic.Write(m_pcanDevHandle, ref TXMessage);
                        if (stsResult != TPCANStatus.PCAN_ERROR_OK)
                        {

                        }
                        // m_prevfuelGaugeLevel keeps the level just sent, captured before the step
                        // below changes m_fuelGaugeLevel.
                        m_prevfuelGaugeLevel = m_fuelGaugeLevel;

                        // The level steps by 5 and goes back to 0 after passing 255. The sequence
                        // is 0, 5, ..., 250, 255. The next step, 260, wraps to 4, so the level
                        // is reset and 0 is sent next. That gives 52 commands per cycle, and every
                        // level sent stays within 0 to 255.
                        m_fuelGaugeLevel += 5;
                        if (m_fuelGaugeLevel < 5)
                        {
                            m_fuelGaugeLevel = 0;
                        }

                        // The counter rises once per pass through this block, regardless of the
                        // status Write returned, and its value is shown in tbFuelGaugeSetCommands.
                        m_writeCmdCounter++;
                        tbFuelGaugeSetCommands.Text = m_writeCmdCounter.ToString();
                    }
                    FuelGaugeSemaphore = false;
                }


                // While m_threadRead is null, every tick that reaches this point calls
                // StartCANReadThread. Because this check comes after the CAN activity block, the
                // first activity check runs before the thread has been started.
                if (m_threadRead == null)
                {
                    StartCANReadThread();
                }


                // While bSampleData is true, one value per selected signal is taken on each tick,
                // and all of them share this tick's x value.
                if (bSampleData == true)
                {
                    // Every case below assigns ymeasure, default included, so no value carries
                    // over from the previous curve.
                    double ymeasure = 0;


                    // The loop bound comes from the selected chart, but the entries come from
                    // zedPlotObject's sync array. That array must hold at least
                    // NumberOfSelectedPGNCodes entries. Entry i gives both which signal to read
                    // and which axis and curve receive the value.
                    for (int i = 0; i < pgn_man.SelectedChart.NumberOfSelectedPGNCodes; i++)
                    {
                       // The sync array is fetched again on every pass of the loop rather than
                       // once before it.
                       ZedGraphPlottingData.PGNPlottingSyncData[] plotsyncarray = zedPlotObject.GetPlotSyncData;
                       // The switch maps a signal code to the field last stored for that signal.
                       // Values are read as they stand at this tick, with no check of the stale
                       // counters, so a stale cell keeps plotting its last stored voltage.
                       switch (plotsyncarray[i].PGNHashCodeID)
                       {
                            // Both the speed code and the motor speed code plot uiPlotDataSpeed,
                            // so selecting both draws two identical curves.
                            case (int)(PGNPlottingOffset.SPEED_PGN_BASE):
                               ymeasure = uiPlotDataSpeed;
                               break;

                            case (int)(PGNPlottingOffset.CHARGER_CURRENT_BASE):
                                ymeasure = m_dblChargerCurrent;
                                break;

                        case (int)(PGNPlottingOffset.CONTROLLER_THROTTLE_BASE):
                                ymeasure = uiThrottle;
                                break;

                            case (int)(PGNPlottingOffset.MOTOR_CURRENT_BASE):
                               ymeasure = uiPlotDataCurrent;
                               break;

                            case (int)(PGNPlottingOffset.MOTOR_VOLTAGE_BASE):
                               ymeasure = uiPlotDataVoltage;
                               break;

                            case (int)(PGNPlottingOffset.BATTERY_LEVEL_BASE):
                               ymeasure = uiPlotDataBatteryLevel;
                               break;

                            // The battery temperature signal plots the high battery temperature
                            // value.
                            case (int)(PGNPlottingOffset.BATTERY_TEMP_BASE):
                               ymeasure = uiPlotDataHighBatTemp;  
                               break;

                            case (int)(PGNPlottingOffset.MOTOR_SPEED_BASE):
                               ymeasure = uiPlotDataSpeed;           
                               break;

                            case (int)(PGNPlottingOffset.MC_TEMP_BASE):      
                               ymeasure = uiMCTemp;            
                               break;

                            case (int)(PGNPlottingOffset.MC_TEMP_CAP1_BASE):
                               ymeasure = uiMCCap1Temp;  
                               break;

                            case (int)(PGNPlottingOffset.MC_TEMP_CAP2_BASE):
                               ymeasure = uiMCCap2Temp;
                               break;     

                            case (int)(PGNPlottingOffset.MC_TEMP_CAP3_BASE):
                               ymeasure = uiMCCap3Temp;
                               break;

                            case (int)(PGNPlottingOffset.MC_BUS_VOLTAGE_BASE):
                               ymeasure = uiMCBusVoltage;
                               break;

                       case (int)(PGNPlottingOffset.MC_BUS_CURRENT_BASE):
                                ymeasure = uiMCBusCurrent;
                                break;

                        // The front and rear temperature codes read values stored in degrees C,
                        // one field per code.
                        case (int)(PGNPlottingOffset.FRONT_CALIBRATION_TEMP_BASE):      
                               ymeasure = dblFrontCalibrationTempC;            
                               break;

                            case (int)(PGNPlottingOffset.FRONT_AMBIENT_TEMP_BASE):
                               ymeasure = dblFrontAmbientTempC;
                               break;

                            case (int)(PGNPlottingOffset.FRONT_MOD1_TEMP_BASE):      
                               ymeasure = dblFrontMod1TempC;   
                               break;

                            case (int)(PGNPlottingOffset.FRONT_MOD2_TEMP_BASE):      
                               ymeasure = dblFrontMod2TempC;   
                               break;

                            case (int)(PGNPlottingOffset.FRONT_MOD3_TEMP_BASE):      
                               ymeasure = dblFrontMod3TempC;   
                               break;

                            case (int)(PGNPlottingOffset.FRONT_MOD4_TEMP_BASE):      
                               ymeasure = dblFrontMod4TempC;   
                               break;

                            case (int)(PGNPlottingOffset.FRONT_MOD5_TEMP_BASE):      
                               ymeasure = dblFrontMod5TempC;   
                               break;

                            case (int)(PGNPlottingOffset.FRONT_MOD6_TEMP_BASE):      
                               ymeasure = dblFrontMod6TempC;   
                               break;
                            
                            case (int)(PGNPlottingOffset.REAR_CALIBRATION_TEMP_BASE):      
                               ymeasure = dblRearCalibrationTempC;           
                               break;

                            case (int)(PGNPlottingOffset.REAR_AMBIENT_TEMP_BASE):
                               ymeasure = dblRearAmbientTempC;
                               break;

                            case (int)(PGNPlottingOffset.REAR_MOD1_TEMP_BASE):      
                               ymeasure = dblRearMod1TempC;   
                               break;

                            case (int)(PGNPlottingOffset.REAR_MOD2_TEMP_BASE):      
                               ymeasure = dblRearMod2TempC;   
                               break;
                            
                            case (int)(PGNPlottingOffset.REAR_MOD3_TEMP_BASE):      
                               ymeasure = dblRearMod3TempC;   
                               break;

                            case (int)(PGNPlottingOffset.REAR_MOD4_TEMP_BASE):      
                               ymeasure = dblRearMod4TempC;   
                               break;
                            
                            case (int)(PGNPlottingOffset.REAR_MOD5_TEMP_BASE):      
                               ymeasure = dblRearMod5TempC;   
                               break;

                            case (int)(PGNPlottingOffset.REAR_MOD6_TEMP_BASE):      
                               ymeasure = dblRearMod6TempC;   
                               break;

                            // Board numbers in the signal codes count from 1, while m_sBoards
                            // counts from 0. BOARD_1 reads m_sBoards[0] and BOARD_4 reads
                            // m_sBoards[3].
                            case (int)(PGNPlottingOffset.CELL_1_BOARD_1_VOLTAGE_BASE):
                               ymeasure = m_sBMSData.m_sBoards[0].m_dblCell_1_Voltage;
                               break;

                            case (int)(PGNPlottingOffset.CELL_2_BOARD_1_VOLTAGE_BASE):
                               ymeasure = m_sBMSData.m_sBoards[0].m_dblCell_2_Voltage;
                               break;

                            case (int)(PGNPlottingOffset.CELL_3_BOARD_1_VOLTAGE_BASE):
                               ymeasure = m_sBMSData.m_sBoards[0].m_dblCell_3_Voltage;
                               break;

                            case (int)(PGNPlottingOffset.CELL_4_BOARD_1_VOLTAGE_BASE):
                               ymeasure = m_sBMSData.m_sBoards[0].m_dblCell_4_Voltage;
                               break;

                            case (int)(PGNPlottingOffset.CELL_5_BOARD_1_VOLTAGE_BASE): 
                               ymeasure = m_sBMSData.m_sBoards[0].m_dblCell_5_Voltage;
                               break;

                            case (int)(PGNPlottingOffset.CELL_6_BOARD_1_VOLTAGE_BASE):
                               ymeasure = m_sBMSData.m_sBoards[0].m_dblCell_6_Voltage;
                               break;

                            case (int)(PGNPlottingOffset.CELL_7_BOARD_1_VOLTAGE_BASE):
                               ymeasure = m_sBMSData.m_sBoards[0].m_dblCell_7_Voltage;
                               break;

                            case (int)(PGNPlottingOffset.CELL_8_BOARD_1_VOLTAGE_BASE):
                               ymeasure = m_sBMSData.m_sBoards[0].m_dblCell_8_Voltage;
                               break;

                            case (int)(PGNPlottingOffset.CELL_9_BOARD_1_VOLTAGE_BASE):
                               ymeasure = m_sBMSData.m_sBoards[0].m_dblCell_9_Voltage;
                               break;

                            case (int)(PGNPlottingOffset.CELL_10_BOARD_1_VOLTAGE_BASE): 
                               ymeasure = m_sBMSData.m_sBoards[0].m_dblCell_10_Voltage;
                               break;

                            case (int)(PGNPlottingOffset.CELL_1_BOARD_2_VOLTAGE_BASE):
                               ymeasure = m_sBMSData.m_sBoards[1].m_dblCell_1_Voltage;
                               break;

                            case (int)(PGNPlottingOffset.CELL_2_BOARD_2_VOLTAGE_BASE):
                               ymeasure = m_sBMSData.m_sBoards[1].m_dblCell_2_Voltage;
                               break;

                            case (int)(PGNPlottingOffset.CELL_3_BOARD_2_VOLTAGE_BASE):
                               ymeasure = m_sBMSData.m_sBoards[1].m_dblCell_3_Voltage;
                               break;

                            case (int)(PGNPlottingOffset.CELL_4_BOARD_2_VOLTAGE_BASE):
                               ymeasure = m_sBMSData.m_sBoards[1].m_dblCell_4_Voltage;
                               break;

                            case (int)(PGNPlottingOffset.CELL_5_BOARD_2_VOLTAGE_BASE): 
                               ymeasure = m_sBMSData.m_sBoards[1].m_dblCell_5_Voltage;
                               break;

                            case (int)(PGNPlottingOffset.CELL_6_BOARD_2_VOLTAGE_BASE):
                               ymeasure = m_sBMSData.m_sBoards[1].m_dblCell_6_Voltage;
                               break;

                            case (int)(PGNPlottingOffset.CELL_7_BOARD_2_VOLTAGE_BASE):
                               ymeasure = m_sBMSData.m_sBoards[1].m_dblCell_7_Voltage;
                               break;

                            case (int)(PGNPlottingOffset.CELL_8_BOARD_2_VOLTAGE_BASE):
                               ymeasure = m_sBMSData.m_sBoards[1].m_dblCell_8_Voltage;
                               break;

                            case (int)(PGNPlottingOffset.CELL_9_BOARD_2_VOLTAGE_BASE):
                               ymeasure = m_sBMSData.m_sBoards[1].m_dblCell_9_Voltage;
                               break;

                            case (int)(PGNPlottingOffset.CELL_10_BOARD_2_VOLTAGE_BASE): 
                               ymeasure = m_sBMSData.m_sBoards[1].m_dblCell_10_Voltage;
                               break;

                            case (int)(PGNPlottingOffset.CELL_1_BOARD_3_VOLTAGE_BASE): 
                               ymeasure = m_sBMSData.m_sBoards[2].m_dblCell_1_Voltage;
                               break;

                            case (int)(PGNPlottingOffset.CELL_2_BOARD_3_VOLTAGE_BASE):
                               ymeasure = m_sBMSData.m_sBoards[2].m_dblCell_2_Voltage;
                               break;

                            case (int)(PGNPlottingOffset.CELL_3_BOARD_3_VOLTAGE_BASE):
                               ymeasure = m_sBMSData.m_sBoards[2].m_dblCell_3_Voltage;
                               break;

                            case (int)(PGNPlottingOffset.CELL_4_BOARD_3_VOLTAGE_BASE):
                               ymeasure = m_sBMSData.m_sBoards[2].m_dblCell_4_Voltage;
                               break;

                            case (int)(PGNPlottingOffset.CELL_5_BOARD_3_VOLTAGE_BASE): 
                               ymeasure = m_sBMSData.m_sBoards[2].m_dblCell_5_Voltage;
                               break;

                            case (int)(PGNPlottingOffset.CELL_6_BOARD_3_VOLTAGE_BASE):
                               ymeasure = m_sBMSData.m_sBoards[2].m_dblCell_6_Voltage;
                               break;

                            case (int)(PGNPlottingOffset.CELL_7_BOARD_3_VOLTAGE_BASE):
                               ymeasure = m_sBMSData.m_sBoards[2].m_dblCell_7_Voltage;
                               break;

                            case (int)(PGNPlottingOffset.CELL_8_BOARD_3_VOLTAGE_BASE):
                               ymeasure = m_sBMSData.m_sBoards[2].m_dblCell_8_Voltage;
                               break;

                            case (int)(PGNPlottingOffset.CELL_9_BOARD_3_VOLTAGE_BASE):
                               ymeasure = m_sBMSData.m_sBoards[2].m_dblCell_9_Voltage;
                               break;

                            case (int)(PGNPlottingOffset.CELL_10_BOARD_3_VOLTAGE_BASE): 
                               ymeasure = m_sBMSData.m_sBoards[2].m_dblCell_10_Voltage;
                               break;

                            case (int)(PGNPlottingOffset.CELL_1_BOARD_4_VOLTAGE_BASE):
                               ymeasure = m_sBMSData.m_sBoards[3].m_dblCell_1_Voltage;
                               break;

                            case (int)(PGNPlottingOffset.CELL_2_BOARD_4_VOLTAGE_BASE):
                               ymeasure = m_sBMSData.m_sBoards[3].m_dblCell_2_Voltage;
                               break;

                            case (int)(PGNPlottingOffset.CELL_3_BOARD_4_VOLTAGE_BASE):
                               ymeasure = m_sBMSData.m_sBoards[3].m_dblCell_3_Voltage;
                               break;

                            case (int)(PGNPlottingOffset.CELL_4_BOARD_4_VOLTAGE_BASE):
                               ymeasure = m_sBMSData.m_sBoards[3].m_dblCell_4_Voltage;
                               break;

                            case (int)(PGNPlottingOffset.CELL_5_BOARD_4_VOLTAGE_BASE): 
                               ymeasure = m_sBMSData.m_sBoards[3].m_dblCell_5_Voltage;
                               break;

                            case (int)(PGNPlottingOffset.CELL_6_BOARD_4_VOLTAGE_BASE):
                               ymeasure = m_sBMSData.m_sBoards[3].m_dblCell_6_Voltage;
                               break;

                            case (int)(PGNPlottingOffset.CELL_7_BOARD_4_VOLTAGE_BASE):
                               ymeasure = m_sBMSData.m_sBoards[3].m_dblCell_7_Voltage;
                               break;

                            case (int)(PGNPlottingOffset.CELL_8_BOARD_4_VOLTAGE_BASE):
                               ymeasure = m_sBMSData.m_sBoards[3].m_dblCell_8_Voltage;
                               break;

                            case (int)(PGNPlottingOffset.CELL_9_BOARD_4_VOLTAGE_BASE):
                               ymeasure = m_sBMSData.m_sBoards[3].m_dblCell_9_Voltage;
                               break;

                            case (int)(PGNPlottingOffset.CELL_10_BOARD_4_VOLTAGE_BASE): 
                               ymeasure = m_sBMSData.m_sBoards[3].m_dblCell_10_Voltage;
                               break;

                            // BMS_n codes use the same offset and read m_sBoards[n-1]; for
                            // example, BMS_3 reads m_sBoards[2].
                            case (int)(PGNPlottingOffset.BMS_1_HI_BOARD_TEMP_BASE):
                                ymeasure = m_sBMSData.m_sBoards[0].m_iHiBoardTemp;
                                break;

                            case (int)(PGNPlottingOffset.BMS_1_LO_BOARD_TEMP_BASE):
                                ymeasure = m_sBMSData.m_sBoards[0].m_iLowBoardTemp;
                                break;

                            case (int)(PGNPlottingOffset.BMS_2_HI_BOARD_TEMP_BASE):
                                ymeasure = m_sBMSData.m_sBoards[1].m_iHiBoardTemp;
                                break;

                            case (int)(PGNPlottingOffset.BMS_2_LO_BOARD_TEMP_BASE):
                                ymeasure = m_sBMSData.m_sBoards[1].m_iLowBoardTemp;
                                break;

                            case (int)(PGNPlottingOffset.BMS_3_HI_BOARD_TEMP_BASE):
                                ymeasure = m_sBMSData.m_sBoards[2].m_iHiBoardTemp;
                                break;

                            case (int)(PGNPlottingOffset.BMS_3_LO_BOARD_TEMP_BASE):
                                ymeasure = m_sBMSData.m_sBoards[2].m_iLowBoardTemp;
                                break;

                            case (int)(PGNPlottingOffset.BMS_4_HI_BOARD_TEMP_BASE):
                                ymeasure = m_sBMSData.m_sBoards[3].m_iHiBoardTemp;
                                break;

                            case (int)(PGNPlottingOffset.BMS_4_LO_BOARD_TEMP_BASE):
                                ymeasure = m_sBMSData.m_sBoards[3].m_iLowBoardTemp;
                                break;

                            case (int)(PGNPlottingOffset.BMS_1_AMBIENT_TEMP_BASE):
                                ymeasure = m_sBMSData.m_sBoards[0].m_iAmbientTemp;
                                break;

                            case (int)(PGNPlottingOffset.BMS_2_AMBIENT_TEMP_BASE):
                                ymeasure = m_sBMSData.m_sBoards[1].m_iAmbientTemp;
                                break;

                            case (int)(PGNPlottingOffset.BMS_3_AMBIENT_TEMP_BASE):
                                ymeasure = m_sBMSData.m_sBoards[2].m_iAmbientTemp;
                                break;

                            case (int)(PGNPlottingOffset.BMS_4_AMBIENT_TEMP_BASE):
                                ymeasure = m_sBMSData.m_sBoards[3].m_iAmbientTemp;
                                break;

                            // The hi and lo voltage codes plot the same stored hi/lo values that
                            // the stale checks above redraw.
                            case (int)(PGNPlottingOffset.BMS_1_HI_VOLTAGE_BASE):
                                ymeasure = m_sBMSData.m_sBoards[0].m_dblCell_Hi_Value;
                                break;

                            case (int)(PGNPlottingOffset.BMS_1_LO_VOLTAGE_BASE):
                                ymeasure = m_sBMSData.m_sBoards[0].m_dblCell_Lo_Value;
                                break;

                            case (int)(PGNPlottingOffset.BMS_2_HI_VOLTAGE_BASE):
                                ymeasure = m_sBMSData.m_sBoards[1].m_dblCell_Hi_Value;
                                break;

                            case (int)(PGNPlottingOffset.BMS_2_LO_VOLTAGE_BASE):
                                ymeasure = m_sBMSData.m_sBoards[1].m_dblCell_Lo_Value;
                                break;

                            case (int)(PGNPlottingOffset.BMS_3_HI_VOLTAGE_BASE):
                                ymeasure = m_sBMSData.m_sBoards[2].m_dblCell_Hi_Value;
                                break;

                            case (int)(PGNPlottingOffset.BMS_3_LO_VOLTAGE_BASE):
                                ymeasure = m_sBMSData.m_sBoards[2].m_dblCell_Lo_Value;
                                break;

                            case (int)(PGNPlottingOffset.BMS_4_HI_VOLTAGE_BASE):
                                ymeasure = m_sBMSData.m_sBoards[3].m_dblCell_Hi_Value;
                                break;

                            case (int)(PGNPlottingOffset.BMS_4_LO_VOLTAGE_BASE):
                                ymeasure = m_sBMSData.m_sBoards[3].m_dblCell_Lo_Value;
                                break;

                            /***********************
                             * Tilt Lock Subsystem *
                             ***********************/
                            case (int)(PGNPlottingOffset.TILTLOCK_CURRENT_BASE):
                                // The tilt-lock current and the two sensor readings are plotted as
                                // stored.
                                ymeasure = m_tiltLockCurrent;
                                break;

                            case (int)(PGNPlottingOffset.TILTLOCK_VERTSENSOR_BASE):
                                ymeasure = m_verticleSensor;
                                break;

                            case (int)(PGNPlottingOffset.TILTLOCK_HORIZSENSOR_BASE):
                                ymeasure = m_horizontalSensor;
                                break;

                            // Unlike the analog readings, on/off values are plotted as 0 or 5. Any
                            // value above 0 plots 5, so a status of 3 plots 5, while 0 or a
                            // negative value plots 0.
                            case (int)(PGNPlottingOffset.TILTLOCK_STATUS_BASE):
                                if (m_tiltLockStatus > 0)
                                    ymeasure = 5;
                                else
                                    ymeasure = 0;
                                break;

                           case (int)(PGNPlottingOffset.TILTLOCK_SWITCHSTATUS_BASE):
                                // The switch status uses the same mapping: above 0 plots 5,
                                // otherwise 0.
                                if (m_tiltLockSwitchStatus > 0)
                                    ymeasure = 5;
                                else
                                    ymeasure = 0;
                                break;

                            case (int)(PGNPlottingOffset.TILTLOCK_CHECKSEQOK_BASE):
                                // The check-sequence value is plotted as stored, unlike the
                                // neighbouring status fields, which are mapped to 0 or 5.
                                ymeasure = m_tiltCheckSeqOk;
                                break;

                            case (int)(PGNPlottingOffset.TILTLOCK_CAMSWITCH_BASE):
                                // The cam switch and the fault state below also plot 5 for any
                                // positive value and 0 otherwise.
                                if (m_tiltCamSwitchStatus > 0)
                                    ymeasure = 5;
                                else
                                    ymeasure = 0;
                                break;

                            case (int)(PGNPlottingOffset.TILTLOCK_FAULTSTATE_BASE):
                               if (m_tiltLockFault > 0)
                                   ymeasure = 5;
                               else
                                   ymeasure = 0;
                               break;

                            /***********************
                             * CANIO Key Subsystem *
                             ***********************/

                            case (int)(PGNPlottingOffset.BT_CANIO_LOCK_BASE):
                                // The CANIO lock and unlock states use the same 0-or-5 mapping as
                                // the tilt-lock flags.
                                if (m_CanIoLockStatus > 0)
                                    ymeasure = 5;
                                else
                                    ymeasure = 0;
                                break;

                            case (int)(PGNPlottingOffset.BT_CANIO_UNLOCK_BASE):
                                if (m_CanIoUnlockStatus > 0)
                                    ymeasure = 5;
                                else
                                    ymeasure = 0;
                                break;

                            // A code with no case here still gets a point, plotted at 0, so an
                            // unknown signal appears as a flat line rather than being left out.
                            default:
                               ymeasure = 0;
                               break;

                       }

                       
                       // Publish ZedGraphData

                       ZedGraphPlottingData.ZedPlotErrorCodes plotret;

                       // The sample period is read from the text box for every curve on every
                       // tick, so an edit takes effect from the next point. Int32.Parse throws
                       // FormatException when the text is not a whole number.
                       m_iSamplingInterval = System.Int32.Parse(tbDataPlotSamplePeriod.Text);

                       // All curves on this tick get the same x value, uiXAxisValue, so points
                       // from different signals line up. The axis and curve IDs come from the sync
                       // entry, not from the loop index.
                       plotret = zedPlotObject.AddAMultiYAxisPoint(plotsyncarray[i].ZedAxisID,
                                                        plotsyncarray[i].ZedCurveID,
                                                        uiXAxisValue, ymeasure, m_iSamplingInterval);

                       // When the plot store reports it is full, the model radio buttons are
                       // re-enabled and TerminateDataCollection is called. The return then leaves
                       // the handler at once: the remaining curves of this tick get no point, and
                       // neither uiXAxisValue nor the progress display is advanced.
                       if(plotret == ZedGraphPlottingData.ZedPlotErrorCodes.EXCEED_MAX_POINTS)
                       {
                           SetEnableBikeModelSelectionRadios(true);
                           TerminateDataCollection();
                           return;
                       }
                    }
                    // uiXAxisValue is incremented once per tick, after all curves, which keeps
                    // every curve on one x value within a tick. The next tick's points land one
                    // step further along.
                    uiXAxisValue++;

                    // Progress is the percentage of samples taken out of the total typed in
                    // tbTotalPlotSamples. With uiXAxisValue at 150 and a total of 600, it is 25.
                    // The casts to double stop the division from truncating to 0 before the
                    // multiply, and Double.Parse throws if the total is not a number.
                    int progressvalue = (int)(((double)uiXAxisValue/(double)System.Double.Parse(tbTotalPlotSamples.Text))*100);
                    // The modulo keeps the bar value from 0 to 99. At exactly 100 percent the bar
                    // reads 0 while the label reads 100, and 250 percent would show 50.
                    progBDataPlot.Value = progressvalue % 100;
                    // The label shows the percentage before the modulo, so it can exceed 100 while
                    // the bar wraps.
                    lblDataSamplingProgress.Text = "Plot Data Buffer Fill Progress - " + progressvalue.ToString() + " %";

                    // Only live graphs get UpdateXAxis after each tick's samples. Other graph
                    // types leave the x axis unchanged in this handler.
                    if (zedPlotObject.DataTestType == GraphType.LIVE)
                    {
                        zedPlotObject.UpdateXAxis();
                    }
                }

            }
            else
            {
                // While the firmware thread runs, the plot list and sampling button are disabled
                // and progress is shown as 0. None of the stale aging, CAN checks, fuel gauge
                // writes or sampling happens on such a tick.
                chklbSelrovelDataPlot.Enabled = false;
                btnDataPlotSamplingButton.Enabled = false;
                progBDataPlot.Value = 0;
                lblDataSamplingProgress.Text = "Plot Data Buffer Fill Progress - 0 %";
            }
        }
    }
}
