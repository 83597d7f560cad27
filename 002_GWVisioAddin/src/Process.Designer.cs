namespace GW_VisioAddin
{
    partial class Process
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.messageLabel = new System.Windows.Forms.Label();
            this.cancelButton = new System.Windows.Forms.Button();
            this.pollTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            //
            // messageLabel
            //
            this.messageLabel.AutoSize = true;
            this.messageLabel.Location = new System.Drawing.Point(12, 15);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Text = "Processing...";
            //
            // cancelButton
            //
            this.cancelButton.Location = new System.Drawing.Point(172, 40);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.Text = "Cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            //
            // pollTimer
            //
            this.pollTimer.Enabled = true;
            this.pollTimer.Interval = 200;
            this.pollTimer.Tick += new System.EventHandler(this.pollTimer_Tick);
            //
            // Process
            //
            this.ClientSize = new System.Drawing.Size(259, 75);
            this.ControlBox = false;
            this.Controls.Add(this.messageLabel);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "Process";
            this.ShowInTaskbar = false;
            this.Text = "Process";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label messageLabel;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Timer pollTimer;
    }
}
