namespace OLMConverterWizard
{
    partial class MainWindow
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabSteps = new System.Windows.Forms.TabControl();
            this.tabWelcome = new System.Windows.Forms.TabPage();
            this.tabLicence = new System.Windows.Forms.TabPage();
            this.tabSource = new System.Windows.Forms.TabPage();
            this.tabFolders = new System.Windows.Forms.TabPage();
            this.tabOutput = new System.Windows.Forms.TabPage();
            this.lblWelcome = new System.Windows.Forms.Label();
            this.lnkHomePage = new System.Windows.Forms.LinkLabel();
            this.lnkHelp = new System.Windows.Forms.LinkLabel();
            this.lblLicence = new System.Windows.Forms.Label();
            this.lnkEula = new System.Windows.Forms.LinkLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnSelectSource = new System.Windows.Forms.Button();
            this.lstFolders = new System.Windows.Forms.TreeView();
            this.lblLoading = new System.Windows.Forms.Label();
            this.pbLoading = new System.Windows.Forms.ProgressBar();
            this.comboBoxSource = new System.Windows.Forms.ComboBox();
            this.cmBoxMailInclude = new System.Windows.Forms.ComboBox();
            this.checkBoxEmlSingle = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.textBoxSaveas = new System.Windows.Forms.TextBox();
            this.ch_NameUsing = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txb_NameFolder = new System.Windows.Forms.TextBox();
            this.chk_AppendDate = new System.Windows.Forms.CheckBox();
            this.Label_Note = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rdbProduceFile = new System.Windows.Forms.RadioButton();
            this.rdbMerge2Pst = new System.Windows.Forms.RadioButton();
            this.groupBoxOptions = new System.Windows.Forms.GroupBox();
            this.chkConversionMode2 = new System.Windows.Forms.CheckBox();
            this.chkConversionMode3 = new System.Windows.Forms.CheckBox();
            this.pbMainProgress = new System.Windows.Forms.ProgressBar();
            this.lbl_ProgressBar = new System.Windows.Forms.Label();
            this.linkHelp = new System.Windows.Forms.LinkLabel();
            this.btnOptions = new System.Windows.Forms.Button();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.treeLoadWorker = new System.ComponentModel.BackgroundWorker();
            this.liveMailWorker = new System.ComponentModel.BackgroundWorker();
            this.tabSteps.SuspendLayout();
            this.tabWelcome.SuspendLayout();
            this.tabLicence.SuspendLayout();
            this.tabSource.SuspendLayout();
            this.tabFolders.SuspendLayout();
            this.tabOutput.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBoxOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabSteps
            // 
            this.tabSteps.Controls.Add(this.tabWelcome);
            this.tabSteps.Controls.Add(this.tabLicence);
            this.tabSteps.Controls.Add(this.tabSource);
            this.tabSteps.Controls.Add(this.tabFolders);
            this.tabSteps.Controls.Add(this.tabOutput);
            this.tabSteps.Location = new System.Drawing.Point(12, 12);
            this.tabSteps.Size = new System.Drawing.Size(576, 370);
            this.tabSteps.Name = "tabSteps";
            // 
            // tabWelcome
            // 
            this.tabWelcome.Controls.Add(this.lblWelcome);
            this.tabWelcome.Controls.Add(this.lnkHomePage);
            this.tabWelcome.Controls.Add(this.lnkHelp);
            this.tabWelcome.Text = "Welcome";
            this.tabWelcome.Name = "tabWelcome";
            // 
            // tabLicence
            // 
            this.tabLicence.Controls.Add(this.lblLicence);
            this.tabLicence.Controls.Add(this.lnkEula);
            this.tabLicence.Text = "Licence";
            this.tabLicence.Name = "tabLicence";
            // 
            // tabSource
            // 
            this.tabSource.Controls.Add(this.label1);
            this.tabSource.Controls.Add(this.label2);
            this.tabSource.Controls.Add(this.btnSelectSource);
            this.tabSource.Text = "Source";
            this.tabSource.Name = "tabSource";
            // 
            // tabFolders
            // 
            this.tabFolders.Controls.Add(this.lstFolders);
            this.tabFolders.Controls.Add(this.lblLoading);
            this.tabFolders.Controls.Add(this.pbLoading);
            this.tabFolders.Text = "Folders";
            this.tabFolders.Name = "tabFolders";
            // 
            // tabOutput
            // 
            this.tabOutput.Controls.Add(this.comboBoxSource);
            this.tabOutput.Controls.Add(this.cmBoxMailInclude);
            this.tabOutput.Controls.Add(this.checkBoxEmlSingle);
            this.tabOutput.Controls.Add(this.label8);
            this.tabOutput.Controls.Add(this.textBoxSaveas);
            this.tabOutput.Controls.Add(this.ch_NameUsing);
            this.tabOutput.Controls.Add(this.label7);
            this.tabOutput.Controls.Add(this.txb_NameFolder);
            this.tabOutput.Controls.Add(this.chk_AppendDate);
            this.tabOutput.Controls.Add(this.Label_Note);
            this.tabOutput.Controls.Add(this.groupBox2);
            this.tabOutput.Controls.Add(this.groupBoxOptions);
            this.tabOutput.Controls.Add(this.pbMainProgress);
            this.tabOutput.Controls.Add(this.lbl_ProgressBar);
            this.tabOutput.Text = "Output";
            this.tabOutput.Name = "tabOutput";
            // 
            // lblWelcome
            // 
            this.lblWelcome.AutoSize = true;
            this.lblWelcome.Location = new System.Drawing.Point(10, 20);
            this.lblWelcome.Text = "Welcome. This wizard converts Outlook for Mac archives (.olm) into other mail formats.";
            this.lblWelcome.Name = "lblWelcome";
            // 
            // lnkHomePage
            // 
            this.lnkHomePage.AutoSize = true;
            this.lnkHomePage.Location = new System.Drawing.Point(10, 60);
            this.lnkHomePage.Text = "Home page";
            this.lnkHomePage.Name = "lnkHomePage";
            this.lnkHomePage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkHomePage_LinkClicked);
            // 
            // lnkHelp
            // 
            this.lnkHelp.AutoSize = true;
            this.lnkHelp.Location = new System.Drawing.Point(10, 85);
            this.lnkHelp.Text = "Help";
            this.lnkHelp.Name = "lnkHelp";
            this.lnkHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkHelp_LinkClicked);
            // 
            // lblLicence
            // 
            this.lblLicence.AutoSize = true;
            this.lblLicence.Location = new System.Drawing.Point(10, 20);
            this.lblLicence.Text = "Read the licence agreement before you go on.";
            this.lblLicence.Name = "lblLicence";
            // 
            // lnkEula
            // 
            this.lnkEula.AutoSize = true;
            this.lnkEula.Location = new System.Drawing.Point(10, 60);
            this.lnkEula.Text = "Licence agreement";
            this.lnkEula.Name = "lnkEula";
            this.lnkEula.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkEula_LinkClicked);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 20);
            this.label1.Text = "Choose the folder that holds your .olm files.";
            this.label1.Name = "label1";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 50);
            this.label2.Text = "";
            this.label2.Name = "label2";
            // 
            // btnSelectSource
            // 
            this.btnSelectSource.Location = new System.Drawing.Point(10, 80);
            this.btnSelectSource.Size = new System.Drawing.Size(100, 25);
            this.btnSelectSource.Text = "Browse…";
            this.btnSelectSource.Name = "btnSelectSource";
            this.btnSelectSource.Click += new System.EventHandler(this.btnSelectSource_Click);
            // 
            // lstFolders
            // 
            this.lstFolders.CheckBoxes = true;
            this.lstFolders.Location = new System.Drawing.Point(10, 10);
            this.lstFolders.Size = new System.Drawing.Size(545, 295);
            this.lstFolders.Name = "lstFolders";
            this.lstFolders.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.lstFolders_AfterCheck);
            this.lstFolders.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.lstFolders_BeforeExpand);
            // 
            // lblLoading
            // 
            this.lblLoading.AutoSize = true;
            this.lblLoading.Location = new System.Drawing.Point(10, 315);
            this.lblLoading.Text = "Loading…";
            this.lblLoading.Visible = false;
            this.lblLoading.Name = "lblLoading";
            // 
            // pbLoading
            // 
            this.pbLoading.Location = new System.Drawing.Point(120, 313);
            this.pbLoading.Size = new System.Drawing.Size(200, 16);
            this.pbLoading.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.pbLoading.Visible = false;
            this.pbLoading.Name = "pbLoading";
            // 
            // comboBoxSource
            // 
            this.comboBoxSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSource.Items.AddRange(new object[] {
            "Outlook PST",
            "MSG",
            "EML",
            "EMLX",
            "XML",
            "MBOX",
            "HTML",
            "MHT",
            "PDF",
            "TXT",
            "RTF",
            "Windows Live Mail",
            "CSV",
            "Thunderbird",
            "Outlook profile"});
            this.comboBoxSource.Location = new System.Drawing.Point(10, 12);
            this.comboBoxSource.Size = new System.Drawing.Size(250, 21);
            this.comboBoxSource.Name = "comboBoxSource";
            this.comboBoxSource.SelectedIndex = 0;
            this.comboBoxSource.SelectedIndexChanged += new System.EventHandler(this.comboBoxSource_SelectedIndexChanged);
            // 
            // cmBoxMailInclude
            // 
            this.cmBoxMailInclude.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmBoxMailInclude.Items.AddRange(new object[] {
            "All messages",
            "Messages with attachments",
            "Messages without attachments"});
            this.cmBoxMailInclude.Location = new System.Drawing.Point(280, 12);
            this.cmBoxMailInclude.Size = new System.Drawing.Size(270, 21);
            this.cmBoxMailInclude.Name = "cmBoxMailInclude";
            this.cmBoxMailInclude.SelectedIndex = 0;
            this.cmBoxMailInclude.SelectedIndexChanged += new System.EventHandler(this.cmBoxMailInclude_SelectedIndexChanged);
            // 
            // checkBoxEmlSingle
            // 
            this.checkBoxEmlSingle.AutoSize = true;
            this.checkBoxEmlSingle.Location = new System.Drawing.Point(10, 42);
            this.checkBoxEmlSingle.Text = "Save beside the source folder";
            this.checkBoxEmlSingle.Name = "checkBoxEmlSingle";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(10, 73);
            this.label8.Text = "Save to:";
            this.label8.Name = "label8";
            // 
            // textBoxSaveas
            // 
            this.textBoxSaveas.Location = new System.Drawing.Point(100, 70);
            this.textBoxSaveas.Size = new System.Drawing.Size(450, 20);
            this.textBoxSaveas.Name = "textBoxSaveas";
            // 
            // ch_NameUsing
            // 
            this.ch_NameUsing.AutoSize = true;
            this.ch_NameUsing.Location = new System.Drawing.Point(10, 100);
            this.ch_NameUsing.Text = "Name files by subject";
            this.ch_NameUsing.Name = "ch_NameUsing";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(10, 73);
            this.label7.Text = "Folder name:";
            this.label7.Name = "label7";
            // 
            // txb_NameFolder
            // 
            this.txb_NameFolder.Location = new System.Drawing.Point(100, 70);
            this.txb_NameFolder.Size = new System.Drawing.Size(200, 20);
            this.txb_NameFolder.Name = "txb_NameFolder";
            // 
            // chk_AppendDate
            // 
            this.chk_AppendDate.AutoSize = true;
            this.chk_AppendDate.Location = new System.Drawing.Point(310, 72);
            this.chk_AppendDate.Text = "Append the date";
            this.chk_AppendDate.Name = "chk_AppendDate";
            // 
            // Label_Note
            // 
            this.Label_Note.AutoSize = true;
            this.Label_Note.Location = new System.Drawing.Point(10, 100);
            this.Label_Note.Text = "The folder is made among the Windows Live Mail storage folders.";
            this.Label_Note.Name = "Label_Note";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rdbProduceFile);
            this.groupBox2.Controls.Add(this.rdbMerge2Pst);
            this.groupBox2.Location = new System.Drawing.Point(10, 130);
            this.groupBox2.Size = new System.Drawing.Size(260, 70);
            this.groupBox2.Text = "PST";
            this.groupBox2.Name = "groupBox2";
            // 
            // rdbProduceFile
            // 
            this.rdbProduceFile.AutoSize = true;
            this.rdbProduceFile.Checked = true;
            this.rdbProduceFile.Location = new System.Drawing.Point(10, 20);
            this.rdbProduceFile.Text = "One PST per file";
            this.rdbProduceFile.Name = "rdbProduceFile";
            // 
            // rdbMerge2Pst
            // 
            this.rdbMerge2Pst.AutoSize = true;
            this.rdbMerge2Pst.Location = new System.Drawing.Point(10, 42);
            this.rdbMerge2Pst.Text = "One PST for all files";
            this.rdbMerge2Pst.Name = "rdbMerge2Pst";
            // 
            // groupBoxOptions
            // 
            this.groupBoxOptions.Controls.Add(this.chkConversionMode2);
            this.groupBoxOptions.Controls.Add(this.chkConversionMode3);
            this.groupBoxOptions.Location = new System.Drawing.Point(290, 130);
            this.groupBoxOptions.Size = new System.Drawing.Size(260, 70);
            this.groupBoxOptions.Text = "Options";
            this.groupBoxOptions.Visible = false;
            this.groupBoxOptions.Name = "groupBoxOptions";
            // 
            // chkConversionMode2
            // 
            this.chkConversionMode2.AutoSize = true;
            this.chkConversionMode2.Location = new System.Drawing.Point(10, 20);
            this.chkConversionMode2.Text = "Export items by kind (A)";
            this.chkConversionMode2.Name = "chkConversionMode2";
            // 
            // chkConversionMode3
            // 
            this.chkConversionMode3.AutoSize = true;
            this.chkConversionMode3.Location = new System.Drawing.Point(10, 42);
            this.chkConversionMode3.Text = "Export items by kind (B)";
            this.chkConversionMode3.Name = "chkConversionMode3";
            // 
            // pbMainProgress
            // 
            this.pbMainProgress.Location = new System.Drawing.Point(10, 250);
            this.pbMainProgress.Size = new System.Drawing.Size(540, 20);
            this.pbMainProgress.Visible = false;
            this.pbMainProgress.Name = "pbMainProgress";
            // 
            // lbl_ProgressBar
            // 
            this.lbl_ProgressBar.AutoSize = true;
            this.lbl_ProgressBar.Location = new System.Drawing.Point(10, 280);
            this.lbl_ProgressBar.Text = "";
            this.lbl_ProgressBar.Visible = false;
            this.lbl_ProgressBar.Name = "lbl_ProgressBar";
            // 
            // linkHelp
            // 
            this.linkHelp.AutoSize = true;
            this.linkHelp.Location = new System.Drawing.Point(12, 400);
            this.linkHelp.Text = "Help";
            this.linkHelp.Name = "linkHelp";
            this.linkHelp.Click += new System.EventHandler(this.linkHelp_Click);
            // 
            // btnOptions
            // 
            this.btnOptions.Location = new System.Drawing.Point(330, 395);
            this.btnOptions.Size = new System.Drawing.Size(80, 25);
            this.btnOptions.Text = "Options";
            this.btnOptions.Name = "btnOptions";
            this.btnOptions.Click += new System.EventHandler(this.btnOptions_Click);
            // 
            // btnBack
            // 
            this.btnBack.Location = new System.Drawing.Point(420, 395);
            this.btnBack.Size = new System.Drawing.Size(80, 25);
            this.btnBack.Text = "Back";
            this.btnBack.Name = "btnBack";
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(508, 395);
            this.btnNext.Size = new System.Drawing.Size(80, 25);
            this.btnNext.Text = "Next";
            this.btnNext.Name = "btnNext";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // saveFileDialog1
            // 
            // 
            // treeLoadWorker
            // 
            this.treeLoadWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.treeLoadWorker_DoWork);
            // 
            // liveMailWorker
            // 
            this.liveMailWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.RunExportType11);
            // 
            // MainWindow
            // 
            this.ClientSize = new System.Drawing.Size(600, 432);
            this.Controls.Add(this.tabSteps);
            this.Controls.Add(this.linkHelp);
            this.Controls.Add(this.btnOptions);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.btnNext);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "MainWindow";
            this.Text = "OLM Converter Wizard";
            this.groupBoxOptions.ResumeLayout(false);
            this.groupBoxOptions.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tabOutput.ResumeLayout(false);
            this.tabOutput.PerformLayout();
            this.tabFolders.ResumeLayout(false);
            this.tabFolders.PerformLayout();
            this.tabSource.ResumeLayout(false);
            this.tabSource.PerformLayout();
            this.tabLicence.ResumeLayout(false);
            this.tabLicence.PerformLayout();
            this.tabWelcome.ResumeLayout(false);
            this.tabWelcome.PerformLayout();
            this.tabSteps.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl tabSteps;
        private System.Windows.Forms.TabPage tabWelcome;
        private System.Windows.Forms.TabPage tabLicence;
        private System.Windows.Forms.TabPage tabSource;
        private System.Windows.Forms.TabPage tabFolders;
        private System.Windows.Forms.TabPage tabOutput;
        private System.Windows.Forms.Label lblWelcome;
        private System.Windows.Forms.LinkLabel lnkHomePage;
        private System.Windows.Forms.LinkLabel lnkHelp;
        private System.Windows.Forms.Label lblLicence;
        private System.Windows.Forms.LinkLabel lnkEula;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnSelectSource;
        private System.Windows.Forms.TreeView lstFolders;
        private System.Windows.Forms.Label lblLoading;
        private System.Windows.Forms.ProgressBar pbLoading;
        private System.Windows.Forms.ComboBox comboBoxSource;
        private System.Windows.Forms.ComboBox cmBoxMailInclude;
        private System.Windows.Forms.CheckBox checkBoxEmlSingle;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox textBoxSaveas;
        private System.Windows.Forms.CheckBox ch_NameUsing;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txb_NameFolder;
        private System.Windows.Forms.CheckBox chk_AppendDate;
        private System.Windows.Forms.Label Label_Note;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rdbProduceFile;
        private System.Windows.Forms.RadioButton rdbMerge2Pst;
        private System.Windows.Forms.GroupBox groupBoxOptions;
        private System.Windows.Forms.CheckBox chkConversionMode2;
        private System.Windows.Forms.CheckBox chkConversionMode3;
        private System.Windows.Forms.ProgressBar pbMainProgress;
        private System.Windows.Forms.Label lbl_ProgressBar;
        private System.Windows.Forms.LinkLabel linkHelp;
        private System.Windows.Forms.Button btnOptions;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.ComponentModel.BackgroundWorker treeLoadWorker;
        private System.ComponentModel.BackgroundWorker liveMailWorker;
    }
}
