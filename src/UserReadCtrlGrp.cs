using System ;
using System.Drawing ;
using System.Windows.Forms ;

namespace SelveTec
{
    /// <summary>
    /// One row of a read group: checkbox, value box, units label and edit button, laid out left to
    /// right from the anchor.
    /// </summary>
    class UserReadCtrlGrp
    {
        /*
         *  this Control includes things that need to be belonging only to this group of controls
         *  parameters that are required for reading and displaying configuration information.
         *  
         */


        private const int m_iHControlGap = 30;    // The free gap between the contorl

        private const int m_iButtonWidth = 80;    // width of this control
        private const int m_iButtonHeight = 30;   // height of this control

        private const int m_iCheckBoxWidth = 100;  // width of this control
        private const int m_iChecBoxHeight = 30;   // height of this control

        private const int m_iTextBoxWidth = 100;   // width of this control
        private const int m_iTextBoxHeight = 30;   // height of this control

        private const int m_iUnitsLabelWidth = 100;   // width of this control
        private const int m_iUnitsLabelHeight = 30;   // height of this control

        Point ptGroupAnchor;
        int iGrpIndex;

        String m_strCheckBoxLabel;

        GUILayoutManager m_pParent;                 // this can be used for relaying messages to main. 

        UserConfigCheckBox grpCheckbox;             // this is the checkbox portion of each group    
        UserConfigButton grpbutEdit;                   //  this is the send button of each group

        UserConfigTextBox grpTextBox;                 // this is the edit button of each group 
        UserConfigLabel grpLabel;                    // this is the unit name
        Point tempPt;                               // just a point initialized ad used throughout

        UserConfigReadData paramData;                 //  a little stroage for button actions linked to ecu messages


        #region Public methods

        public UserReadCtrlGrp(Point stPt, int grpIndex, String Label, GUILayoutManager parent)
        {
            ptGroupAnchor = stPt;
            iGrpIndex = grpIndex;
            m_strCheckBoxLabel = Label;
            m_pParent = parent;

            //  start intiializing teh actual control now
            grpCheckbox = new UserConfigCheckBox(ptGroupAnchor, new Size(m_iCheckBoxWidth, m_iChecBoxHeight), grpIndex, Label);        //  initialize the new user control ...
          
            //  the send button position is calculated by adding the size of the previous control and balancing that with a gap, then finding teh point
            tempPt = new Point(ptGroupAnchor.X + grpCheckbox.Size.Width + 10, ptGroupAnchor.Y);
            // Value box and units label get half their nominal width, 50 pixels each.
            grpTextBox = new UserConfigTextBox(tempPt, new Size(m_iTextBoxWidth / 2, m_iTextBoxHeight), grpIndex, this);

            // Each control starts 10 pixels after the one before it, using the actual sizes of the
            // controls already created.
            tempPt = new Point(ptGroupAnchor.X + grpCheckbox.Size.Width + 10 + grpTextBox.Size.Width + 10, ptGroupAnchor.Y);
            grpLabel = new UserConfigLabel(tempPt, new Size(m_iUnitsLabelWidth / 2, m_iUnitsLabelHeight), grpIndex, this);
            grpLabel.Text = "Units";


            //  same procedure here
            tempPt = new Point(ptGroupAnchor.X + grpCheckbox.Size.Width + 10 + grpTextBox.Size.Width + 10 + grpLabel.Size.Width + 10, ptGroupAnchor.Y);
            // Button width is 80 / 2 = 40 pixels; with a 100-pixel checkbox and two 50-pixel
            // fields the button starts at anchor X + 100 + 10 + 50 + 10 + 50 + 10 = X + 230.
            grpbutEdit = new UserConfigButton(tempPt, new Size(m_iButtonWidth / 2, m_iButtonHeight), grpIndex, ButtonType.EDIT, this, CtrlGrpType.READ);


            paramData = new UserConfigReadData();

        }

        /// <summary>
        /// Moves every control to a new anchor and group index with the same offsets as the
        /// constructor; the index must be kept in step with the controls' GroupIndex.
        /// </summary>
        public void RefreshControlPositionInformation(Point stPt, int grpIndex)
        {
            ptGroupAnchor = stPt;
            iGrpIndex = grpIndex;

            grpCheckbox.Location = new Point(ptGroupAnchor.X, ptGroupAnchor.Y);
            grpCheckbox.GroupIndex = iGrpIndex;

            tempPt = new Point(ptGroupAnchor.X + grpCheckbox.Size.Width + 10, ptGroupAnchor.Y);
            grpTextBox.Location = tempPt;
            grpTextBox.GroupIndex = iGrpIndex;

            tempPt = new Point(ptGroupAnchor.X + grpCheckbox.Size.Width + 10 + grpTextBox.Size.Width + 10, ptGroupAnchor.Y);
            grpLabel.Location = tempPt;
            grpLabel.GroupIndex = iGrpIndex;

            tempPt = new Point(ptGroupAnchor.X + grpCheckbox.Size.Width + 10 + grpTextBox.Size.Width + 10 + grpLabel.Size.Width + 10, ptGroupAnchor.Y);
            grpbutEdit.Location = tempPt;
            grpbutEdit.GroupIndex = iGrpIndex;



        }


        public void UpdateReadEditGUI()
        {

            // The layout manager is told this group's index so the read edit panel shows this row.
            m_pParent.UpdateReadEditPanelData(iGrpIndex);

            return;
        }


        /// <summary>
        /// Only the edit button is touched, and the result is always true.
        /// </summary>
        public bool EnableButton(bool flag)
        {

            {
                grpbutEdit.Enabled = flag;
                return true;
            }


        }

        #endregion

        #region Public properties

        public UserConfigCheckBox CheckBox
        {
            get { return grpCheckbox; }
        }

        public UserConfigTextBox TextBox
        {
            get { return grpTextBox; }
        }

        public UserConfigButton EditButton
        {
            get { return grpbutEdit; }
        }

        public UserConfigLabel UnitsLabel
        {
            get { return grpLabel; }
        }

        public int GroupIndex
        {
            get { return iGrpIndex; }

        }

        public UserConfigReadData DataObject
        {
          get { return paramData; }
          // Copies the fields into the existing object instead of replacing it, so callers that
          // already hold DataObject see the new values.
          set
          {
              UserConfigReadData inputUserControl = value;
              paramData.PGN = inputUserControl.PGN;
              paramData.SourceAddress = inputUserControl.SourceAddress;
              paramData.ScaleFactor = inputUserControl.ScaleFactor;
              paramData.Offset = inputUserControl.Offset;
              paramData.LowerBitBoundary = inputUserControl.LowerBitBoundary;
              paramData.UpperBitBoundary = inputUserControl.UpperBitBoundary;
              paramData.BitMask = inputUserControl.BitMask;
              paramData.Units = inputUserControl.Units;
              paramData.DestinationAddress = inputUserControl.DestinationAddress;
          }
        }

        #endregion

    }
}
