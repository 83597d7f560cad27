/*
 * Builds the dialog in code with fixed pixel positions, reading the product name and version from
 * the executing assembly's metadata. When shown with ShowDialog, it closes with DialogResult.OK on
 * the OK button or Enter.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace GW_VisioAddin
{
    /// <summary>
    /// About box: the product name and version of this assembly, and an OK button.
    /// </summary>
    public class AboutBox1 : Form
    {
        public AboutBox1()
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            // The assembly must carry AssemblyProductAttribute; without it the cast gives null and
            // reading Product throws.
            string product = ((AssemblyProductAttribute)Attribute.GetCustomAttribute(
                assembly, typeof(AssemblyProductAttribute))).Product;

            Label infoLabel = new Label();
            infoLabel.AutoSize = true;
            infoLabel.Location = new Point(12, 12);
            infoLabel.Text = product + Environment.NewLine + "Version " + assembly.GetName().Version;

            Button okButton = new Button();
            okButton.DialogResult = DialogResult.OK;
            okButton.Location = new Point(197, 60);
            okButton.Size = new Size(75, 23);
            okButton.Text = "OK";

            this.AcceptButton = okButton;
            this.ClientSize = new Size(284, 95);
            this.Controls.Add(infoLabel);
            this.Controls.Add(okButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            // CenterParent applies when the dialog is shown with an owner through ShowDialog.
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "About " + product;
        }
    }
}
