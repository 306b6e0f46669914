/*
 * Modal dialog that edits three settings objects in place. The constructor fills both lists from
 * SupportedHashAlgo and shows the values the caller passed in. OK writes the choices back into
 * those same PrimaryHash, AltHash and HexStyle instances, so the caller sees the change through
 * its own references. Cancel closes the dialog and writes nothing.
 */
using System;
using System.Windows.Forms;
using CSCryptoLib;

namespace ValvitiaShow
{
    /// <summary>
    /// Options dialog: the primary and the alternative hash algorithm, and the hex separator.
    /// </summary>
    public class OptionsForm : System.Windows.Forms.Form
    {
        private Label lblPrimary;
        private ComboBox cmbPrimary;
        private Label lblAlternative;
        private ComboBox cmbAlternative;
        private GroupBox grpSeparator;
        private RadioButton rbSpace;
        private RadioButton rbBacktick;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>
        /// These fields keep the caller's own objects; btnOK_Click is the only code that writes to
        /// them.
        /// </summary>
        private PrimaryHash primaryHash;
        private AltHash alternativeHash;
        private HexStyle hexStyle;

        /// <summary>
        /// Shows the current choices; OK writes the new ones into the same objects.
        /// </summary>
        public OptionsForm(ref PrimaryHash primary, ref AltHash alternative, ref HexStyle style)
        {
            InitializeComponent();
            primaryHash = primary;
            alternativeHash = alternative;
            hexStyle = style;
            foreach (SupportedHashAlgo algo in Enum.GetValues(typeof(SupportedHashAlgo)))
            {
                // None is left out of the primary list because a primary code is always shown. The
                // alternative list keeps None, which shows no second code.
                if (algo != SupportedHashAlgo.None) cmbPrimary.Items.Add(algo);
                cmbAlternative.Items.Add(algo);
            }
            cmbPrimary.SelectedItem = primary.PrimaryHashFunction;
            cmbAlternative.SelectedItem = alternative.AltHashFunction;
            // Only the value 18 turns on Space. Any other stored value shows Backtick, which
            // matches what btnOK_Click writes back.
            rbSpace.Checked = style.Style == 18;
            rbBacktick.Checked = !rbSpace.Checked;
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblPrimary = new System.Windows.Forms.Label();
            this.cmbPrimary = new System.Windows.Forms.ComboBox();
            this.lblAlternative = new System.Windows.Forms.Label();
            this.cmbAlternative = new System.Windows.Forms.ComboBox();
            this.grpSeparator = new System.Windows.Forms.GroupBox();
            this.rbSpace = new System.Windows.Forms.RadioButton();
            this.rbBacktick = new System.Windows.Forms.RadioButton();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpSeparator.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblPrimary
            // 
            this.lblPrimary.Location = new System.Drawing.Point(12, 16);
            this.lblPrimary.Name = "lblPrimary";
            this.lblPrimary.Size = new System.Drawing.Size(120, 16);
            this.lblPrimary.Text = "Primary hash";
            // 
            // cmbPrimary
            // 
            this.cmbPrimary.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrimary.Location = new System.Drawing.Point(140, 12);
            this.cmbPrimary.Name = "cmbPrimary";
            this.cmbPrimary.Size = new System.Drawing.Size(120, 21);
            this.cmbPrimary.TabIndex = 0;
            // 
            // lblAlternative
            // 
            this.lblAlternative.Location = new System.Drawing.Point(12, 48);
            this.lblAlternative.Name = "lblAlternative";
            this.lblAlternative.Size = new System.Drawing.Size(120, 16);
            this.lblAlternative.Text = "Alternative hash";
            // 
            // cmbAlternative
            // 
            this.cmbAlternative.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAlternative.Location = new System.Drawing.Point(140, 44);
            this.cmbAlternative.Name = "cmbAlternative";
            this.cmbAlternative.Size = new System.Drawing.Size(120, 21);
            this.cmbAlternative.TabIndex = 1;
            // 
            // grpSeparator
            // 
            this.grpSeparator.Controls.Add(this.rbSpace);
            this.grpSeparator.Controls.Add(this.rbBacktick);
            this.grpSeparator.Location = new System.Drawing.Point(12, 76);
            this.grpSeparator.Name = "grpSeparator";
            this.grpSeparator.Size = new System.Drawing.Size(248, 48);
            this.grpSeparator.TabIndex = 2;
            this.grpSeparator.TabStop = false;
            this.grpSeparator.Text = "Hex separator";
            // 
            // rbSpace
            // 
            this.rbSpace.Location = new System.Drawing.Point(12, 20);
            this.rbSpace.Name = "rbSpace";
            this.rbSpace.Size = new System.Drawing.Size(100, 20);
            this.rbSpace.Text = "Space";
            // 
            // rbBacktick
            // 
            this.rbBacktick.Location = new System.Drawing.Point(128, 20);
            this.rbBacktick.Name = "rbBacktick";
            this.rbBacktick.Size = new System.Drawing.Size(100, 20);
            this.rbBacktick.Text = "Backtick ( ` )";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(104, 136);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(76, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(184, 136);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(76, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            // 
            // OptionsForm
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(272, 170);
            this.Controls.Add(this.lblPrimary);
            this.Controls.Add(this.cmbPrimary);
            this.Controls.Add(this.lblAlternative);
            this.Controls.Add(this.cmbAlternative);
            this.Controls.Add(this.grpSeparator);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            this.grpSeparator.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Writes the choices into the settings objects and closes the dialog.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            primaryHash.PrimaryHashFunction = (SupportedHashAlgo)cmbPrimary.SelectedItem;
            alternativeHash.AltHashFunction = (SupportedHashAlgo)cmbAlternative.SelectedItem;
            // 18 selects a space between the hex bytes; any other value a backtick.
            hexStyle.Style = rbSpace.Checked ? 18 : 0;
            // The designer gives btnOK no DialogResult. Setting it here closes the modal dialog,
            // and this happens only after the choices have been written.
            DialogResult = DialogResult.OK;
        }
    }
}
