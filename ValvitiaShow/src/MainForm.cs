/*
 * Shows a left and a right file side by side, each with its size, dates and two hash digests, and
 * colours every field whose text matches on both sides. A file reaches a side from the command
 * line, a file dialog, the Open File menu or a path typed into a name box. Each route stores the
 * path in fp and clears that side's fcheck flag, then calls PropertiesRefresh. PropertiesRefresh
 * fills the details, hashes through ComputeHashCodes and finishes with HighlightEquals. The load
 * handler runs a registration check that can close the application, and the first activation runs
 * one refresh so command-line files appear.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.Security.Cryptography;
using CSCryptoLib;
using LiteLock;
using AxsUtils;

namespace ValvitiaShow
{
	/// <summary>
	/// Summary description for MainForm.
	/// </summary>
	public class MainForm : System.Windows.Forms.Form
	{
        private TabControl tabControl1;
        private TabPage tabPageDetails;
        private TabPage tabPageHash;
        private OpenFileDialog openFileDialog;
        private Button btnSelectFile;
        /// <summary>
        /// Both entries are created up front and never replaced, so fp[0] and fp[1] are not null.
        /// </summary>
        private FileProperties[] fp = new FileProperties[2] { new FileProperties(), new FileProperties() };
        /// <summary>
        /// fcheck[i] is true when side i already shows the figures and hashes for its current file.
        /// Any change of file or options must set it false to force a recompute.
        /// </summary>
        private bool[] fcheck = new bool[2];
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        /// <summary>
        /// Boxes without the VS suffix belong to the left file, index 0 of fp and fcheck; the
        /// matching VS boxes belong to the right file, index 1.
        /// </summary>
        private TextBox txtPrimaryHash;
        private TextBox txtAltHash;
        private TextBox txtFileSize;
        private TextBox txtLastModified;
        private TextBox txtCreationDate;
        private TextBox txtLastAccess;
        private TextBox txtFileName;
        private TabControl tabControl2;
        private TabPage tabDetailsVS;
        private Label label1;
        private Label label8;
        private Label label9;
        private Label label10;
        private TextBox txtLastAccessVS;
        private TextBox txtCreationDateVS;
        private TextBox txtLastModifiedVS;
        private TextBox txtFileSizeVS;
        private ToolTip toolTip;
        private TabPage TabHashVS;
        private Button btnSelectFileVS;
        private TextBox txtAltHashVS;
        private TextBox txtPrimaryHashVS;
        private TextBox txtFileNameVS;
        private MainMenu mainMenu1;
        private MenuItem menuItem1;
        private MenuItem menuItem2;
        private MenuItem menuItem4;
        private MenuItem menuItem6;
        private MenuItem menuHelpRegister;
        private StatusBar statusBar;
        private StatusBarPanel statusBarPanel1;
        private StatusBarPanel statusBarPanel2;
        private MenuItem menuCompareFolders;
        private MenuItem menuItem5;
        private MenuItem menuExit;
        private MenuItem menuOpenFile;
        private MenuItem menuItem3;
        private MenuItem menuOptions;
        private IContainer components;
        private Label lblAltHash;
        private Label lblAltHashVS;

        #region member variables
        /// <summary>
        /// Declared as the interface. In this form the constructor is the only place that names the
        /// concrete Hash type.
        /// </summary>
        private IHash hashGen;
        /// <summary>
        /// These three settings objects are read by RefreshLabels, PropertiesRefresh and
        /// ComputeHashCodes. menuOptions_Click passes them by reference to the options form, so
        /// after that dialog the fields may hold different objects.
        /// </summary>
        private PrimaryHash primaryHash;
        private AltHash alternativeHash;
        private HexStyle hexStyle;
        private Label lblPrimary;
        private Label lblPrimaryVS;
        /// <summary>
        /// The field's default is the null character, but PropertiesRefresh sets it from hexStyle
        /// before each round of hashing. ComputeHashCodes is called only from PropertiesRefresh, so
        /// it never hashes with the default.
        /// </summary>
        private char hexDivisor;
        #endregion member variables

        #region Constructor and properties

        /// <summary>
        /// InitializeComponent has to run before RefreshLabels, because RefreshLabels writes to
        /// labels created there. The settings objects also have to exist before RefreshLabels reads
        /// their names.
        /// </summary>
        public MainForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // instantiate the Simple Hash Object based on the interface
            hashGen = new Hash();
            primaryHash = new PrimaryHash();
            alternativeHash = new AltHash();
            hexStyle = new HexStyle();

            // Replaces the fixed algorithm names set by the designer with the names from the
            // current settings objects.
            RefreshLabels();

        }

        /// <summary>
        /// Setting a path clears the side's fcheck flag so the next PropertiesRefresh reads and
        /// hashes it. Nothing is computed here.
        /// </summary>
        public string File1
        {
            set
            {
                fp[0].FileName = value; fcheck[0] = false;
            }
        }

        /// <summary>
        /// Mirrors File1 for the right side, index 1.
        /// </summary>
        public string File2
        {
            set
            {
                fp[1].FileName = value; fcheck[1] = false;
            }
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainForm));
            this.txtFileName = new System.Windows.Forms.TextBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageHash = new System.Windows.Forms.TabPage();
            this.lblAltHash = new System.Windows.Forms.Label();
            this.txtAltHash = new System.Windows.Forms.TextBox();
            this.lblPrimary = new System.Windows.Forms.Label();
            this.txtPrimaryHash = new System.Windows.Forms.TextBox();
            this.tabPageDetails = new System.Windows.Forms.TabPage();
            this.txtLastAccess = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtCreationDate = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtLastModified = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtFileSize = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.btnSelectFile = new System.Windows.Forms.Button();
            this.tabControl2 = new System.Windows.Forms.TabControl();
            this.TabHashVS = new System.Windows.Forms.TabPage();
            this.lblAltHashVS = new System.Windows.Forms.Label();
            this.txtAltHashVS = new System.Windows.Forms.TextBox();
            this.lblPrimaryVS = new System.Windows.Forms.Label();
            this.txtPrimaryHashVS = new System.Windows.Forms.TextBox();
            this.tabDetailsVS = new System.Windows.Forms.TabPage();
            this.txtLastAccessVS = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtCreationDateVS = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtLastModifiedVS = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtFileSizeVS = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.btnSelectFileVS = new System.Windows.Forms.Button();
            this.txtFileNameVS = new System.Windows.Forms.TextBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuCompareFolders = new System.Windows.Forms.MenuItem();
            this.menuOpenFile = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.menuOptions = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menuExit = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.menuHelpRegister = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.statusBar = new System.Windows.Forms.StatusBar();
            this.statusBarPanel1 = new System.Windows.Forms.StatusBarPanel();
            this.statusBarPanel2 = new System.Windows.Forms.StatusBarPanel();
            this.tabControl1.SuspendLayout();
            this.tabPageHash.SuspendLayout();
            this.tabPageDetails.SuspendLayout();
            this.tabControl2.SuspendLayout();
            this.TabHashVS.SuspendLayout();
            this.tabDetailsVS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
            this.SuspendLayout();
            // 
            // txtFileName
            // 
            this.txtFileName.Location = new System.Drawing.Point(10, 16);
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.Size = new System.Drawing.Size(276, 21);
            this.txtFileName.TabIndex = 123;
            this.txtFileName.TabStop = false;
            this.txtFileName.Text = "";
            this.toolTip.SetToolTip(this.txtFileName, "Complete file name of file to compare");
            this.txtFileName.Leave += new System.EventHandler(this.txtFileName_Leave);
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPageHash);
            this.tabControl1.Controls.Add(this.tabPageDetails);
            this.tabControl1.HotTrack = true;
            this.tabControl1.Location = new System.Drawing.Point(10, 44);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(316, 171);
            this.tabControl1.TabIndex = 2;
            this.tabControl1.TabStop = false;
            // 
            // tabPageHash
            // 
            this.tabPageHash.Controls.Add(this.lblAltHash);
            this.tabPageHash.Controls.Add(this.txtAltHash);
            this.tabPageHash.Controls.Add(this.lblPrimary);
            this.tabPageHash.Controls.Add(this.txtPrimaryHash);
            this.tabPageHash.Location = new System.Drawing.Point(4, 22);
            this.tabPageHash.Name = "tabPageHash";
            this.tabPageHash.Size = new System.Drawing.Size(308, 145);
            this.tabPageHash.TabIndex = 1;
            this.tabPageHash.Text = "Hash";
            // 
            // lblAltHash
            // 
            this.lblAltHash.Location = new System.Drawing.Point(20, 76);
            this.lblAltHash.Name = "lblAltHash";
            this.lblAltHash.Size = new System.Drawing.Size(156, 16);
            this.lblAltHash.TabIndex = 3;
            this.lblAltHash.Text = "SHA256";
            // 
            // txtAltHash
            // 
            this.txtAltHash.BackColor = System.Drawing.Color.WhiteSmoke;
            this.txtAltHash.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtAltHash.Location = new System.Drawing.Point(20, 92);
            this.txtAltHash.Multiline = true;
            this.txtAltHash.Name = "txtAltHash";
            this.txtAltHash.ReadOnly = true;
            this.txtAltHash.Size = new System.Drawing.Size(264, 32);
            this.txtAltHash.TabIndex = 2;
            this.txtAltHash.TabStop = false;
            this.txtAltHash.Text = "";
            // 
            // lblPrimary
            // 
            this.lblPrimary.Location = new System.Drawing.Point(20, 16);
            this.lblPrimary.Name = "lblPrimary";
            this.lblPrimary.Size = new System.Drawing.Size(152, 16);
            this.lblPrimary.TabIndex = 1;
            this.lblPrimary.Text = "MD5";
            // 
            // txtPrimaryHash
            // 
            this.txtPrimaryHash.BackColor = System.Drawing.Color.WhiteSmoke;
            this.txtPrimaryHash.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPrimaryHash.Location = new System.Drawing.Point(20, 32);
            this.txtPrimaryHash.Multiline = true;
            this.txtPrimaryHash.Name = "txtPrimaryHash";
            this.txtPrimaryHash.ReadOnly = true;
            this.txtPrimaryHash.Size = new System.Drawing.Size(264, 32);
            this.txtPrimaryHash.TabIndex = 0;
            this.txtPrimaryHash.TabStop = false;
            this.txtPrimaryHash.Text = "";
            // 
            // tabPageDetails
            // 
            this.tabPageDetails.Controls.Add(this.txtLastAccess);
            this.tabPageDetails.Controls.Add(this.label5);
            this.tabPageDetails.Controls.Add(this.txtCreationDate);
            this.tabPageDetails.Controls.Add(this.label4);
            this.tabPageDetails.Controls.Add(this.txtLastModified);
            this.tabPageDetails.Controls.Add(this.label3);
            this.tabPageDetails.Controls.Add(this.txtFileSize);
            this.tabPageDetails.Controls.Add(this.label2);
            this.tabPageDetails.Location = new System.Drawing.Point(4, 22);
            this.tabPageDetails.Name = "tabPageDetails";
            this.tabPageDetails.Size = new System.Drawing.Size(308, 145);
            this.tabPageDetails.TabIndex = 0;
            this.tabPageDetails.Text = "Details";
            // 
            // txtLastAccess
            // 
            this.txtLastAccess.BackColor = System.Drawing.Color.WhiteSmoke;
            this.txtLastAccess.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtLastAccess.Location = new System.Drawing.Point(128, 104);
            this.txtLastAccess.Name = "txtLastAccess";
            this.txtLastAccess.ReadOnly = true;
            this.txtLastAccess.Size = new System.Drawing.Size(172, 21);
            this.txtLastAccess.TabIndex = 7;
            this.txtLastAccess.TabStop = false;
            this.txtLastAccess.Text = "";
            this.txtLastAccess.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(12, 104);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(104, 20);
            this.label5.TabIndex = 6;
            this.label5.Text = "Last Access Date:";
            // 
            // txtCreationDate
            // 
            this.txtCreationDate.BackColor = System.Drawing.Color.WhiteSmoke;
            this.txtCreationDate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCreationDate.Location = new System.Drawing.Point(128, 76);
            this.txtCreationDate.Name = "txtCreationDate";
            this.txtCreationDate.ReadOnly = true;
            this.txtCreationDate.Size = new System.Drawing.Size(172, 21);
            this.txtCreationDate.TabIndex = 5;
            this.txtCreationDate.TabStop = false;
            this.txtCreationDate.Text = "";
            this.txtCreationDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(12, 76);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 20);
            this.label4.TabIndex = 4;
            this.label4.Text = "Creation Date:";
            // 
            // txtLastModified
            // 
            this.txtLastModified.BackColor = System.Drawing.Color.WhiteSmoke;
            this.txtLastModified.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtLastModified.Location = new System.Drawing.Point(128, 48);
            this.txtLastModified.Name = "txtLastModified";
            this.txtLastModified.ReadOnly = true;
            this.txtLastModified.Size = new System.Drawing.Size(172, 21);
            this.txtLastModified.TabIndex = 3;
            this.txtLastModified.TabStop = false;
            this.txtLastModified.Text = "";
            this.txtLastModified.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(12, 48);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(112, 20);
            this.label3.TabIndex = 2;
            this.label3.Text = "Last Modified Date:";
            // 
            // txtFileSize
            // 
            this.txtFileSize.BackColor = System.Drawing.Color.WhiteSmoke;
            this.txtFileSize.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtFileSize.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtFileSize.Location = new System.Drawing.Point(128, 16);
            this.txtFileSize.Name = "txtFileSize";
            this.txtFileSize.ReadOnly = true;
            this.txtFileSize.TabIndex = 1;
            this.txtFileSize.TabStop = false;
            this.txtFileSize.Text = "";
            this.txtFileSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Location = new System.Drawing.Point(12, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 20);
            this.label2.TabIndex = 0;
            this.label2.Text = "File Size:";
            // 
            // openFileDialog
            // 
            this.openFileDialog.Title = "File to compare";
            // 
            // btnSelectFile
            // 
            this.btnSelectFile.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSelectFile.Location = new System.Drawing.Point(298, 16);
            this.btnSelectFile.Name = "btnSelectFile";
            this.btnSelectFile.Size = new System.Drawing.Size(28, 23);
            this.btnSelectFile.TabIndex = 2;
            this.btnSelectFile.Text = "...";
            this.toolTip.SetToolTip(this.btnSelectFile, "Select file");
            this.btnSelectFile.Click += new System.EventHandler(this.btnSelectFile_Click);
            // 
            // tabControl2
            // 
            this.tabControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl2.Controls.Add(this.TabHashVS);
            this.tabControl2.Controls.Add(this.tabDetailsVS);
            this.tabControl2.HotTrack = true;
            this.tabControl2.Location = new System.Drawing.Point(344, 44);
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            this.tabControl2.Size = new System.Drawing.Size(316, 171);
            this.tabControl2.TabIndex = 4;
            this.tabControl2.TabStop = false;
            // 
            // TabHashVS
            // 
            this.TabHashVS.Controls.Add(this.lblAltHashVS);
            this.TabHashVS.Controls.Add(this.txtAltHashVS);
            this.TabHashVS.Controls.Add(this.lblPrimaryVS);
            this.TabHashVS.Controls.Add(this.txtPrimaryHashVS);
            this.TabHashVS.Location = new System.Drawing.Point(4, 22);
            this.TabHashVS.Name = "TabHashVS";
            this.TabHashVS.Size = new System.Drawing.Size(308, 145);
            this.TabHashVS.TabIndex = 1;
            this.TabHashVS.Text = "Hash";
            // 
            // lblAltHashVS
            // 
            this.lblAltHashVS.Location = new System.Drawing.Point(12, 76);
            this.lblAltHashVS.Name = "lblAltHashVS";
            this.lblAltHashVS.Size = new System.Drawing.Size(144, 16);
            this.lblAltHashVS.TabIndex = 7;
            this.lblAltHashVS.Text = "SHA256";
            // 
            // txtAltHashVS
            // 
            this.txtAltHashVS.BackColor = System.Drawing.Color.WhiteSmoke;
            this.txtAltHashVS.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtAltHashVS.Location = new System.Drawing.Point(12, 92);
            this.txtAltHashVS.Multiline = true;
            this.txtAltHashVS.Name = "txtAltHashVS";
            this.txtAltHashVS.ReadOnly = true;
            this.txtAltHashVS.Size = new System.Drawing.Size(276, 32);
            this.txtAltHashVS.TabIndex = 6;
            this.txtAltHashVS.TabStop = false;
            this.txtAltHashVS.Text = "";
            // 
            // lblPrimaryVS
            // 
            this.lblPrimaryVS.Location = new System.Drawing.Point(12, 16);
            this.lblPrimaryVS.Name = "lblPrimaryVS";
            this.lblPrimaryVS.Size = new System.Drawing.Size(148, 16);
            this.lblPrimaryVS.TabIndex = 5;
            this.lblPrimaryVS.Text = "MD5";
            // 
            // txtPrimaryHashVS
            // 
            this.txtPrimaryHashVS.BackColor = System.Drawing.Color.WhiteSmoke;
            this.txtPrimaryHashVS.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPrimaryHashVS.Location = new System.Drawing.Point(12, 32);
            this.txtPrimaryHashVS.Multiline = true;
            this.txtPrimaryHashVS.Name = "txtPrimaryHashVS";
            this.txtPrimaryHashVS.ReadOnly = true;
            this.txtPrimaryHashVS.Size = new System.Drawing.Size(276, 32);
            this.txtPrimaryHashVS.TabIndex = 4;
            this.txtPrimaryHashVS.TabStop = false;
            this.txtPrimaryHashVS.Text = "";
            // 
            // tabDetailsVS
            // 
            this.tabDetailsVS.Controls.Add(this.txtLastAccessVS);
            this.tabDetailsVS.Controls.Add(this.label1);
            this.tabDetailsVS.Controls.Add(this.txtCreationDateVS);
            this.tabDetailsVS.Controls.Add(this.label8);
            this.tabDetailsVS.Controls.Add(this.txtLastModifiedVS);
            this.tabDetailsVS.Controls.Add(this.label9);
            this.tabDetailsVS.Controls.Add(this.txtFileSizeVS);
            this.tabDetailsVS.Controls.Add(this.label10);
            this.tabDetailsVS.Location = new System.Drawing.Point(4, 22);
            this.tabDetailsVS.Name = "tabDetailsVS";
            this.tabDetailsVS.Size = new System.Drawing.Size(308, 145);
            this.tabDetailsVS.TabIndex = 0;
            this.tabDetailsVS.Text = "Details";
            // 
            // txtLastAccessVS
            // 
            this.txtLastAccessVS.BackColor = System.Drawing.Color.WhiteSmoke;
            this.txtLastAccessVS.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtLastAccessVS.Location = new System.Drawing.Point(128, 108);
            this.txtLastAccessVS.Name = "txtLastAccessVS";
            this.txtLastAccessVS.ReadOnly = true;
            this.txtLastAccessVS.Size = new System.Drawing.Size(172, 21);
            this.txtLastAccessVS.TabIndex = 15;
            this.txtLastAccessVS.TabStop = false;
            this.txtLastAccessVS.Text = "";
            this.txtLastAccessVS.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 108);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(104, 20);
            this.label1.TabIndex = 14;
            this.label1.Text = "Last Access Date:";
            // 
            // txtCreationDateVS
            // 
            this.txtCreationDateVS.BackColor = System.Drawing.Color.WhiteSmoke;
            this.txtCreationDateVS.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCreationDateVS.Location = new System.Drawing.Point(128, 80);
            this.txtCreationDateVS.Name = "txtCreationDateVS";
            this.txtCreationDateVS.ReadOnly = true;
            this.txtCreationDateVS.Size = new System.Drawing.Size(172, 21);
            this.txtCreationDateVS.TabIndex = 13;
            this.txtCreationDateVS.TabStop = false;
            this.txtCreationDateVS.Text = "";
            this.txtCreationDateVS.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(12, 80);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(100, 20);
            this.label8.TabIndex = 12;
            this.label8.Text = "Creation Date:";
            // 
            // txtLastModifiedVS
            // 
            this.txtLastModifiedVS.BackColor = System.Drawing.Color.WhiteSmoke;
            this.txtLastModifiedVS.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtLastModifiedVS.Location = new System.Drawing.Point(128, 52);
            this.txtLastModifiedVS.Name = "txtLastModifiedVS";
            this.txtLastModifiedVS.ReadOnly = true;
            this.txtLastModifiedVS.Size = new System.Drawing.Size(172, 21);
            this.txtLastModifiedVS.TabIndex = 11;
            this.txtLastModifiedVS.TabStop = false;
            this.txtLastModifiedVS.Text = "";
            this.txtLastModifiedVS.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(12, 52);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(112, 20);
            this.label9.TabIndex = 10;
            this.label9.Text = "Last Modified Date:";
            // 
            // txtFileSizeVS
            // 
            this.txtFileSizeVS.BackColor = System.Drawing.Color.WhiteSmoke;
            this.txtFileSizeVS.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtFileSizeVS.Location = new System.Drawing.Point(128, 20);
            this.txtFileSizeVS.Name = "txtFileSizeVS";
            this.txtFileSizeVS.ReadOnly = true;
            this.txtFileSizeVS.Size = new System.Drawing.Size(104, 21);
            this.txtFileSizeVS.TabIndex = 9;
            this.txtFileSizeVS.TabStop = false;
            this.txtFileSizeVS.Text = "";
            this.txtFileSizeVS.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(12, 20);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(104, 20);
            this.label10.TabIndex = 8;
            this.label10.Text = "File Size:";
            // 
            // btnSelectFileVS
            // 
            this.btnSelectFileVS.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectFileVS.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSelectFileVS.Location = new System.Drawing.Point(628, 16);
            this.btnSelectFileVS.Name = "btnSelectFileVS";
            this.btnSelectFileVS.Size = new System.Drawing.Size(28, 23);
            this.btnSelectFileVS.TabIndex = 1;
            this.btnSelectFileVS.Text = "...";
            this.toolTip.SetToolTip(this.btnSelectFileVS, "Select file");
            this.btnSelectFileVS.Click += new System.EventHandler(this.btnSelectFileVS_Click);
            // 
            // txtFileNameVS
            // 
            this.txtFileNameVS.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFileNameVS.Location = new System.Drawing.Point(344, 16);
            this.txtFileNameVS.Name = "txtFileNameVS";
            this.txtFileNameVS.Size = new System.Drawing.Size(272, 21);
            this.txtFileNameVS.TabIndex = 124;
            this.txtFileNameVS.TabStop = false;
            this.txtFileNameVS.Text = "";
            this.toolTip.SetToolTip(this.txtFileNameVS, "Complete file name of compared file");
            this.txtFileNameVS.Leave += new System.EventHandler(this.txtFileNameVS_Leave);
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                      this.menuItem1,
                                                                                      this.menuItem2});
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 0;
            this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                      this.menuCompareFolders,
                                                                                      this.menuOpenFile,
                                                                                      this.menuItem5,
                                                                                      this.menuOptions,
                                                                                      this.menuItem3,
                                                                                      this.menuExit});
            this.menuItem1.Text = "Action";
            // 
            // menuCompareFolders
            // 
            this.menuCompareFolders.Index = 0;
            this.menuCompareFolders.Text = "&Compare Folders";
            this.menuCompareFolders.Click += new System.EventHandler(this.menuCompareFolders_Click);
            // 
            // menuOpenFile
            // 
            this.menuOpenFile.Index = 1;
            this.menuOpenFile.Text = "&Open File";
            this.menuOpenFile.Click += new System.EventHandler(this.menuOpenFile_Click);
            // 
            // menuItem5
            // 
            this.menuItem5.Index = 2;
            this.menuItem5.Text = "-";
            // 
            // menuOptions
            // 
            this.menuOptions.Index = 3;
            this.menuOptions.Text = "O&ptions";
            this.menuOptions.Click += new System.EventHandler(this.menuOptions_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 4;
            this.menuItem3.Text = "-";
            // 
            // menuExit
            // 
            this.menuExit.Index = 5;
            this.menuExit.Text = "E&xit";
            this.menuExit.Click += new System.EventHandler(this.menuExit_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 1;
            this.menuItem2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                      this.menuItem6,
                                                                                      this.menuHelpRegister,
                                                                                      this.menuItem4});
            this.menuItem2.Text = "?";
            // 
            // menuItem6
            // 
            this.menuItem6.Index = 0;
            this.menuItem6.Text = "&Help";
            this.menuItem6.Click += new System.EventHandler(this.menuItem6_Click);
            // 
            // menuHelpRegister
            // 
            this.menuHelpRegister.Index = 1;
            this.menuHelpRegister.Text = "&Register...";
            this.menuHelpRegister.Click += new System.EventHandler(this.menuHelpRegister_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Index = 2;
            this.menuItem4.Text = "&About";
            this.menuItem4.Click += new System.EventHandler(this.menuItem4_Click);
            // 
            // statusBar
            // 
            this.statusBar.CausesValidation = false;
            this.statusBar.Location = new System.Drawing.Point(0, 244);
            this.statusBar.Name = "statusBar";
            this.statusBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
                                                                                         this.statusBarPanel1,
                                                                                         this.statusBarPanel2});
            this.statusBar.ShowPanels = true;
            this.statusBar.Size = new System.Drawing.Size(670, 20);
            this.statusBar.SizingGrip = false;
            this.statusBar.TabIndex = 125;
            this.statusBar.Text = "Ready.";
            // 
            // statusBarPanel1
            // 
            this.statusBarPanel1.Text = "Ready.";
            this.statusBarPanel1.Width = 600;
            // 
            // statusBarPanel2
            // 
            this.statusBarPanel2.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.statusBarPanel2.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
            this.statusBarPanel2.Text = "Isidev.1.1";
            this.statusBarPanel2.Width = 80;
            // 
            // MainForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(670, 264);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.btnSelectFileVS);
            this.Controls.Add(this.txtFileNameVS);
            this.Controls.Add(this.txtFileName);
            this.Controls.Add(this.tabControl2);
            this.Controls.Add(this.btnSelectFile);
            this.Controls.Add(this.tabControl1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(680, 300);
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(680, 300);
            this.Name = "MainForm";
            this.Text = "Valvitia";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Activated += new System.EventHandler(this.MainForm_Activated);
            this.tabControl1.ResumeLayout(false);
            this.tabPageHash.ResumeLayout(false);
            this.tabPageDetails.ResumeLayout(false);
            this.tabControl2.ResumeLayout(false);
            this.TabHashVS.ResumeLayout(false);
            this.tabDetailsVS.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Methods

        /// <summary>
        /// Sets the status text before the modal dialog and puts it back to Ready afterwards,
        /// whether the user picks a file or cancels.
        /// </summary>
        private void OpenLeftFile()
        {

            statusBarPanel1.Text = "Open File.";
            fcheck[0] = false;
            // fcheck is cleared before the dialog, so even a cancelled dialog leaves this side
            // marked for recomputation on the next refresh.
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                fp[0].FileName = openFileDialog.FileName;
                Console.WriteLine("Valvitia file 1: " + openFileDialog.FileName);
                // This refresh can hash both sides. The right side is also recomputed if its name
                // is set and its flag was cleared earlier, for example by a cancelled right-side
                // dialog.
                PropertiesRefresh();
            }
            statusBarPanel1.Text = "Ready.";
        }


        /// <summary>
        /// Right-side twin of OpenLeftFile. It uses the same openFileDialog instance and writes to
        /// fp[1] and fcheck[1].
        /// </summary>
        private void OpenRightFile()
        {
            statusBarPanel1.Text = "Open File.";
            fcheck[1] = false;
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                fp[1].FileName = openFileDialog.FileName;
                Console.WriteLine("Valvitia file 2: " + openFileDialog.FileName);
                PropertiesRefresh();
            }
            statusBarPanel1.Text = "Ready.";
        }

        /// <summary>
        /// Copies the strings held by fp[0] into the left detail boxes; hashes are filled
        /// separately by ComputeHashCodes. It also overwrites the right status panel's designer
        /// text with a fixed label.
        /// </summary>
        private void RefreshFile1Properties()
        {
            statusBarPanel1.Text = "Reading file 1 properties.";
            statusBarPanel2.Text = "Valvitia v.1.1";

            if (fp[0] != null)
            {
                // The name box gets FullPath, which is the same value PropertiesRefresh passes to
                // ComputeHashCodes.
                txtFileName.Text = fp[0].FullPath;
                // Size and the dates arrive as strings, so HighlightEquals compares them as text.
                txtFileSize.Text = fp[0].Size;
                txtLastAccess.Text = fp[0].LastAccessDate;
                txtLastModified.Text = fp[0].LastModifiedDate;
                txtCreationDate.Text = fp[0].CreationDate;
            }

            statusBarPanel1.Text = "Ready.";
        }

        /// <summary>
        /// Right-side twin of RefreshFile1Properties. It fills the VS boxes from fp[1] and leaves
        /// the right status panel alone.
        /// </summary>
        private void RefreshFile2Properties()
        {
            statusBarPanel1.Text = "Reading file 2 properties.";

            if (fp[1] != null)
            {
                txtFileNameVS.Text = fp[1].FullPath;
                txtFileSizeVS.Text = fp[1].Size;
                txtLastAccessVS.Text = fp[1].LastAccessDate;
                txtLastModifiedVS.Text = fp[1].LastModifiedDate;
                txtCreationDateVS.Text = fp[1].CreationDate;
            }
            statusBarPanel1.Text = "Ready.";
        }

        /// <summary>
        /// Both sides show the same algorithm names, because both are hashed with the same
        /// settings.
        /// </summary>
        private void RefreshLabels()
        {
            lblPrimary.Text = primaryHash.PrimaryHashString;
            lblPrimaryVS.Text = primaryHash.PrimaryHashString;
            lblAltHash.Text = alternativeHash.AltHashString;
            lblAltHashVS.Text = alternativeHash.AltHashString;
        }

        /// <summary>
        /// Application.DoEvents can run other queued events, such as clicks, while a hash is in
        /// progress.
        /// </summary>
        private void RefreshControls()
        {
            // Control.Refresh redraws a control together with its children, so the boxes inside
            // the tab pages repaint as well.
            foreach (Control c in this.Controls)
                c.Refresh();
            Application.DoEvents();
        }

        /// <summary>
        /// Hashes one file into the given pair of boxes, using the shared hashGen. The algorithm is
        /// set again before each computation because both sides and both hash kinds share that one
        /// object.
        /// </summary>
        private void ComputeHashCodes(string filepath, TextBox txtPrimary, TextBox txtAlt)
        {
            this.Cursor = Cursors.WaitCursor;
            // Repaints the controls and pumps messages so the wait cursor and status text appear
            // before the blocking hash call.
            RefreshControls();
            statusBarPanel1.Text = string.Format("Computing {0} {1} hash code.", filepath, primaryHash.PrimaryHashString); //--MD5 loading
            // set the hash algorithm type
            hashGen.SetAlgorithm(primaryHash.PrimaryHashFunction); //--MD5 loading begin
            // The returned digest text uses hexDivisor between groups. Both sides must therefore
            // be hashed with the same separator, or HighlightEquals will not match them.
            txtPrimary.Text = hashGen.ComputeHashFile(filepath, hexDivisor);
            // Repaints so the primary digest is visible while the alternative digest is still
            // being computed.
            RefreshControls();
            // With no alternative algorithm the second box is cleared. A leftover value from
            // earlier options would otherwise show and could be highlighted as a match.
            if (alternativeHash.AltHashFunction != SupportedHashAlgo.None)
            {
                // Same steps as the primary hash, with the alternative algorithm and the same
                // separator.
                statusBarPanel1.Text = string.Format("Computing {0} {1} hash code.", filepath, alternativeHash.AltHashString); //--SHA loading
                hashGen.SetAlgorithm(alternativeHash.AltHashFunction); //--SHA loading begin
                txtAlt.Text = hashGen.ComputeHashFile(filepath, hexDivisor);
            }
            else txtAlt.Text = "";
            this.Cursor = Cursors.Default;
        }



        /// <summary>
        /// Recomputes only the sides whose fcheck flag is false. A side is processed only when its
        /// file name is non-empty. The separator and the labels are set first, because the options
        /// dialog may have changed them, and ComputeHashCodes reads hexDivisor.
        /// </summary>
        private void PropertiesRefresh()
        {
            // Style 18 selects a space as the separator between hex groups; any other style
            // selects a backtick.
            if (hexStyle.Style == 18) hexDivisor = ' ';
            else hexDivisor = '`';
            // Labels are refreshed before hashing, so the status text and labels name the
            // algorithms actually used.
            RefreshLabels();
            // Worked case: after options are confirmed, both flags are false. With both names set,
            // both blocks run and each calls ComputeHashFile once or twice, so up to four file
            // hashes take place.
            if (!(fp[0].FileName.Equals("")) && !fcheck[0])
            {

                // Details are written before hashing starts, so size and dates are visible while
                // the slower digests are computed.
                RefreshFile1Properties();
                ComputeHashCodes(fp[0].FullPath, txtPrimaryHash, txtAltHash);
                // Marks the left side as current, so later refreshes skip rehashing until a new
                // file or new options clear the flag.
                fcheck[0] = true;
            }
            // Right side, following the same rule as the left.
            if (!(fp[1].FileName.Equals("")) && !fcheck[1])
            {
                RefreshFile2Properties();
                ComputeHashCodes(fp[1].FullPath, txtPrimaryHashVS, txtAltHashVS);

                fcheck[1] = true;
            }
            statusBarPanel1.Text = "Ready.";
            // Runs after both sides are filled. Comparing earlier would test one side against
            // stale or empty text.
            HighlightEquals(Color.LimeGreen);
        }




        /// <summary>
        /// Compares the two panels by their displayed text, so matching depends on identical
        /// formatting on both sides. It does nothing unless both file names are set. Boxes whose
        /// values match take the highlight; the others go back to the plain text colour.
        /// </summary>
        private void HighlightEquals(Color highlight)
        {

            // If either name is empty, the colours are left exactly as they were.
            if (fp[1].FileName != "" && fp[0].FileName != "")
            {

                // For example, sizes "1024" and "1024" turn both boxes LimeGreen, while "1024" and
                // "2048" reset both to the window text colour. Every pair is set each time, so
                // earlier highlights never linger.
                if (txtFileSize.Text.Equals(txtFileSizeVS.Text))
                {
                    txtFileSize.ForeColor = highlight;
                    txtFileSizeVS.ForeColor = highlight;
                }
                else txtFileSize.ForeColor = txtFileSizeVS.ForeColor = SystemColors.WindowText;


                if (txtCreationDate.Text.Equals(txtCreationDateVS.Text))
                {
                    txtCreationDate.ForeColor = highlight;
                    txtCreationDateVS.ForeColor = highlight;
                }
                else txtCreationDate.ForeColor = txtCreationDateVS.ForeColor = SystemColors.WindowText;

                if (txtLastAccess.Text.Equals(txtLastAccessVS.Text))
                {
                    txtLastAccess.ForeColor = highlight;
                    txtLastAccessVS.ForeColor = highlight;
                }
                else txtLastAccess.ForeColor = txtLastAccessVS.ForeColor = SystemColors.WindowText;

                if (txtLastModified.Text.Equals(txtLastModifiedVS.Text))
                {
                    txtLastModified.ForeColor = highlight;
                    txtLastModifiedVS.ForeColor = highlight;
                }
                else txtLastModified.ForeColor = txtLastModifiedVS.ForeColor = SystemColors.WindowText;

                if (txtPrimaryHash.Text.Equals(txtPrimaryHashVS.Text))
                {
                    txtPrimaryHash.ForeColor = highlight;
                    txtPrimaryHashVS.ForeColor = highlight;
                }
                else txtPrimaryHash.ForeColor = txtPrimaryHashVS.ForeColor = SystemColors.WindowText;

                // With no alternative algorithm, ComputeHashCodes leaves both boxes empty. Two
                // empty strings compare equal, so the pair still takes the highlight colour.
                if (txtAltHash.Text.Equals(txtAltHashVS.Text))
                {
                    txtAltHash.ForeColor = highlight;
                    txtAltHashVS.ForeColor = highlight;
                }
                else txtAltHash.ForeColor = txtAltHashVS.ForeColor = SystemColors.WindowText;

            }

        }

        /// <summary>
        /// Trial check run from Load. clsApp starts true, so only FirstUse and TrialVersion keep
        /// the application open after the dialog. KeyNotPresent and KeyExpired close it.
        /// </summary>
        private void PCheck()
        {
            // Lock gives the registration state for the product key string; RegState is read twice
            // below.
            Lock aLock = new Lock("GarreZa Software\\Valvitia");
            // Stays true for the key-missing and expired states, so the dialog is followed by
            // closing the application.
            bool clsApp = true;
            string msg = "";
            // When registration is disabled, no dialog is shown and the Register menu entry is
            // greyed out.
            if (aLock.RegState == RegistrationState.RegistrationDisabled)
            {
                menuHelpRegister.Enabled = false;
                return;
            }

            // The four named states each choose a message; only FirstUse and TrialVersion clear
            // clsApp.
            switch (aLock.RegState)
            {
                // first use
                case RegistrationState.FirstUse:
                    clsApp = false;
                    // Records the first-run date so later starts report TrialVersion instead of
                    // FirstUse.
                    aLock.SaveFirstRunDate();
                    msg = string.Format("This is the first day of a 14 days evaluation period. Please consider registering VALVITIA at {0}", "http://www.software-vendor.example/valvitia/");
                    break;

                //  regkey not present
                case RegistrationState.KeyNotPresent:
                    msg = string.Format("Registration key is needed to continue using VALVITIA. You may obtain a registration key at {0}", "http://www.software-vendor.example/valvitia/");
                    break;

                //  regkey found but expired
                case RegistrationState.KeyExpired:
                    msg = string.Format("Evaluation period is expired. A registration key is available to purchase at {0}. Thank you.", "http://www.software-vendor.example/valvitia/");
                    break;

                //  trial in progress
                case RegistrationState.TrialVersion:
                    clsApp = false;
                    // Takes the number from TrialRemaining and inserts it into the message as the
                    // day count.
                    short n = aLock.TrialRemaining;
                    msg = string.Format("You are on day {0} of evaluation period. Please consider registering VALVITIA at {1}", n, "http://www.software-vendor.example/valvitia/");
                    break;
                default:
                    msg = string.Format("Unknown registration state. Please contact support at {0}", "http://www.software-vendor.example/valvitia/");
                    // An unknown state throws before any dialog is shown, so the message built on
                    // the line above is never displayed.
                    throw (new Exception("Unknown registration state"));
            }

            // Shown for each of the four handled states, before the decision to close is carried
            // out.
            RegistrationDialog rDlg = new RegistrationDialog(Config.Application, msg);
            rDlg.ShowDialog(this);

            //  close the app if needed
            if (clsApp)
            {
                // Disposing the form and then calling Exit ends the run from inside the Load
                // handler, before the form is shown.
                this.Dispose();
                Application.Exit();
            }
        }

        #endregion

        #region helper methods

        /// <summary>
        /// The wait cursor covers only the existence check; PropertiesRefresh sets its own cursor
        /// while hashing.
        /// </summary>
        private void ManuallySetFile1(string path)
        {
            // Keeps the current cursor so it can be restored once the existence check is done.
            Cursor crsr = this.Cursor;
            this.Cursor = Cursors.WaitCursor;
            // File.Exists returns false for an empty string. Leaving an empty name box therefore
            // shows the warning too.
            bool fex = System.IO.File.Exists(path);
            this.Cursor = crsr;
            if (fex)
            {
                fcheck[0] = false;
                // The File1 setter stores the path and clears the flag; PropertiesRefresh then
                // reads and hashes the file.
                File1 = path;
                PropertiesRefresh();
            }
            else
            {
                // On a missing file only the name and detail boxes are cleared; the hash boxes
                // keep their previous text.
                MessageBox.Show(this, "Specified file does not exist!", "Valvitia", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtFileName.Text = "";
                txtFileSize.Text = "";
                txtLastAccess.Text = "";
                txtLastModified.Text = "";
                txtCreationDate.Text = "";
            }
        }

        /// <summary>
        /// Right-side twin of ManuallySetFile1. It validates the typed path for fp[1] and, when the
        /// file is missing, clears the VS boxes.
        /// </summary>
        private void ManuallySetFile2(string path)
        {
            Cursor crsr = this.Cursor;
            this.Cursor = Cursors.WaitCursor;
            bool fex = System.IO.File.Exists(path);
            this.Cursor = crsr;
            if (fex)
            {
                fcheck[1] = false;
                File2 = path;
                PropertiesRefresh();
            }
            else
            {
                MessageBox.Show(this, "Specified file does not exist!", "Valvitia", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtFileNameVS.Text = "";
                txtFileSizeVS.Text = "";
                txtLastAccessVS.Text = "";
                txtLastModifiedVS.Text = "";
                txtCreationDateVS.Text = "";

            }
        }

        #endregion

        #region EVENT HANDLERS
        /// <summary>
        /// Load fires before the form is first shown, so the registration check runs before any
        /// command-line file is hashed in Activated.
        /// </summary>
        private void MainForm_Load(object sender, System.EventArgs e)
        {
            PCheck();
        }

        private void btnSelectFile_Click(object sender, System.EventArgs e)
        {
            OpenLeftFile();
        }

        private void btnSelectFileVS_Click(object sender, System.EventArgs e)
        {
            OpenRightFile();
        }

        /// <summary>
        /// Starts the folder tool from the application's own directory. A Win32Exception from
        /// Process.Start, such as a missing file, is reported instead of propagating.
        /// </summary>
        private void menuCompareFolders_Click(object sender, System.EventArgs e)
        {
            // The folder tool is expected beside the executable, because the path is built from
            // StartupPath.
            string cmd = Application.StartupPath + @"\CalroDor.exe";
            try
            {
                Process.Start(cmd);
            }
            catch (System.ComponentModel.Win32Exception w32ex)
            {
                MessageBox.Show(this, "CalroDor.exe missing", "Valvitia", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Console.WriteLine(w32ex.Message + ". Check the path.");
            }
        }

        /// <summary>
        /// Shows the About window as a modal child of this form.
        /// </summary>
        private void menuItem4_Click(object sender, System.EventArgs e)
        {
            AboutForm af = new AboutForm();
            af.ShowDialog(this);
        }

        private void menuItem6_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Any exception from opening the help file is caught and reported as a missing
                // help file.
                Help.ShowHelp(this, Application.StartupPath + @"\help\Valvitia.chm");
            }
            catch (Exception hlpex)
            {
                MessageBox.Show(this, "Valvitia.chm missing", "Valvitia", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Console.WriteLine(hlpex.Message + ". Check the path.");
            }
        }

        /// <summary>
        /// The registration form receives the same application name as the trial dialog in PCheck.
        /// </summary>
        private void menuHelpRegister_Click(object sender, System.EventArgs e)
        {
            RegisterForm rfrm = new RegisterForm(Config.Application);
            rfrm.ShowDialog(this);
        }

        /// <summary>
        /// Exit disposes the form and ends the message loop, the same way PCheck closes the
        /// application.
        /// </summary>
        private void menuExit_Click(object sender, System.EventArgs e)
        {
            this.Dispose();
            Application.Exit();
        }

        /// <summary>
        /// Fires whenever the box loses focus, even if the text did not change. An unchanged valid
        /// path still clears fcheck and triggers a full rehash.
        /// </summary>
        private void txtFileName_Leave(object sender, System.EventArgs e)
        {
            // Passes whatever text the box holds, even an empty string.
            ManuallySetFile1(txtFileName.Text);
        }

        private void txtFileNameVS_Leave(object sender, System.EventArgs e)
        {
            // Same behaviour for the right box, feeding ManuallySetFile2.
            ManuallySetFile2(txtFileNameVS.Text);
        }
        /// <summary>
        /// For example, once a left file has been chosen, each later Open File fills the right side
        /// again. The left side is not offered again until its name box is emptied.
        /// </summary>
        private void menuOpenFile_Click(object sender, System.EventArgs e)
        {
            // Open File fills the right side once the left name box has text; otherwise it fills
            // the left side.
            if (txtFileName.Text.Length > 0)
                OpenRightFile();
            else OpenLeftFile();
        }
        private void menuOptions_Click(object sender, System.EventArgs e)
        {
            // The options form receives the three settings objects by reference, so it may replace
            // them. RefreshLabels and the hashing read the fields afterwards.
            OptionsForm oform = new OptionsForm(ref primaryHash, ref alternativeHash, ref hexStyle);
            // Any result other than Cancel forces both sides to be recomputed with the new
            // algorithms and separator.
            if (oform.ShowDialog(this) != DialogResult.Cancel)
            {
                statusBarPanel1.Text = "Options saved.";
                // Both flags are cleared, so the refresh redoes every side whose name is set.
                fcheck[0] = false; fcheck[1] = false;
                PropertiesRefresh();
            }
            else
            {
                // On cancel both sides are marked current, so no rehash happens.
                fcheck[0] = true; fcheck[1] = true;
            }

        }
        #endregion


        #region ENTRY POINT
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // The property setters only store paths here. Nothing is read until the form is
            // running.
            MainForm mf = new MainForm();
            // One argument sets only the left file, two set both; any other count is ignored.
            // Hashing is deferred to the first Activated event.
            if (args.Length == 1)
            {
                mf.File1 = args[0];
            }
            if (args.Length == 2)
            {
                mf.File1 = args[0];
                mf.File2 = args[1];
            }

            // Application.Run shows the form; the Load handler runs first, then the first
            // Activated handler.
            Application.Run(mf);
        }
        #endregion

        /// <summary>
        /// Runs only once: the handler unsubscribes itself before the first refresh. The refresh
        /// then shows any files given on the command line, after the load-time registration check
        /// has passed.
        /// </summary>
        private void MainForm_Activated(object sender, System.EventArgs e)
        {
            // Unsubscribe before refreshing. Otherwise every later activation, such as returning
            // from a dialog, would call PropertiesRefresh again.
            Activated -= new EventHandler(MainForm_Activated);
            // A file name left empty is skipped by PropertiesRefresh, so with no command-line
            // arguments this refresh only updates labels and status.
            PropertiesRefresh();
        }
    }
}
