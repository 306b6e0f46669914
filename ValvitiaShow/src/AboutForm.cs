/*
 * Fixed-size About dialog for Valvitia with a two-line label and one OK button. That button is the
 * accept button and returns DialogResult.OK, so pressing Enter or clicking it closes the dialog
 * when shown modally.
 */
using System;
using System.Windows.Forms;

namespace ValvitiaShow
{
    /// <summary>
    /// About box.
    /// </summary>
    public class AboutForm : System.Windows.Forms.Form
    {
        private Label lblName;
        private Button btnOK;

        public AboutForm()
        {
            InitializeComponent();
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblName = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.Location = new System.Drawing.Point(12, 16);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(256, 40);
            this.lblName.Text = "Valvitia v.1.1\r\nCompares two files by size, dates and hash codes.";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(192, 64);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(76, 23);
            this.btnOK.Text = "OK";
            // 
            // AboutForm
            // 
            this.AcceptButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(280, 98);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.btnOK);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About Valvitia";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
