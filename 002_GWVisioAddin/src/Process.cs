using System;
using System.Windows.Forms;
using Sakura.GW.Lib;

namespace GW_VisioAddin
{
    /// <summary>
    /// Modeless progress window shown while a command runs. Cancel sets bAbort and hides the window,
    /// and the owner's VisibleChanged handler then sends the abort. The window closes itself once
    /// parentClass.bExecuting turns false and reports the outcome by parentClass.eGWErrorID. The
    /// manager clears bExecuting on its own thread, so a timer polls it on the UI thread.
    /// </summary>
    public partial class Process : Form
    {
        public bool bAbort = false;
        public VisioAddInLib parentClass;

        public Process()
        {
            InitializeComponent();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            bAbort = true;
            this.Hide();
        }

        private void pollTimer_Tick(object sender, EventArgs e)
        {
            if (parentClass.bExecuting) return;

            pollTimer.Stop();
            this.Close();
            switch (parentClass.eGWErrorID)
            {
                case ErrorID.NoError:
                    MessageBox.Show(Properties.Resources.ErrMsg_ProcSuccess, this.Text,
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                case ErrorID.ProcAbort:
                    MessageBox.Show(Properties.Resources.ErrMsg_ProcAbort, this.Text,
                                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    break;
                default:
                    MessageBox.Show(Properties.Resources.ErrMsg_ProcFail, this.Text,
                                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    break;
            }
        }
    }
}
