/*
 * Borderless, centered splash form whose layout comes from InitializeComponent.
 */
using System.Windows.Forms;

namespace SelveTec
{
    public partial class splashScreen : Form
    {
        public splashScreen()
        {
            InitializeComponent();
        }
    }
}
