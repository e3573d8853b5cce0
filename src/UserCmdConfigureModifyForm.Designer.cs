namespace SelveTec
{
    partial class UserCmdConfigureModifyForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.grpBoxStartingLocation = new System.Windows.Forms.GroupBox();
            this.rbUserCmdModifyStartingLocationDataByte8 = new System.Windows.Forms.RadioButton();
            this.rbUserCmdModifyStartingLocationDataByte7 = new System.Windows.Forms.RadioButton();
            this.rbUserCmdModifyStartingLocationDataByte6 = new System.Windows.Forms.RadioButton();
            this.rbUserCmdModifyStartingLocationDataByte5 = new System.Windows.Forms.RadioButton();
            this.rbUserCmdModifyStartingLocationDataByte4 = new System.Windows.Forms.RadioButton();
            this.rbUserCmdModifyStartingLocationDataByte3 = new System.Windows.Forms.RadioButton();
            this.rbUserCmdModifyStartingLocationDataByte2 = new System.Windows.Forms.RadioButton();
            this.rbUserCmdModifyStartingLocationDataByte1 = new System.Windows.Forms.RadioButton();
            this.btnUsrCmdModifyAccept = new System.Windows.Forms.Button();
            this.btnUserCmdModifyCancel = new System.Windows.Forms.Button();
            this.grpBoxUserCmdModifyByteDirection = new System.Windows.Forms.GroupBox();
            this.rbUserCmdModifyReverseByteOrder = new System.Windows.Forms.RadioButton();
            this.rbUserCmdModifyFwdByteOrder = new System.Windows.Forms.RadioButton();
            this.grpBoxUserCmdModifySize = new System.Windows.Forms.GroupBox();
            this.rbUserCmdModifySize8Bytes = new System.Windows.Forms.RadioButton();
            this.rbUserCmdModifySize7Bytes = new System.Windows.Forms.RadioButton();
            this.rbUserCmdModifySize6Bytes = new System.Windows.Forms.RadioButton();
            this.rbUserCmdModifySize5Bytes = new System.Windows.Forms.RadioButton();
            this.rbUserCmdModifySize4Bytes = new System.Windows.Forms.RadioButton();
            this.rbUserCmdModifySize3Bytes = new System.Windows.Forms.RadioButton();
            this.rbUserCmdModifySize2Bytes = new System.Windows.Forms.RadioButton();
            this.rbUserCmdModifySize1Byte = new System.Windows.Forms.RadioButton();
            this.lblUserCmdModifyHexValue = new System.Windows.Forms.Label();
            this.tbUserCmdModifyHexValue = new System.Windows.Forms.TextBox();
            this.lblUserCmdModifyRange = new System.Windows.Forms.Label();
            this.lblUserCmdModifyScaleFactor = new System.Windows.Forms.Label();
            this.lblUserCmdModifyOffset = new System.Windows.Forms.Label();
            this.tbUserCmdModifyScaleFactor = new System.Windows.Forms.TextBox();
            this.tbUserCmdModifyOffset = new System.Windows.Forms.TextBox();
            this.tbUserCmdModifyDecimalValue = new System.Windows.Forms.TextBox();
            this.lblUserCmdModifyDecimalValue = new System.Windows.Forms.Label();
            this.grpBoxStartingLocation.SuspendLayout();
            this.grpBoxUserCmdModifyByteDirection.SuspendLayout();
            this.grpBoxUserCmdModifySize.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpBoxStartingLocation
            // 
            this.grpBoxStartingLocation.Controls.Add(this.rbUserCmdModifyStartingLocationDataByte8);
            this.grpBoxStartingLocation.Controls.Add(this.rbUserCmdModifyStartingLocationDataByte7);
            this.grpBoxStartingLocation.Controls.Add(this.rbUserCmdModifyStartingLocationDataByte6);
            this.grpBoxStartingLocation.Controls.Add(this.rbUserCmdModifyStartingLocationDataByte5);
            this.grpBoxStartingLocation.Controls.Add(this.rbUserCmdModifyStartingLocationDataByte4);
            this.grpBoxStartingLocation.Controls.Add(this.rbUserCmdModifyStartingLocationDataByte3);
            this.grpBoxStartingLocation.Controls.Add(this.rbUserCmdModifyStartingLocationDataByte2);
            this.grpBoxStartingLocation.Controls.Add(this.rbUserCmdModifyStartingLocationDataByte1);
            this.grpBoxStartingLocation.Location = new System.Drawing.Point(33, 18);
            this.grpBoxStartingLocation.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.grpBoxStartingLocation.Name = "grpBoxStartingLocation";
            this.grpBoxStartingLocation.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.grpBoxStartingLocation.Size = new System.Drawing.Size(656, 99);
            this.grpBoxStartingLocation.TabIndex = 0;
            this.grpBoxStartingLocation.TabStop = false;
            this.grpBoxStartingLocation.Text = "Starting Location";
            // 
            // rbUserCmdModifyStartingLocationDataByte8
            // 
            this.rbUserCmdModifyStartingLocationDataByte8.AutoSize = true;
            this.rbUserCmdModifyStartingLocationDataByte8.Location = new System.Drawing.Point(512, 59);
            this.rbUserCmdModifyStartingLocationDataByte8.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.rbUserCmdModifyStartingLocationDataByte8.Name = "rbUserCmdModifyStartingLocationDataByte8";
            this.rbUserCmdModifyStartingLocationDataByte8.Size = new System.Drawing.Size(81, 17);
            this.rbUserCmdModifyStartingLocationDataByte8.TabIndex = 7;
            this.rbUserCmdModifyStartingLocationDataByte8.TabStop = true;
            this.rbUserCmdModifyStartingLocationDataByte8.Text = "Data Byte 8";
            this.rbUserCmdModifyStartingLocationDataByte8.UseVisualStyleBackColor = true;
            this.rbUserCmdModifyStartingLocationDataByte8.CheckedChanged += new System.EventHandler(this.rbUserCmdModifyStartingLocationDataByte8_CheckedChanged);
            // 
            // rbUserCmdModifyStartingLocationDataByte7
            // 
            this.rbUserCmdModifyStartingLocationDataByte7.AutoSize = true;
            this.rbUserCmdModifyStartingLocationDataByte7.Location = new System.Drawing.Point(334, 59);
            this.rbUserCmdModifyStartingLocationDataByte7.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.rbUserCmdModifyStartingLocationDataByte7.Name = "rbUserCmdModifyStartingLocationDataByte7";
            this.rbUserCmdModifyStartingLocationDataByte7.Size = new System.Drawing.Size(81, 17);
            this.rbUserCmdModifyStartingLocationDataByte7.TabIndex = 6;
            this.rbUserCmdModifyStartingLocationDataByte7.TabStop = true;
            this.rbUserCmdModifyStartingLocationDataByte7.Text = "Data Byte 7";
            this.rbUserCmdModifyStartingLocationDataByte7.UseVisualStyleBackColor = true;
            this.rbUserCmdModifyStartingLocationDataByte7.CheckedChanged += new System.EventHandler(this.rbUserCmdModifyStartingLocationDataByte7_CheckedChanged);
            // 
            // rbUserCmdModifyStartingLocationDataByte6
            // 
            this.rbUserCmdModifyStartingLocationDataByte6.AutoSize = true;
            this.rbUserCmdModifyStartingLocationDataByte6.Location = new System.Drawing.Point(188, 59);
            this.rbUserCmdModifyStartingLocationDataByte6.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.rbUserCmdModifyStartingLocationDataByte6.Name = "rbUserCmdModifyStartingLocationDataByte6";
            this.rbUserCmdModifyStartingLocationDataByte6.Size = new System.Drawing.Size(81, 17);
            this.rbUserCmdModifyStartingLocationDataByte6.TabIndex = 5;
            this.rbUserCmdModifyStartingLocationDataByte6.TabStop = true;
            this.rbUserCmdModifyStartingLocationDataByte6.Text = "Data Byte 6";
            this.rbUserCmdModifyStartingLocationDataByte6.UseVisualStyleBackColor = true;
            this.rbUserCmdModifyStartingLocationDataByte6.CheckedChanged += new System.EventHandler(this.rbUserCmdModifyStartingLocationDataByte6_CheckedChanged);
            // 
            // rbUserCmdModifyStartingLocationDataByte5
            // 
            this.rbUserCmdModifyStartingLocationDataByte5.AutoSize = true;
            this.rbUserCmdModifyStartingLocationDataByte5.Location = new System.Drawing.Point(32, 59);
            this.rbUserCmdModifyStartingLocationDataByte5.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.rbUserCmdModifyStartingLocationDataByte5.Name = "rbUserCmdModifyStartingLocationDataByte5";
            this.rbUserCmdModifyStartingLocationDataByte5.Size = new System.Drawing.Size(81, 17);
            this.rbUserCmdModifyStartingLocationDataByte5.TabIndex = 4;
            this.rbUserCmdModifyStartingLocationDataByte5.TabStop = true;
            this.rbUserCmdModifyStartingLocationDataByte5.Text = "Data Byte 5";
            this.rbUserCmdModifyStartingLocationDataByte5.UseVisualStyleBackColor = true;
            this.rbUserCmdModifyStartingLocationDataByte5.CheckedChanged += new System.EventHandler(this.rbUserCmdModifyStartingLocationDataByte5_CheckedChanged);
            // 
            // rbUserCmdModifyStartingLocationDataByte4
            // 
            this.rbUserCmdModifyStartingLocationDataByte4.AutoSize = true;
            this.rbUserCmdModifyStartingLocationDataByte4.Location = new System.Drawing.Point(512, 29);
            this.rbUserCmdModifyStartingLocationDataByte4.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.rbUserCmdModifyStartingLocationDataByte4.Name = "rbUserCmdModifyStartingLocationDataByte4";
            this.rbUserCmdModifyStartingLocationDataByte4.Size = new System.Drawing.Size(81, 17);
            this.rbUserCmdModifyStartingLocationDataByte4.TabIndex = 3;
            this.rbUserCmdModifyStartingLocationDataByte4.TabStop = true;
            this.rbUserCmdModifyStartingLocationDataByte4.Text = "Data Byte 4";
            this.rbUserCmdModifyStartingLocationDataByte4.UseVisualStyleBackColor = true;
            this.rbUserCmdModifyStartingLocationDataByte4.CheckedChanged += new System.EventHandler(this.rbUserCmdModifyStartingLocationDataByte4_CheckedChanged);
            // 
            // rbUserCmdModifyStartingLocationDataByte3
            // 
            this.rbUserCmdModifyStartingLocationDataByte3.AutoSize = true;
            this.rbUserCmdModifyStartingLocationDataByte3.Location = new System.Drawing.Point(334, 29);
            this.rbUserCmdModifyStartingLocationDataByte3.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.rbUserCmdModifyStartingLocationDataByte3.Name = "rbUserCmdModifyStartingLocationDataByte3";
            this.rbUserCmdModifyStartingLocationDataByte3.Size = new System.Drawing.Size(81, 17);
            this.rbUserCmdModifyStartingLocationDataByte3.TabIndex = 2;
            this.rbUserCmdModifyStartingLocationDataByte3.TabStop = true;
            this.rbUserCmdModifyStartingLocationDataByte3.Text = "Data Byte 3";
            this.rbUserCmdModifyStartingLocationDataByte3.UseVisualStyleBackColor = true;
            this.rbUserCmdModifyStartingLocationDataByte3.CheckedChanged += new System.EventHandler(this.rbUserCmdModifyStartingLocationDataByte3_CheckedChanged);
            // 
            // rbUserCmdModifyStartingLocationDataByte2
            // 
            this.rbUserCmdModifyStartingLocationDataByte2.AutoSize = true;
            this.rbUserCmdModifyStartingLocationDataByte2.Location = new System.Drawing.Point(188, 29);
            this.rbUserCmdModifyStartingLocationDataByte2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.rbUserCmdModifyStartingLocationDataByte2.Name = "rbUserCmdModifyStartingLocationDataByte2";
            this.rbUserCmdModifyStartingLocationDataByte2.Size = new System.Drawing.Size(81, 17);
            this.rbUserCmdModifyStartingLocationDataByte2.TabIndex = 1;
            this.rbUserCmdModifyStartingLocationDataByte2.TabStop = true;
            this.rbUserCmdModifyStartingLocationDataByte2.Text = "Data Byte 2";
            this.rbUserCmdModifyStartingLocationDataByte2.UseVisualStyleBackColor = true;
            this.rbUserCmdModifyStartingLocationDataByte2.CheckedChanged += new System.EventHandler(this.rbUserCmdModifyStartingLocationDataByte2_CheckedChanged);
            // 
            // rbUserCmdModifyStartingLocationDataByte1
            // 
            this.rbUserCmdModifyStartingLocationDataByte1.AutoSize = true;
            this.rbUserCmdModifyStartingLocationDataByte1.Location = new System.Drawing.Point(32, 29);
            this.rbUserCmdModifyStartingLocationDataByte1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.rbUserCmdModifyStartingLocationDataByte1.Name = "rbUserCmdModifyStartingLocationDataByte1";
            this.rbUserCmdModifyStartingLocationDataByte1.Size = new System.Drawing.Size(81, 17);
            this.rbUserCmdModifyStartingLocationDataByte1.TabIndex = 0;
            this.rbUserCmdModifyStartingLocationDataByte1.TabStop = true;
            this.rbUserCmdModifyStartingLocationDataByte1.Text = "Data Byte 1";
            this.rbUserCmdModifyStartingLocationDataByte1.UseVisualStyleBackColor = true;
            this.rbUserCmdModifyStartingLocationDataByte1.CheckedChanged += new System.EventHandler(this.rbUserCmdModifyStartingLocationDataByte1_CheckedChanged);
            // 
            // btnUsrCmdModifyAccept
            // 
            this.btnUsrCmdModifyAccept.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnUsrCmdModifyAccept.Location = new System.Drawing.Point(33, 454);
            this.btnUsrCmdModifyAccept.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnUsrCmdModifyAccept.Name = "btnUsrCmdModifyAccept";
            this.btnUsrCmdModifyAccept.Size = new System.Drawing.Size(130, 48);
            this.btnUsrCmdModifyAccept.TabIndex = 1;
            this.btnUsrCmdModifyAccept.Text = "Accept";
            this.btnUsrCmdModifyAccept.UseVisualStyleBackColor = true;
            // 
            // btnUserCmdModifyCancel
            // 
            this.btnUserCmdModifyCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnUserCmdModifyCancel.Location = new System.Drawing.Point(559, 454);
            this.btnUserCmdModifyCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnUserCmdModifyCancel.Name = "btnUserCmdModifyCancel";
            this.btnUserCmdModifyCancel.Size = new System.Drawing.Size(130, 48);
            this.btnUserCmdModifyCancel.TabIndex = 2;
            this.btnUserCmdModifyCancel.Text = "Cancel";
            this.btnUserCmdModifyCancel.UseVisualStyleBackColor = true;
            // 
            // grpBoxUserCmdModifyByteDirection
            // 
            this.grpBoxUserCmdModifyByteDirection.Controls.Add(this.rbUserCmdModifyReverseByteOrder);
            this.grpBoxUserCmdModifyByteDirection.Controls.Add(this.rbUserCmdModifyFwdByteOrder);
            this.grpBoxUserCmdModifyByteDirection.Location = new System.Drawing.Point(33, 125);
            this.grpBoxUserCmdModifyByteDirection.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.grpBoxUserCmdModifyByteDirection.Name = "grpBoxUserCmdModifyByteDirection";
            this.grpBoxUserCmdModifyByteDirection.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.grpBoxUserCmdModifyByteDirection.Size = new System.Drawing.Size(656, 61);
            this.grpBoxUserCmdModifyByteDirection.TabIndex = 3;
            this.grpBoxUserCmdModifyByteDirection.TabStop = false;
            this.grpBoxUserCmdModifyByteDirection.Text = "Byte Direction";
            // 
            // rbUserCmdModifyReverseByteOrder
            // 
            this.rbUserCmdModifyReverseByteOrder.AutoSize = true;
            this.rbUserCmdModifyReverseByteOrder.Location = new System.Drawing.Point(512, 25);
            this.rbUserCmdModifyReverseByteOrder.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.rbUserCmdModifyReverseByteOrder.Name = "rbUserCmdModifyReverseByteOrder";
            this.rbUserCmdModifyReverseByteOrder.Size = new System.Drawing.Size(45, 17);
            this.rbUserCmdModifyReverseByteOrder.TabIndex = 1;
            this.rbUserCmdModifyReverseByteOrder.TabStop = true;
            this.rbUserCmdModifyReverseByteOrder.Text = "Rev";
            this.rbUserCmdModifyReverseByteOrder.UseVisualStyleBackColor = true;
            this.rbUserCmdModifyReverseByteOrder.CheckedChanged += new System.EventHandler(this.rbUserCmdModifyReverseByteOrder_CheckedChanged);
            // 
            // rbUserCmdModifyFwdByteOrder
            // 
            this.rbUserCmdModifyFwdByteOrder.AutoSize = true;
            this.rbUserCmdModifyFwdByteOrder.Location = new System.Drawing.Point(32, 25);
            this.rbUserCmdModifyFwdByteOrder.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.rbUserCmdModifyFwdByteOrder.Name = "rbUserCmdModifyFwdByteOrder";
            this.rbUserCmdModifyFwdByteOrder.Size = new System.Drawing.Size(45, 17);
            this.rbUserCmdModifyFwdByteOrder.TabIndex = 0;
            this.rbUserCmdModifyFwdByteOrder.TabStop = true;
            this.rbUserCmdModifyFwdByteOrder.Text = "Fwd";
            this.rbUserCmdModifyFwdByteOrder.UseVisualStyleBackColor = true;
            this.rbUserCmdModifyFwdByteOrder.CheckedChanged += new System.EventHandler(this.rbUserCmdModifyFwdByteOrder_CheckedChanged);
            // 
            // grpBoxUserCmdModifySize
            // 
            this.grpBoxUserCmdModifySize.Controls.Add(this.rbUserCmdModifySize8Bytes);
            this.grpBoxUserCmdModifySize.Controls.Add(this.rbUserCmdModifySize7Bytes);
            this.grpBoxUserCmdModifySize.Controls.Add(this.rbUserCmdModifySize6Bytes);
            this.grpBoxUserCmdModifySize.Controls.Add(this.rbUserCmdModifySize5Bytes);
            this.grpBoxUserCmdModifySize.Controls.Add(this.rbUserCmdModifySize4Bytes);
            this.grpBoxUserCmdModifySize.Controls.Add(this.rbUserCmdModifySize3Bytes);
            this.grpBoxUserCmdModifySize.Controls.Add(this.rbUserCmdModifySize2Bytes);
            this.grpBoxUserCmdModifySize.Controls.Add(this.rbUserCmdModifySize1Byte);
            this.grpBoxUserCmdModifySize.Location = new System.Drawing.Point(33, 192);
            this.grpBoxUserCmdModifySize.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.grpBoxUserCmdModifySize.Name = "grpBoxUserCmdModifySize";
            this.grpBoxUserCmdModifySize.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.grpBoxUserCmdModifySize.Size = new System.Drawing.Size(656, 115);
            this.grpBoxUserCmdModifySize.TabIndex = 4;
            this.grpBoxUserCmdModifySize.TabStop = false;
            this.grpBoxUserCmdModifySize.Text = "Size";
            // 
            // rbUserCmdModifySize8Bytes
            // 
            this.rbUserCmdModifySize8Bytes.AutoSize = true;
            this.rbUserCmdModifySize8Bytes.Location = new System.Drawing.Point(513, 60);
            this.rbUserCmdModifySize8Bytes.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.rbUserCmdModifySize8Bytes.Name = "rbUserCmdModifySize8Bytes";
            this.rbUserCmdModifySize8Bytes.Size = new System.Drawing.Size(60, 17);
            this.rbUserCmdModifySize8Bytes.TabIndex = 15;
            this.rbUserCmdModifySize8Bytes.TabStop = true;
            this.rbUserCmdModifySize8Bytes.Text = "8 Bytes";
            this.rbUserCmdModifySize8Bytes.UseVisualStyleBackColor = true;
            this.rbUserCmdModifySize8Bytes.CheckedChanged += new System.EventHandler(this.rbUserCmdModifySize8Bytes_CheckedChanged);
            // 
            // rbUserCmdModifySize7Bytes
            // 
            this.rbUserCmdModifySize7Bytes.AutoSize = true;
            this.rbUserCmdModifySize7Bytes.Location = new System.Drawing.Point(335, 60);
            this.rbUserCmdModifySize7Bytes.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.rbUserCmdModifySize7Bytes.Name = "rbUserCmdModifySize7Bytes";
            this.rbUserCmdModifySize7Bytes.Size = new System.Drawing.Size(60, 17);
            this.rbUserCmdModifySize7Bytes.TabIndex = 14;
            this.rbUserCmdModifySize7Bytes.TabStop = true;
            this.rbUserCmdModifySize7Bytes.Text = "7 Bytes";
            this.rbUserCmdModifySize7Bytes.UseVisualStyleBackColor = true;
            this.rbUserCmdModifySize7Bytes.CheckedChanged += new System.EventHandler(this.rbUserCmdModifySize7Bytes_CheckedChanged);
            // 
            // rbUserCmdModifySize6Bytes
            // 
            this.rbUserCmdModifySize6Bytes.AutoSize = true;
            this.rbUserCmdModifySize6Bytes.Location = new System.Drawing.Point(189, 60);
            this.rbUserCmdModifySize6Bytes.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.rbUserCmdModifySize6Bytes.Name = "rbUserCmdModifySize6Bytes";
            this.rbUserCmdModifySize6Bytes.Size = new System.Drawing.Size(60, 17);
            this.rbUserCmdModifySize6Bytes.TabIndex = 13;
            this.rbUserCmdModifySize6Bytes.TabStop = true;
            this.rbUserCmdModifySize6Bytes.Text = "6 Bytes";
            this.rbUserCmdModifySize6Bytes.UseVisualStyleBackColor = true;
            this.rbUserCmdModifySize6Bytes.CheckedChanged += new System.EventHandler(this.rbUserCmdModifySize6Bytes_CheckedChanged);
            // 
            // rbUserCmdModifySize5Bytes
            // 
            this.rbUserCmdModifySize5Bytes.AutoSize = true;
            this.rbUserCmdModifySize5Bytes.Location = new System.Drawing.Point(32, 60);
            this.rbUserCmdModifySize5Bytes.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.rbUserCmdModifySize5Bytes.Name = "rbUserCmdModifySize5Bytes";
            this.rbUserCmdModifySize5Bytes.Size = new System.Drawing.Size(60, 17);
            this.rbUserCmdModifySize5Bytes.TabIndex = 12;
            this.rbUserCmdModifySize5Bytes.TabStop = true;
            this.rbUserCmdModifySize5Bytes.Text = "5 Bytes";
            this.rbUserCmdModifySize5Bytes.UseVisualStyleBackColor = true;
            this.rbUserCmdModifySize5Bytes.CheckedChanged += new System.EventHandler(this.rbUserCmdModifySize5Bytes_CheckedChanged);
            // 
            // rbUserCmdModifySize4Bytes
            // 
            this.rbUserCmdModifySize4Bytes.AutoSize = true;
            this.rbUserCmdModifySize4Bytes.Location = new System.Drawing.Point(513, 30);
            this.rbUserCmdModifySize4Bytes.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.rbUserCmdModifySize4Bytes.Name = "rbUserCmdModifySize4Bytes";
            this.rbUserCmdModifySize4Bytes.Size = new System.Drawing.Size(60, 17);
            this.rbUserCmdModifySize4Bytes.TabIndex = 11;
            this.rbUserCmdModifySize4Bytes.TabStop = true;
            this.rbUserCmdModifySize4Bytes.Text = "4 Bytes";
            this.rbUserCmdModifySize4Bytes.UseVisualStyleBackColor = true;
            this.rbUserCmdModifySize4Bytes.CheckedChanged += new System.EventHandler(this.rbUserCmdModifySize4Bytes_CheckedChanged);
            // 
            // rbUserCmdModifySize3Bytes
            // 
            this.rbUserCmdModifySize3Bytes.AutoSize = true;
            this.rbUserCmdModifySize3Bytes.Location = new System.Drawing.Point(335, 30);
            this.rbUserCmdModifySize3Bytes.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.rbUserCmdModifySize3Bytes.Name = "rbUserCmdModifySize3Bytes";
            this.rbUserCmdModifySize3Bytes.Size = new System.Drawing.Size(60, 17);
            this.rbUserCmdModifySize3Bytes.TabIndex = 10;
            this.rbUserCmdModifySize3Bytes.TabStop = true;
            this.rbUserCmdModifySize3Bytes.Text = "3 Bytes";
            this.rbUserCmdModifySize3Bytes.UseVisualStyleBackColor = true;
            this.rbUserCmdModifySize3Bytes.CheckedChanged += new System.EventHandler(this.rbUserCmdModifySize3Bytes_CheckedChanged);
            // 
            // rbUserCmdModifySize2Bytes
            // 
            this.rbUserCmdModifySize2Bytes.AutoSize = true;
            this.rbUserCmdModifySize2Bytes.Location = new System.Drawing.Point(189, 30);
            this.rbUserCmdModifySize2Bytes.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.rbUserCmdModifySize2Bytes.Name = "rbUserCmdModifySize2Bytes";
            this.rbUserCmdModifySize2Bytes.Size = new System.Drawing.Size(60, 17);
            this.rbUserCmdModifySize2Bytes.TabIndex = 9;
            this.rbUserCmdModifySize2Bytes.TabStop = true;
            this.rbUserCmdModifySize2Bytes.Text = "2 Bytes";
            this.rbUserCmdModifySize2Bytes.UseVisualStyleBackColor = true;
            this.rbUserCmdModifySize2Bytes.CheckedChanged += new System.EventHandler(this.rbUserCmdModifySize2Bytes_CheckedChanged);
            // 
            // rbUserCmdModifySize1Byte
            // 
            this.rbUserCmdModifySize1Byte.AutoSize = true;
            this.rbUserCmdModifySize1Byte.Location = new System.Drawing.Point(32, 30);
            this.rbUserCmdModifySize1Byte.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.rbUserCmdModifySize1Byte.Name = "rbUserCmdModifySize1Byte";
            this.rbUserCmdModifySize1Byte.Size = new System.Drawing.Size(55, 17);
            this.rbUserCmdModifySize1Byte.TabIndex = 8;
            this.rbUserCmdModifySize1Byte.TabStop = true;
            this.rbUserCmdModifySize1Byte.Text = "1 Byte";
            this.rbUserCmdModifySize1Byte.UseVisualStyleBackColor = true;
            this.rbUserCmdModifySize1Byte.CheckedChanged += new System.EventHandler(this.rbUserCmdModifySize1Byte_CheckedChanged);
            // 
            // lblUserCmdModifyHexValue
            // 
            this.lblUserCmdModifyHexValue.AutoSize = true;
            this.lblUserCmdModifyHexValue.Location = new System.Drawing.Point(29, 332);
            this.lblUserCmdModifyHexValue.Name = "lblUserCmdModifyHexValue";
            this.lblUserCmdModifyHexValue.Size = new System.Drawing.Size(149, 20);
            this.lblUserCmdModifyHexValue.TabIndex = 5;
            this.lblUserCmdModifyHexValue.Text = "Hexadecimal Value:";
            // 
            // tbUserCmdModifyHexValue
            // 
            this.tbUserCmdModifyHexValue.Location = new System.Drawing.Point(184, 330);
            this.tbUserCmdModifyHexValue.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tbUserCmdModifyHexValue.Name = "tbUserCmdModifyHexValue";
            this.tbUserCmdModifyHexValue.Size = new System.Drawing.Size(277, 26);
            this.tbUserCmdModifyHexValue.TabIndex = 6;
            this.tbUserCmdModifyHexValue.TextChanged += new System.EventHandler(this.tbUserCmdModifyHexValue_TextChanged);
            // 
            // lblUserCmdModifyRange
            // 
            this.lblUserCmdModifyRange.AutoSize = true;
            this.lblUserCmdModifyRange.Location = new System.Drawing.Point(476, 332);
            this.lblUserCmdModifyRange.Name = "lblUserCmdModifyRange";
            this.lblUserCmdModifyRange.Size = new System.Drawing.Size(41, 20);
            this.lblUserCmdModifyRange.TabIndex = 7;
            this.lblUserCmdModifyRange.Text = "TBD";
            // 
            // lblUserCmdModifyScaleFactor
            // 
            this.lblUserCmdModifyScaleFactor.AutoSize = true;
            this.lblUserCmdModifyScaleFactor.Location = new System.Drawing.Point(75, 375);
            this.lblUserCmdModifyScaleFactor.Name = "lblUserCmdModifyScaleFactor";
            this.lblUserCmdModifyScaleFactor.Size = new System.Drawing.Size(103, 20);
            this.lblUserCmdModifyScaleFactor.TabIndex = 8;
            this.lblUserCmdModifyScaleFactor.Text = "Scale Factor:";
            // 
            // lblUserCmdModifyOffset
            // 
            this.lblUserCmdModifyOffset.AutoSize = true;
            this.lblUserCmdModifyOffset.Location = new System.Drawing.Point(493, 375);
            this.lblUserCmdModifyOffset.Name = "lblUserCmdModifyOffset";
            this.lblUserCmdModifyOffset.Size = new System.Drawing.Size(57, 20);
            this.lblUserCmdModifyOffset.TabIndex = 9;
            this.lblUserCmdModifyOffset.Text = "Offset:";
            // 
            // tbUserCmdModifyScaleFactor
            // 
            this.tbUserCmdModifyScaleFactor.Location = new System.Drawing.Point(184, 369);
            this.tbUserCmdModifyScaleFactor.Name = "tbUserCmdModifyScaleFactor";
            this.tbUserCmdModifyScaleFactor.Size = new System.Drawing.Size(133, 26);
            this.tbUserCmdModifyScaleFactor.TabIndex = 10;
            this.tbUserCmdModifyScaleFactor.Text = "1";
            this.tbUserCmdModifyScaleFactor.TextChanged += new System.EventHandler(this.tbUserCmdModifyScaleFactor_TextChanged);
            // 
            // tbUserCmdModifyOffset
            // 
            this.tbUserCmdModifyOffset.Location = new System.Drawing.Point(556, 369);
            this.tbUserCmdModifyOffset.Name = "tbUserCmdModifyOffset";
            this.tbUserCmdModifyOffset.Size = new System.Drawing.Size(133, 26);
            this.tbUserCmdModifyOffset.TabIndex = 11;
            this.tbUserCmdModifyOffset.Text = "0";
            this.tbUserCmdModifyOffset.TextChanged += new System.EventHandler(this.tbUserCmdModifyOffset_TextChanged);
            // 
            // tbUserCmdModifyDecimalValue
            // 
            this.tbUserCmdModifyDecimalValue.Location = new System.Drawing.Point(184, 409);
            this.tbUserCmdModifyDecimalValue.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tbUserCmdModifyDecimalValue.Name = "tbUserCmdModifyDecimalValue";
            this.tbUserCmdModifyDecimalValue.Size = new System.Drawing.Size(277, 26);
            this.tbUserCmdModifyDecimalValue.TabIndex = 13;
            this.tbUserCmdModifyDecimalValue.TextChanged += new System.EventHandler(this.tbUserCmdModifyDecimalValue_TextChanged);
            // 
            // lblUserCmdModifyDecimalValue
            // 
            this.lblUserCmdModifyDecimalValue.AutoSize = true;
            this.lblUserCmdModifyDecimalValue.Location = new System.Drawing.Point(29, 411);
            this.lblUserCmdModifyDecimalValue.Name = "lblUserCmdModifyDecimalValue";
            this.lblUserCmdModifyDecimalValue.Size = new System.Drawing.Size(115, 20);
            this.lblUserCmdModifyDecimalValue.TabIndex = 12;
            this.lblUserCmdModifyDecimalValue.Text = "Decimal Value:";
            // 
            // UserCmdConfigureModifyForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(706, 518);
            this.Controls.Add(this.tbUserCmdModifyDecimalValue);
            this.Controls.Add(this.lblUserCmdModifyDecimalValue);
            this.Controls.Add(this.tbUserCmdModifyOffset);
            this.Controls.Add(this.tbUserCmdModifyScaleFactor);
            this.Controls.Add(this.lblUserCmdModifyOffset);
            this.Controls.Add(this.lblUserCmdModifyScaleFactor);
            this.Controls.Add(this.lblUserCmdModifyRange);
            this.Controls.Add(this.tbUserCmdModifyHexValue);
            this.Controls.Add(this.lblUserCmdModifyHexValue);
            this.Controls.Add(this.grpBoxUserCmdModifySize);
            this.Controls.Add(this.grpBoxUserCmdModifyByteDirection);
            this.Controls.Add(this.btnUserCmdModifyCancel);
            this.Controls.Add(this.btnUsrCmdModifyAccept);
            this.Controls.Add(this.grpBoxStartingLocation);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "UserCmdConfigureModifyForm";
            this.Text = "UserCmdConfigureModifyForm";
            this.grpBoxStartingLocation.ResumeLayout(false);
            this.grpBoxStartingLocation.PerformLayout();
            this.grpBoxUserCmdModifyByteDirection.ResumeLayout(false);
            this.grpBoxUserCmdModifyByteDirection.PerformLayout();
            this.grpBoxUserCmdModifySize.ResumeLayout(false);
            this.grpBoxUserCmdModifySize.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox grpBoxStartingLocation;
        private System.Windows.Forms.RadioButton rbUserCmdModifyStartingLocationDataByte8;
        private System.Windows.Forms.RadioButton rbUserCmdModifyStartingLocationDataByte7;
        private System.Windows.Forms.RadioButton rbUserCmdModifyStartingLocationDataByte6;
        private System.Windows.Forms.RadioButton rbUserCmdModifyStartingLocationDataByte5;
        private System.Windows.Forms.RadioButton rbUserCmdModifyStartingLocationDataByte4;
        private System.Windows.Forms.RadioButton rbUserCmdModifyStartingLocationDataByte3;
        private System.Windows.Forms.RadioButton rbUserCmdModifyStartingLocationDataByte2;
        private System.Windows.Forms.RadioButton rbUserCmdModifyStartingLocationDataByte1;
        private System.Windows.Forms.Button btnUsrCmdModifyAccept;
        private System.Windows.Forms.Button btnUserCmdModifyCancel;
        private System.Windows.Forms.GroupBox grpBoxUserCmdModifyByteDirection;
        private System.Windows.Forms.RadioButton rbUserCmdModifyReverseByteOrder;
        private System.Windows.Forms.RadioButton rbUserCmdModifyFwdByteOrder;
        private System.Windows.Forms.GroupBox grpBoxUserCmdModifySize;
        private System.Windows.Forms.RadioButton rbUserCmdModifySize8Bytes;
        private System.Windows.Forms.RadioButton rbUserCmdModifySize7Bytes;
        private System.Windows.Forms.RadioButton rbUserCmdModifySize6Bytes;
        private System.Windows.Forms.RadioButton rbUserCmdModifySize5Bytes;
        private System.Windows.Forms.RadioButton rbUserCmdModifySize4Bytes;
        private System.Windows.Forms.RadioButton rbUserCmdModifySize3Bytes;
        private System.Windows.Forms.RadioButton rbUserCmdModifySize2Bytes;
        private System.Windows.Forms.RadioButton rbUserCmdModifySize1Byte;
        private System.Windows.Forms.Label lblUserCmdModifyHexValue;
        private System.Windows.Forms.TextBox tbUserCmdModifyHexValue;
        private System.Windows.Forms.Label lblUserCmdModifyRange;
        private System.Windows.Forms.Label lblUserCmdModifyScaleFactor;
        private System.Windows.Forms.Label lblUserCmdModifyOffset;
        private System.Windows.Forms.TextBox tbUserCmdModifyScaleFactor;
        private System.Windows.Forms.TextBox tbUserCmdModifyOffset;
        private System.Windows.Forms.TextBox tbUserCmdModifyDecimalValue;
        private System.Windows.Forms.Label lblUserCmdModifyDecimalValue;
    }
}
