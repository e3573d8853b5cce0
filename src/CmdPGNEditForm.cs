/*
 * Edits one command's PGN, label and eight data-byte strings in a modal dialog. A caller sets the
 * properties, calls UpdateControls, then calls ShowDialog. Accept copies the boxes back in its
 * Click handler, and the button's OK result then closes the form. Cancel leaves the stored values
 * as they were. The PGN box and each data-byte box pass every change through
 * ReadPGNEditForm.ProcessTextBox with a character limit.
 */
#region NameSpaces

using System;
using System.Drawing;
using System.Windows.Forms;

#endregion  // end of NameSpaces

namespace SelveTec
{
    /// <summary>
    /// Dialog for one user command: its label, its PGN and its eight data bytes, all as hex text
    /// except the label. It is the command twin of ReadPGNEditForm: values live in the member
    /// variables and move to and from the controls only through UpdateControls and Accept.
    /// </summary>
    public class CmdPGNEditForm : Form
    {
        public CmdPGNEditForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Copies the stored values into the controls.
        /// </summary>
        public void UpdateControls()
        {
            // Setting a property alone does not change the boxes, so call this before showing the
            // dialog. Each Text assignment raises TextChanged, so these values also pass through
            // the hex filters.
            tbUserCmdConfigPGN.Text = m_strPGN;
            tbUserCmdConfigLabel.Text = m_strLabel;
            // Index i of tbDataBytes and index i of m_strDataBytes both stand for DBi, and both
            // arrays hold eight entries.
            for (int i = 0; i < tbDataBytes.Length; i++)
                tbDataBytes[i].Text = m_strDataBytes[i];
        }

        // The member variables are updated before the dialog closes, so the caller reads the
        // edited values from the properties once ShowDialog returns OK.
        private void UpdateMemberVariables()
        {
            m_strPGN = tbUserCmdConfigPGN.Text;
            m_strLabel = tbUserCmdConfigLabel.Text;
            for (int i = 0; i < tbDataBytes.Length; i++)
                m_strDataBytes[i] = tbDataBytes[i].Text;
        }

        #region MemberVariables

        private string m_strPGN = string.Empty;
        private string m_strLabel = string.Empty;
        /// <summary>
        /// A new dialog shows "0" in every data-byte box until DB0 to DB7 are set.
        /// </summary>
        private string[] m_strDataBytes = new string[] { "0", "0", "0", "0", "0", "0", "0", "0" };

        #endregion  // end of Member Variables

        #region Accessors

        public string PGN { get { return m_strPGN; } set { m_strPGN = value; } }
        public string Label { get { return m_strLabel; } set { m_strLabel = value; } }
        public string DB0 { get { return m_strDataBytes[0]; } set { m_strDataBytes[0] = value; } }
        public string DB1 { get { return m_strDataBytes[1]; } set { m_strDataBytes[1] = value; } }
        public string DB2 { get { return m_strDataBytes[2]; } set { m_strDataBytes[2] = value; } }
        public string DB3 { get { return m_strDataBytes[3]; } set { m_strDataBytes[3] = value; } }
        public string DB4 { get { return m_strDataBytes[4]; } set { m_strDataBytes[4] = value; } }
        public string DB5 { get { return m_strDataBytes[5]; } set { m_strDataBytes[5] = value; } }
        public string DB6 { get { return m_strDataBytes[6]; } set { m_strDataBytes[6] = value; } }
        public string DB7 { get { return m_strDataBytes[7]; } set { m_strDataBytes[7] = value; } }

        #endregion  // end of Accessors

        #region CallBackRoutines

        /// <summary>
        /// This copies the values before the form closes, so the properties hold the edit once
        /// ShowDialog returns OK.
        /// </summary>
        private void btnUserCmdConfigAccept_Click(object sender, EventArgs e)
        {
            UpdateMemberVariables();
        }

        // The PGN takes up to eight hex characters, each data byte up to two; a character that
        // breaks the hex value is taken back as it is typed.
        private void tbUserCmdConfigPGN_TextChanged(object sender, EventArgs e)
        {
            ReadPGNEditForm.ProcessTextBox(tbUserCmdConfigPGN, (int)ProcessReadConfigDataConstants.EIGHT_CHARS);
        }

