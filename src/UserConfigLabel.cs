/*
 * A Windows Forms label that is placed at a given point and size and records its index within a
 * group and its owning UserReadCtrlGrp.
 */
namespace SelveTec {
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    class UserConfigLabel : Label
    {
        private UserReadCtrlGrp m_parent;
        private int iGrpIndex = 0;

        public UserConfigLabel(Point pt, Size sz, int grpIndex, UserReadCtrlGrp parent)
        {
            this.Size = sz;
            this.Location = pt;
            m_parent = parent;
            // A Click handler is attached, but its body is empty, so clicks currently have no
            // effect.
            this.Click += new EventHandler(UserConfigLabel_Click);
            iGrpIndex = grpIndex;
        }

        private void UserConfigLabel_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The group index can be reassigned after construction, for example when labels are
        /// reordered.
        /// </summary>
        public int GroupIndex
        {
            get {
                return iGrpIndex;
            }
            set {
                iGrpIndex = value;
            }
        }
    }
}
