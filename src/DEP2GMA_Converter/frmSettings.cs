using System;
using System.Windows.Forms;

namespace DEP2GMA_Converter
{
    public partial class frmSettings : Form
    {
        #region Window Handling

        public frmSettings()
        {
            InitializeComponent();
        }

        private void frmSettings_VisibleChanged(object sender, EventArgs e)
        {
            // frmMain shows the same instance again and again, so the saved values are read each
            // time the dialog opens. Anything changed before a Cancel is dropped this way.
            if (!Visible)
                return;
            // Only value 2 sorts by Fixture ID; any other value stands for file order.
            cmbSorting.SelectedIndex = (Properties.Settings.Default.defaultSorting == 2) ? 1 : 0;
            numFixtureType.Value = Properties.Settings.Default.defaultFixtureType;
            chkIgnoreWithoutID.Checked = Properties.Settings.Default.ignoreWithoutID;
        }

        #endregion

        #region UI events

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Item 0 is file order (1), item 1 is Fixture ID (2).
            Properties.Settings.Default.defaultSorting = cmbSorting.SelectedIndex + 1;
            Properties.Settings.Default.defaultFixtureType = (int)numFixtureType.Value;
            Properties.Settings.Default.ignoreWithoutID = chkIgnoreWithoutID.Checked;
            Properties.Settings.Default.Save();
        }

        #endregion
    }
}