        private void tbDataByte_TextChanged(object sender, EventArgs e)
        {
            // All eight data-byte boxes share this handler, and sender gives the box that changed.
            ReadPGNEditForm.ProcessTextBox((TextBox)sender, (int)ProcessReadConfigDataConstants.TWO_CHARS);
        }

        #endregion  // end of CallBackRoutines

        #region DesignerGenerated

        private Label lblUserCmdConfigPGN;
        private TextBox tbUserCmdConfigPGN;
        private Label lblUserCmdConfigLabel;
        private TextBox tbUserCmdConfigLabel;
        private Label[] lblDataBytes = new Label[8];
        private TextBox[] tbDataBytes = new TextBox[8];
        private Button btnUserCmdConfigAccept;
        private Button btnUserCmdCancel;

        /// <summary>
        /// Data-byte box i sits in column i % 4 and row i / 4. For DB5, x = 20 + 1*95 = 115 and y =
        /// 113 + 60 = 173, which puts its label at (115, 176) and its box at (160, 173).
        /// </summary>
        private void InitializeComponent()
        {
            Font font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.SuspendLayout();

            this.lblUserCmdConfigPGN = new Label { AutoSize = true, Font = font, Location = new Point(89, 26), Name = "lblUserCmdConfigPGN", Text = "PGN" };
            this.tbUserCmdConfigPGN = new TextBox { Font = font, Location = new Point(138, 23), Size = new Size(246, 26), Name = "tbUserCmdConfigPGN" };
            this.tbUserCmdConfigPGN.TextChanged += new EventHandler(this.tbUserCmdConfigPGN_TextChanged);
            this.lblUserCmdConfigLabel = new Label { AutoSize = true, Font = font, Location = new Point(84, 71), Name = "lblUserCmdConfigLabel", Text = "Label" };
            this.tbUserCmdConfigLabel = new TextBox { Font = font, Location = new Point(138, 68), Size = new Size(246, 26), Name = "tbUserCmdConfigLabel" };
            this.Controls.AddRange(new Control[] { lblUserCmdConfigPGN, tbUserCmdConfigPGN, lblUserCmdConfigLabel, tbUserCmdConfigLabel });

            // Two rows of four data bytes, DB0 to DB7.
            for (int i = 0; i < 8; i++)
            {
                int x = 20 + (i % 4) * 95;
                int y = 113 + (i / 4) * 60;
                this.lblDataBytes[i] = new Label { AutoSize = true, Font = font, Location = new Point(x, y + 3), Name = "lblDB" + i, Text = "DB" + i };
                this.tbDataBytes[i] = new TextBox { Font = font, Location = new Point(x + 45, y), Size = new Size(40, 26), Name = "tbDB" + i };
                this.tbDataBytes[i].TextChanged += new EventHandler(this.tbDataByte_TextChanged);
                this.Controls.Add(this.lblDataBytes[i]);
                this.Controls.Add(this.tbDataBytes[i]);
            }

            this.btnUserCmdConfigAccept = new Button { DialogResult = DialogResult.OK, Font = font, Location = new Point(21, 245), Size = new Size(120, 35), Name = "btnUserCmdConfigAccept", Text = "Accept", UseVisualStyleBackColor = true };
            this.btnUserCmdConfigAccept.Click += new EventHandler(this.btnUserCmdConfigAccept_Click);
            this.btnUserCmdCancel = new Button { DialogResult = DialogResult.Cancel, Font = font, Location = new Point(245, 245), Size = new Size(120, 35), Name = "btnUserCmdCancel", Text = "Cancel", UseVisualStyleBackColor = true };
            this.Controls.Add(this.btnUserCmdConfigAccept);
            this.Controls.Add(this.btnUserCmdCancel);

            this.AcceptButton = this.btnUserCmdConfigAccept;
            this.CancelButton = this.btnUserCmdCancel;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(417, 295);
            this.Name = "CmdPGNEditForm";
            this.Text = "CmdPGNEditForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion  // end of DesignerGenerated
    }   // end of CmdPGNEditForm class
}   // end of SelveTec namespace
