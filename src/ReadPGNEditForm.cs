/*
 * Shows a modal dialog for editing one read configuration entry: a PGN, a label, a scale factor,
 * an offset, a bit range, units and a flag for merging into the current PGN chart. Callers fill
 * the entry through the properties, which only write private fields, and UpdateControls then
 * pushes those fields into the boxes. On Accept the box contents are copied back into the fields
 * before the dialog closes, so the same properties return the edited values. On Cancel the fields
 * keep their earlier values. The PGN box is checked on each text change as a hexadecimal number of
 * at most eight digits, and invalid text is cut back one character at a time.
 */
#region NameSpaces

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion  // end of NameSpaces

namespace SelveTec
{
    public class ReadPGNEditForm : Form
    {
        public ReadPGNEditForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Call this after setting the properties, because setting a property does not touch the
        /// controls. Writing the PGN box raises its TextChanged handler, so a stored PGN that is
        /// not valid hex shows shortened in the box, while the field keeps the full value until
        /// Accept.
        /// </summary>
        public void UpdateControls()
        {
            tbUserReadConfigPGN.Text = m_strPGN;
            tbUserReadConfigLabel.Text = m_strLabel;
            tbUserReadConfigScaleFactor.Text = m_strScaleFactor;
            tbUserReadConfigOffset.Text = m_strOffset;
            tbUserReadConfigBitRange.Text = m_strBitRange;
            tbUserReadConfigUnits.Text = m_strUnits;
            cbIntegrateCurrentPGNChart.Checked = m_bIntegrateWithCurrentPGNChartFile;
        }

        // NOTE: we update the member variables BEFORE the dialog closes.  So when we are called back to the
        // callee routine the member variables have already been updated - so they can be used as read values.
        private void UpdateMemberVariables()
        {
            // These lines mirror UpdateControls field for field, so a field added to one method
            // needs the matching line in the other.
            m_strPGN = tbUserReadConfigPGN.Text;
            m_strLabel = tbUserReadConfigLabel.Text;
            m_strScaleFactor = tbUserReadConfigScaleFactor.Text;
            m_strOffset = tbUserReadConfigOffset.Text;
            m_strBitRange = tbUserReadConfigBitRange.Text;
            m_strUnits = tbUserReadConfigUnits.Text;
            m_bIntegrateWithCurrentPGNChartFile = cbIntegrateCurrentPGNChart.Checked;
        }



        #region MemberVariables

        /// <summary>
        /// Text fields start empty and the flag starts false, so calling UpdateControls before any
        /// property is set clears every box and unchecks the check box.
        /// </summary>
        private string m_strPGN = string.Empty;
        private string m_strLabel = string.Empty;
        private string m_strScaleFactor = string.Empty;
        private string m_strOffset = string.Empty;
        private string m_strBitRange = string.Empty;
        private string m_strUnits = string.Empty;
        private bool m_bIntegrateWithCurrentPGNChartFile = false;


        #endregion  // end of Member Variables
        
        #region Accessors

        // PGN
        public string PGN
        {
            get { return m_strPGN; }
            set { m_strPGN = value; }
        }

        // Label
        public string Label
        {
            get { return m_strLabel; }
            set { m_strLabel = value; }
        }

        // Scale Factor
        public string ScaleFactor
        {
            get { return m_strScaleFactor; }
            set { m_strScaleFactor = value; }
        }

        // Offset
        public string Offset
        {
            get { return m_strOffset; }
            set { m_strOffset = value; }
        }

        // Bit Range
        public string BitRange
        {
            get { return m_strBitRange; }
            set { m_strBitRange = value; }
        }

        // Units
        public string Units
        {
            get { return m_strUnits; }
            set { m_strUnits = value; }
        }

        // is Part Of Current PGN chart configuration
        public bool PartOfCurrentPGN
        {
            get { return m_bIntegrateWithCurrentPGNChartFile; }
            set { m_bIntegrateWithCurrentPGNChartFile = value; }
        }

        #endregion  // end of Accessors


        #region CallBackRoutines

