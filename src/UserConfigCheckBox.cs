namespace SelveTec {
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Check box that carries a user control group's label and remembers which group slot it
    /// belongs to.
    /// </summary>
    class UserConfigCheckBox : CheckBox
    {
        private int iGrpIndex = 0;

        public UserConfigCheckBox(Point pt, Size sz, int grpIndex, string label)
        {
            this.Size = sz;
            this.Location = pt;
            this.Text = label;
            iGrpIndex = grpIndex;
        }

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
