/*
 * Opens a window that shows the help text set up by the designer part, with no behaviour of its
 * own.
 */
using System.Windows.Forms;

namespace DEP2GMA_Converter
{
    public partial class frmHelp : Form
    {
        #region Window Handling

        public frmHelp()
        {
            InitializeComponent();
        }

        #endregion
    }
}