        /// <summary>
        /// The button's DialogResult of Cancel closes the dialog, and nothing is copied, so the
        /// properties keep the values they held before it opened.
        /// </summary>
        private void btnUserReadCancel_Click(object sender, EventArgs e)
        {
            // nothing to do here
            return;
        }
        private void btnUserReadConfigAccept_Click(object sender, EventArgs e)
        {
            // The button's DialogResult of OK closes the dialog only after this handler returns,
            // so the caller sees the copied values.
            UpdateMemberVariables();
            return;
        }
        /// <summary>
        /// Drops the last character of str, writes the result into tb and moves the caret to the
        /// end so typing resumes there.
        /// </summary>
        private static void TruncateCtrlText(TextBox tb, string str)
        {
            // An empty box also fails to parse, and Substring with a length of minus one would
            // throw, so empty text is left alone.
            if (str != string.Empty)
            {
                string str1 = str.Substring(0, str.Length - 1);
                // Setting Text raises the box's TextChanged again, so PGN text is rechecked and
                // shortened further until it parses or is empty.
                tb.Text = str1;
                tb.SelectionStart = tb.Text.Length;
                tb.ScrollToCaret();
                tb.Update();
            }
            return;
        }
        /// <summary>
        /// Checks tb's trimmed text against the hex width that ilen selects: byte for TWO_CHARS,
        /// ushort for FOUR_CHARS and uint for EIGHT_CHARS. Text that fails to parse or is longer
        /// than that width loses its last character, which is not always the bad one. For example,
        /// "G1" fails, becomes "G", fails again and ends empty. "000000001" parses as a uint but
        /// has nine characters, so it is cut to "00000000".
        /// </summary>
        internal static void ProcessTextBox(TextBox tb, int ilen)
        {
            bool bResult = false;
            byte bOut = 0;
            ushort usOut = 0;
            uint uiOut = 0;
            string str1 = tb.Text.Trim();
            switch (ilen)
            {
                case (int)ProcessReadConfigDataConstants.TWO_CHARS:
                    bResult = byte.TryParse(str1, System.Globalization.NumberStyles.HexNumber, null, out bOut);
                    if (bResult == true && (str1.Length <= 2))
                    {
                        if (ilen > (int)ProcessReadConfigDataConstants.TWO_CHARS)
                        {
                            TruncateCtrlText(tb, str1);
                        }
                    }
                    else
                    {
                        TruncateCtrlText(tb, str1);
                    }
                    break;
                case (int)ProcessReadConfigDataConstants.FOUR_CHARS:
                    bResult = ushort.TryParse(str1, System.Globalization.NumberStyles.HexNumber, null, out usOut);
                    if (bResult == true && (str1.Length <= 4))
                    {
                        if (ilen > (int)ProcessReadConfigDataConstants.FOUR_CHARS)
                        {
                            TruncateCtrlText(tb, str1);
                        }
                    }
                    else
                    {
                        TruncateCtrlText(tb, str1);
                    }
                    break;
                case (int)ProcessReadConfigDataConstants.EIGHT_CHARS:
                    bResult = uint.TryParse(str1, System.Globalization.NumberStyles.HexNumber, null, out uiOut);
                    // A value past the uint range, such as nine F digits, fails TryParse and is
                    // cut back to eight digits.
                    if (bResult == true && (str1.Length <= 8))
                    {
                        if (ilen > (int)ProcessReadConfigDataConstants.EIGHT_CHARS)
                        {
                            TruncateCtrlText(tb, str1);
                        }
                    }
                    else
                    {
                        TruncateCtrlText(tb, str1);
                    }
                    break;
                // THREE_CHARS, and any width not listed here, returns without checking the text.
                case (int)ProcessReadConfigDataConstants.THREE_CHARS:
                    return;
            }   // end of switch statement
            return;
        }
        private void tbUserReadConfigPGN_TextChanged(object sender, EventArgs e)
        {
            // Only the PGN box is checked. It uses the eight-digit width, so values up to FFFFFFFF
            // are kept.
            ProcessTextBox(tbUserReadConfigPGN, (int)ProcessReadConfigDataConstants.EIGHT_CHARS);
            return;
        }

        /// <summary>
        /// This handler and the ones below it are wired in InitializeComponent but do nothing.
        /// Label, scale factor, offset, bit range and units therefore accept any text and reach the
        /// caller as raw strings.
        /// </summary>
        private void tbUserReadConfigLabel_TextChanged(object sender, EventArgs e)
        {
            return;
        }

        private void tbUserReadConfigScaleFactor_TextChanged(object sender, EventArgs e)
        {
            return;
        }

        private void tbUserReadConfigOffset_TextChanged(object sender, EventArgs e)
        {
            return;
        }

        private void tbUserReadConfigBitRange_TextChanged(object sender, EventArgs e)
        {
            return;
        }

        private void tbUserReadConfigUnits_TextChanged(object sender, EventArgs e)
        {
            return;
        }

        private void cbIntegrateCurrentPGNChart_CheckedChanged(object sender, EventArgs e)
        {
            return;
        }

        #endregion  // end of CallBackRoutines

