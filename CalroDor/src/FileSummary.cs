using System;
using System.Windows.Forms;

namespace CalroDor
{
	/// <summary>
	/// Shows the summary of the files that differ.
	/// </summary>
	public class FileSummary : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox txtSummary;
		private System.Windows.Forms.Button btnClose;

		/// <summary>
		/// Class constructor
		/// </summary>
		public FileSummary()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Sets the summary text
		/// </summary>
		public string Summary
		{
			set {txtSummary.Text = value;}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.txtSummary = new System.Windows.Forms.TextBox();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// txtSummary
			// 
			this.txtSummary.Location = new System.Drawing.Point(12, 12);
			this.txtSummary.Multiline = true;
			this.txtSummary.Name = "txtSummary";
			this.txtSummary.ReadOnly = true;
			this.txtSummary.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtSummary.Size = new System.Drawing.Size(568, 240);
			this.txtSummary.TabIndex = 1;
			this.txtSummary.WordWrap = false;
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnClose.Location = new System.Drawing.Point(480, 262);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(100, 23);
			this.btnClose.TabIndex = 0;
			this.btnClose.Text = "Close";
			// 
			// FileSummary
			// 
			this.AcceptButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(592, 297);
			this.Controls.Add(this.txtSummary);
			this.Controls.Add(this.btnClose);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FileSummary";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "File Summary";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
