/*
 * Shows a graph in a resizable window with buttons for print preview, saving the data stream and
 * stopping a live capture. On Load the form records its own size and the baseline size and bounds
 * of the graph and buttons. Every later resize scales those baselines by how far the window has
 * grown. TestInProgress switches the buttons between sampling and idle states, and while it is
 * true the window refuses to close; stopping and saving are delegated to the main form passed to
 * the constructor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;

namespace SelveTec
{
    public class ResizeableGraphingSurface : Form
    {
        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.zedGraphResizeCtrl = new ZedGraph.ZedGraphControl();
            this.btnRGSPrintPreview = new System.Windows.Forms.Button();
            this.btnActivePlotSampler = new System.Windows.Forms.Button();
            this.btnPlotDataSave = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // zedGraphResizeCtrl
            // 
            this.zedGraphResizeCtrl.Location = new System.Drawing.Point(12, 12);
            this.zedGraphResizeCtrl.Name = "zedGraphResizeCtrl";
            this.zedGraphResizeCtrl.ScrollGrace = 0;
            this.zedGraphResizeCtrl.ScrollMaxX = 0;
            this.zedGraphResizeCtrl.ScrollMaxY = 0;
            this.zedGraphResizeCtrl.ScrollMaxY2 = 0;
            this.zedGraphResizeCtrl.ScrollMinX = 0;
            this.zedGraphResizeCtrl.ScrollMinY = 0;
            this.zedGraphResizeCtrl.ScrollMinY2 = 0;
            this.zedGraphResizeCtrl.Size = new System.Drawing.Size(636, 346);
            this.zedGraphResizeCtrl.TabIndex = 0;
            // 
            // btnRGSPrintPreview
            // 
            this.btnRGSPrintPreview.AutoSize = true;
            this.btnRGSPrintPreview.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRGSPrintPreview.Location = new System.Drawing.Point(12, 371);
            this.btnRGSPrintPreview.Name = "btnRGSPrintPreview";
            this.btnRGSPrintPreview.Size = new System.Drawing.Size(128, 30);
            this.btnRGSPrintPreview.TabIndex = 1;
            this.btnRGSPrintPreview.Text = "PrintPreview";
            this.btnRGSPrintPreview.UseVisualStyleBackColor = true;
            this.btnRGSPrintPreview.Click += new System.EventHandler(this.btnRGSPrintPreview_Click);
            // 
            // btnActivePlotSampler
            // 
            this.btnActivePlotSampler.AutoSize = true;
            this.btnActivePlotSampler.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnActivePlotSampler.Location = new System.Drawing.Point(520, 371);
            this.btnActivePlotSampler.Name = "btnActivePlotSampler";
            this.btnActivePlotSampler.Size = new System.Drawing.Size(128, 30);
            this.btnActivePlotSampler.TabIndex = 2;
            this.btnActivePlotSampler.Text = "Stop Sampling";
            this.btnActivePlotSampler.UseVisualStyleBackColor = true;
            this.btnActivePlotSampler.Click += new System.EventHandler(this.btnActivePlotSampler_Click);
            // 
            // btnPlotDataSave
            // 
            this.btnPlotDataSave.AutoSize = true;
            this.btnPlotDataSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPlotDataSave.Location = new System.Drawing.Point(271, 371);
            this.btnPlotDataSave.Name = "btnPlotDataSave";
            this.btnPlotDataSave.Size = new System.Drawing.Size(128, 30);
            this.btnPlotDataSave.TabIndex = 3;
            this.btnPlotDataSave.Text = "Save Data...";
            this.btnPlotDataSave.UseVisualStyleBackColor = true;
            this.btnPlotDataSave.Click += new System.EventHandler(this.btnPlotDataSave_Click);
            // 
            // ResizeableGraphingSurface
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(660, 406);
            this.Controls.Add(this.btnPlotDataSave);
            this.Controls.Add(this.btnActivePlotSampler);
            this.Controls.Add(this.btnRGSPrintPreview);
            this.Controls.Add(this.zedGraphResizeCtrl);
            this.MinimizeBox = false;
            this.Name = "ResizeableGraphingSurface";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "ResizeableGraphingSurface";
            this.Load += new System.EventHandler(this.ResizeableGraphingSurface_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ResizeableGraphingSurface_FormClosing);
            this.Resize += new System.EventHandler(this.ResizeableGraphingSurface_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        public ZedGraph.ZedGraphControl zedGraphResizeCtrl;
        /// <summary>
        /// Baselines are captured once in Load and read by ResizeAndLocateControls. Scaling always
        /// starts from these values rather than the current sizes, so rounding does not build up
        /// over repeated resizes.
        /// </summary>
        SizeF windowSize = new System.Drawing.SizeF();
        Point zedPt = new System.Drawing.Point();
        SizeF zedSize = new System.Drawing.SizeF();
        Rectangle prtprevButtonRect = new System.Drawing.Rectangle();
        Rectangle sampTriggerButtonRect = new System.Drawing.Rectangle();
        Rectangle saveButtonRect = new System.Drawing.Rectangle();
        private System.Windows.Forms.Button btnRGSPrintPreview;
        private System.Windows.Forms.Button btnActivePlotSampler;
        private System.Windows.Forms.Button btnPlotDataSave;
        /// <summary>
        /// Stays STATIC unless set through LocalGraphSessionType; only a LIVE graph ties the
        /// sampler button to the sampling state.
        /// </summary>
        GraphType m_GraphType = GraphType.STATIC;
        private System.Drawing.SizeF fScaleFactors = new System.Drawing.SizeF();
        bool m_bHideSamplingTriggerButton = false;
        bool m_bSamplingData = false;
        string m_strPlotDataDirectory = String.Empty;
        SelrovelMainForm m_vMainFrm = null;
        public ResizeableGraphingSurface()
        {
            // InitializeComponent must run first because SetSamplingButtonState uses the button it
            // creates.
            InitializeComponent();
            SetSamplingButtonState();
        }

        void SetSamplingButtonState()
        {
            if (m_bHideSamplingTriggerButton) {
                btnActivePlotSampler.Enabled = false;
                btnActivePlotSampler.Visible = false;
            }
            else {
                btnActivePlotSampler.Enabled = true;
                btnActivePlotSampler.Visible = true;
            }
        }

        public ResizeableGraphingSurface(SelrovelMainForm frm)
        {
            InitializeComponent();
            SetSamplingButtonState();
            m_vMainFrm = frm;
        }

        /// <summary>
        /// This is a workaround for the fact that we need to include the sampler trigger button
        /// in the design for the resizeable graph surface but the time it is created we do not know
        /// if this button must be disabled when the graph surface is used to display data with no
        /// sampler module invoked. So once the locaal graph surface is invoked and finds out if there is
        /// a live graph it can decide whether to disable/hide the sampler trigger button or not.
        /// </summary>
        public bool HideSamplingTriggerButton
        {
            set {
                m_bHideSamplingTriggerButton = value;
                SetSamplingButtonState();
            }
            get { return m_bHideSamplingTriggerButton; }
        }

        public bool TestInProgress
        {
            set {
                m_bSamplingData = value;
                // In a live graph the stop button is usable only while sampling. In every graph
                // type, print preview and saving are disabled during sampling.
                if (m_GraphType == GraphType.LIVE) {
                    btnActivePlotSampler.Enabled = m_bSamplingData;
                }
                btnRGSPrintPreview.Enabled = !m_bSamplingData;
                btnPlotDataSave.Enabled = !m_bSamplingData;
            }
        }


        public string SetPlotDataDirectory
        {
            set { m_strPlotDataDirectory = value; }
        }

        public GraphType LocalGraphSessionType
        {
            get { return m_GraphType; }
            set { m_GraphType = value; }
        }

        private void ResizeableGraphingSurface_Resize(object sender, EventArgs e)
        {
            // Under Mono the form is scaled to its font inside InitializeComponent, which raises
            // Resize before Load has captured the baselines; that resize is left as laid out.
            if (windowSize.IsEmpty)
                return;
            ResizeAndLocateControls();
            zedGraphResizeCtrl.Invalidate();
            zedGraphResizeCtrl.Show();
        }

        /// <summary>
        /// This function plots the graph data passed in the zgc parameter
        /// </summary>
        public bool PlotData(ZedGraphControl zgc)
        {

            // Takes the pane from the given control. AxisChange recomputes axis ranges for its
            // data and Invalidate schedules a repaint; the method always returns true.
            zedGraphResizeCtrl.GraphPane = zgc.GraphPane;
            zedGraphResizeCtrl.AxisChange();
            zedGraphResizeCtrl.Invalidate();
            zedGraphResizeCtrl.Show();

            return true;
        }

        void ResizeAndLocateControls()
        {
            // Each scale factor is the current window size divided by the size captured in Load.
            // For example, a window 700 wide at Load and 1050 wide now gives a factor of 1.5.
            // MinimumSize, set in Load, keeps both factors at 1 or more.
            SizeF sf = (SizeF)this.Size;
            fScaleFactors.Width = (sf.Width / windowSize.Width);
            fScaleFactors.Height = (sf.Height / windowSize.Height);
            zedGraphResizeCtrl.Width = (int)(((float)zedSize.Width) * fScaleFactors.Width);
            zedGraphResizeCtrl.Height = (int)(((float)zedSize.Height) * fScaleFactors.Height);

            Rectangle rectScaled = prtprevButtonRect;
            rectScaled.Height = (int)(((float)prtprevButtonRect.Height) * fScaleFactors.Height);
            rectScaled.Width = (int)(((float)prtprevButtonRect.Width) * fScaleFactors.Width);
            // The print-preview button keeps its original X and moves only vertically, so it stays
            // at the left edge.
            rectScaled.Location = new Point()
            {
                X = prtprevButtonRect.X,
                Y = (int)(((float)prtprevButtonRect.Y) * fScaleFactors.Height)
            };
            btnRGSPrintPreview.Bounds = rectScaled;

            rectScaled = sampTriggerButtonRect;
            rectScaled.Height = (int)(((float)sampTriggerButtonRect.Height) * fScaleFactors.Height);
            rectScaled.Width = (int)(((float)sampTriggerButtonRect.Width) * fScaleFactors.Width);
            // The other buttons also scale their X, which keeps their proportional place across
            // the widened window.
            rectScaled.Location = new Point()
            {
                X = (int)(((float)sampTriggerButtonRect.X) * fScaleFactors.Width),
                Y = (int)(((float)sampTriggerButtonRect.Y) * fScaleFactors.Height)
            };
            btnActivePlotSampler.Bounds = rectScaled;

            rectScaled = saveButtonRect;
            rectScaled.Height = (int)(((float)saveButtonRect.Height) * fScaleFactors.Height);
            rectScaled.Width = (int)(((float)saveButtonRect.Width) * fScaleFactors.Width);
            rectScaled.Location = new Point()
            {
                X = (int)(((float)saveButtonRect.X) * fScaleFactors.Width),
                Y = (int)(((float)saveButtonRect.Y) * fScaleFactors.Height)
            };
            btnPlotDataSave.Bounds = rectScaled;
        }

        private void btnRGSPrintPreview_Click(object sender, EventArgs e)
        {
            zedGraphResizeCtrl.DoPrintPreview();
        }

        private void ResizeableGraphingSurface_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is cancelled while a capture runs; otherwise the child controls are removed
            // from the form before it closes.
            if (m_bSamplingData) {
                MessageBox.Show("Cannot Close form during a live capture", "Form Close Aborted", MessageBoxButtons.OK, MessageBoxIcon.Information);
                e.Cancel = true;
                return;
            }
            else
                this.Controls.Clear();
        }

        private void ResizeableGraphingSurface_Load(object sender, EventArgs e)
        {
            windowSize = (SizeF)this.Size;
            zedPt = this.zedGraphResizeCtrl.Location;
            zedSize = (SizeF)this.zedGraphResizeCtrl.Size;
            prtprevButtonRect = btnRGSPrintPreview.Bounds;
            sampTriggerButtonRect = btnActivePlotSampler.Bounds;
            saveButtonRect = btnPlotDataSave.Bounds;
            // Stops the user from shrinking the window below its loaded size.
            this.MinimumSize = this.Size;
        }

        private void btnActivePlotSampler_Click(object sender, EventArgs e)
        {
            m_vMainFrm.SetEnableBikeModelSelectionRadios(true);// To allow the user close app after stopping sampler
            m_vMainFrm.StopSampling();
        }

        private void btnPlotDataSave_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.AddExtension = true;
            sfd.InitialDirectory = m_strPlotDataDirectory;
            sfd.Title = "Save Data";
            sfd.Filter = "dat files (*.dat)|*.dat|All files (*.*)|*.*";
            sfd.FilterIndex = 0;
            // Data is written only when the user confirms and a main form was supplied. The
            // parameterless constructor leaves none, so saving then does nothing.
            DialogResult dlgres = sfd.ShowDialog();
            if (dlgres == System.Windows.Forms.DialogResult.OK) {
                if (m_vMainFrm != null) {
                    m_vMainFrm.SaveCurrentDataStream(sfd.FileName);
                }
            }

        }
    }
}
