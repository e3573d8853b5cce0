/*
 * A TextBox placed at a given point and size that remembers the UserReadCtrlGrp owning it and its
 * index within that group. GroupIndex exposes the index and lets callers change it after
 * construction.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace SelveTec
{
    class UserConfigTextBox : TextBox
    {
        private UserReadCtrlGrp m_parent = null;

        private int iGrpIndex = 0;
        /// <summary>
        /// Size and location are set here, so callers place the box by passing them in.
        /// </summary>
        public UserConfigTextBox(Point pt,Size sz,int grpIndex,UserReadCtrlGrp parent)
        {
            Size = sz;
            Location = pt;
            m_parent = parent;
			
            this.Click += new EventHandler(this.UserConfigTextBox_Click);

            iGrpIndex = grpIndex;
        }

        private void UserConfigTextBox_Click(object sender, EventArgs e)
        {
        }

        public int GroupIndex
        {
            get
            {
                return iGrpIndex;
            }
            set
            {
                iGrpIndex = value;
            }
        }
    }
}
