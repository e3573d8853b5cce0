/*
 * Lets the user choose where a value sits among eight data bytes (a start byte, a forward or
 * reverse direction and a size of one to eight bytes) and edit that value either as hex or as a
 * scaled decimal. The constructor pushes the public field defaults into the controls. Checking a
 * radio button then sets off a cascade of CheckedChanged handlers: a new start byte forces Fwd and
 * 1 byte, and UpdateSizeControlStates enables only the sizes that fit before the end of the byte
 * span. The text handlers share m_uiHexValue, m_dblScaleFactor and m_dblOffset and keep the boxes
 * in step through decimal = raw * scale + offset and its inverse. Bad input is rejected by
 * dropping the last character, which re-fires the same handler until the text is accepted. The
 * decimal box reacts only while it has focus, so the other handlers can write to it without
 * starting a reverse conversion.
 */
namespace SelveTec
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class UserCmdConfigureModifyForm : Form
    {
        /// <summary>
        /// Read once, by the constructor's Init calls, to choose which radio buttons start checked;
        /// none of the handlers in this class assigns these three fields.
        /// </summary>
        public StartByteIndicator m_iStartByte = StartByteIndicator.STARTBYTE4;
        public DirectionIndicator m_iDirection = DirectionIndicator.FWD;
        public HexValueSizeIndicator m_iSize = HexValueSizeIndicator._1BYTE;

        /// <summary>
        /// Each range shows twice as many hex digits as the size has bytes, the same widths used
        /// for PadLeft in InitSetSize and as length limits in the hex box handler.
        /// </summary>
        private const string m_str_1ByteRange = "(0x00 - 0xFF)";
        private const string m_str_2ByteRange = "(0x0000 - 0xFFFF)";
        private const string m_str_3ByteRange = "(0x000000 - 0xFFFFFF)";
        private const string m_str_4ByteRange = "(0x00000000 - 0xFFFFFFFF)";
        private const string m_str_5ByteRange = "(0x0000000000 - 0xFFFFFFFFFF)";
        private const string m_str_6ByteRange = "(0x000000000000 - 0xFFFFFFFFFFFF)";
        private const string m_str_7ByteRange = "(0x00000000000000 - 0xFFFFFFFFFFFFFF)";
        private const string m_str_8ByteRange = "(0x0000000000000000 - 0xFFFFFFFFFFFFFFFF)";

        /// <summary>
        /// Raw value behind both boxes: it is set by parsing the hex box or by inverting the
        /// decimal formula in the decimal box handler, and it is read by every decimal conversion.
        /// </summary>
        public ulong m_uiHexValue = (ulong)0x0000000000000000;

        /// <summary>
        /// Together these give decimal = raw * scale + offset; the defaults 1 and 0 make the
        /// decimal equal the raw value, and each is replaced only when its text box parses.
        /// </summary>
        public double m_dblScaleFactor = 1.0;
        public double m_dblOffset = 0.0;
        /// <summary>
        /// Stored by the scale, offset and decimal handlers; the hex handler and
        /// InitDecimalConverters display the computed value without storing it here.
        /// </summary>
        public double m_dblDecimalValue = 0.0;

        public byte m_bDataByte1;
        public byte m_bDataByte2;
        public byte m_bDataByte3;
        public byte m_bDataByte4;
        public byte m_bDataByte5;
        public byte m_bDataByte6;
        public byte m_bDataByte7;
        public byte m_bDataByte8;

        /// <summary>
        /// InitializeComponent must run first because it wires the CheckedChanged and TextChanged
        /// handlers, so the Init calls below trigger the same cascades as user clicks. Trace with
        /// the defaults: checking Data Byte 4 checks Fwd and 1 byte and enables sizes 1 to 5.
        /// InitSetSize then writes "00" to the hex box, whose handler parses 0 and shows "0" as the
        /// decimal.
        /// </summary>
        public UserCmdConfigureModifyForm()
        {
            InitializeComponent();
            InitSetStartByte();    
            InitSetDirection();    
            InitSetSize();         
            // Runs last, so the decimal shown reflects the raw value already parsed from the hex
            // box by InitSetSize.
            InitDecimalConverters();
        }

        /// <summary>
        /// Public so a caller that has changed the value fields can redisplay them. Writing the
        /// scale and offset text can fire their TextChanged handlers, which parse the text back
        /// into the same fields. Example: raw 0x10, scale 0.5, offset 2 gives 16 * 0.5 + 2 = 10.
        /// ToString and the handlers' TryParse both use the current culture, so the round trip
        /// works within one culture.
        /// </summary>
        public void InitDecimalConverters()
        {
            tbUserCmdModifyScaleFactor.Text = m_dblScaleFactor.ToString();
            tbUserCmdModifyOffset.Text = m_dblOffset.ToString();

            double dTemp = (double)((double)m_uiHexValue * m_dblScaleFactor + m_dblOffset);
            tbUserCmdModifyDecimalValue.Text = dTemp.ToString();
        }

        /// <summary>
        /// The group's Enabled overrides each size button's own Enabled from
        /// UpdateSizeControlStates: disabling the group greys out every size button, and
        /// re-enabling it brings back the per-button states.
        /// </summary>
        private void EnableSizeControls(bool flag)
        {
            if (flag)
            {
                grpBoxUserCmdModifySize.Enabled = true;
            }
            else
            {
                grpBoxUserCmdModifySize.Enabled = false;
            }
        }

        

        /// <summary>
        /// Checking a button here raises its CheckedChanged handler, which resets direction and
        /// size. An out-of-range value only shows a message, leaves no start byte checked, and then
        /// no branch of UpdateSizeControlStates matches.
        /// </summary>
        private void InitSetStartByte()
        {
            switch (m_iStartByte)
            {
                case StartByteIndicator.STARTBYTE1:
                    rbUserCmdModifyStartingLocationDataByte1.Checked = true;
                    break;
                case StartByteIndicator.STARTBYTE2:
                    rbUserCmdModifyStartingLocationDataByte2.Checked = true;
                    break;
                case StartByteIndicator.STARTBYTE3:
                    rbUserCmdModifyStartingLocationDataByte3.Checked = true;
                    break;
                case StartByteIndicator.STARTBYTE4:
                    rbUserCmdModifyStartingLocationDataByte4.Checked = true;
                    break;
                case StartByteIndicator.STARTBYTE5:
                    rbUserCmdModifyStartingLocationDataByte5.Checked = true;
                    break;
                case StartByteIndicator.STARTBYTE6:
                    rbUserCmdModifyStartingLocationDataByte6.Checked = true;
                    break;
                case StartByteIndicator.STARTBYTE7:
                    rbUserCmdModifyStartingLocationDataByte7.Checked = true;
                    break;
                case StartByteIndicator.STARTBYTE8:
                    rbUserCmdModifyStartingLocationDataByte8.Checked = true;
                    break;
                default:
                    MessageBox.Show("Illegal Start Byte specifier");
                    break;
            }
        }

        /// <summary>
        /// When the start-byte cascade has already checked Fwd, checking it again raises no
        /// CheckedChanged. Checking Rev fires the Rev handler, which resets the size to 1 byte and
        /// recomputes the sizes enabled for the current start byte.
        /// </summary>
        private void InitSetDirection()
        {
            switch (m_iDirection)
            {
                case DirectionIndicator.FWD:
                    rbUserCmdModifyFwdByteOrder.Checked = true;
                    break;
                case DirectionIndicator.REV:
                    rbUserCmdModifyReverseByteOrder.Checked = true;
                    break;
                default:
                    MessageBox.Show("Illegal Byte direction");
                    break;
            } 
        }

        /// <summary>
        /// Checks the size button and sets the range label, then writes the hex text padded to the
        /// width of that size.
        /// </summary>
        private void InitSetSize()
        {
            switch (m_iSize)
            {
                case HexValueSizeIndicator._1BYTE:
                    rbUserCmdModifySize1Byte.Checked = true;
                    lblUserCmdModifyRange.Text = m_str_1ByteRange;
                    // PadLeft pads only when the text is shorter: 0xAB becomes "AB" at 1 byte and
                    // "000000AB" at 4 bytes, while a value longer than the width stays long and is
                    // trimmed from the end by the hex box handler that this assignment fires.
                    tbUserCmdModifyHexValue.Text = m_uiHexValue.ToString("X").PadLeft(2, '0');
                    break;
                case HexValueSizeIndicator._2BYTES:
                    rbUserCmdModifySize2Bytes.Checked = true;
                    lblUserCmdModifyRange.Text = m_str_2ByteRange;
                    tbUserCmdModifyHexValue.Text = m_uiHexValue.ToString("X").PadLeft(4, '0');
                    break;                
                case HexValueSizeIndicator._3BYTES:
                    rbUserCmdModifySize3Bytes.Checked = true;
                    lblUserCmdModifyRange.Text = m_str_3ByteRange;
                    tbUserCmdModifyHexValue.Text = m_uiHexValue.ToString("X").PadLeft(6, '0');
                    break;                 
                case HexValueSizeIndicator._4BYTES:
                    rbUserCmdModifySize4Bytes.Checked = true;
                    lblUserCmdModifyRange.Text = m_str_4ByteRange;
                    tbUserCmdModifyHexValue.Text = m_uiHexValue.ToString("X").PadLeft(8, '0');
                    break;                  
                case HexValueSizeIndicator._5BYTES:
                    rbUserCmdModifySize5Bytes.Checked = true;
                    lblUserCmdModifyRange.Text = m_str_5ByteRange;
                    tbUserCmdModifyHexValue.Text = m_uiHexValue.ToString("X").PadLeft(10, '0');
                    break;                  
                case HexValueSizeIndicator._6BYTES:
                    rbUserCmdModifySize6Bytes.Checked = true;
                    lblUserCmdModifyRange.Text = m_str_6ByteRange;
                    tbUserCmdModifyHexValue.Text = m_uiHexValue.ToString("X").PadLeft(12, '0');
                    break;                   
                case HexValueSizeIndicator._7BYTES:
                    rbUserCmdModifySize7Bytes.Checked = true;
                    lblUserCmdModifyRange.Text = m_str_7ByteRange;
                    tbUserCmdModifyHexValue.Text = m_uiHexValue.ToString("X").PadLeft(14, '0');
                    break;                   
                case HexValueSizeIndicator._8BYTES:
                    rbUserCmdModifySize8Bytes.Checked = true;
                    lblUserCmdModifyRange.Text = m_str_8ByteRange;
                    tbUserCmdModifyHexValue.Text = m_uiHexValue.ToString("X").PadLeft(16, '0');
                    break;                   
                default:
                    MessageBox.Show("Illegal Size Byte identifier detected upon initialization");
                    break;
            }        
        }

        #region ============= FoundationCheckedChanged Events
        /// <summary>
        /// Acts only on the button that becomes checked, because a radio group raises
        /// CheckedChanged for the button losing its check as well. Checking Fwd fires its handler
        /// only if Fwd was not already checked; either way 1 byte ends up checked. 1 byte is
        /// enabled in every branch of UpdateSizeControlStates, so this reset always leaves a
        /// selectable size. With Fwd, start byte 1 offers sizes 1 to 8.
        /// </summary>
        private void rbUserCmdModifyStartingLocationDataByte1_CheckedChanged(object sender, EventArgs e)
        {
            if ( rbUserCmdModifyStartingLocationDataByte1.Checked )
            {
                rbUserCmdModifyFwdByteOrder.Checked = true;
                rbUserCmdModifySize1Byte.Checked = true;
                lblUserCmdModifyRange.Text = m_str_1ByteRange;
                UpdateSizeControlStates();
            }
        }
        /// <summary>
        /// Same reset as Data Byte 1; with Fwd, start byte 2 offers sizes 1 to 7, which covers
        /// bytes 2 through 8.
        /// </summary>
        private void rbUserCmdModifyStartingLocationDataByte2_CheckedChanged(object sender, EventArgs e)
        {
            if (rbUserCmdModifyStartingLocationDataByte2.Checked)
            {
                rbUserCmdModifyFwdByteOrder.Checked = true;
                rbUserCmdModifySize1Byte.Checked = true;
                lblUserCmdModifyRange.Text = m_str_1ByteRange;
                UpdateSizeControlStates();
            }
        }

        /// <summary>
        /// Same reset; with Fwd, start byte 3 offers sizes 1 to 6.
        /// </summary>
        private void rbUserCmdModifyStartingLocationDataByte3_CheckedChanged(object sender, EventArgs e)
        {
            if (rbUserCmdModifyStartingLocationDataByte3.Checked)
            {
                rbUserCmdModifyFwdByteOrder.Checked = true;
                rbUserCmdModifySize1Byte.Checked = true;
                lblUserCmdModifyRange.Text = m_str_1ByteRange;
                UpdateSizeControlStates();
            }
        }

        /// <summary>
        /// Same reset; with Fwd, start byte 4 offers sizes 1 to 5.
        /// </summary>
        private void rbUserCmdModifyStartingLocationDataByte4_CheckedChanged(object sender, EventArgs e)
        {
            if (rbUserCmdModifyStartingLocationDataByte4.Checked)
            {
                rbUserCmdModifyFwdByteOrder.Checked = true;
                rbUserCmdModifySize1Byte.Checked = true;
                lblUserCmdModifyRange.Text = m_str_1ByteRange;
                UpdateSizeControlStates();
            }
        }

        /// <summary>
        /// Same reset; with Fwd, start byte 5 offers sizes 1 to 4.
        /// </summary>
        private void rbUserCmdModifyStartingLocationDataByte5_CheckedChanged(object sender, EventArgs e)
        {
            if (rbUserCmdModifyStartingLocationDataByte5.Checked)
            {
                rbUserCmdModifyFwdByteOrder.Checked = true;
                rbUserCmdModifySize1Byte.Checked = true;
                lblUserCmdModifyRange.Text = m_str_1ByteRange;
                UpdateSizeControlStates();
            }
        }

        /// <summary>
        /// Same reset; with Fwd, start byte 6 offers sizes 1 to 3, covering bytes 6, 7 and 8.
        /// </summary>
        private void rbUserCmdModifyStartingLocationDataByte6_CheckedChanged(object sender, EventArgs e)
        {
            if (rbUserCmdModifyStartingLocationDataByte6.Checked)
            {
                rbUserCmdModifyFwdByteOrder.Checked = true;
                rbUserCmdModifySize1Byte.Checked = true;
                lblUserCmdModifyRange.Text = m_str_1ByteRange;
                UpdateSizeControlStates();
            }
        }

        /// <summary>
        /// Same reset; with Fwd, start byte 7 offers sizes 1 and 2.
        /// </summary>
        private void rbUserCmdModifyStartingLocationDataByte7_CheckedChanged(object sender, EventArgs e)
        {
            if (rbUserCmdModifyStartingLocationDataByte7.Checked)
            {
                rbUserCmdModifyFwdByteOrder.Checked = true;
                rbUserCmdModifySize1Byte.Checked = true;
                lblUserCmdModifyRange.Text = m_str_1ByteRange;
                UpdateSizeControlStates();
            }
        }

        /// <summary>
        /// Same reset; with Fwd, start byte 8 offers only 1 byte.
        /// </summary>
        private void rbUserCmdModifyStartingLocationDataByte8_CheckedChanged(object sender, EventArgs e)
        {
            if (rbUserCmdModifyStartingLocationDataByte8.Checked)
            {
                rbUserCmdModifyFwdByteOrder.Checked = true;
                rbUserCmdModifySize1Byte.Checked = true;
                lblUserCmdModifyRange.Text = m_str_1ByteRange;
                UpdateSizeControlStates();
            }
        }
        /// <summary>
        /// The size is reset before the enabled set is recomputed because the old size may not fit
        /// the new direction. Example: at start byte 8, Rev allows 8 bytes but Fwd allows only 1,
        /// so without the reset a disabled size would stay checked.
        /// </summary>
        private void rbUserCmdModifyFwdByteOrder_CheckedChanged(object sender, EventArgs e)
        {
            if ( rbUserCmdModifyFwdByteOrder.Checked )
            {
                rbUserCmdModifySize1Byte.Checked = true;
                UpdateSizeControlStates();
            }
        }

        /// <summary>
        /// Reversing from start byte k allows sizes 1 to k, and the size is reset to 1 byte for the
        /// same reason as in the Fwd handler.
        /// </summary>
        private void rbUserCmdModifyReverseByteOrder_CheckedChanged(object sender, EventArgs e)
        {
            if ( rbUserCmdModifyReverseByteOrder.Checked )
            {
                rbUserCmdModifySize1Byte.Checked = true;
                UpdateSizeControlStates();
            }
        }

        /// <summary>
        /// The size handlers only relabel the range. Text already in the hex box is not checked
        /// against the new size until it next changes, so m_uiHexValue keeps a value entered under
        /// a larger size.
        /// </summary>
        private void rbUserCmdModifySize1Byte_CheckedChanged(object sender, EventArgs e)
        {
            if ( rbUserCmdModifySize1Byte.Checked)
            {
                lblUserCmdModifyRange.Text = m_str_1ByteRange;
            }
        }

        private void rbUserCmdModifySize2Bytes_CheckedChanged(object sender, EventArgs e)
        {
            if (rbUserCmdModifySize2Bytes.Checked)
            {
                lblUserCmdModifyRange.Text = m_str_2ByteRange;
            }
        }

        private void rbUserCmdModifySize3Bytes_CheckedChanged(object sender, EventArgs e)
        {
            if (rbUserCmdModifySize3Bytes.Checked)
            {
                lblUserCmdModifyRange.Text = m_str_3ByteRange;
            }
        }

        private void rbUserCmdModifySize4Bytes_CheckedChanged(object sender, EventArgs e)
        {
            if (rbUserCmdModifySize4Bytes.Checked)
            {
                lblUserCmdModifyRange.Text = m_str_4ByteRange;
            }
        }

        private void rbUserCmdModifySize5Bytes_CheckedChanged(object sender, EventArgs e)
        {
            if (rbUserCmdModifySize5Bytes.Checked)
            {
                lblUserCmdModifyRange.Text = m_str_5ByteRange;
            }
        }

        private void rbUserCmdModifySize6Bytes_CheckedChanged(object sender, EventArgs e)
        {
            if (rbUserCmdModifySize6Bytes.Checked)
            {
                lblUserCmdModifyRange.Text = m_str_6ByteRange;
            }
        }

        private void rbUserCmdModifySize7Bytes_CheckedChanged(object sender, EventArgs e)
        {
            if (rbUserCmdModifySize7Bytes.Checked)
            {
                lblUserCmdModifyRange.Text = m_str_7ByteRange;
            }
        }

        private void rbUserCmdModifySize8Bytes_CheckedChanged(object sender, EventArgs e)
        {
            if (rbUserCmdModifySize8Bytes.Checked)
            {
                lblUserCmdModifyRange.Text = m_str_8ByteRange;
            }
        }
        #endregion

        /// <summary>
        /// Drops the last character of str, which is not necessarily the box's current text, and
        /// assigns the result. The assignment raises the box's TextChanged again, so the calling
        /// handler re-runs on the shorter text and repeats until the text is accepted. str must not
        /// be empty, because Substring(0, -1) throws ArgumentOutOfRangeException; the callers here
        /// guard against that. The caret moves to the end so the user keeps typing after the kept
        /// text.
        /// </summary>
        private void TruncateCtrlText(TextBox tb, string str)
        {
            string strBuffer = str.Substring(0, str.Length - 1);
            tb.Text = strBuffer;
            tb.SelectionStart = tb.Text.Length;
            tb.ScrollToCaret();
            tb.Update();
        }

        /// <summary>
        /// Validates the hex box on every edit, trims it to the digit limit of the checked size,
        /// stores the parsed value in m_uiHexValue and refreshes the decimal box from it.
        /// </summary>
        private void tbUserCmdModifyHexValue_TextChanged(object sender, EventArgs e)
        {
            // temp variable to hold the parsed value for method inquiry
            ulong tempUlong = (ulong)(0x00);

            try
            {
                // HexNumber accepts only hex digits with leading or trailing white space, with no
                // "0x" prefix and no sign, and more than 16 significant digits overflows a ulong
                // and fails. Typing "0x" therefore fails and is cut back to "0".
                bool isValidHex = ulong.TryParse(tbUserCmdModifyHexValue.Text, System.Globalization.NumberStyles.HexNumber, null, out tempUlong);

                if ( isValidHex )
                {
                    // Trimmed, so surrounding white space does not count toward the digit limit.
                    string buffer = tbUserCmdModifyHexValue.Text.Trim();

                    if ( rbUserCmdModifySize1Byte.Checked )
                    {
                        // Pasting "ABC" at 1 byte cuts it to "AB". The re-entered call parses
                        // 0xAB, stores 171 and refreshes the decimal box, and longer pastes lose
                        // one character per re-entry.
                        if (buffer.Length > 2)
                        {
                            TruncateCtrlText(tbUserCmdModifyHexValue, buffer);
                        }
                        // Re-read because buffer still holds the text from before the truncation.
                        buffer = tbUserCmdModifyHexValue.Text.Trim();
                        m_uiHexValue = ulong.Parse(buffer, System.Globalization.NumberStyles.HexNumber);
                    }
                    else if (rbUserCmdModifySize2Bytes.Checked)
                    {
                        if (buffer.Length > 4)
                        {
                            TruncateCtrlText(tbUserCmdModifyHexValue, buffer);
                        }
                        buffer = tbUserCmdModifyHexValue.Text.Trim();
                        m_uiHexValue = ulong.Parse(buffer, System.Globalization.NumberStyles.HexNumber);
                    }
                    else if (rbUserCmdModifySize3Bytes.Checked)
                    {
                        if (buffer.Length > 6)
                        {
                            TruncateCtrlText(tbUserCmdModifyHexValue, buffer);
                        }
                        buffer = tbUserCmdModifyHexValue.Text.Trim();
                        m_uiHexValue = ulong.Parse(buffer, System.Globalization.NumberStyles.HexNumber);
                    }
                    else if (rbUserCmdModifySize4Bytes.Checked)
                    {
                        if (buffer.Length > 8)
                        {
                            TruncateCtrlText(tbUserCmdModifyHexValue, buffer);
                        }
                        buffer = tbUserCmdModifyHexValue.Text.Trim();
                        m_uiHexValue = ulong.Parse(buffer, System.Globalization.NumberStyles.HexNumber);
                    }
                    else if (rbUserCmdModifySize5Bytes.Checked)
                    {
                        if (buffer.Length > 10)
                        {
                            TruncateCtrlText(tbUserCmdModifyHexValue, buffer);
                        }
                        buffer = tbUserCmdModifyHexValue.Text.Trim();
                        m_uiHexValue = ulong.Parse(buffer, System.Globalization.NumberStyles.HexNumber);
                    }
                    else if (rbUserCmdModifySize6Bytes.Checked)
                    {
                        if (buffer.Length > 12)
                        {
                            TruncateCtrlText(tbUserCmdModifyHexValue, buffer);
                        }
                        buffer = tbUserCmdModifyHexValue.Text.Trim();
                        m_uiHexValue = ulong.Parse(buffer, System.Globalization.NumberStyles.HexNumber);
                    }
                    else if (rbUserCmdModifySize7Bytes.Checked)
                    {
                        if (buffer.Length > 14)
                        {
                            TruncateCtrlText(tbUserCmdModifyHexValue, buffer);
                        }
                        buffer = tbUserCmdModifyHexValue.Text.Trim();
                        m_uiHexValue = ulong.Parse(buffer, System.Globalization.NumberStyles.HexNumber);
                    }
                    else if (rbUserCmdModifySize8Bytes.Checked)
                    {
                        if (buffer.Length > 16)
                        {
                            TruncateCtrlText(tbUserCmdModifyHexValue, buffer);
                        }
                        buffer = tbUserCmdModifyHexValue.Text.Trim();
                        m_uiHexValue = ulong.Parse(buffer, System.Globalization.NumberStyles.HexNumber);
                    }

                    // Example: raw 0xFF with scale 2 and offset 10 gives 255 * 2 + 10 = 520. If no
                    // size button is checked, the old raw value is used. The decimal box's handler
                    // ignores this write unless that box has focus.
                    double dTemp = (double)((double)m_uiHexValue * m_dblScaleFactor + m_dblOffset);
                    tbUserCmdModifyDecimalValue.Text = dTemp.ToString();
                }
                else
                {
                    // Rejected text loses its last character, and the assignment re-fires this
                    // handler. Empty text also fails TryParse, and then Substring(0, -1) throws
                    // into the empty catch below, so the box stays empty and m_uiHexValue keeps
                    // its previous value.
                    string buffer = tbUserCmdModifyHexValue.Text.Trim();
                    string strBuffer = buffer.Substring(0, buffer.Length - 1);
                    tbUserCmdModifyHexValue.Text = strBuffer;
                    tbUserCmdModifyHexValue.SelectionStart = tbUserCmdModifyHexValue.Text.Length;
                    tbUserCmdModifyHexValue.ScrollToCaret();
                    tbUserCmdModifyHexValue.Update();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Sets only Enabled and never changes which size is checked, so callers check 1 byte
        /// first. If neither direction or no start byte is checked, nothing changes.
        /// </summary>
        private void UpdateSizeControlStates()
        {
            // Forward runs from the start byte toward byte 8, so start byte k enables sizes 1 to 9
            // - k. Example: start byte 6 enables sizes 1 to 3, covering bytes 6, 7 and 8.
            if (rbUserCmdModifyFwdByteOrder.Checked)
            {
                if (rbUserCmdModifyStartingLocationDataByte1.Checked)
                {
                    rbUserCmdModifySize1Byte.Enabled = true;
                    rbUserCmdModifySize2Bytes.Enabled = true;
                    rbUserCmdModifySize3Bytes.Enabled = true;
                    rbUserCmdModifySize4Bytes.Enabled = true;
                    rbUserCmdModifySize5Bytes.Enabled = true;
                    rbUserCmdModifySize6Bytes.Enabled = true;
                    rbUserCmdModifySize7Bytes.Enabled = true;
                    rbUserCmdModifySize8Bytes.Enabled = true;
                }
                else if (rbUserCmdModifyStartingLocationDataByte2.Checked)
                {
                    rbUserCmdModifySize1Byte.Enabled = true;
                    rbUserCmdModifySize2Bytes.Enabled = true;
                    rbUserCmdModifySize3Bytes.Enabled = true;
                    rbUserCmdModifySize4Bytes.Enabled = true;
                    rbUserCmdModifySize5Bytes.Enabled = true;
                    rbUserCmdModifySize6Bytes.Enabled = true;
                    rbUserCmdModifySize7Bytes.Enabled = true;
                    rbUserCmdModifySize8Bytes.Enabled = false;
                }
                else if (rbUserCmdModifyStartingLocationDataByte3.Checked)
                {
                    rbUserCmdModifySize1Byte.Enabled = true;
                    rbUserCmdModifySize2Bytes.Enabled = true;
                    rbUserCmdModifySize3Bytes.Enabled = true;
                    rbUserCmdModifySize4Bytes.Enabled = true;
                    rbUserCmdModifySize5Bytes.Enabled = true;
                    rbUserCmdModifySize6Bytes.Enabled = true;
                    rbUserCmdModifySize7Bytes.Enabled = false;
                    rbUserCmdModifySize8Bytes.Enabled = false;
                }
                else if (rbUserCmdModifyStartingLocationDataByte4.Checked)
                {
                    rbUserCmdModifySize1Byte.Enabled = true;
                    rbUserCmdModifySize2Bytes.Enabled = true;
                    rbUserCmdModifySize3Bytes.Enabled = true;
                    rbUserCmdModifySize4Bytes.Enabled = true;
                    rbUserCmdModifySize5Bytes.Enabled = true;
                    rbUserCmdModifySize6Bytes.Enabled = false;
                    rbUserCmdModifySize7Bytes.Enabled = false;
                    rbUserCmdModifySize8Bytes.Enabled = false;
                }
                else if (rbUserCmdModifyStartingLocationDataByte5.Checked)
                {
                    rbUserCmdModifySize1Byte.Enabled = true;
                    rbUserCmdModifySize2Bytes.Enabled = true;
                    rbUserCmdModifySize3Bytes.Enabled = true;
                    rbUserCmdModifySize4Bytes.Enabled = true;
                    rbUserCmdModifySize5Bytes.Enabled = false;
                    rbUserCmdModifySize6Bytes.Enabled = false;
                    rbUserCmdModifySize7Bytes.Enabled = false;
                    rbUserCmdModifySize8Bytes.Enabled = false;
                }
                else if (rbUserCmdModifyStartingLocationDataByte6.Checked)
                {
                    rbUserCmdModifySize1Byte.Enabled = true;
                    rbUserCmdModifySize2Bytes.Enabled = true;
                    rbUserCmdModifySize3Bytes.Enabled = true;
                    rbUserCmdModifySize4Bytes.Enabled = false;
                    rbUserCmdModifySize5Bytes.Enabled = false;
                    rbUserCmdModifySize6Bytes.Enabled = false;
                    rbUserCmdModifySize7Bytes.Enabled = false;
                    rbUserCmdModifySize8Bytes.Enabled = false;
                }
                else if (rbUserCmdModifyStartingLocationDataByte7.Checked)
                {
                    rbUserCmdModifySize1Byte.Enabled = true;
                    rbUserCmdModifySize2Bytes.Enabled = true;
                    rbUserCmdModifySize3Bytes.Enabled = false;
                    rbUserCmdModifySize4Bytes.Enabled = false;
                    rbUserCmdModifySize5Bytes.Enabled = false;
                    rbUserCmdModifySize6Bytes.Enabled = false;
                    rbUserCmdModifySize7Bytes.Enabled = false;
                    rbUserCmdModifySize8Bytes.Enabled = false;
                }
                else if (rbUserCmdModifyStartingLocationDataByte8.Checked)
                {
                    rbUserCmdModifySize1Byte.Enabled = true;
                    rbUserCmdModifySize2Bytes.Enabled = false;
                    rbUserCmdModifySize3Bytes.Enabled = false;
                    rbUserCmdModifySize4Bytes.Enabled = false;
                    rbUserCmdModifySize5Bytes.Enabled = false;
                    rbUserCmdModifySize6Bytes.Enabled = false;
                    rbUserCmdModifySize7Bytes.Enabled = false;
                    rbUserCmdModifySize8Bytes.Enabled = false;
                }
            }
            else if (rbUserCmdModifyReverseByteOrder.Checked)
            {
                // Reverse runs from the start byte toward byte 1, so start byte k enables sizes 1
                // to k. Example: start byte 3 enables sizes 1 to 3, covering bytes 3, 2 and 1.
                if (rbUserCmdModifyStartingLocationDataByte1.Checked)
                {
                    rbUserCmdModifySize1Byte.Enabled = true;
                    rbUserCmdModifySize2Bytes.Enabled = false;
                    rbUserCmdModifySize3Bytes.Enabled = false;
                    rbUserCmdModifySize4Bytes.Enabled = false;
                    rbUserCmdModifySize5Bytes.Enabled = false;
                    rbUserCmdModifySize6Bytes.Enabled = false;
                    rbUserCmdModifySize7Bytes.Enabled = false;
                    rbUserCmdModifySize8Bytes.Enabled = false;
                }
                else if (rbUserCmdModifyStartingLocationDataByte2.Checked)
                {
                    rbUserCmdModifySize1Byte.Enabled = true;
                    rbUserCmdModifySize2Bytes.Enabled = true;
                    rbUserCmdModifySize3Bytes.Enabled = false;
                    rbUserCmdModifySize4Bytes.Enabled = false;
                    rbUserCmdModifySize5Bytes.Enabled = false;
                    rbUserCmdModifySize6Bytes.Enabled = false;
                    rbUserCmdModifySize7Bytes.Enabled = false;
                    rbUserCmdModifySize8Bytes.Enabled = false;
                }
                else if (rbUserCmdModifyStartingLocationDataByte3.Checked)
                {
                    rbUserCmdModifySize1Byte.Enabled = true;
                    rbUserCmdModifySize2Bytes.Enabled = true;
                    rbUserCmdModifySize3Bytes.Enabled = true;
                    rbUserCmdModifySize4Bytes.Enabled = false;
                    rbUserCmdModifySize5Bytes.Enabled = false;
                    rbUserCmdModifySize6Bytes.Enabled = false;
                    rbUserCmdModifySize7Bytes.Enabled = false;
                    rbUserCmdModifySize8Bytes.Enabled = false;
                }
                else if (rbUserCmdModifyStartingLocationDataByte4.Checked)
                {
                    rbUserCmdModifySize1Byte.Enabled = true;
                    rbUserCmdModifySize2Bytes.Enabled = true;
                    rbUserCmdModifySize3Bytes.Enabled = true;
                    rbUserCmdModifySize4Bytes.Enabled = true;
                    rbUserCmdModifySize5Bytes.Enabled = false;
                    rbUserCmdModifySize6Bytes.Enabled = false;
                    rbUserCmdModifySize7Bytes.Enabled = false;
                    rbUserCmdModifySize8Bytes.Enabled = false;
                }
                else if (rbUserCmdModifyStartingLocationDataByte5.Checked)
                {
                    rbUserCmdModifySize1Byte.Enabled = true;
                    rbUserCmdModifySize2Bytes.Enabled = true;
                    rbUserCmdModifySize3Bytes.Enabled = true;
                    rbUserCmdModifySize4Bytes.Enabled = true;
                    rbUserCmdModifySize5Bytes.Enabled = true;
                    rbUserCmdModifySize6Bytes.Enabled = false;
                    rbUserCmdModifySize7Bytes.Enabled = false;
                    rbUserCmdModifySize8Bytes.Enabled = false;
                }
                else if (rbUserCmdModifyStartingLocationDataByte6.Checked)
                {
                    rbUserCmdModifySize1Byte.Enabled = true;
                    rbUserCmdModifySize2Bytes.Enabled = true;
                    rbUserCmdModifySize3Bytes.Enabled = true;
                    rbUserCmdModifySize4Bytes.Enabled = true;
                    rbUserCmdModifySize5Bytes.Enabled = true;
                    rbUserCmdModifySize6Bytes.Enabled = true;
                    rbUserCmdModifySize7Bytes.Enabled = false;
                    rbUserCmdModifySize8Bytes.Enabled = false;
                }
                else if (rbUserCmdModifyStartingLocationDataByte7.Checked)
                {
                    rbUserCmdModifySize1Byte.Enabled = true;
                    rbUserCmdModifySize2Bytes.Enabled = true;
                    rbUserCmdModifySize3Bytes.Enabled = true;
                    rbUserCmdModifySize4Bytes.Enabled = true;
                    rbUserCmdModifySize5Bytes.Enabled = true;
                    rbUserCmdModifySize6Bytes.Enabled = true;
                    rbUserCmdModifySize7Bytes.Enabled = true;
                    rbUserCmdModifySize8Bytes.Enabled = false;
                }
                else if (rbUserCmdModifyStartingLocationDataByte8.Checked)
                {
                    rbUserCmdModifySize1Byte.Enabled = true;
                    rbUserCmdModifySize2Bytes.Enabled = true;
                    rbUserCmdModifySize3Bytes.Enabled = true;
                    rbUserCmdModifySize4Bytes.Enabled = true;
                    rbUserCmdModifySize5Bytes.Enabled = true;
                    rbUserCmdModifySize6Bytes.Enabled = true;
                    rbUserCmdModifySize7Bytes.Enabled = true;
                    rbUserCmdModifySize8Bytes.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Keeps m_dblScaleFactor in step with its box and recomputes the decimal from the
        /// unchanged raw value. Text that fails to parse keeps the previous scale until valid text
        /// arrives.
        /// </summary>
        private void tbUserCmdModifyScaleFactor_TextChanged(object sender, EventArgs e)
        {
            double buffer = 0.0;
            string valueString = tbUserCmdModifyScaleFactor.Text.Trim();

            try
            {
                // Partial entries that do not parse yet, such as "1e", fail here and lose their
                // last character; a lone minus sign is kept so a negative value can be typed.
                // double.TryParse uses the current culture's number format.
                bool isValidValue = double.TryParse(valueString, out buffer);

                if ( !isValidValue )
                {
                    if ( valueString != string.Empty && valueString != System.Globalization.NumberFormatInfo.CurrentInfo.NegativeSign )
                    {
                        TruncateCtrlText(tbUserCmdModifyScaleFactor, valueString);
                    }             
                }
                else
                {
                    // A scale of 0 is accepted, which makes the decimal equal the offset. The
                    // decimal handler then divides by zero when it inverts the formula, and its
                    // range check catches the result.
                    m_dblScaleFactor = buffer;
                    m_dblDecimalValue = (double)((double)m_uiHexValue * m_dblScaleFactor + m_dblOffset);
                    tbUserCmdModifyDecimalValue.Text = m_dblDecimalValue.ToString();
                }
            }
            catch (Exception)
            {
                // TryParse reports bad text through its result rather than an exception, so this
                // catch handles failures from the rest of the try, again by dropping the last
                // character.
                if (valueString != string.Empty)
                {
                    TruncateCtrlText(tbUserCmdModifyScaleFactor, valueString);
                }  
            }
        }

        /// <summary>
        /// Mirrors the scale handler for the offset: a valid offset shifts the displayed decimal
        /// while the raw and hex values stay the same.
        /// </summary>
        private void tbUserCmdModifyOffset_TextChanged(object sender, EventArgs e)
        {
            double buffer = 0.0;
            string valueString = tbUserCmdModifyOffset.Text.Trim();

            try
            {
                bool isDouble = double.TryParse(valueString, out buffer);

                if ( !isDouble )
                {
                    // Same rule as the scale factor: empty text or a lone minus sign keeps the
                    // previous offset, and anything else that fails to parse loses its last character.
                    if ( valueString != string.Empty && valueString != System.Globalization.NumberFormatInfo.CurrentInfo.NegativeSign )
                    {
                        TruncateCtrlText(tbUserCmdModifyOffset, valueString);
                    }                 
                }
                else
                {
                    m_dblOffset = buffer;
                    m_dblDecimalValue = (double)((double)m_uiHexValue * m_dblScaleFactor + m_dblOffset);
                    tbUserCmdModifyDecimalValue.Text = m_dblDecimalValue.ToString();
                }
            }
            catch (Exception)
            {
                if (valueString != string.Empty)
                {
                    TruncateCtrlText(tbUserCmdModifyOffset, valueString);
                }  
            }
        }

        /// <summary>
        /// The Focused guard limits the reverse conversion to the user's own typing. The hex, scale
        /// and offset handlers write this box while another box has focus, so those writes are
        /// ignored and cannot bounce back into the hex box.
        /// </summary>
        private void tbUserCmdModifyDecimalValue_TextChanged(object sender, EventArgs e)
        {
            double buffer = 0.0;

            if (tbUserCmdModifyDecimalValue.Focused)
            {
                string valueString = tbUserCmdModifyDecimalValue.Text.Trim();

                try
                {
                    bool isDouble = double.TryParse(valueString, out buffer);

                    if (!isDouble)
                    {
                        if (valueString != string.Empty && valueString != System.Globalization.NumberFormatInfo.CurrentInfo.NegativeSign)
                        {
                            TruncateCtrlText(tbUserCmdModifyDecimalValue, valueString);
                        }                 
                    }
                    else
                    {
                        m_dblDecimalValue = buffer;

                        // Inverts decimal = raw * scale + offset. Example: scale 2, offset 10,
                        // decimal 520 gives (520 - 10) / 2 = 255, shown as "FF"; decimal 521 gives
                        // 255.5, which the ulong cast truncates toward zero to 255.
                        double dblRaw = (m_dblDecimalValue - m_dblOffset) / m_dblScaleFactor;
                        // A negative result, NaN (zero scale with the decimal equal to the offset)
                        // and infinity (zero scale otherwise) all fail this test and leave the hex
                        // value unchanged. The upper bound is (double)ulong.MaxValue, which equals
                        // 2^64, so any value that passes fits the cast.
                        if (dblRaw >= 0.0 && dblRaw < (double)ulong.MaxValue)
                        {
                            m_uiHexValue = (ulong)dblRaw;
                            // Written without padding. The hex box handler then applies the
                            // checked size's digit limit by dropping trailing digits: at 1 byte,
                            // raw 4096 becomes "1000", is cut to "10" (16), and the hex handler
                            // writes 16 * scale + offset back into this box.
                            tbUserCmdModifyHexValue.Text = m_uiHexValue.ToString("X");
                        }
                    }
                }
                catch (Exception)
                {
                    // As in the other handlers, an exception inside the try drops the last
                    // character of non-empty text.
                    if (valueString != string.Empty)
                    {
                        TruncateCtrlText(tbUserCmdModifyDecimalValue, valueString);
                    }
                }
            }
        }
    }
}
