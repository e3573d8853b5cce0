/*
 * Defines a Windows Forms window that shows one ChartFX digital gauge panel, and a separate
 * internal record that holds a PGN value, eight data bytes and several related settings. The form
 * builds its only child control in InitializeComponent, which the constructor calls once. The
 * record has no behaviour beyond storing values. Every property reads or writes its backing field
 * directly, with no checks and no conversion between fields.
 */
namespace SelveTec
{
    using System.Drawing;
    using System.Windows.Forms;

    using System.ComponentModel;
    using ChartFX.WinForms.Gauge;

    public class VX1NiInstrumentPanel : System.Windows.Forms.Form
    {
        /// <summary>
        /// Created in InitializeComponent. Only its DigitalPanel is added to the form's Controls,
        /// so that panel is the control that appears on the form.
        /// </summary>
        private InnerDigitalPanel innerDigitalPanel1;
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && (components != null) )
            {
                components.Dispose();
            }
            // base.Dispose runs whether or not disposing is true, so the form's own resources are
            // released on both paths.
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// InitializeComponent has to run here because innerDigitalPanel1 stays null until it does,
        /// and no other shown code creates it.
        /// </summary>
        public VX1NiInstrumentPanel()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.innerDigitalPanel1 = new ChartFX.WinForms.Gauge.InnerDigitalPanel();
            ((System.ComponentModel.ISupportInitialize)(this.innerDigitalPanel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.innerDigitalPanel1.DigitalPanel)).BeginInit();
            this.SuspendLayout();
			// 
			// innerDigitalPanel1.DigitalPanel
			// 
			this.innerDigitalPanel1.DigitalPanel.Border.Style = new ChartFX.WinForms.Gauge.LinearBorderStyle("LinearBorder11");
			this.innerDigitalPanel1.DigitalPanel.Location = new System.Drawing.Point(0, 0);
			this.innerDigitalPanel1.DigitalPanel.Name = "";
			this.innerDigitalPanel1.DigitalPanel.Palette = new ChartFX.WinForms.Gauge.Palette("ChartFX6");
			this.innerDigitalPanel1.DigitalPanel.TabIndex = 0;
			this.innerDigitalPanel1.DigitalPanel.Value = 50;
			this.innerDigitalPanel1.Layout.Alignment = System.Drawing.ContentAlignment.BottomCenter;
			this.innerDigitalPanel1.LinkToMainValue = true;
			this.innerDigitalPanel1.VerticalPosition = ChartFX.WinForms.Gauge.AnnotationVerticalPosition.Far;
			// 
			// VX1NiInstrumentPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(902, 434);
			this.Name = "VX1NiInstrumentPanel";
			this.Text = "VX1NiInstrumentPanel";
			this.Controls.Add(this.innerDigitalPanel1.DigitalPanel);
			((System.ComponentModel.ISupportInitialize)(this.innerDigitalPanel1.DigitalPanel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.innerDigitalPanel1)).EndInit();
			this.ResumeLayout(false);

        }
        #endregion



    }

    /// <summary>
    /// Instances start with PGN and all eight data bytes at zero, and the remaining fields at their
    /// type defaults. Values are stored exactly as set.
    /// </summary>
    internal class UserConfigMessageData
    {
        private uint m_iPGN;
        private byte m_bDataByte1;
        private byte m_bDataByte2;
        private byte m_bDataByte3;
        private byte m_bDataByte4;
        private byte m_bDataByte5;
        private byte m_bDataByte6;
        private byte m_bDataByte7;
        private byte m_bDataByte8;

        /// <summary>
        /// Stored as given. Nothing in this class combines these settings with the data bytes or
        /// checks them against each other.
        /// </summary>
        private StartByteIndicator m_bStartByte;
        private DirectionIndicator m_bByteDirection;
        private HexValueSizeIndicator m_bSize;
        /// <summary>
        /// An unsigned 64-bit field has room for all eight data bytes taken together (8 bytes × 8
        /// bits = 64 bits).
        /// </summary>
        private ulong m_ui64HexValue;
        private double m_dblScaleFactor;
        private double m_dblOffset;
        /// <summary>
        /// This class does not compute the value from HexValue, ScaleFactor or Offset. Changing one
        /// of those leaves this value unchanged, so it only matches them if a caller sets it to
        /// match.
        /// </summary>
        private double m_dblDecimalValue;

        /// <summary>
        /// Only PGN and the eight bytes are assigned explicitly. The enum and double fields keep
        /// their default of zero, so ScaleFactor starts at 0 rather than 1.
        /// </summary>
        public UserConfigMessageData()
        {
            m_iPGN = 0;
            m_bDataByte1 = 0;
            m_bDataByte2 = 0;
            m_bDataByte3 = 0;
            m_bDataByte4 = 0;
            m_bDataByte5 = 0;
            m_bDataByte6 = 0;
            m_bDataByte7 = 0;
            m_bDataByte8 = 0;
        }

        public StartByteIndicator StartByte
        {
            get
            {
                return m_bStartByte;
            }

            set
            {
                m_bStartByte = value;
            }
        }

        public DirectionIndicator ByteDirection
        {
            get
            {
                return m_bByteDirection;
            }

            set
            {
                m_bByteDirection = value;
            }
        }

        public HexValueSizeIndicator HexValueSize
        {
            get
            {
                return m_bSize;
            }

            set
            {
                m_bSize = value;
            }
        }

        public ulong HexValue
        {
            get
            {
                return m_ui64HexValue;
            }

            set
            {
                m_ui64HexValue = value;
            }
        }

        public double ScaleFactor
        {
            get
            {
                return m_dblScaleFactor;
            }

            set
            {
                m_dblScaleFactor = value;
            }
        }

        public double Offset
        {
            get
            {
                return m_dblOffset;
            }

            set
            {
                m_dblOffset = value;
            }
        }

        public double DecimalValue
        {
            get
            {
                return m_dblDecimalValue;
            }

            set
            {
                m_dblDecimalValue = value;
            }
        }

        public uint PGN
        {
            get
            {
                return m_iPGN;
            }

            set
            {
                m_iPGN = value;
            }
        }

        /// <summary>
        /// DataByte1 through DataByte8 are eight independent fields rather than an array. Code that
        /// walks the bytes by index must map each index to its property itself.
        /// </summary>
        public byte DataByte1
        {
            get
            {
                return m_bDataByte1;
            }

            set
            {
                m_bDataByte1 = value;
            }
        }

        public byte DataByte2
        {
            get
            {
                return m_bDataByte2;
            }

            set
            {
                m_bDataByte2 = value;
            }
        }

        public byte DataByte3
        {
            get
            {
                return m_bDataByte3;
            }

            set
            {
                m_bDataByte3 = value;
            }
        }

        public byte DataByte4
        {
            get
            {
                return m_bDataByte4;
            }

            set
            {
                m_bDataByte4 = value;
            }
        }

        public byte DataByte5
        {
            get
            {
                return m_bDataByte5;
            }

            set
            {
                m_bDataByte5 = value;
            }
        }

        public byte DataByte6
        {
            get
            {
                return m_bDataByte6;
            }

            set
            {
                m_bDataByte6 = value;
            }
        }

        public byte DataByte7
        {
            get
            {
                return m_bDataByte7;
            }

            set
            {
                m_bDataByte7 = value;
            }
        }

        public byte DataByte8
        {
            get
            {
                return m_bDataByte8;
            }

            set
            {
                m_bDataByte8 = value;
            }
        }
    }
}
