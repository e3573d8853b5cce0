using System;
using System.Windows.Forms;
using System.Drawing;
using Peak.Can.Basic;
using ZedGraph;
namespace SelveTec
{
    //
    // Class UserConfigButton.
    // It is hung off a UserCmdCtrlGrp or a UserReadCtrlGrp.  UserCmdCtrlGrp and UserReadCtrlGrp are very similar.
    //  An Edit button asks its parent group to update its edit GUI; a Send button asks its UserCmdCtrlGrp parent
    //  to relay the send signal to the GUI layout manager.
    //  When calling an instance of UserConfigButton that is owned by a UserCmdCtrlGrp the call is:
    //  new UserConfigButton(butPoint, butSize, m_CtrlGrpIndex, ButtonType.SEND, this, CtrlGrpType.CMD);  Where butPoint and butSize come from the Manager,
    //  the button type is SEND and the type is CMD.
    //

    class UserConfigButton:Button
    {
        private ButtonType typeButton;
        private CtrlGrpType m_CtrlGroupType;
        private int iGrpIndex = 0;
        private UserCmdCtrlGrp m_CmdParent = null;
        private UserReadCtrlGrp m_RdParent = null;

         //constructor
        public UserConfigButton(Point pt, Size sz, int grpIndex, ButtonType type, UserCmdCtrlGrp parent,CtrlGrpType CtrlType)
        {
                // Position and size come from the layout manager, so this button never computes
                // its own placement.
                Size = sz;
                Location = pt;
                m_CtrlGroupType = CtrlType;

                // The command parent is stored only when the group type is CMD. With any other
                // type both parent references stay null.
                if (CtrlType == CtrlGrpType.CMD)
                {
                    m_CmdParent = parent;
                    m_RdParent = null;
                }

                if (type == ButtonType.EDIT)
                {
                    Text = "Edit";
                }
                else { Text = "Send"; }

                // Both Edit and Send buttons share one click handler, which branches on the stored
                // button type.
                Click += new EventHandler(this_Click);

                // The group index ties this button to the control group that created it. It can be
                // changed later through GroupIndex.
                this.iGrpIndex = grpIndex;
                this.typeButton = type;

        }

        //constructor
        public UserConfigButton(Point pt, Size sz, int grpIndex, ButtonType type,UserReadCtrlGrp parent, CtrlGrpType CtrlType)
        {
            Size = sz;
            Location = pt;
            m_CtrlGroupType = CtrlType;

            // The read parent is stored only when the group type is READ. With any other type both
            // parent references stay null.
            if (CtrlType == CtrlGrpType.READ)
            {
                m_CmdParent = null;
                m_RdParent = parent;
            }

            if (type == ButtonType.EDIT)
            {
                Text = "Edit";
            }
            else { Text = "Send"; }

            Click += new EventHandler(this_Click);

            this.iGrpIndex = grpIndex;
            this.typeButton = type;
        }

      
        //message handler
        private void this_Click(object sender, EventArgs e)
        {  //object sender is this button that called me back.

            // Edit is routed by group type: CMD groups refresh their edit GUI and READ groups
            // refresh their read edit GUI.
            if (typeButton == ButtonType.EDIT)
            {
                // This relies on the constructor having stored the parent that matches
                // m_CtrlGroupType.
                if (m_CtrlGroupType == CtrlGrpType.CMD)
                   
                    m_CmdParent.UpdateEditGUI();
                    
                else
                    m_RdParent.UpdateReadEditGUI();


            }
            else if (typeButton == ButtonType.SEND)
            {
                // parent = a UserCmdCtrlGrp
                m_CmdParent.RelaySendSignalToGUILayoutManager();

            }else 
                MessageBox.Show("Illegal Button Type...");

        }


        //properties
        public int GroupIndex
        {
            get { return iGrpIndex; }
            set { iGrpIndex = value; }
        }

        /// <summary>
        /// This is read-only because the Edit or Send caption is fixed in the constructor from this
        /// value.
        /// </summary>
        public ButtonType ButtonRole
        {
            get { return typeButton; }
        }


    }

   
}
