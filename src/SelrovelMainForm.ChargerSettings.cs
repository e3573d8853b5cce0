/*
 * Sends charger and motor-controller settings over the PCAN channel in m_pcanDevHandle. Each
 * handler builds a new CANMessages helper bound to the form, asks it for a TPCANMsg, sends that
 * message, and shows an error box if the status is not PCAN_ERROR_OK. Max current makes a round
 * trip through address 0x62: the set button writes the value there, and the read button asks for a
 * dump of that address, then waits for a PGN 0xeff9 reply and decodes it into the same text box.
 */
using System;
using System.Windows.Forms;
using Peak.Can;
using Peak.Can.Basic;
using ZedGraph;

namespace SelveTec
{
	public partial class SelrovelMainForm : Form
	{
        private void rbCharger1300w_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires when a button is cleared as well as when it is selected, so
            // this test means only the newly chosen button sends its setting.
            if (rbCharger1300w.Checked)
            {
                CANMessages canMessage = new CANMessages(this);
                TPCANMsg CANMsg_Output;
                TPCANStatus CANMsg_Stat = TPCANStatus.PCAN_ERROR_UNKNOWN;

                CANMsg_Output = canMessage.SetChargerPowerConfiguration(5125);
                CANMsg_Stat = canMessage.SendCANMessage(CANMsg_Output, m_pcanDevHandle);
                if (CANMsg_Stat != TPCANStatus.PCAN_ERROR_OK)
                {
                    MessageBox.Show(canMessage.RetrieveStatusErrorMessage(CANMsg_Stat, "Charger Power setting fail"),
                        "PCAN Message Send Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void rbCharger1500w_CheckedChanged(object sender, EventArgs e)
        {
            if (rbCharger1500w.Checked)
            {
                CANMessages canMessage = new CANMessages(this);
                TPCANMsg CANMsg_Output;
                TPCANStatus CANMsg_Stat = TPCANStatus.PCAN_ERROR_UNKNOWN;

                // This differs from the 1300 W handler only in the value passed to
                // SetChargerPowerConfiguration.
                CANMsg_Output = canMessage.SetChargerPowerConfiguration(56325);
                CANMsg_Stat = canMessage.SendCANMessage(CANMsg_Output, m_pcanDevHandle);
                if (CANMsg_Stat != TPCANStatus.PCAN_ERROR_OK)
                {
                    MessageBox.Show(canMessage.RetrieveStatusErrorMessage(CANMsg_Stat, "Charger Power setting fail"),
                        "PCAN Message Send Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void btnSetMaxCurrent_Click(object sender, EventArgs e)
        {
            CANMessages canMessage = new CANMessages(this);
            TPCANMsg CANMsg_Output;
            TPCANStatus CANMsg_Stat = TPCANStatus.PCAN_ERROR_UNKNOWN;

            // Empty, non-numeric, negative or above-65535 text is rejected before any message is
            // built.
            UInt16 iValue;
            // NumberStyles.Number accepts group separators in the current culture, so "1,000"
            // parses to 1000 under en-US.
            if (!UInt16.TryParse(tbMaxCurrent.Text, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.CurrentCulture, out iValue))
            {
                MessageBox.Show("Invalid max current value");
                return;
            }
            // Address 0x62 is the same one btnReadCurrent_Click dumps, so the read button shows
            // what this writes.
            CANMsg_Output = canMessage.SetMCEEPROMMemoryCommand(0x62, iValue);
            CANMsg_Stat = canMessage.SendCANMessage(CANMsg_Output, m_pcanDevHandle);
            if (CANMsg_Stat != TPCANStatus.PCAN_ERROR_OK)
            {
                MessageBox.Show(canMessage.RetrieveStatusErrorMessage(CANMsg_Stat, "MC EEPROM Write Max Current"),
                    "PCAN Message Send Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnReadCurrent_Click(object sender, EventArgs e)
        {
            CANMessages canMessage = new CANMessages(this);

            TPCANMsg CANMsg_Output;
            TPCANStatus CANMsg_Stat = TPCANStatus.PCAN_ERROR_UNKNOWN;

            CANMsg_Output = canMessage.GetMCEEPROMMemoryDumpCommand(0x62);
            CANMsg_Stat = canMessage.SendCANMessage(CANMsg_Output, m_pcanDevHandle);
            // A failed send does not return here, so the handler still waits for a reply after the
            // error box is closed.
            if (CANMsg_Stat != TPCANStatus.PCAN_ERROR_OK)
            {
                MessageBox.Show(canMessage.RetrieveStatusErrorMessage(CANMsg_Stat, "MC EEPROM Read Max Current"),
                    "PCAN Message Send Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            TPCANMsg rxCanMsg = new TPCANMsg();
            // If no 0xeff9 message arrives, the handler returns and tbMaxCurrent keeps its
            // previous text.
            if (!canMessage.Receive_PGN_Message(out rxCanMsg, m_pcanDevHandle, 0xeff9, 5))
            {
                MessageBox.Show("PGN message receive error");
                return;
            }
            // Bytes 2 and 3 hold the value low byte first. For example, DATA[2]=0x2C and
            // DATA[3]=0x01 give 0x012C, which is 300.
            ushort maxCurrent = (ushort)(rxCanMsg.DATA[2] | (rxCanMsg.DATA[3] << 8));
            tbMaxCurrent.Text = maxCurrent.ToString();
        }

        private void rbchargerBattery42_CheckedChanged(object sender, EventArgs e)
        {
            if (rbchargerBattery42.Checked)
            {
            }
            else if (rbchargerBattery30.Checked)
            {
            }
        }

        protected override void Dispose(bool disposing)
		{
			// Designer components are freed only on an explicit Dispose call, not on the finalizer
			// path. The base Form then releases its own resources.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
