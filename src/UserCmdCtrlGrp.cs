using System ;
using System.Drawing ;
using System.Windows.Forms ;

namespace SelveTec
{
    /// <summary>
    /// One row of a command group: checkbox, send button and edit button, left to right from the
    /// anchor.
    /// </summary>
    class UserCmdCtrlGrp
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

        Point ptGroupAnchor;
        int iGrpIndex;

        String m_strCheckBoxLabel;

        GUILayoutManager m_pParent;                 // this can be used for relaying messages to main. 

        UserConfigCheckBox grpCheckbox;             // this is the checkbox portion of each group    
        UserConfigButton grpbutSend;                // this is the send button of each group
        UserConfigButton grpbutEdit;                // this is the edit button of each group 

        Point tempPt;                               // just a point initialized ad used throughout

        UserConfigMessageData msgData;                      //  a little stroage for button actions linked to ecu messages


        #region Public methods

        public UserCmdCtrlGrp(Point stPt, int grpIndex, String Label, GUILayoutManager parent)
        {
            ptGroupAnchor = stPt;
            iGrpIndex = grpIndex;
            m_strCheckBoxLabel = Label;
            m_pParent = parent;

            //  start intiializing teh actual control now
            grpCheckbox = new UserConfigCheckBox(ptGroupAnchor, new Size(m_iCheckBoxWidth, m_iChecBoxHeight), grpIndex, Label);

            //  the send button position is calculated by adding the size of the previous control and balancing that with a gap, then finding teh point
            tempPt = new Point(ptGroupAnchor.X + grpCheckbox.Size.Width + 10, ptGroupAnchor.Y);
            // Send button is 40 pixels wide and starts 10 pixels after the checkbox.
            grpbutSend = new UserConfigButton(tempPt, new Size(m_iButtonWidth / 2, m_iButtonHeight), grpIndex, ButtonType.SEND, this, CtrlGrpType.CMD);

            //  same procedure here
            tempPt = new Point(ptGroupAnchor.X + grpCheckbox.Size.Width + 10 + grpbutSend.Size.Width + 10, ptGroupAnchor.Y);
            // Edit button starts at anchor X + 100 + 10 + 40 + 10 = X + 160 for the default
            // checkbox width.
            grpbutEdit = new UserConfigButton(tempPt, new Size(m_iButtonWidth / 2, m_iButtonHeight), grpIndex, ButtonType.EDIT, this, CtrlGrpType.CMD);

            msgData = new UserConfigMessageData(); 
        }

        /// <summary>
        /// Passes this group's index to the layout manager, which forwards the send request to the
        /// main form.
        /// </summary>
        public void RelaySendSignalToGUILayoutManager()
        {

            m_pParent.RelaySendSignalToMainForm(iGrpIndex);
            return;


        }

        /// <summary>
        /// Returns false only when butType is neither EDIT nor SEND, and then no button is changed.
        /// </summary>
        public bool EnableButton(ButtonType butType, bool flag)
        {

            if (butType == ButtonType.EDIT)
            {
                grpbutEdit.Enabled = flag;
                return true;
            }
            else if (butType == ButtonType.SEND)
            {
                grpbutSend.Enabled = flag;
                return true;
            }

            return false;

        }

        /// <summary>
        /// Re-anchors the row with the constructor's offsets and resets every control's GroupIndex,
        /// so the index of a button press matches the row's position.
        /// </summary>
        public void RefreshControlPositionInformation(Point stPt, int grpIndex)
        {
            ptGroupAnchor = stPt;
            iGrpIndex = grpIndex;

            grpCheckbox.Location = new Point(ptGroupAnchor.X, ptGroupAnchor.Y);
            grpCheckbox.GroupIndex = iGrpIndex;

            tempPt = new Point(ptGroupAnchor.X + grpCheckbox.Size.Width + 10, ptGroupAnchor.Y);
            grpbutSend.Location = tempPt;
            grpbutSend.GroupIndex = iGrpIndex;

            tempPt = new Point(ptGroupAnchor.X + grpCheckbox.Size.Width + 10 + grpbutSend.Size.Width + 10, ptGroupAnchor.Y);
            grpbutEdit.Location = tempPt;
            grpbutEdit.GroupIndex = iGrpIndex;


        }

        public void UpdateEditGUI()
        {

            //  notify the last selected group ID to the GUILAyoutManager Class
            // the GUILayoutManager uses this to update the data in the GUIEdit Class . 
            m_pParent.UpdateEditPanelData(iGrpIndex);

            return;
        }
       

        #endregion

        #region Public properties

        public String Label
        {
            // Setting the label also updates the checkbox text and redraws it right away.
            set
            {
                m_strCheckBoxLabel = value;
                grpCheckbox.Text = m_strCheckBoxLabel;
                grpCheckbox.Update();
            }
        }
        
        public UserConfigCheckBox CheckBox
        {
            get { return grpCheckbox; }

        }

        public UserConfigButton SendButton
        {
            get { return grpbutSend; }
        }

        public UserConfigButton EditButton
        {
            get { return grpbutEdit; }
        }

        public int GroupIndex
        {
            get { return iGrpIndex; }

        }

        public UserConfigMessageData dataObject
        {
            get { return msgData; }

            // Copies PGN and the eight data bytes into the existing msgData, so references taken
            // earlier see the new values.
            set
            {
                UserConfigMessageData inputUserControl = value;
                msgData.PGN = inputUserControl.PGN;
                msgData.DataByte1 = inputUserControl.DataByte1;
                msgData.DataByte2 = inputUserControl.DataByte2;
                msgData.DataByte3 = inputUserControl.DataByte3;
                msgData.DataByte4 = inputUserControl.DataByte4;
                msgData.DataByte5 = inputUserControl.DataByte5;
                msgData.DataByte6 = inputUserControl.DataByte6;
                msgData.DataByte7 = inputUserControl.DataByte7;
                msgData.DataByte8 = inputUserControl.DataByte8;
            }
        }

        #endregion

    }
}
