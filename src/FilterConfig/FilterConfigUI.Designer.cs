namespace FilterConfig
{
    partial class FilterConfigUI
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilterConfigUI));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.m_btnSave = new System.Windows.Forms.Button();
            this.m_btnCancel = new System.Windows.Forms.Button();
            this.m_btnOK = new System.Windows.Forms.Button();
            this.m_tvConfig1 = new FilterConfigTreeView();
            this.m_imageListTreeView = new System.Windows.Forms.ImageList(this.components);
            this.m_tvConfig2 = new FilterConfigTreeView();
            this.m_labelConfig2 = new System.Windows.Forms.Label();
            this.m_labelConfig1 = new System.Windows.Forms.Label();
            this.m_splitContainer = new System.Windows.Forms.SplitContainer();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.renameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.duplicateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_btnRun = new System.Windows.Forms.Button();
            this.m_imageListRun = new System.Windows.Forms.ImageList(this.components);
            this.m_btnHelp = new System.Windows.Forms.Button();
            this.m_labelFilterList = new System.Windows.Forms.Label();
            this.m_filterConfigurationEditPanel = new System.Windows.Forms.Panel();
            this.m_labelConfigurationTitle = new System.Windows.Forms.Label();
            this.m_labelExpandIndicator = new System.Windows.Forms.Label();
            this.m_dataGridView = new System.Windows.Forms.DataGridView();
            this.m_linkLabelToggleConfigPane = new System.Windows.Forms.LinkLabel();
            this.m_panelMain = new System.Windows.Forms.Panel();
            this.m_buttonEdit = new System.Windows.Forms.Button();
            this.m_imageListButtons = new System.Windows.Forms.ImageList(this.components);
            this.m_tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.m_buttonDuplicate = new System.Windows.Forms.Button();
            this.m_buttonNew = new System.Windows.Forms.Button();
            this.m_textBoxDescription = new System.Windows.Forms.TextBox();
            this.m_listView = new FilterConfig.customTools.ListViewAlwaysOneSelected();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.m_toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.m_splitContainer)).BeginInit();
            this.m_splitContainer.Panel1.SuspendLayout();
            this.m_splitContainer.Panel2.SuspendLayout();
            this.m_splitContainer.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.m_filterConfigurationEditPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_dataGridView)).BeginInit();
            this.m_panelMain.SuspendLayout();
            this.m_tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_btnSave
            // 
            this.m_btnSave.Location = new System.Drawing.Point(321, 578);
            this.m_btnSave.Name = "m_btnSave";
            this.m_btnSave.Size = new System.Drawing.Size(75, 23);
            this.m_btnSave.TabIndex = 2;
            this.m_btnSave.Text = "SAVE";
            this.m_btnSave.UseVisualStyleBackColor = true;
            this.m_btnSave.Visible = false;
            this.m_btnSave.Click += new System.EventHandler(this.m_btnSave_Click);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Location = new System.Drawing.Point(483, 578);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
            this.m_btnCancel.TabIndex = 3;
            this.m_btnCancel.Text = "CANCEL";
            this.m_btnCancel.UseVisualStyleBackColor = true;
            this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click);
            // 
            // m_btnOK
            // 
            this.m_btnOK.Location = new System.Drawing.Point(402, 578);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(75, 23);
            this.m_btnOK.TabIndex = 5;
            this.m_btnOK.Text = "OK";
            this.m_btnOK.UseVisualStyleBackColor = true;
            this.m_btnOK.Click += new System.EventHandler(this.m_btnOK_Click);
            // 
            // m_tvConfig1
            // 
            this.m_tvConfig1.CheckBoxes = true;
            this.m_tvConfig1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tvConfig1.Location = new System.Drawing.Point(0, 0);
            this.m_tvConfig1.Margin = new System.Windows.Forms.Padding(0);
            this.m_tvConfig1.Name = "m_tvConfig1";
            this.m_tvConfig1.Size = new System.Drawing.Size(280, 447);
            this.m_tvConfig1.TabIndex = 1;
            // 
            // m_imageListTreeView
            // 
            this.m_imageListTreeView.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.m_imageListTreeView.ImageSize = new System.Drawing.Size(16, 15);
            this.m_imageListTreeView.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // m_tvConfig2
            // 
            this.m_tvConfig2.CheckBoxes = true;
            this.m_tvConfig2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tvConfig2.Location = new System.Drawing.Point(0, 0);
            this.m_tvConfig2.Margin = new System.Windows.Forms.Padding(0);
            this.m_tvConfig2.Name = "m_tvConfig2";
            this.m_tvConfig2.Size = new System.Drawing.Size(280, 447);
            this.m_tvConfig2.TabIndex = 1;
            // 
            // m_labelConfig2
            // 
            this.m_labelConfig2.Location = new System.Drawing.Point(359, 33);
            this.m_labelConfig2.Name = "m_labelConfig2";
            this.m_labelConfig2.Size = new System.Drawing.Size(280, 13);
            this.m_labelConfig2.TabIndex = 0;
            this.m_labelConfig2.Text = "CONFIGURATION_2";
            // 
            // m_labelConfig1
            // 
            this.m_labelConfig1.Location = new System.Drawing.Point(59, 33);
            this.m_labelConfig1.Name = "m_labelConfig1";
            this.m_labelConfig1.Size = new System.Drawing.Size(280, 13);
            this.m_labelConfig1.TabIndex = 0;
            this.m_labelConfig1.Text = "CONFIGURATION_1";
            // 
            // m_splitContainer
            // 
            this.m_splitContainer.BackColor = System.Drawing.SystemColors.Control;
            this.m_splitContainer.IsSplitterFixed = true;
            this.m_splitContainer.Location = new System.Drawing.Point(59, 46);
            this.m_splitContainer.Margin = new System.Windows.Forms.Padding(0);
            this.m_splitContainer.Name = "m_splitContainer";
            // 
            // m_splitContainer.Panel1
            // 
            this.m_splitContainer.Panel1.Controls.Add(this.m_tvConfig1);
            // 
            // m_splitContainer.Panel2
            // 
            this.m_splitContainer.Panel2.Controls.Add(this.m_tvConfig2);
            this.m_splitContainer.Size = new System.Drawing.Size(580, 447);
            this.m_splitContainer.SplitterDistance = 280;
            this.m_splitContainer.SplitterWidth = 20;
            this.m_splitContainer.TabIndex = 0;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editToolStripMenuItem,
            this.newToolStripMenuItem,
            this.renameToolStripMenuItem,
            this.duplicateToolStripMenuItem,
            this.deleteToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(125, 114);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.editToolStripMenuItem.Text = "Edit";
            this.editToolStripMenuItem.Click += new System.EventHandler(this.editToolStripMenuItem_Click);
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.newToolStripMenuItem.Text = "New";
            this.newToolStripMenuItem.Click += new System.EventHandler(this.newToolStripMenuItem_Click);
            // 
            // renameToolStripMenuItem
            // 
            this.renameToolStripMenuItem.Name = "renameToolStripMenuItem";
            this.renameToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.renameToolStripMenuItem.Text = "Rename";
            this.renameToolStripMenuItem.Click += new System.EventHandler(this.renameToolStripMenuItem_Click);
            // 
            // duplicateToolStripMenuItem
            // 
            this.duplicateToolStripMenuItem.Name = "duplicateToolStripMenuItem";
            this.duplicateToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.duplicateToolStripMenuItem.Text = "Duplicate";
            this.duplicateToolStripMenuItem.Click += new System.EventHandler(this.duplicateToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // m_btnRun
            // 
            this.m_btnRun.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_btnRun.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_btnRun.ImageIndex = 0;
            this.m_btnRun.ImageList = this.m_imageListRun;
            this.m_btnRun.Location = new System.Drawing.Point(185, 267);
            this.m_btnRun.Name = "m_btnRun";
            this.m_btnRun.Size = new System.Drawing.Size(85, 23);
            this.m_btnRun.TabIndex = 3;
            this.m_btnRun.Text = "RUN";
            this.m_btnRun.UseVisualStyleBackColor = true;
            this.m_btnRun.Click += new System.EventHandler(this.m_btnRun_Click);
            // 
            // m_imageListRun
            // 
            this.m_imageListRun.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_imageListRun.ImageStream")));
            this.m_imageListRun.TransparentColor = System.Drawing.Color.Transparent;
            this.m_imageListRun.Images.SetKeyName(0, "refreshArrow_12x12.bmp");
            // 
            // m_btnHelp
            // 
            this.m_btnHelp.Location = new System.Drawing.Point(564, 578);
            this.m_btnHelp.Margin = new System.Windows.Forms.Padding(3, 3, 20, 20);
            this.m_btnHelp.Name = "m_btnHelp";
            this.m_btnHelp.Size = new System.Drawing.Size(75, 23);
            this.m_btnHelp.TabIndex = 4;
            this.m_btnHelp.Text = "HELP";
            this.m_btnHelp.UseVisualStyleBackColor = true;
            this.m_btnHelp.Click += new System.EventHandler(this.m_btnHelp_Click);
            // 
            // m_labelFilterList
            // 
            this.m_labelFilterList.AutoSize = true;
            this.m_labelFilterList.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_labelFilterList.Location = new System.Drawing.Point(17, 21);
            this.m_labelFilterList.Name = "m_labelFilterList";
            this.m_labelFilterList.Size = new System.Drawing.Size(155, 17);
            this.m_labelFilterList.TabIndex = 14;
            this.m_labelFilterList.Text = "FILTER_LIST_TITLE";
            // 
            // m_filterConfigurationEditPanel
            // 
            this.m_filterConfigurationEditPanel.BackColor = System.Drawing.SystemColors.Control;
            this.m_filterConfigurationEditPanel.Controls.Add(this.m_labelConfigurationTitle);
            this.m_filterConfigurationEditPanel.Controls.Add(this.m_labelExpandIndicator);
            this.m_filterConfigurationEditPanel.Controls.Add(this.m_labelConfig1);
            this.m_filterConfigurationEditPanel.Controls.Add(this.m_labelConfig2);
            this.m_filterConfigurationEditPanel.Controls.Add(this.m_btnSave);
            this.m_filterConfigurationEditPanel.Controls.Add(this.m_btnCancel);
            this.m_filterConfigurationEditPanel.Controls.Add(this.m_btnOK);
            this.m_filterConfigurationEditPanel.Controls.Add(this.m_btnHelp);
            this.m_filterConfigurationEditPanel.Controls.Add(this.m_dataGridView);
            this.m_filterConfigurationEditPanel.Controls.Add(this.m_splitContainer);
            this.m_filterConfigurationEditPanel.Location = new System.Drawing.Point(290, 0);
            this.m_filterConfigurationEditPanel.Name = "m_filterConfigurationEditPanel";
            this.m_filterConfigurationEditPanel.Size = new System.Drawing.Size(665, 623);
            this.m_filterConfigurationEditPanel.TabIndex = 15;
            // 
            // m_labelConfigurationTitle
            // 
            this.m_labelConfigurationTitle.AutoSize = true;
            this.m_labelConfigurationTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_labelConfigurationTitle.Location = new System.Drawing.Point(56, 9);
            this.m_labelConfigurationTitle.Name = "m_labelConfigurationTitle";
            this.m_labelConfigurationTitle.Size = new System.Drawing.Size(187, 17);
            this.m_labelConfigurationTitle.TabIndex = 15;
            this.m_labelConfigurationTitle.Text = "CONFIGURATION_TITLE";
            // 
            // m_labelExpandIndicator
            // 
            this.m_labelExpandIndicator.AutoSize = true;
            this.m_labelExpandIndicator.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_labelExpandIndicator.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.m_labelExpandIndicator.Location = new System.Drawing.Point(-2, 91);
            this.m_labelExpandIndicator.Name = "m_labelExpandIndicator";
            this.m_labelExpandIndicator.Size = new System.Drawing.Size(53, 55);
            this.m_labelExpandIndicator.TabIndex = 14;
            this.m_labelExpandIndicator.Text = ">";
            this.m_labelExpandIndicator.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_dataGridView
            // 
            this.m_dataGridView.AllowUserToAddRows = false;
            this.m_dataGridView.AllowUserToDeleteRows = false;
            this.m_dataGridView.AllowUserToResizeRows = false;
            this.m_dataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.m_dataGridView.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.m_dataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.m_dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.m_dataGridView.ColumnHeadersVisible = false;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.m_dataGridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.m_dataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.m_dataGridView.Location = new System.Drawing.Point(59, 496);
            this.m_dataGridView.MultiSelect = false;
            this.m_dataGridView.Name = "m_dataGridView";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.m_dataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.m_dataGridView.RowHeadersVisible = false;
            this.m_dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.m_dataGridView.Size = new System.Drawing.Size(580, 69);
            this.m_dataGridView.TabIndex = 1;
            this.m_dataGridView.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.m_dataGridView_CellEndEdit);
            this.m_dataGridView.SelectionChanged += new System.EventHandler(this.m_dataGridView_SelectionChanged);
            // 
            // m_linkLabelToggleConfigPane
            // 
            this.m_linkLabelToggleConfigPane.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.m_linkLabelToggleConfigPane.AutoSize = true;
            this.m_linkLabelToggleConfigPane.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(131)))), ((int)(((byte)(255)))));
            this.m_linkLabelToggleConfigPane.Location = new System.Drawing.Point(227, 4);
            this.m_linkLabelToggleConfigPane.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.m_linkLabelToggleConfigPane.Name = "m_linkLabelToggleConfigPane";
            this.m_linkLabelToggleConfigPane.Size = new System.Drawing.Size(23, 13);
            this.m_linkLabelToggleConfigPane.TabIndex = 0;
            this.m_linkLabelToggleConfigPane.TabStop = true;
            this.m_linkLabelToggleConfigPane.Text = "link";
            this.m_linkLabelToggleConfigPane.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_linkLabelToggleConfigPane.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_linkLabelToggleConfigPane_LinkClicked);
            // 
            // m_panelMain
            // 
            this.m_panelMain.BackColor = System.Drawing.SystemColors.Control;
            this.m_panelMain.Controls.Add(this.m_buttonEdit);
            this.m_panelMain.Controls.Add(this.m_tableLayoutPanel);
            this.m_panelMain.Controls.Add(this.m_buttonDuplicate);
            this.m_panelMain.Controls.Add(this.m_buttonNew);
            this.m_panelMain.Controls.Add(this.m_textBoxDescription);
            this.m_panelMain.Controls.Add(this.m_listView);
            this.m_panelMain.Controls.Add(this.m_labelFilterList);
            this.m_panelMain.Controls.Add(this.m_btnRun);
            this.m_panelMain.Location = new System.Drawing.Point(0, 0);
            this.m_panelMain.Name = "m_panelMain";
            this.m_panelMain.Size = new System.Drawing.Size(290, 299);
            this.m_panelMain.TabIndex = 18;
            // 
            // m_buttonEdit
            // 
            this.m_buttonEdit.BackColor = System.Drawing.SystemColors.ControlDark;
            this.m_buttonEdit.FlatAppearance.BorderSize = 0;
            this.m_buttonEdit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_buttonEdit.ImageList = this.m_imageListButtons;
            this.m_buttonEdit.Location = new System.Drawing.Point(20, 275);
            this.m_buttonEdit.Margin = new System.Windows.Forms.Padding(0);
            this.m_buttonEdit.Name = "m_buttonEdit";
            this.m_buttonEdit.Size = new System.Drawing.Size(15, 15);
            this.m_buttonEdit.TabIndex = 6;
            this.m_buttonEdit.UseVisualStyleBackColor = false;
            this.m_buttonEdit.Visible = false;
            this.m_buttonEdit.Click += new System.EventHandler(this.m_buttonEdit_Click);
            // 
            // m_imageListButtons
            // 
            this.m_imageListButtons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_imageListButtons.ImageStream")));
            this.m_imageListButtons.TransparentColor = System.Drawing.Color.Transparent;
            this.m_imageListButtons.Images.SetKeyName(0, "add18x19.ico");
            this.m_imageListButtons.Images.SetKeyName(1, "duplicate18x19.ico");
            // 
            // m_tableLayoutPanel
            // 
            this.m_tableLayoutPanel.ColumnCount = 1;
            this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanel.Controls.Add(this.m_linkLabelToggleConfigPane, 0, 0);
            this.m_tableLayoutPanel.Location = new System.Drawing.Point(20, 230);
            this.m_tableLayoutPanel.Name = "m_tableLayoutPanel";
            this.m_tableLayoutPanel.RowCount = 1;
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.m_tableLayoutPanel.Size = new System.Drawing.Size(250, 22);
            this.m_tableLayoutPanel.TabIndex = 21;
            // 
            // m_buttonDuplicate
            // 
            this.m_buttonDuplicate.FlatAppearance.BorderSize = 0;
            this.m_buttonDuplicate.ImageIndex = 1;
            this.m_buttonDuplicate.ImageList = this.m_imageListButtons;
            this.m_buttonDuplicate.Location = new System.Drawing.Point(224, 6);
            this.m_buttonDuplicate.Margin = new System.Windows.Forms.Padding(0);
            this.m_buttonDuplicate.Name = "m_buttonDuplicate";
            this.m_buttonDuplicate.Size = new System.Drawing.Size(22, 22);
            this.m_buttonDuplicate.TabIndex = 5;
            this.m_buttonDuplicate.UseVisualStyleBackColor = true;
            this.m_buttonDuplicate.Click += new System.EventHandler(this.m_buttonDuplicate_Click);
            // 
            // m_buttonNew
            // 
            this.m_buttonNew.FlatAppearance.BorderSize = 0;
            this.m_buttonNew.ImageIndex = 0;
            this.m_buttonNew.ImageList = this.m_imageListButtons;
            this.m_buttonNew.Location = new System.Drawing.Point(250, 6);
            this.m_buttonNew.Margin = new System.Windows.Forms.Padding(0);
            this.m_buttonNew.Name = "m_buttonNew";
            this.m_buttonNew.Size = new System.Drawing.Size(22, 22);
            this.m_buttonNew.TabIndex = 4;
            this.m_buttonNew.UseVisualStyleBackColor = true;
            this.m_buttonNew.Click += new System.EventHandler(this.m_buttonNew_Click);
            // 
            // m_textBoxDescription
            // 
            this.m_textBoxDescription.Location = new System.Drawing.Point(20, 184);
            this.m_textBoxDescription.Multiline = true;
            this.m_textBoxDescription.Name = "m_textBoxDescription";
            this.m_textBoxDescription.Size = new System.Drawing.Size(250, 46);
            this.m_textBoxDescription.TabIndex = 1;
            this.m_textBoxDescription.Enter += new System.EventHandler(this.m_textBoxDescription_Enter);
            this.m_textBoxDescription.Leave += new System.EventHandler(this.m_textBoxDescription_Leave);
            // 
            // m_listView
            // 
            this.m_listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.m_listView.ContextMenuStrip = this.contextMenuStrip1;
            this.m_listView.FullRowSelect = true;
            this.m_listView.GridLines = true;
            this.m_listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.m_listView.HideSelection = false;
            this.m_listView.LabelEdit = true;
            this.m_listView.LabelWrap = false;
            this.m_listView.Location = new System.Drawing.Point(20, 42);
            this.m_listView.MultiSelect = false;
            this.m_listView.Name = "m_listView";
            this.m_listView.Size = new System.Drawing.Size(250, 142);
            this.m_listView.TabIndex = 0;
            this.m_listView.UseCompatibleStateImageBehavior = false;
            this.m_listView.View = System.Windows.Forms.View.Details;
            this.m_listView.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.m_listView_AfterLabelEdit);
            this.m_listView.BeforeLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.m_listView_BeforeLabelEdit);
            this.m_listView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_listView_KeyDown);
            this.m_listView.Resize += new System.EventHandler(this.m_listView_Resize);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Width = 392;
            // 
            // FilterConfigUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(979, 635);
            this.Controls.Add(this.m_filterConfigurationEditPanel);
            this.Controls.Add(this.m_panelMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FilterConfigUI";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FILTER_CONFIGURATION_TITLE";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FilterConfigUI_FormClosing);
            this.Load += new System.EventHandler(this.FilterConfigUI_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FilterConfigUI_KeyDown);
            this.m_splitContainer.Panel1.ResumeLayout(false);
            this.m_splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_splitContainer)).EndInit();
            this.m_splitContainer.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.m_filterConfigurationEditPanel.ResumeLayout(false);
            this.m_filterConfigurationEditPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_dataGridView)).EndInit();
            this.m_panelMain.ResumeLayout(false);
            this.m_panelMain.PerformLayout();
            this.m_tableLayoutPanel.ResumeLayout(false);
            this.m_tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button m_btnSave;
        private System.Windows.Forms.Button m_btnCancel;
        private System.Windows.Forms.Button m_btnOK;
        private FilterConfigTreeView m_tvConfig1;
        private FilterConfigTreeView m_tvConfig2;
        private System.Windows.Forms.Label m_labelConfig2;
        private System.Windows.Forms.Label m_labelConfig1;
        private System.Windows.Forms.SplitContainer m_splitContainer;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem duplicateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem renameToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ImageList m_imageListTreeView;
        private System.Windows.Forms.Button m_btnRun;
        private System.Windows.Forms.Button m_btnHelp;
        private System.Windows.Forms.Label m_labelFilterList;
        private System.Windows.Forms.Panel m_filterConfigurationEditPanel;
        private System.Windows.Forms.Label m_labelConfigurationTitle;
        private System.Windows.Forms.Label m_labelExpandIndicator;
        private System.Windows.Forms.LinkLabel m_linkLabelToggleConfigPane;
        private System.Windows.Forms.Panel m_panelMain;
        private System.Windows.Forms.TextBox m_textBoxDescription;
        private System.Windows.Forms.ImageList m_imageListButtons;
        private System.Windows.Forms.ToolTip m_toolTip;
        private System.Windows.Forms.Button m_buttonDuplicate;
        private System.Windows.Forms.Button m_buttonEdit;
        private System.Windows.Forms.Button m_buttonNew;
        private FilterConfig.customTools.ListViewAlwaysOneSelected m_listView;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanel;
        private System.Windows.Forms.DataGridView m_dataGridView;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ImageList m_imageListRun;
    }
}
