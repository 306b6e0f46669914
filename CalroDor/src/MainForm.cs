/*
 * Lets the user pick two folders, counts their files and subfolders, and compares them by name,
 * size and hash, showing the result as three traffic-light indicators. A FolderComparer kept in fc
 * is built by CompareRefresh whenever both paths are set, and the compare and summary handlers
 * then read from it. The order of use is refresh, then compare, then summary: Compare Now is
 * enabled only by a refresh whose file counts match, and File Summary only by a comparison that
 * failed a check. On Load, a registration check shows a dialog and can close the application.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace CalroDor
{
	/// <summary>
	/// Summary description for MainForm.
	/// </summary>
	public class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// One dialog instance serves both Select buttons, so each browse starts from the dialog's
		/// last SelectedPath.
		/// </summary>
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button btnSelect1;
		private System.Windows.Forms.TextBox txtPath1;
		private System.Windows.Forms.TextBox txtNrFiles1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtNrSubDirs1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox txtNrSubDirs2;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox txtNrFiles2;
		private System.Windows.Forms.Button btnSelect2;
		private System.Windows.Forms.TextBox txtPath2;
		private System.Windows.Forms.ToolTip toolTip;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.ProgressBar progress1;
		private System.Windows.Forms.Button btnCompareNow;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.MenuItem menuAbout;
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.Button btnDifferences;
		/// <summary>
		/// Each indicator is three pictures stacked at the same spot in its panel. The code keeps
		/// exactly one of each group visible to show yellow (not compared), green (equal) or red
		/// (different).
		/// </summary>
		private System.Windows.Forms.PictureBox pictSizeYellow;
		private System.Windows.Forms.PictureBox pictNameYellow;
		private System.Windows.Forms.PictureBox pictHashYellow;
		private System.Windows.Forms.PictureBox pictNameGreen;
		private System.Windows.Forms.PictureBox pictNameRed;
		private System.Windows.Forms.PictureBox pictHashRed;
		private System.Windows.Forms.PictureBox pictSizeRed;
		private System.Windows.Forms.PictureBox pictSizeGreen;
		private System.Windows.Forms.PictureBox pictHashGreen;
		private System.Windows.Forms.MenuItem menuFile;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuHelpRegister;

		/// <summary>
		/// Replaced on each refresh that has two non-empty paths. The compare, progress and summary
		/// handlers all work on this same instance.
		/// </summary>
		protected FolderComparer fc;

		/// <summary>
		/// Class constructor
		/// </summary>
		public MainForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// fc stays null until both folders are set, and btnCompareNow_Click checks for this.
			fc = null;
			// The designer leaves both the red and yellow Size and Hash pictures visible. This
			// call makes yellow the only visible picture in each group before the form is shown.
			ResetPicturesColor();
		}

		/// <summary>
		/// Sets folder 1 according to a string 
		/// </summary>
		public string Folder1
		{
			// Only sets the text box. Validation and counting happen when the caller then calls
			// CompareRefresh, as Main does.
			set {txtPath1.Text = value;}
		}

		/// <summary>
		/// Sets folder 2 according to a string
		/// </summary>
		public string Folder2
		{
			// As with Folder1, nothing is checked or counted until CompareRefresh runs.
			set {txtPath2.Text = value;}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// components holds designer-created items such as the tooltip, and is disposed
				// with the form.
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainForm));
			this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtNrSubDirs1 = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtNrFiles1 = new System.Windows.Forms.TextBox();
			this.btnSelect1 = new System.Windows.Forms.Button();
			this.txtPath1 = new System.Windows.Forms.TextBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label7 = new System.Windows.Forms.Label();
			this.txtNrSubDirs2 = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.txtNrFiles2 = new System.Windows.Forms.TextBox();
			this.btnSelect2 = new System.Windows.Forms.Button();
			this.txtPath2 = new System.Windows.Forms.TextBox();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.btnCompareNow = new System.Windows.Forms.Button();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.btnDifferences = new System.Windows.Forms.Button();
			this.panel3 = new System.Windows.Forms.Panel();
			this.pictSizeGreen = new System.Windows.Forms.PictureBox();
			this.pictSizeRed = new System.Windows.Forms.PictureBox();
			this.pictSizeYellow = new System.Windows.Forms.PictureBox();
			this.label4 = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.pictNameRed = new System.Windows.Forms.PictureBox();
			this.pictNameGreen = new System.Windows.Forms.PictureBox();
			this.pictNameYellow = new System.Windows.Forms.PictureBox();
			this.label3 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.pictHashGreen = new System.Windows.Forms.PictureBox();
			this.pictHashRed = new System.Windows.Forms.PictureBox();
			this.pictHashYellow = new System.Windows.Forms.PictureBox();
			this.label5 = new System.Windows.Forms.Label();
			this.progress1 = new System.Windows.Forms.ProgressBar();
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.menuFile = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuAbout = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuHelpRegister = new System.Windows.Forms.MenuItem();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.CausesValidation = false;
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.txtNrSubDirs1);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.txtNrFiles1);
			this.groupBox1.Controls.Add(this.btnSelect1);
			this.groupBox1.Controls.Add(this.txtPath1);
			this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox1.Location = new System.Drawing.Point(16, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(288, 156);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Folder 1";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(60, 112);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(96, 16);
			this.label2.TabIndex = 7;
			this.label2.Text = "# of SubDirs";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtNrSubDirs1
			// 
			this.txtNrSubDirs1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtNrSubDirs1.Enabled = false;
			this.txtNrSubDirs1.Location = new System.Drawing.Point(164, 108);
			this.txtNrSubDirs1.Name = "txtNrSubDirs1";
			this.txtNrSubDirs1.ReadOnly = true;
			this.txtNrSubDirs1.Size = new System.Drawing.Size(112, 21);
			this.txtNrSubDirs1.TabIndex = 6;
			this.txtNrSubDirs1.TabStop = false;
			this.txtNrSubDirs1.Text = "-";
			this.txtNrSubDirs1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(60, 80);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(96, 16);
			this.label1.TabIndex = 5;
			this.label1.Text = "# of Files";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtNrFiles1
			// 
			this.txtNrFiles1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtNrFiles1.Enabled = false;
			this.txtNrFiles1.Location = new System.Drawing.Point(164, 76);
			this.txtNrFiles1.Name = "txtNrFiles1";
			this.txtNrFiles1.ReadOnly = true;
			this.txtNrFiles1.Size = new System.Drawing.Size(112, 21);
			this.txtNrFiles1.TabIndex = 4;
			this.txtNrFiles1.TabStop = false;
			this.txtNrFiles1.Text = "-";
			this.txtNrFiles1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// btnSelect1
			// 
			this.btnSelect1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnSelect1.Location = new System.Drawing.Point(248, 32);
			this.btnSelect1.Name = "btnSelect1";
			this.btnSelect1.Size = new System.Drawing.Size(28, 23);
			this.btnSelect1.TabIndex = 1;
			this.btnSelect1.Text = "...";
			this.toolTip.SetToolTip(this.btnSelect1, "Select one folder");
			this.btnSelect1.Click += new System.EventHandler(this.btnSelect1_Click);
			// 
			// txtPath1
			// 
			this.txtPath1.Location = new System.Drawing.Point(12, 32);
			this.txtPath1.Name = "txtPath1";
			this.txtPath1.Size = new System.Drawing.Size(224, 21);
			this.txtPath1.TabIndex = 33;
			this.txtPath1.TabStop = false;
			this.txtPath1.Text = "";
			this.txtPath1.Leave += new System.EventHandler(this.txtPath1_Leave);
			// 
			// groupBox2
			// 
			this.groupBox2.CausesValidation = false;
			this.groupBox2.Controls.Add(this.label7);
			this.groupBox2.Controls.Add(this.txtNrSubDirs2);
			this.groupBox2.Controls.Add(this.label8);
			this.groupBox2.Controls.Add(this.txtNrFiles2);
			this.groupBox2.Controls.Add(this.btnSelect2);
			this.groupBox2.Controls.Add(this.txtPath2);
			this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox2.Location = new System.Drawing.Point(312, 12);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(300, 156);
			this.groupBox2.TabIndex = 5;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Folder 2";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(132, 112);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(96, 16);
			this.label7.TabIndex = 7;
			this.label7.Text = "# of SubDirs";
			// 
			// txtNrSubDirs2
			// 
			this.txtNrSubDirs2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtNrSubDirs2.Enabled = false;
			this.txtNrSubDirs2.Location = new System.Drawing.Point(12, 108);
			this.txtNrSubDirs2.Name = "txtNrSubDirs2";
			this.txtNrSubDirs2.ReadOnly = true;
			this.txtNrSubDirs2.Size = new System.Drawing.Size(112, 21);
			this.txtNrSubDirs2.TabIndex = 6;
			this.txtNrSubDirs2.TabStop = false;
			this.txtNrSubDirs2.Text = "-";
			this.txtNrSubDirs2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(132, 80);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(96, 16);
			this.label8.TabIndex = 5;
			this.label8.Text = "# of Files";
			// 
			// txtNrFiles2
			// 
			this.txtNrFiles2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtNrFiles2.Enabled = false;
			this.txtNrFiles2.Location = new System.Drawing.Point(12, 76);
			this.txtNrFiles2.Name = "txtNrFiles2";
			this.txtNrFiles2.ReadOnly = true;
			this.txtNrFiles2.Size = new System.Drawing.Size(112, 21);
			this.txtNrFiles2.TabIndex = 4;
			this.txtNrFiles2.TabStop = false;
			this.txtNrFiles2.Text = "-";
			this.txtNrFiles2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// btnSelect2
			// 
			this.btnSelect2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnSelect2.Location = new System.Drawing.Point(12, 32);
			this.btnSelect2.Name = "btnSelect2";
			this.btnSelect2.Size = new System.Drawing.Size(28, 23);
			this.btnSelect2.TabIndex = 2;
			this.btnSelect2.Text = "...";
			this.toolTip.SetToolTip(this.btnSelect2, "Select one folder");
			this.btnSelect2.Click += new System.EventHandler(this.btnSelect2_Click);
			// 
			// txtPath2
			// 
			this.txtPath2.Location = new System.Drawing.Point(52, 32);
			this.txtPath2.Name = "txtPath2";
			this.txtPath2.Size = new System.Drawing.Size(216, 21);
			this.txtPath2.TabIndex = 44;
			this.txtPath2.TabStop = false;
			this.txtPath2.Text = "";
			this.txtPath2.Leave += new System.EventHandler(this.txtPath2_Leave);
			// 
			// btnCompareNow
			// 
			this.btnCompareNow.Enabled = false;
			this.btnCompareNow.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCompareNow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnCompareNow.Location = new System.Drawing.Point(420, 20);
			this.btnCompareNow.Name = "btnCompareNow";
			this.btnCompareNow.Size = new System.Drawing.Size(124, 32);
			this.btnCompareNow.TabIndex = 3;
			this.btnCompareNow.Text = "Compare Now!";
			this.toolTip.SetToolTip(this.btnCompareNow, "Compare the two folders");
			this.btnCompareNow.Click += new System.EventHandler(this.btnCompareNow_Click);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.btnDifferences);
			this.groupBox3.Controls.Add(this.panel3);
			this.groupBox3.Controls.Add(this.panel2);
			this.groupBox3.Controls.Add(this.panel1);
			this.groupBox3.Controls.Add(this.progress1);
			this.groupBox3.Controls.Add(this.btnCompareNow);
			this.groupBox3.Location = new System.Drawing.Point(20, 180);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(592, 92);
			this.groupBox3.TabIndex = 12;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Compare";
			// 
			// btnDifferences
			// 
			this.btnDifferences.Enabled = false;
			this.btnDifferences.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnDifferences.Location = new System.Drawing.Point(420, 60);
			this.btnDifferences.Name = "btnDifferences";
			this.btnDifferences.Size = new System.Drawing.Size(124, 23);
			this.btnDifferences.TabIndex = 4;
			this.btnDifferences.Text = "File Summary";
			this.btnDifferences.Click += new System.EventHandler(this.btnDifferences_Click);
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.Color.White;
			this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel3.Controls.Add(this.pictSizeGreen);
			this.panel3.Controls.Add(this.pictSizeRed);
			this.panel3.Controls.Add(this.pictSizeYellow);
			this.panel3.Controls.Add(this.label4);
			this.panel3.Location = new System.Drawing.Point(144, 20);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(100, 32);
			this.panel3.TabIndex = 21;
			// 
			// pictSizeGreen
			// 
			this.pictSizeGreen.Image = ((System.Drawing.Image)(resources.GetObject("pictSizeGreen.Image")));
			this.pictSizeGreen.Location = new System.Drawing.Point(56, 2);
			this.pictSizeGreen.Name = "pictSizeGreen";
			this.pictSizeGreen.Size = new System.Drawing.Size(37, 25);
			this.pictSizeGreen.TabIndex = 46;
			this.pictSizeGreen.TabStop = false;
			this.pictSizeGreen.Visible = false;
			// 
			// pictSizeRed
			// 
			this.pictSizeRed.Image = ((System.Drawing.Image)(resources.GetObject("pictSizeRed.Image")));
			this.pictSizeRed.Location = new System.Drawing.Point(56, 2);
			this.pictSizeRed.Name = "pictSizeRed";
			this.pictSizeRed.Size = new System.Drawing.Size(37, 25);
			this.pictSizeRed.TabIndex = 25;
			this.pictSizeRed.TabStop = false;
			// 
			// pictSizeYellow
			// 
			this.pictSizeYellow.Image = ((System.Drawing.Image)(resources.GetObject("pictSizeYellow.Image")));
			this.pictSizeYellow.Location = new System.Drawing.Point(56, 2);
			this.pictSizeYellow.Name = "pictSizeYellow";
			this.pictSizeYellow.Size = new System.Drawing.Size(37, 25);
			this.pictSizeYellow.TabIndex = 23;
			this.pictSizeYellow.TabStop = false;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 4);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(32, 20);
			this.label4.TabIndex = 20;
			this.label4.Text = "Size";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.White;
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel2.Controls.Add(this.pictNameRed);
			this.panel2.Controls.Add(this.pictNameGreen);
			this.panel2.Controls.Add(this.pictNameYellow);
			this.panel2.Controls.Add(this.label3);
			this.panel2.Location = new System.Drawing.Point(16, 20);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(100, 32);
			this.panel2.TabIndex = 20;
			// 
			// pictNameRed
			// 
			this.pictNameRed.Image = ((System.Drawing.Image)(resources.GetObject("pictNameRed.Image")));
			this.pictNameRed.Location = new System.Drawing.Point(60, 0);
			this.pictNameRed.Name = "pictNameRed";
			this.pictNameRed.Size = new System.Drawing.Size(37, 24);
			this.pictNameRed.TabIndex = 28;
			this.pictNameRed.TabStop = false;
			this.pictNameRed.Visible = false;
			// 
			// pictNameGreen
			// 
			this.pictNameGreen.Image = ((System.Drawing.Image)(resources.GetObject("pictNameGreen.Image")));
			this.pictNameGreen.Location = new System.Drawing.Point(60, 2);
			this.pictNameGreen.Name = "pictNameGreen";
			this.pictNameGreen.Size = new System.Drawing.Size(37, 25);
			this.pictNameGreen.TabIndex = 26;
			this.pictNameGreen.TabStop = false;
			this.pictNameGreen.Visible = false;
			// 
			// pictNameYellow
			// 
			this.pictNameYellow.Image = ((System.Drawing.Image)(resources.GetObject("pictNameYellow.Image")));
			this.pictNameYellow.Location = new System.Drawing.Point(56, 2);
			this.pictNameYellow.Name = "pictNameYellow";
			this.pictNameYellow.Size = new System.Drawing.Size(37, 25);
			this.pictNameYellow.TabIndex = 24;
			this.pictNameYellow.TabStop = false;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 4);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(36, 20);
			this.label3.TabIndex = 20;
			this.label3.Text = "Name";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.White;
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel1.Controls.Add(this.pictHashGreen);
			this.panel1.Controls.Add(this.pictHashRed);
			this.panel1.Controls.Add(this.pictHashYellow);
			this.panel1.Controls.Add(this.label5);
			this.panel1.Location = new System.Drawing.Point(268, 20);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(100, 32);
			this.panel1.TabIndex = 19;
			// 
			// pictHashGreen
			// 
			this.pictHashGreen.Image = ((System.Drawing.Image)(resources.GetObject("pictHashGreen.Image")));
			this.pictHashGreen.Location = new System.Drawing.Point(56, 2);
			this.pictHashGreen.Name = "pictHashGreen";
			this.pictHashGreen.Size = new System.Drawing.Size(37, 25);
			this.pictHashGreen.TabIndex = 48;
			this.pictHashGreen.TabStop = false;
			this.pictHashGreen.Visible = false;
			// 
			// pictHashRed
			// 
			this.pictHashRed.Image = ((System.Drawing.Image)(resources.GetObject("pictHashRed.Image")));
			this.pictHashRed.Location = new System.Drawing.Point(56, 2);
			this.pictHashRed.Name = "pictHashRed";
			this.pictHashRed.Size = new System.Drawing.Size(37, 25);
			this.pictHashRed.TabIndex = 47;
			this.pictHashRed.TabStop = false;
			// 
			// pictHashYellow
			// 
			this.pictHashYellow.Image = ((System.Drawing.Image)(resources.GetObject("pictHashYellow.Image")));
			this.pictHashYellow.Location = new System.Drawing.Point(56, 2);
			this.pictHashYellow.Name = "pictHashYellow";
			this.pictHashYellow.Size = new System.Drawing.Size(37, 25);
			this.pictHashYellow.TabIndex = 24;
			this.pictHashYellow.TabStop = false;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 4);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(36, 20);
			this.label5.TabIndex = 20;
			this.label5.Text = "Hash";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// progress1
			// 
			this.progress1.Location = new System.Drawing.Point(16, 60);
			this.progress1.Name = "progress1";
			this.progress1.Size = new System.Drawing.Size(352, 20);
			this.progress1.TabIndex = 13;
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.menuFile,
																					 this.menuAbout});
			// 
			// menuFile
			// 
			this.menuFile.Index = 0;
			this.menuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.menuItem4,
																					 this.menuItem1});
			this.menuFile.Text = "&Action";
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 0;
			this.menuItem4.Text = "&Compare Files";
			this.menuItem4.Click += new System.EventHandler(this.menuItem4_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 1;
			this.menuItem1.Text = "E&xit";
			this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
			// 
			// menuAbout
			// 
			this.menuAbout.Index = 1;
			this.menuAbout.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem2,
																					  this.menuHelpRegister,
																					  this.menuItem3});
			this.menuAbout.Text = "&?";
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 0;
			this.menuItem2.Text = "&Help";
			this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 2;
			this.menuItem3.Text = "&About";
			this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
			// 
			// menuHelpRegister
			// 
			this.menuHelpRegister.Index = 1;
			this.menuHelpRegister.Text = "Register...";
			this.menuHelpRegister.Click += new System.EventHandler(this.menuHelpRegister_Click);
			// 
			// MainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(626, 313);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBox3);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(636, 349);
			this.Menu = this.mainMenu;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(636, 349);
			this.Name = "MainForm";
			this.Text = "CalroDor Comparison";
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			// Command-line folders are applied before Application.Run, so this CompareRefresh runs
			// before the Load event and therefore before the licence check in PCheck.
			MainForm mForm= new MainForm();
			// A single argument only fills Folder1, so CompareRefresh does nothing until the
			// second folder is picked in the form.
			if(args.Length == 1)
			{
				mForm.Folder1 = args[0];
				mForm.CompareRefresh();
			}
			else if(args.Length == 2)
			{
				mForm.Folder1 = args[0];
				mForm.Folder2 = args[1];
				mForm.CompareRefresh();
			}
			// Application.Run shows the form and raises Load, which runs PCheck after any
			// command-line refresh above.
			Application.Run(mForm);
		}

		#region Event Handler

		/// <summary>
		/// Select folder 1
		/// </summary>
		private void btnSelect1_Click(object sender, System.EventArgs e)
		{
			// Cancelling the dialog keeps the previous path, but the refresh still runs and resets
			// the lights.
			if(folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
			{
				// On OK the chosen path replaces the text directly, with no existence check like
				// the one in the Leave handlers.
				txtPath1.Text = folderBrowserDialog.SelectedPath;
			}
			CompareRefresh();
		}
		/// <summary>
		/// Selec folder 2
		/// </summary>
		private void btnSelect2_Click(object sender, System.EventArgs e)
		{
			// Reuses the same dialog as folder 1, so it opens at the folder last picked on either
			// side.
			if(folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
			{
				txtPath2.Text = folderBrowserDialog.SelectedPath;
			}
			CompareRefresh();
		}
		/// <summary>
		/// Refresh folder information
		/// </summary>
		private void CompareRefresh()
		{
			// Compare Now, Differences and the three lights are reset first, so results from the
			// previous pair of folders never remain next to new counts.
			btnCompareNow.Enabled = false;
			btnDifferences.Enabled = false;
			ResetPicturesColor();
			// Both paths must be non-empty. Until then fc keeps whatever it held from the last
			// successful refresh.
			if(txtPath1.Text.Length > 0 && txtPath2.Text.Length > 0)
			{
				// Scanning a folder tree can take a while, so a wait cursor is shown during
				// construction of the comparer.
				Cursor oldCursor = this.Cursor;
				Cursor = Cursors.WaitCursor;
				// The counts are read right after construction, so the constructor either does the
				// scan or sets up what the count properties use.
				fc = new FolderComparer(txtPath1.Text,txtPath2.Text);
				// FolderComparer reports failure through ErrorMessage rather than by throwing. On
				// error the counts are left unchanged and Compare is not enabled.
				if(!fc.ErrorMessage.Equals(""))
				{
					MessageBox.Show(this, fc.ErrorMessage, "CalroDor Comparison", MessageBoxButtons.OK,
						MessageBoxIcon.Error);
				}
				else
				{
					// The counts are cast to int for display and progress range. For example, 120
					// and 120 files give a bar from 1 to 120 and enable Compare, while 120 and 119
					// show both counts but leave Compare disabled.
					int nFiles1 = (int)fc.NrFiles_1;
					int nFiles2 = (int)fc.NrFiles_2;
					txtNrFiles1.Text = string.Format("{0}",nFiles1);
					txtNrFiles2.Text = string.Format("{0}",nFiles2);
					// Subfolder counts are only displayed; they play no part in deciding whether
					// Compare is enabled.
					txtNrSubDirs1.Text = string.Format("{0}",fc.NrDirs_1);
					txtNrSubDirs2.Text = string.Format("{0}",fc.NrDirs_2);
					// Let's enable reading the contents of files only if they 
					// have the same number of files.
					if((nFiles1 == nFiles2))
					{
						// Progress runs from 1 to the file count, and RefreshFeedback writes point
						// straight into Value. A point outside this range makes ProgressBar.Value
						// throw ArgumentOutOfRangeException.
						progress1.Maximum = nFiles1;
						progress1.Minimum = 1;
						btnCompareNow.Enabled = true;
					}
				}
				// The cursor saved above is restored on both the error and success paths.
				Cursor = oldCursor;
			}
		}
		/// <summary>
		/// Check folder 2 contents
		/// </summary>
		private void txtPath2_Leave(object sender, System.EventArgs e)
		{
			// An empty box skips both the check and the refresh, so clearing a path by hand leaves
			// the buttons, lights and fc as they were.
			if(txtPath2.Text.Length > 0)
			{
				if(!System.IO.Directory.Exists(txtPath2.Text))
				{
					MessageBox.Show(this, "Specified directory does not exist.", "CalroDor Comparison", MessageBoxButtons.OK,
						MessageBoxIcon.Error);
					// An invalid path is cleared, so CompareRefresh's non-empty check will skip
					// this folder.
					txtPath2.Text = "";
				}
				CompareRefresh();
			}
		}
		/// <summary>
		/// Check folder 1 contents
		/// </summary>
		private void txtPath1_Leave(object sender, System.EventArgs e)
		{
			if(txtPath1.Text.Length > 0)
			{
				// Same check as for folder 2: a path that does not exist is reported, cleared, and
				// then the refresh runs.
				if(!System.IO.Directory.Exists(txtPath1.Text))
				{
					MessageBox.Show(this, "Specified directory does not exist.", "CalroDor Comparison", MessageBoxButtons.OK,
						MessageBoxIcon.Error);
					txtPath1.Text = "";
				}
				CompareRefresh();
			}
		}
		/// <summary>
		/// Initializes the pictures to yellow color
		/// </summary>
		private void ResetPicturesColor()
		{
			// Puts all three indicators into the neutral state, with yellow as the only visible
			// picture in each group.
			pictNameRed.Visible = false;
			pictNameYellow.Visible = true;
			pictNameGreen.Visible = false;
			pictSizeRed.Visible = false;
			pictSizeYellow.Visible = true;
			pictSizeGreen.Visible = false;
			pictHashRed.Visible = false;
			pictHashYellow.Visible = true;
			pictHashGreen.Visible = false;
		}
		/// <summary>
		/// Refreshes the comparison summary.
		/// </summary>
		private void SetPictureColor(string what, bool condition)
		{
			// what must be exactly "Name", "Size" or "Hash". Any other string changes nothing.
			if(what.Equals("Name"))
			{
				// true shows green and false shows red. Yellow is hidden in both cases, so it
				// comes back only through ResetPicturesColor.
				if(condition)
				{
					pictNameRed.Visible = false;
					pictNameYellow.Visible = false;
					pictNameGreen.Visible = true;
				}
				else
				{
					pictNameRed.Visible = true;
					pictNameYellow.Visible = false;
					pictNameGreen.Visible = false;
				}
			}
			else if (what.Equals("Size"))
			{
				if(condition)
				{
					pictSizeRed.Visible = false;
					pictSizeYellow.Visible = false;
					pictSizeGreen.Visible = true;
				}
				else
				{
					pictSizeRed.Visible = true;
					pictSizeYellow.Visible = false;
					pictSizeGreen.Visible = false;
				}
			}
			else if (what.Equals("Hash"))
			{
				if(condition)
				{
					pictHashRed.Visible = false;
					pictHashYellow.Visible = false;
					pictHashGreen.Visible = true;
				}
				else
				{
					pictHashRed.Visible = true;
					pictHashYellow.Visible = false;
					pictHashGreen.Visible = false;
				}	
			}
		}
		/// <summary>
		/// Event trigged when compare button is clicked.
		/// </summary>
		private void btnCompareNow_Click(object sender, System.EventArgs e)
		{
			// fc is null only before the first refresh with two paths. Compare Now stays disabled
			// until then, so this guards the handler if it runs anyway.
			if(fc != null)
			{
				// The equality flags are read only after CompareAll returns. RefreshFeedback is
				// the callback it uses to move the progress bar.
				fc.CompareAll(new CallBackPoint(RefreshFeedback));
				bool bName = fc.NameEquality;
				bool bSize = fc.SizeEquality;
				bool bHash = fc.HashEquality;
				// Each flag sets its own indicator independently. For example, names equal but
				// sizes different gives green Name, red Size and whatever the hash flag says.
				SetPictureColor("Name",bName);
				SetPictureColor("Size",bSize);
				SetPictureColor("Hash",bHash);
				// File Summary is enabled only when at least one of the three checks failed.
				if(!bName || !bSize || !bHash)
				{
					btnDifferences.Enabled = true;
				}

			}
		}
		/// <summary>
		/// Refreshes progress bar.
		/// </summary>
		private void RefreshFeedback(int point)
		{
			// A negative point resets the bar to Minimum instead of being written to Value.
			if (point < 0)
				progress1.Value = progress1.Minimum;
			else
				progress1.Value = point;
		}
		/// <summary>
		/// Shows the detail regarding files 
		/// </summary>
		private void btnDifferences_Click(object sender, System.EventArgs e)
		{
			// The summary dialog opens only when the comparer produced summary text.
			if(fc.Summary.Length > 0)
			{
				// A new dialog is created on each click. Its Summary property is set-only and
				// fills the read-only text box.
				FileSummary dlg= new FileSummary();
				dlg.Summary = fc.Summary;
				dlg.ShowDialog(this);
			}
		}
		/// <summary>
		/// Exit menu
		/// </summary>
		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			// The form is disposed before exiting so its components are released.
			Dispose();
			// Application.Exit ends the message loop started by Application.Run in Main.
			Application.Exit();
		}
		/// <summary>
		/// Start main VALVITIA GUI
		/// </summary>
		private void menuItem4_Click(object sender, System.EventArgs e)
		{
			// The path is built from the program's own folder, not the working directory, so it
			// does not depend on how the process was launched.
			string exeName = Application.StartupPath + @"\ValvitiaShow.exe";
			try 
			{   
				// The executable is launched as a separate process, and this form does not wait
				// for it.
				System.Diagnostics.Process.Start(exeName); 
			} 
			catch (System.ComponentModel.Win32Exception w32e) 
			{   
				// Process.Start raises Win32Exception when the file cannot be started. Any other
				// exception type is not caught here.
				MessageBox.Show(this, "ValvitiaShow.exe missing", "Valvitia", MessageBoxButtons.OK, MessageBoxIcon.Error);
				Console.WriteLine(w32e.Message + ". Check the path.");   
			} 
		}

		/// <summary>
		/// Help mneu
		/// </summary>
		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			// The help file is resolved from the startup folder, like the executable above.
			Help.ShowHelp(this, Application.StartupPath + @"\help\Valvitia.chm");
		}

		/// <summary>
		/// About menu.
		/// </summary>
		private void menuItem3_Click(object sender, System.EventArgs e)
		{
			AboutForm dlg = new AboutForm();
			dlg.ShowDialog(this);
		}

		/// <summary>
		/// Registration process
		/// </summary>
		private void PCheck()
		{
			// RegState is read once into myResult, and every branch below works from that
			// snapshot.
			LiteLock.Lock lck = new LiteLock.Lock(@"GarreZa Software\Valvitia");
			LiteLock.RegistrationState myResult = lck.RegState;
			// nState true means the application closes after the dialog. FirstRun and Evaluation
			// set it false so the user can continue.
			bool nState = true;
			string message="";

			//switch off registration form if licensed
			if(myResult == LiteLock.RegistrationState.Registered)
			{
				// When registered, no dialog is shown and the Register menu is disabled, since
				// there is nothing to register.
				menuHelpRegister.Enabled = false;
				return;
			}

			switch(myResult)
			{
				case LiteLock.RegistrationState.FirstRun:
					nState=false;

					//save the first run date
					lck.SaveFirstRunDate();
					message = string.Format("This is the first day of a 14 days evaluation period. Please consider registering VALVITIA at {0}", "http://www.sample-software.example/valvitia/");
					break;
				// nState stays true here, so after the dialog the application exits.
				case LiteLock.RegistrationState.FirstRunRegLimit:
					message = string.Format("Registration key is needed to continue using VALVITIA. You may obtain a registration key at {0}", "http://www.sample-software.example/valvitia/");
					break;
				// Also keeps nState true, ending the application once the dialog closes.
				case LiteLock.RegistrationState.FirstRunLimit:
					message = string.Format("Evaluation period is expired. A registration key is available to purchase at {0}. Thank you.", "http://www.sample-software.example/valvitia/");
					break;
				case LiteLock.RegistrationState.Evaluation:
					nState=false;

					// The lock's TrialRemaining value is inserted as the day number in the
					// message.
					short trialRemaining = lck.TrialRemaining;
					message = string.Format("You are on day {0} of evaluation period. Please consider registering VALVITIA at {1}", trialRemaining, "http://www.sample-software.example/valvitia/");
					break;
				default:
					message = string.Format("Unknown registration state. Please contact support at {0}", "http://www.sample-software.example/valvitia/");
					// Any state not handled above throws out of the Load handler, before the
					// dialog is shown.
					throw new Exception("Unknown registration state");
			}

			//Display the registration dialog box. 
			LiteLock.RegistrationDialog regDlg=new LiteLock.RegistrationDialog(Config.Application, message);
			// Shown modally for every unregistered state, so the close-or-continue decision below
			// waits until it is dismissed.
			regDlg.ShowDialog(this);

			// nState stays true for every state except FirstRun and Evaluation. In those states
			// the form is closed and the application exits once the dialog is dismissed.
			if(nState==true)
			{
				// Runs inside the Load handler, so the form is disposed and the loop ended before
				// the user can use it.
				Dispose();
				Application.Exit();
			}
		}

		/// <summary>
		/// Form Load event
		/// </summary>
		private void MainForm_Load(object sender, System.EventArgs e)
		{
			// Every start of the form passes through the registration check here.
			PCheck();
		}

		/// <summary>
		/// Launch registration form
		/// </summary>
		private void menuHelpRegister_Click(object sender, System.EventArgs e)
		{
			// Opens the registration form on request, labelled with the application name from
			// Config. This menu item is disabled when PCheck finds the product registered.
			LiteLock.RegisterForm dlg = new LiteLock.RegisterForm(Config.Application);
			dlg.ShowDialog(this);
		}

		#endregion

	}
}
