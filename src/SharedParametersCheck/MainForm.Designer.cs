namespace SharedParametersCheck
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.mResultsListView = new System.Windows.Forms.ListView();
            this.mOptionsGroupBox = new System.Windows.Forms.GroupBox();
            this.mIgnoreBackupFilesCheckBox = new System.Windows.Forms.CheckBox();
            this.mSubFolderCheckBox = new System.Windows.Forms.CheckBox();
            this.mFolderTextBox = new System.Windows.Forms.TextBox();
            this.mFolderButton = new System.Windows.Forms.Button();
            this.mFamilyFilesRadioButton = new System.Windows.Forms.RadioButton();
            this.mCurrentProjectRadioButton = new System.Windows.Forms.RadioButton();
            this.mCheckButton = new System.Windows.Forms.Button();
            this.mUncheckButton = new System.Windows.Forms.Button();
            this.mCheckAllButton = new System.Windows.Forms.Button();
            this.mFilterTextBox = new System.Windows.Forms.TextBox();
            this.mFilesListView = new System.Windows.Forms.ListView();
            this.mSplitContainer = new System.Windows.Forms.SplitContainer();
            this.mOpenFileButton = new System.Windows.Forms.Button();
            this.mFilesFilterClearPictureBox = new System.Windows.Forms.PictureBox();
            this.mFilesFilterPictureBox = new System.Windows.Forms.PictureBox();
            this.mFilesLabel = new System.Windows.Forms.Label();
            this.mExcelPictureBox = new System.Windows.Forms.PictureBox();
            this.mResultsFilterClearPictureBox = new System.Windows.Forms.PictureBox();
            this.mResultsFilterPictureBox = new System.Windows.Forms.PictureBox();
            this.mCopyParameterPictureBox = new System.Windows.Forms.PictureBox();
            this.mDeleteParameterPictureBox = new System.Windows.Forms.PictureBox();
            this.mResultsFilterTextBox = new System.Windows.Forms.TextBox();
            this.mResultsLabel = new System.Windows.Forms.Label();
            this.mLinkLabel = new System.Windows.Forms.LinkLabel();
            this.mCloseButton = new System.Windows.Forms.Button();
            this.mCheckModelProgressLabel = new System.Windows.Forms.Label();
            this.mProgressBar = new System.Windows.Forms.ProgressBar();
            this.mCancelPictureBox = new System.Windows.Forms.PictureBox();
            this.mHelpPictureBox = new System.Windows.Forms.PictureBox();
            this.mOptionsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSplitContainer)).BeginInit();
            this.mSplitContainer.Panel1.SuspendLayout();
            this.mSplitContainer.Panel2.SuspendLayout();
            this.mSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mFilesFilterClearPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mFilesFilterPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mExcelPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mResultsFilterClearPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mResultsFilterPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mCopyParameterPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mDeleteParameterPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mCancelPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mHelpPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // mResultsListView
            // 
            this.mResultsListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mResultsListView.BackColor = System.Drawing.SystemColors.Window;
            this.mResultsListView.FullRowSelect = true;
            this.mResultsListView.HideSelection = false;
            this.mResultsListView.Location = new System.Drawing.Point(17, 49);
            this.mResultsListView.MultiSelect = false;
            this.mResultsListView.Name = "mResultsListView";
            this.mResultsListView.Size = new System.Drawing.Size(936, 212);
            this.mResultsListView.TabIndex = 0;
            this.mResultsListView.UseCompatibleStateImageBehavior = false;
            this.mResultsListView.View = System.Windows.Forms.View.Details;
            this.mResultsListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.mResultsListView_ColumnClick);
            this.mResultsListView.SelectedIndexChanged += new System.EventHandler(this.mResultsListView_SelectedIndexChanged);
            // 
            // mOptionsGroupBox
            // 
            this.mOptionsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mOptionsGroupBox.Controls.Add(this.mIgnoreBackupFilesCheckBox);
            this.mOptionsGroupBox.Controls.Add(this.mSubFolderCheckBox);
            this.mOptionsGroupBox.Controls.Add(this.mFolderTextBox);
            this.mOptionsGroupBox.Controls.Add(this.mFolderButton);
            this.mOptionsGroupBox.Controls.Add(this.mFamilyFilesRadioButton);
            this.mOptionsGroupBox.Controls.Add(this.mCurrentProjectRadioButton);
            this.mOptionsGroupBox.Controls.Add(this.mCheckButton);
            this.mOptionsGroupBox.Location = new System.Drawing.Point(12, 12);
            this.mOptionsGroupBox.Name = "mOptionsGroupBox";
            this.mOptionsGroupBox.Size = new System.Drawing.Size(972, 92);
            this.mOptionsGroupBox.TabIndex = 1;
            this.mOptionsGroupBox.TabStop = false;
            this.mOptionsGroupBox.Text = "Options";
            // 
            // mIgnoreBackupFilesCheckBox
            // 
            this.mIgnoreBackupFilesCheckBox.AutoSize = true;
            this.mIgnoreBackupFilesCheckBox.Location = new System.Drawing.Point(471, 57);
            this.mIgnoreBackupFilesCheckBox.Name = "mIgnoreBackupFilesCheckBox";
            this.mIgnoreBackupFilesCheckBox.Size = new System.Drawing.Size(120, 17);
            this.mIgnoreBackupFilesCheckBox.TabIndex = 5;
            this.mIgnoreBackupFilesCheckBox.Text = "Ignore Backup Files";
            this.mIgnoreBackupFilesCheckBox.UseVisualStyleBackColor = true;
            // 
            // mSubFolderCheckBox
            // 
            this.mSubFolderCheckBox.AutoSize = true;
            this.mSubFolderCheckBox.Location = new System.Drawing.Point(383, 57);
            this.mSubFolderCheckBox.Name = "mSubFolderCheckBox";
            this.mSubFolderCheckBox.Size = new System.Drawing.Size(82, 17);
            this.mSubFolderCheckBox.TabIndex = 4;
            this.mSubFolderCheckBox.Text = "Sub-Folders";
            this.mSubFolderCheckBox.UseVisualStyleBackColor = true;
            this.mSubFolderCheckBox.Click += new System.EventHandler(this.mSubFolderCheckBox_Click);
            // 
            // mFolderTextBox
            // 
            this.mFolderTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mFolderTextBox.Location = new System.Drawing.Point(383, 21);
            this.mFolderTextBox.Name = "mFolderTextBox";
            this.mFolderTextBox.Size = new System.Drawing.Size(570, 20);
            this.mFolderTextBox.TabIndex = 3;
            this.mFolderTextBox.TextChanged += new System.EventHandler(this.mFolderTextBox_TextChanged);
            this.mFolderTextBox.Leave += new System.EventHandler(this.mFolderTextBox_Leave);
            // 
            // mFolderButton
            // 
            this.mFolderButton.Location = new System.Drawing.Point(302, 19);
            this.mFolderButton.Name = "mFolderButton";
            this.mFolderButton.Size = new System.Drawing.Size(75, 23);
            this.mFolderButton.TabIndex = 2;
            this.mFolderButton.Text = "Folder:";
            this.mFolderButton.UseVisualStyleBackColor = true;
            this.mFolderButton.Click += new System.EventHandler(this.mFolderButton_Click);
            // 
            // mFamilyFilesRadioButton
            // 
            this.mFamilyFilesRadioButton.AutoSize = true;
            this.mFamilyFilesRadioButton.Location = new System.Drawing.Point(118, 22);
            this.mFamilyFilesRadioButton.Name = "mFamilyFilesRadioButton";
            this.mFamilyFilesRadioButton.Size = new System.Drawing.Size(172, 17);
            this.mFamilyFilesRadioButton.TabIndex = 1;
            this.mFamilyFilesRadioButton.TabStop = true;
            this.mFamilyFilesRadioButton.Text = "Family & Template Files (rfa/rte)";
            this.mFamilyFilesRadioButton.UseMnemonic = false;
            this.mFamilyFilesRadioButton.UseVisualStyleBackColor = true;
            this.mFamilyFilesRadioButton.CheckedChanged += new System.EventHandler(this.mFamilyFilesRadioButton_CheckedChanged);
            // 
            // mCurrentProjectRadioButton
            // 
            this.mCurrentProjectRadioButton.AutoSize = true;
            this.mCurrentProjectRadioButton.Location = new System.Drawing.Point(17, 22);
            this.mCurrentProjectRadioButton.Name = "mCurrentProjectRadioButton";
            this.mCurrentProjectRadioButton.Size = new System.Drawing.Size(95, 17);
            this.mCurrentProjectRadioButton.TabIndex = 0;
            this.mCurrentProjectRadioButton.TabStop = true;
            this.mCurrentProjectRadioButton.Text = "Current Project";
            this.mCurrentProjectRadioButton.UseVisualStyleBackColor = true;
            this.mCurrentProjectRadioButton.CheckedChanged += new System.EventHandler(this.mCurrentProjectRadioButton_CheckedChanged);
            // 
            // mCheckButton
            // 
            this.mCheckButton.BackColor = System.Drawing.Color.MediumSpringGreen;
            this.mCheckButton.Location = new System.Drawing.Point(17, 53);
            this.mCheckButton.Name = "mCheckButton";
            this.mCheckButton.Size = new System.Drawing.Size(144, 25);
            this.mCheckButton.TabIndex = 2;
            this.mCheckButton.Text = "Inspect Current Project";
            this.mCheckButton.UseVisualStyleBackColor = false;
            this.mCheckButton.Click += new System.EventHandler(this.mCheckButton_Click);
            // 
            // mUncheckButton
            // 
            this.mUncheckButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.mUncheckButton.Location = new System.Drawing.Point(857, 197);
            this.mUncheckButton.Name = "mUncheckButton";
            this.mUncheckButton.Size = new System.Drawing.Size(96, 23);
            this.mUncheckButton.TabIndex = 8;
            this.mUncheckButton.Text = "Clear Selection";
            this.mUncheckButton.UseVisualStyleBackColor = true;
            this.mUncheckButton.Click += new System.EventHandler(this.mUncheckButton_Click);
            // 
            // mCheckAllButton
            // 
            this.mCheckAllButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.mCheckAllButton.Location = new System.Drawing.Point(773, 197);
            this.mCheckAllButton.Name = "mCheckAllButton";
            this.mCheckAllButton.Size = new System.Drawing.Size(75, 23);
            this.mCheckAllButton.TabIndex = 7;
            this.mCheckAllButton.Text = "Select All";
            this.mCheckAllButton.UseVisualStyleBackColor = true;
            this.mCheckAllButton.Click += new System.EventHandler(this.mCheckAllButton_Click);
            // 
            // mFilterTextBox
            // 
            this.mFilterTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.mFilterTextBox.Location = new System.Drawing.Point(48, 198);
            this.mFilterTextBox.Margin = new System.Windows.Forms.Padding(2);
            this.mFilterTextBox.Name = "mFilterTextBox";
            this.mFilterTextBox.Size = new System.Drawing.Size(158, 20);
            this.mFilterTextBox.TabIndex = 6;
            this.mFilterTextBox.TextChanged += new System.EventHandler(this.mFilterTextBox_TextChanged);
            this.mFilterTextBox.Leave += new System.EventHandler(this.mFilterTextBox_Leave);
            // 
            // mFilesListView
            // 
            this.mFilesListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mFilesListView.BackColor = System.Drawing.SystemColors.Window;
            this.mFilesListView.CheckBoxes = true;
            this.mFilesListView.FullRowSelect = true;
            this.mFilesListView.HideSelection = false;
            this.mFilesListView.Location = new System.Drawing.Point(17, 33);
            this.mFilesListView.MultiSelect = false;
            this.mFilesListView.Name = "mFilesListView";
            this.mFilesListView.Size = new System.Drawing.Size(936, 157);
            this.mFilesListView.TabIndex = 1;
            this.mFilesListView.UseCompatibleStateImageBehavior = false;
            this.mFilesListView.View = System.Windows.Forms.View.Details;
            this.mFilesListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.mFilesListView_ColumnClick);
            this.mFilesListView.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.mFilesListView_ItemChecked);
            this.mFilesListView.SelectedIndexChanged += new System.EventHandler(this.mFilesListView_SelectedIndexChanged);
            // 
            // mSplitContainer
            // 
            this.mSplitContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mSplitContainer.Location = new System.Drawing.Point(12, 110);
            this.mSplitContainer.Name = "mSplitContainer";
            this.mSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // mSplitContainer.Panel1
            // 
            this.mSplitContainer.Panel1.Controls.Add(this.mOpenFileButton);
            this.mSplitContainer.Panel1.Controls.Add(this.mFilesFilterClearPictureBox);
            this.mSplitContainer.Panel1.Controls.Add(this.mFilesFilterPictureBox);
            this.mSplitContainer.Panel1.Controls.Add(this.mFilesLabel);
            this.mSplitContainer.Panel1.Controls.Add(this.mFilesListView);
            this.mSplitContainer.Panel1.Controls.Add(this.mUncheckButton);
            this.mSplitContainer.Panel1.Controls.Add(this.mCheckAllButton);
            this.mSplitContainer.Panel1.Controls.Add(this.mFilterTextBox);
            this.mSplitContainer.Panel1MinSize = 150;
            // 
            // mSplitContainer.Panel2
            // 
            this.mSplitContainer.Panel2.Controls.Add(this.mExcelPictureBox);
            this.mSplitContainer.Panel2.Controls.Add(this.mResultsFilterClearPictureBox);
            this.mSplitContainer.Panel2.Controls.Add(this.mResultsFilterPictureBox);
            this.mSplitContainer.Panel2.Controls.Add(this.mCopyParameterPictureBox);
            this.mSplitContainer.Panel2.Controls.Add(this.mDeleteParameterPictureBox);
            this.mSplitContainer.Panel2.Controls.Add(this.mResultsFilterTextBox);
            this.mSplitContainer.Panel2.Controls.Add(this.mResultsLabel);
            this.mSplitContainer.Panel2.Controls.Add(this.mResultsListView);
            this.mSplitContainer.Panel2MinSize = 150;
            this.mSplitContainer.Size = new System.Drawing.Size(972, 555);
            this.mSplitContainer.SplitterDistance = 231;
            this.mSplitContainer.SplitterWidth = 6;
            this.mSplitContainer.TabIndex = 5;
            this.mSplitContainer.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.mSplitContainer_SplitterMoved);
            // 
            // mOpenFileButton
            // 
            this.mOpenFileButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.mOpenFileButton.Location = new System.Drawing.Point(302, 197);
            this.mOpenFileButton.Name = "mOpenFileButton";
            this.mOpenFileButton.Size = new System.Drawing.Size(99, 23);
            this.mOpenFileButton.TabIndex = 95;
            this.mOpenFileButton.Text = "Open Files";
            this.mOpenFileButton.UseVisualStyleBackColor = true;
            this.mOpenFileButton.Click += new System.EventHandler(this.mOpenFileButton_Click);
            // 
            // mFilesFilterClearPictureBox
            // 
            this.mFilesFilterClearPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.mFilesFilterClearPictureBox.Image = global::SharedParametersCheck.Properties.Resources.Cancel;
            this.mFilesFilterClearPictureBox.InitialImage = global::SharedParametersCheck.Properties.Resources.Cancel;
            this.mFilesFilterClearPictureBox.Location = new System.Drawing.Point(211, 201);
            this.mFilesFilterClearPictureBox.Name = "mFilesFilterClearPictureBox";
            this.mFilesFilterClearPictureBox.Size = new System.Drawing.Size(15, 15);
            this.mFilesFilterClearPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.mFilesFilterClearPictureBox.TabIndex = 94;
            this.mFilesFilterClearPictureBox.TabStop = false;
            this.mFilesFilterClearPictureBox.Tag = "";
            this.mFilesFilterClearPictureBox.Click += new System.EventHandler(this.mFilesFilterClearPictureBox_Click);
            // 
            // mFilesFilterPictureBox
            // 
            this.mFilesFilterPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.mFilesFilterPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("mFilesFilterPictureBox.Image")));
            this.mFilesFilterPictureBox.InitialImage = ((System.Drawing.Image)(resources.GetObject("mFilesFilterPictureBox.InitialImage")));
            this.mFilesFilterPictureBox.Location = new System.Drawing.Point(18, 196);
            this.mFilesFilterPictureBox.Name = "mFilesFilterPictureBox";
            this.mFilesFilterPictureBox.Size = new System.Drawing.Size(25, 25);
            this.mFilesFilterPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.mFilesFilterPictureBox.TabIndex = 93;
            this.mFilesFilterPictureBox.TabStop = false;
            this.mFilesFilterPictureBox.Tag = "ProgressControl";
            this.mFilesFilterPictureBox.Click += new System.EventHandler(this.mFilesFilterPictureBox_Click);
            // 
            // mFilesLabel
            // 
            this.mFilesLabel.AutoSize = true;
            this.mFilesLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mFilesLabel.Location = new System.Drawing.Point(17, 11);
            this.mFilesLabel.Name = "mFilesLabel";
            this.mFilesLabel.Size = new System.Drawing.Size(33, 13);
            this.mFilesLabel.TabIndex = 9;
            this.mFilesLabel.Text = "Files";
            // 
            // mExcelPictureBox
            // 
            this.mExcelPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.mExcelPictureBox.Image = global::SharedParametersCheck.Properties.Resources.Excel_Logo;
            this.mExcelPictureBox.InitialImage = global::SharedParametersCheck.Properties.Resources.Excel_Logo;
            this.mExcelPictureBox.Location = new System.Drawing.Point(848, 271);
            this.mExcelPictureBox.Name = "mExcelPictureBox";
            this.mExcelPictureBox.Size = new System.Drawing.Size(25, 25);
            this.mExcelPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.mExcelPictureBox.TabIndex = 88;
            this.mExcelPictureBox.TabStop = false;
            this.mExcelPictureBox.Tag = "ProgressControl";
            this.mExcelPictureBox.Click += new System.EventHandler(this.mExcelPictureBox_Click);
            // 
            // mResultsFilterClearPictureBox
            // 
            this.mResultsFilterClearPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.mResultsFilterClearPictureBox.Image = global::SharedParametersCheck.Properties.Resources.Cancel;
            this.mResultsFilterClearPictureBox.InitialImage = global::SharedParametersCheck.Properties.Resources.Cancel;
            this.mResultsFilterClearPictureBox.Location = new System.Drawing.Point(211, 274);
            this.mResultsFilterClearPictureBox.Name = "mResultsFilterClearPictureBox";
            this.mResultsFilterClearPictureBox.Size = new System.Drawing.Size(15, 15);
            this.mResultsFilterClearPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.mResultsFilterClearPictureBox.TabIndex = 93;
            this.mResultsFilterClearPictureBox.TabStop = false;
            this.mResultsFilterClearPictureBox.Tag = "";
            this.mResultsFilterClearPictureBox.Click += new System.EventHandler(this.mResultsFilterClearPictureBox_Click);
            // 
            // mResultsFilterPictureBox
            // 
            this.mResultsFilterPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.mResultsFilterPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("mResultsFilterPictureBox.Image")));
            this.mResultsFilterPictureBox.InitialImage = ((System.Drawing.Image)(resources.GetObject("mResultsFilterPictureBox.InitialImage")));
            this.mResultsFilterPictureBox.Location = new System.Drawing.Point(18, 269);
            this.mResultsFilterPictureBox.Name = "mResultsFilterPictureBox";
            this.mResultsFilterPictureBox.Size = new System.Drawing.Size(25, 25);
            this.mResultsFilterPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.mResultsFilterPictureBox.TabIndex = 92;
            this.mResultsFilterPictureBox.TabStop = false;
            this.mResultsFilterPictureBox.Tag = "ProgressControl";
            this.mResultsFilterPictureBox.Click += new System.EventHandler(this.mResultsFilterPictureBox_Click);
            // 
            // mCopyParameterPictureBox
            // 
            this.mCopyParameterPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.mCopyParameterPictureBox.Image = global::SharedParametersCheck.Properties.Resources.CopyToClipboard;
            this.mCopyParameterPictureBox.InitialImage = global::SharedParametersCheck.Properties.Resources.CopyToClipboard;
            this.mCopyParameterPictureBox.Location = new System.Drawing.Point(928, 271);
            this.mCopyParameterPictureBox.Name = "mCopyParameterPictureBox";
            this.mCopyParameterPictureBox.Size = new System.Drawing.Size(25, 25);
            this.mCopyParameterPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.mCopyParameterPictureBox.TabIndex = 91;
            this.mCopyParameterPictureBox.TabStop = false;
            this.mCopyParameterPictureBox.Tag = "ProgressControl";
            this.mCopyParameterPictureBox.Click += new System.EventHandler(this.mCopyParameterPictureBox_Click);
            // 
            // mDeleteParameterPictureBox
            // 
            this.mDeleteParameterPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.mDeleteParameterPictureBox.Image = global::SharedParametersCheck.Properties.Resources.Delete;
            this.mDeleteParameterPictureBox.InitialImage = global::SharedParametersCheck.Properties.Resources.Delete;
            this.mDeleteParameterPictureBox.Location = new System.Drawing.Point(897, 271);
            this.mDeleteParameterPictureBox.Name = "mDeleteParameterPictureBox";
            this.mDeleteParameterPictureBox.Size = new System.Drawing.Size(25, 25);
            this.mDeleteParameterPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.mDeleteParameterPictureBox.TabIndex = 89;
            this.mDeleteParameterPictureBox.TabStop = false;
            this.mDeleteParameterPictureBox.Tag = "ProgressControl";
            this.mDeleteParameterPictureBox.Click += new System.EventHandler(this.mDeleteParameterPictureBox_Click);
            // 
            // mResultsFilterTextBox
            // 
            this.mResultsFilterTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.mResultsFilterTextBox.Location = new System.Drawing.Point(48, 271);
            this.mResultsFilterTextBox.Margin = new System.Windows.Forms.Padding(2);
            this.mResultsFilterTextBox.Name = "mResultsFilterTextBox";
            this.mResultsFilterTextBox.Size = new System.Drawing.Size(158, 20);
            this.mResultsFilterTextBox.TabIndex = 8;
            this.mResultsFilterTextBox.TextChanged += new System.EventHandler(this.mResultsFilterTextBox_TextChanged);
            this.mResultsFilterTextBox.Leave += new System.EventHandler(this.mResultsFilterTextBox_Leave);
            // 
            // mResultsLabel
            // 
            this.mResultsLabel.AutoSize = true;
            this.mResultsLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mResultsLabel.Location = new System.Drawing.Point(17, 22);
            this.mResultsLabel.Name = "mResultsLabel";
            this.mResultsLabel.Size = new System.Drawing.Size(333, 13);
            this.mResultsLabel.TabIndex = 3;
            this.mResultsLabel.Text = "Inspection Results (select to Delete or Copy a Parameter)";
            // 
            // mLinkLabel
            // 
            this.mLinkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.mLinkLabel.AutoSize = true;
            this.mLinkLabel.Location = new System.Drawing.Point(9, 675);
            this.mLinkLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.mLinkLabel.Name = "mLinkLabel";
            this.mLinkLabel.Size = new System.Drawing.Size(113, 13);
            this.mLinkLabel.TabIndex = 12;
            this.mLinkLabel.TabStop = true;
            this.mLinkLabel.Text = "www.alvivex.com";
            this.mLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.mLinkLabel_LinkClicked);
            // 
            // mCloseButton
            // 
            this.mCloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.mCloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mCloseButton.Location = new System.Drawing.Point(929, 670);
            this.mCloseButton.Margin = new System.Windows.Forms.Padding(2);
            this.mCloseButton.Name = "mCloseButton";
            this.mCloseButton.Size = new System.Drawing.Size(56, 23);
            this.mCloseButton.TabIndex = 13;
            this.mCloseButton.Text = "Close";
            this.mCloseButton.UseVisualStyleBackColor = true;
            this.mCloseButton.Click += new System.EventHandler(this.mCloseButton_Click);
            // 
            // mCheckModelProgressLabel
            // 
            this.mCheckModelProgressLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.mCheckModelProgressLabel.AutoSize = true;
            this.mCheckModelProgressLabel.Location = new System.Drawing.Point(682, 675);
            this.mCheckModelProgressLabel.Name = "mCheckModelProgressLabel";
            this.mCheckModelProgressLabel.Size = new System.Drawing.Size(48, 13);
            this.mCheckModelProgressLabel.TabIndex = 85;
            this.mCheckModelProgressLabel.Tag = "ProgressControl";
            this.mCheckModelProgressLabel.Text = "Progress";
            // 
            // mProgressBar
            // 
            this.mProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.mProgressBar.Location = new System.Drawing.Point(131, 675);
            this.mProgressBar.Name = "mProgressBar";
            this.mProgressBar.Size = new System.Drawing.Size(522, 13);
            this.mProgressBar.TabIndex = 84;
            this.mProgressBar.Tag = "ProgressControl";
            // 
            // mCancelPictureBox
            // 
            this.mCancelPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.mCancelPictureBox.Image = global::SharedParametersCheck.Properties.Resources.Cancel;
            this.mCancelPictureBox.InitialImage = global::SharedParametersCheck.Properties.Resources.Cancel;
            this.mCancelPictureBox.Location = new System.Drawing.Point(659, 674);
            this.mCancelPictureBox.Name = "mCancelPictureBox";
            this.mCancelPictureBox.Size = new System.Drawing.Size(15, 15);
            this.mCancelPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.mCancelPictureBox.TabIndex = 87;
            this.mCancelPictureBox.TabStop = false;
            this.mCancelPictureBox.Tag = "ProgressControl";
            this.mCancelPictureBox.Click += new System.EventHandler(this.mCancelPictureBox_Click);
            // 
            // mHelpPictureBox
            // 
            this.mHelpPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.mHelpPictureBox.Image = global::SharedParametersCheck.Properties.Resources.Help;
            this.mHelpPictureBox.InitialImage = global::SharedParametersCheck.Properties.Resources.Help;
            this.mHelpPictureBox.Location = new System.Drawing.Point(889, 669);
            this.mHelpPictureBox.Name = "mHelpPictureBox";
            this.mHelpPictureBox.Size = new System.Drawing.Size(25, 25);
            this.mHelpPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.mHelpPictureBox.TabIndex = 94;
            this.mHelpPictureBox.TabStop = false;
            this.mHelpPictureBox.Tag = "ProgressControl";
            this.mHelpPictureBox.Click += new System.EventHandler(this.mHelpPictureBox_Click_1);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(996, 702);
            this.Controls.Add(this.mHelpPictureBox);
            this.Controls.Add(this.mCancelPictureBox);
            this.Controls.Add(this.mCheckModelProgressLabel);
            this.Controls.Add(this.mProgressBar);
            this.Controls.Add(this.mCloseButton);
            this.Controls.Add(this.mLinkLabel);
            this.Controls.Add(this.mSplitContainer);
            this.Controls.Add(this.mOptionsGroupBox);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(880, 600);
            this.Name = "MainForm";
            this.Text = "Shared Parameters Inspector";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.MainForm_HelpButtonClicked);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.mForm_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.MainForm_Paint);
            this.mOptionsGroupBox.ResumeLayout(false);
            this.mOptionsGroupBox.PerformLayout();
            this.mSplitContainer.Panel1.ResumeLayout(false);
            this.mSplitContainer.Panel1.PerformLayout();
            this.mSplitContainer.Panel2.ResumeLayout(false);
            this.mSplitContainer.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSplitContainer)).EndInit();
            this.mSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mFilesFilterClearPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mFilesFilterPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mExcelPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mResultsFilterClearPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mResultsFilterPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mCopyParameterPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mDeleteParameterPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mCancelPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mHelpPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListView mResultsListView;
        private System.Windows.Forms.GroupBox mOptionsGroupBox;
        private System.Windows.Forms.CheckBox mSubFolderCheckBox;
        private System.Windows.Forms.TextBox mFolderTextBox;
        private System.Windows.Forms.Button mFolderButton;
        private System.Windows.Forms.RadioButton mFamilyFilesRadioButton;
        private System.Windows.Forms.RadioButton mCurrentProjectRadioButton;
        private System.Windows.Forms.Button mCheckButton;
        private System.Windows.Forms.ListView mFilesListView;
        private System.Windows.Forms.SplitContainer mSplitContainer;
        public System.Windows.Forms.LinkLabel mLinkLabel;
        private System.Windows.Forms.Button mCloseButton;
        public System.Windows.Forms.Button mUncheckButton;
        public System.Windows.Forms.Button mCheckAllButton;
        public System.Windows.Forms.TextBox mFilterTextBox;
        public System.Windows.Forms.Label mCheckModelProgressLabel;
        private System.Windows.Forms.ProgressBar mProgressBar;
        private System.Windows.Forms.PictureBox mCancelPictureBox;
        private System.Windows.Forms.Label mFilesLabel;
        private System.Windows.Forms.Label mResultsLabel;
        private System.Windows.Forms.PictureBox mExcelPictureBox;
        public System.Windows.Forms.TextBox mResultsFilterTextBox;
        private System.Windows.Forms.PictureBox mFilesFilterPictureBox;
        private System.Windows.Forms.PictureBox mResultsFilterPictureBox;
        private System.Windows.Forms.PictureBox mCopyParameterPictureBox;
        private System.Windows.Forms.PictureBox mDeleteParameterPictureBox;
        private System.Windows.Forms.PictureBox mFilesFilterClearPictureBox;
        private System.Windows.Forms.PictureBox mResultsFilterClearPictureBox;
        private System.Windows.Forms.CheckBox mIgnoreBackupFilesCheckBox;
        public System.Windows.Forms.Button mOpenFileButton;
        private System.Windows.Forms.PictureBox mHelpPictureBox;

        private bool mProjectBased = true;
        private System.Windows.Forms.ToolTip mToolTipCurrentProject = new System.Windows.Forms.ToolTip();
        private System.Windows.Forms.ToolTip mToolTipFiles = new System.Windows.Forms.ToolTip();
        private System.Windows.Forms.ToolTip mToolTipCheckResults = new System.Windows.Forms.ToolTip();
        private System.Windows.Forms.ToolTip mToolTipFilter = new System.Windows.Forms.ToolTip();
        private System.Windows.Forms.ToolTip mToolTipFileList = new System.Windows.Forms.ToolTip();
        private System.Windows.Forms.ToolTip mToolTipResultsFilter = new System.Windows.Forms.ToolTip();
        private System.Windows.Forms.ToolTip mToolTipSubFolder = new System.Windows.Forms.ToolTip();
        private System.Windows.Forms.ToolTip mToolTipIgnoreBackups = new System.Windows.Forms.ToolTip();
        private System.Windows.Forms.ToolTip mToolTipOpenFiles = new System.Windows.Forms.ToolTip();
        private System.Windows.Forms.ToolTip mToolTipCheckResultsList = new System.Windows.Forms.ToolTip();
        private System.Windows.Forms.ToolTip mToolTipOptions = new System.Windows.Forms.ToolTip();
        private System.Windows.Forms.ToolTip mToolTipDeleteParameter = new System.Windows.Forms.ToolTip();
        private System.Windows.Forms.ToolTip mToolTipCopyParameter = new System.Windows.Forms.ToolTip();
        private System.Windows.Forms.ToolTip mToolTipExcelExport = new System.Windows.Forms.ToolTip();
        private System.Windows.Forms.ToolTip mToolTipHelp = new System.Windows.Forms.ToolTip();
    }
}