        #region DesignerGenerated

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Button btnUserReadConfigAccept;
        private System.Windows.Forms.TextBox tbUserReadConfigUnits;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.TextBox tbUserReadConfigBitRange;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.TextBox tbUserReadConfigOffset;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.TextBox tbUserReadConfigScaleFactor;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.TextBox tbUserReadConfigLabel;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.TextBox tbUserReadConfigPGN;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Button btnUserReadCancel;
        private System.Windows.Forms.CheckBox cbIntegrateCurrentPGNChart;

        /// <summary>
        /// Disposes the designer container only when called through Dispose, not from the
        /// finalizer, then lets the base form release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls and wires each handler. Any edit here must keep the
        /// DialogResult values on the two buttons, because those values close the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnUserReadConfigAccept = new System.Windows.Forms.Button();
            this.tbUserReadConfigUnits = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.tbUserReadConfigBitRange = new System.Windows.Forms.TextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.tbUserReadConfigOffset = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.tbUserReadConfigScaleFactor = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.tbUserReadConfigLabel = new System.Windows.Forms.TextBox();
            this.label34 = new System.Windows.Forms.Label();
            this.tbUserReadConfigPGN = new System.Windows.Forms.TextBox();
            this.label36 = new System.Windows.Forms.Label();
            this.btnUserReadCancel = new System.Windows.Forms.Button();
            this.cbIntegrateCurrentPGNChart = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // btnUserReadConfigAccept
            // 
            this.btnUserReadConfigAccept.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnUserReadConfigAccept.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUserReadConfigAccept.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnUserReadConfigAccept.Location = new System.Drawing.Point(21, 304);
            this.btnUserReadConfigAccept.Name = "btnUserReadConfigAccept";
            this.btnUserReadConfigAccept.Size = new System.Drawing.Size(120, 35);
            this.btnUserReadConfigAccept.TabIndex = 61;
            this.btnUserReadConfigAccept.Text = "Accept";
            this.btnUserReadConfigAccept.UseVisualStyleBackColor = true;
            this.btnUserReadConfigAccept.Click += new System.EventHandler(this.btnUserReadConfigAccept_Click);
            // 
            // tbUserReadConfigUnits
            // 
            this.tbUserReadConfigUnits.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbUserReadConfigUnits.Location = new System.Drawing.Point(138, 242);
            this.tbUserReadConfigUnits.Name = "tbUserReadConfigUnits";
            this.tbUserReadConfigUnits.Size = new System.Drawing.Size(157, 26);
            this.tbUserReadConfigUnits.TabIndex = 60;
            this.tbUserReadConfigUnits.TextChanged += new System.EventHandler(this.tbUserReadConfigUnits_TextChanged);
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label30.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label30.Location = new System.Drawing.Point(79, 242);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(46, 20);
            this.label30.TabIndex = 59;
            this.label30.Text = "Units";
            // 
            // tbUserReadConfigBitRange
            // 
            this.tbUserReadConfigBitRange.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbUserReadConfigBitRange.Location = new System.Drawing.Point(138, 203);
            this.tbUserReadConfigBitRange.Name = "tbUserReadConfigBitRange";
            this.tbUserReadConfigBitRange.Size = new System.Drawing.Size(157, 26);
            this.tbUserReadConfigBitRange.TabIndex = 58;
            this.tbUserReadConfigBitRange.TextChanged += new System.EventHandler(this.tbUserReadConfigBitRange_TextChanged);
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label31.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label31.Location = new System.Drawing.Point(17, 206);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(116, 20);
            this.label31.TabIndex = 57;
            this.label31.Text = "Bit Range(A:B)";
            // 
            // tbUserReadConfigOffset
            // 
            this.tbUserReadConfigOffset.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbUserReadConfigOffset.Location = new System.Drawing.Point(138, 159);
            this.tbUserReadConfigOffset.Name = "tbUserReadConfigOffset";
            this.tbUserReadConfigOffset.Size = new System.Drawing.Size(157, 26);
            this.tbUserReadConfigOffset.TabIndex = 56;
            this.tbUserReadConfigOffset.TextChanged += new System.EventHandler(this.tbUserReadConfigOffset_TextChanged);
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label32.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label32.Location = new System.Drawing.Point(79, 162);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(53, 20);
            this.label32.TabIndex = 55;
            this.label32.Text = "Offset";
            // 
            // tbUserReadConfigScaleFactor
            // 
            this.tbUserReadConfigScaleFactor.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbUserReadConfigScaleFactor.Location = new System.Drawing.Point(138, 113);
            this.tbUserReadConfigScaleFactor.Name = "tbUserReadConfigScaleFactor";
            this.tbUserReadConfigScaleFactor.Size = new System.Drawing.Size(157, 26);
            this.tbUserReadConfigScaleFactor.TabIndex = 54;
            this.tbUserReadConfigScaleFactor.TextChanged += new System.EventHandler(this.tbUserReadConfigScaleFactor_TextChanged);
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label33.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label33.Location = new System.Drawing.Point(33, 116);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(99, 20);
            this.label33.TabIndex = 53;
            this.label33.Text = "Scale Factor";
            // 
            // tbUserReadConfigLabel
            // 
            this.tbUserReadConfigLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbUserReadConfigLabel.Location = new System.Drawing.Point(138, 68);
            this.tbUserReadConfigLabel.Name = "tbUserReadConfigLabel";
            this.tbUserReadConfigLabel.Size = new System.Drawing.Size(246, 26);
            this.tbUserReadConfigLabel.TabIndex = 52;
            this.tbUserReadConfigLabel.TextChanged += new System.EventHandler(this.tbUserReadConfigLabel_TextChanged);
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label34.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label34.Location = new System.Drawing.Point(84, 71);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(48, 20);
            this.label34.TabIndex = 51;
            this.label34.Text = "Label";
            // 
            // tbUserReadConfigPGN
            // 
            this.tbUserReadConfigPGN.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbUserReadConfigPGN.Location = new System.Drawing.Point(138, 23);
            this.tbUserReadConfigPGN.Name = "tbUserReadConfigPGN";
            this.tbUserReadConfigPGN.Size = new System.Drawing.Size(246, 26);
            this.tbUserReadConfigPGN.TabIndex = 50;
            this.tbUserReadConfigPGN.TextChanged += new System.EventHandler(this.tbUserReadConfigPGN_TextChanged);
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label36.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label36.Location = new System.Drawing.Point(89, 26);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(43, 20);
            this.label36.TabIndex = 49;
            this.label36.Text = "PGN";
            // 
            // btnUserReadCancel
            // 
            this.btnUserReadCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnUserReadCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUserReadCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnUserReadCancel.Location = new System.Drawing.Point(245, 304);
            this.btnUserReadCancel.Name = "btnUserReadCancel";
            this.btnUserReadCancel.Size = new System.Drawing.Size(120, 35);
            this.btnUserReadCancel.TabIndex = 62;
            this.btnUserReadCancel.Text = "Cancel";
            this.btnUserReadCancel.UseVisualStyleBackColor = true;
            this.btnUserReadCancel.Click += new System.EventHandler(this.btnUserReadCancel_Click);
            // 
            // cbIntegrateCurrentPGNChart
            // 
            this.cbIntegrateCurrentPGNChart.AutoSize = true;
            this.cbIntegrateCurrentPGNChart.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbIntegrateCurrentPGNChart.Location = new System.Drawing.Point(83, 274);
            this.cbIntegrateCurrentPGNChart.Name = "cbIntegrateCurrentPGNChart";
            this.cbIntegrateCurrentPGNChart.Size = new System.Drawing.Size(219, 24);
            this.cbIntegrateCurrentPGNChart.TabIndex = 63;
            this.cbIntegrateCurrentPGNChart.Text = "IntegrateCurrentPGNChart";
            this.cbIntegrateCurrentPGNChart.UseVisualStyleBackColor = true;
            this.cbIntegrateCurrentPGNChart.CheckedChanged += new System.EventHandler(this.cbIntegrateCurrentPGNChart_CheckedChanged);
            // 
            // ReadPGNEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(417, 351);
            this.Controls.Add(this.cbIntegrateCurrentPGNChart);
            this.Controls.Add(this.btnUserReadCancel);
            this.Controls.Add(this.btnUserReadConfigAccept);
            this.Controls.Add(this.tbUserReadConfigUnits);
            this.Controls.Add(this.label30);
            this.Controls.Add(this.tbUserReadConfigBitRange);
            this.Controls.Add(this.label31);
            this.Controls.Add(this.tbUserReadConfigOffset);
            this.Controls.Add(this.label32);
            this.Controls.Add(this.tbUserReadConfigScaleFactor);
            this.Controls.Add(this.label33);
            this.Controls.Add(this.tbUserReadConfigLabel);
            this.Controls.Add(this.label34);
            this.Controls.Add(this.tbUserReadConfigPGN);
            this.Controls.Add(this.label36);
            this.Name = "ReadPGNEditForm";
            this.Text = "ReadPGNEditForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion  // end of DesignerGenerated
    }   // end of ReadPGNEditForm class
}   // end of SelveTec namespace
