/*
 * Lists filter configurations in a list view and edits the selected one in a side panel: an
 * in-side tree, an out-side tree, three length settings in a grid, and a description box. Storage
 * and file work go through a FilterConfigController, which the constructor creates and hands this
 * form. Each list item's Tag holds its Configuration, and almost every handler reads the current
 * selection through getSelectedConfiguration. On Load the controller loads and lists the files, a
 * configuration is selected, and vUpdateConfigurationSettings copies it into the trees, grid and
 * description. Edits flow back from the tree check handlers, the grid value handler and the
 * description Leave handler.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

using weldavik.bridge;
using weldavik.bridge.classification;
using FilterConfig.customTools;
using FilterConfig.Modules;

namespace FilterConfig
{
    public partial class FilterConfigUI : Form
    {
        /// <summary>
        /// Settings store lengths in meters while the grid shows millimeters. Dividing by this
        /// factor turns meters into millimeters, and multiplying turns millimeters back into
        /// meters, e.g. 0.25 m / 0.001 = 250 mm.
        /// </summary>
        const double dScaleMMToMeter = 0.001;
        /// <summary>
        /// Created in the constructor with this form, whose public accessors below expose the list
        /// view, both trees and the description box.
        /// </summary>
        FilterConfigController m_controller;

        ILocalization m_localization;

        /// <summary>
        /// May be null, or may return null for a class name; iconFromIfcClassNameGet then falls
        /// back to a blank bitmap of the icon size.
        /// </summary>
        Func<string, Bitmap> m_getIconFrom;
        /// <summary>
        /// Width and height used for the tree image list and for every blank bitmap made here.
        /// </summary>
        int m_iconWidth;
        int m_iconHeight;

        /// <summary>
        /// Invoked by the Run handler only after the form has been disposed.
        /// </summary>
        Action m_runCollisionCheck;
        Action m_showHelpMenu;

        /// <summary>
        /// True while code writes the grid cells, so CellValueChanged and CellEndEdit ignore those
        /// writes and do not treat them as user edits.
        /// </summary>
        bool m_boUpdatingDataGridView = false;

        #region Initialization

        /// <summary>
        /// The delegates and localization are stored before InitializeComponent.
        /// InitializeDataGridView must come after it, because it needs the grid that
        /// InitializeComponent creates and the stored m_localization.
        /// </summary>
        public FilterConfigUI(
            Admin classificationAdmin, ILocalization localization, Directories directories,
            Func<string, Bitmap> getIconFrom, Func<Tuple<int, int>> iconSize,
            Action runCollisionCheck, Action showHelpMenu, FilterConfigModule module)
        {
            m_getIconFrom = getIconFrom;
            m_runCollisionCheck = runCollisionCheck;
            m_showHelpMenu = showHelpMenu;
            m_localization = localization;

            InitializeComponent();

            InitializeDataGridView();

            // With no size provider, 16 by 15 is used, the same as the designer's image size.
            if (iconSize != null)
            {
                Tuple<int, int> iconDim = iconSize.Invoke();
                m_iconWidth = iconDim.Item1;
                m_iconHeight = iconDim.Item2;
            }
            else
            {
                m_iconWidth = 16;
                m_iconHeight = 15;
            }
            // Set before the controller is created, so the tree image list has its final size
            // before the controller exists.
            m_imageListTreeView.ImageSize = new Size(m_iconWidth, m_iconHeight);
            // The single column is kept as wide as the list's client area; m_listView_Resize
            // repeats this on every resize.
            columnHeader1.Width = m_listView.ClientSize.Width;

            m_controller = new FilterConfigController(this, classificationAdmin, m_localization, directories, module);

            // These texts replace the designer's placeholder keys with localized strings; Load
            // sets some of them again.
            m_btnSave.Text = m_localization.localize("FilterConfig", "SAVE");
            m_btnCancel.Text = m_localization.localize("FilterConfig", "CANCEL");
            m_btnOK.Text = m_localization.localize("FilterConfig", "OK");
            m_labelConfig2.Text = m_localization.localize("FilterConfig", "CONFIGURATION_2");
            m_labelConfig1.Text = m_localization.localize("FilterConfig", "CONFIGURATION_1");
            m_btnRun.Text = m_localization.localize("FilterConfig", "RUN");
            m_btnHelp.Text = m_localization.localize("FilterConfig", "HELP");
            m_labelFilterList.Text = m_localization.localize("FilterConfig", "FILTER_LIST_TITLE");
            m_labelConfigurationTitle.Text = m_localization.localize("FilterConfig", "CONFIGURATION_TITLE");
            Text = m_localization.localize("FilterConfig", "FILTER_CONFIGURATION_TITLE");
        }

        #endregion

        #region ButtonClick

        /// <summary>
        /// The chosen filter name is set before saving, so that name is saved as the initial
        /// configuration; with no filter selected, that name is empty. The form is disposed before
        /// the check runs, and the check runs synchronously.
        /// </summary>
        private void m_btnRun_Click(object sender, EventArgs e)
        {
            m_controller.InitialConfigurationFileName = sGetSelectedFilterName();
            m_controller.SaveAllConfigurations();

            Dispose();
            m_runCollisionCheck(); // Synchronous call
        }

        /// <summary>
        /// OK saves every configuration and then disposes the form. Cancel only disposes, and
        /// SaveAllConfigurations is not called.
        /// </summary>
        private void m_btnOK_Click(object sender, EventArgs e)
        {
            m_controller.SaveAllConfigurations();
            Dispose();
        }

        private void m_btnCancel_Click(object sender, EventArgs e)
        {
            Dispose();
        }

        /// <summary>
        /// The designer hides this button. Saving through it keeps the form open.
        /// </summary>
        private void m_btnSave_Click(object sender, EventArgs e)
        {
            m_controller.SaveAllConfigurations();
        }

        private void m_btnHelp_Click(object sender, EventArgs e)
        {
            m_showHelpMenu();
        }

        /// <summary>
        /// Auto-sizing with GrowAndShrink lets the form shrink to the list panel while the edit
        /// panel is hidden and grow when it is shown. The panel starts collapsed.
        /// </summary>
        private void FilterConfigUI_Load(object sender, EventArgs e)
        {
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            m_filterConfigurationEditPanel.AutoSize = true;
            m_filterConfigurationEditPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            m_filterConfigurationEditPanel.Visible = false;

            m_labelFilterList.Text = m_localization.localize("FilterConfig", "FILTER_LIST_TITLE");
            m_linkLabelToggleConfigPane.Text = m_localization.localize("FilterConfig", "LINK_COLLAPSED");
            m_labelConfigurationTitle.Text = m_localization.localize("FilterConfig", "CONFIGURATION_TITLE");

            m_toolTip.SetToolTip(m_buttonNew, m_localization.localize("FilterConfig", "BUTTON_NEW_TOOLTIP"));
            m_toolTip.SetToolTip(m_buttonEdit, m_localization.localize("FilterConfig", "BUTTON_EDIT_TOOLTIP"));
            m_toolTip.SetToolTip(m_buttonDuplicate, m_localization.localize("FilterConfig", "BUTTON_DUPLICATE_TOOLTIP"));

            vEnableWatermarkDescription(true);

            m_tvConfig1.AfterCheck += new TreeViewEventHandler(m_tvConfig1_AfterCheck);
            m_tvConfig2.AfterCheck += new TreeViewEventHandler(m_tvConfig2_AfterCheck);

            // The configuration files are loaded and listed before any selection is attempted,
            // because setSelectedConfig searches the list items.
            m_controller.vInitAllConfigFiles();
            m_controller.vRefreshListView();
            // Returns false for a blank name or a name that matches no item; the first item is
            // then selected. With an empty list nothing is selected, and
            // vUpdateConfigurationSettings returns without filling anything.
            if (setSelectedConfig(m_controller.InitialConfigurationFileName) == false)
            {
                vSetSelectedConfigToFirstInList();
            }
            vUpdateConfigurationSettings();


            // Attached only after the first fill. Selecting an item above raises no
            // SelectedIndexChanged here, which is why vUpdateConfigurationSettings is called once
            // explicitly.
            m_dataGridView.CellValueChanged += new DataGridViewCellEventHandler(m_dataGridView_CellValueChanged);
            m_listView.SelectedIndexChanged += new EventHandler(m_listView_SelectedIndexChanged);
        }

        /// <summary>
        /// Shows or hides the edit panel and switches the link text between the expanded and
        /// collapsed strings. With form auto-sizing on, the form's size follows the panel.
        /// </summary>
        private void toggleConfigurationPanel(bool expand)
        {
            m_filterConfigurationEditPanel.Visible = expand;
            if (m_filterConfigurationEditPanel.Visible) // Expand
            {
                m_linkLabelToggleConfigPane.Text = m_localization.localize("FilterConfig", "LINK_EXPANDED");
            }
            else // Collapse
            {
                m_linkLabelToggleConfigPane.Text = m_localization.localize("FilterConfig", "LINK_COLLAPSED");
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// These accessors return the live controls themselves, so callers change what the form
        /// shows directly.
        /// </summary>
        public ListView lvGetFilterListView()
        {
            return m_listView;
        }

        public FilterConfigTreeView TreeViewLeft()
        {
            return m_tvConfig1;
        }

        public FilterConfigTreeView TreeViewRight()
        {
            return m_tvConfig2;
        }

        public TextBox textBoxDescription()
        {
            return m_textBoxDescription;
        }

        /// <summary>
        /// Appends the icon and returns its index, which is the count after the add minus one: with
        /// three images present, the new icon gets index 3. Each call appends, even for a class
        /// name added before.
        /// </summary>
        public int iAddIfcClassIconToImageList(string sIfcClassName) //Returns index of the icon
        {
            m_imageListTreeView.Images.Add(iconFromIfcClassNameGet(sIfcClassName));
            return m_imageListTreeView.Images.Count - 1;
        }

        /// <summary>
        /// Appends an empty bitmap of the icon size and returns its index in the same way.
        /// </summary>
        public int iAddBlankIconToImageList() //Returns index of the icon
        {
            m_imageListTreeView.Images.Add(new Bitmap(m_iconWidth, m_iconHeight));
            return m_imageListTreeView.Images.Count - 1;
        }

        /// <summary>
        /// Uses the icon delegate when one is set and it returns a bitmap. Otherwise a new blank
        /// bitmap of the icon size is returned.
        /// </summary>
        public Bitmap iconFromIfcClassNameGet(string sIfcClassName)
        {
            if (m_getIconFrom != null)
            {
                Bitmap icon = m_getIconFrom(sIfcClassName);
                if (icon != null)
                {
                    return icon;
                }
            }

            return new Bitmap(m_iconWidth, m_iconHeight);
        }

        /// <summary>
        /// The Configuration goes into the item's Tag, which the selection helpers cast back.
        /// Default configurations are shown in bold.
        /// </summary>
        public void vAddConfigurationFilterToListView(Configuration config)
        {
            ListViewItem item = new ListViewItem();
            item.Text = config.DisplayName;
            item.Tag = config;

            FontStyle style = config.boDefaultConfiguration() ? FontStyle.Bold : FontStyle.Regular;
            item.Font = new Font("Microsoft Sans Serif", 8.25F, style);
            m_listView.Items.Add(item);
        }

        #endregion

        /// <summary>
        /// The handler is detached while vAfterCheckNode runs, so check changes made on other nodes
        /// do not re-enter it. The tree is then copied into the selected configuration's in-side
        /// tree, if a configuration is selected.
        /// </summary>
        private void m_tvConfig1_AfterCheck(object sender, TreeViewEventArgs e)
        {
            m_tvConfig1.AfterCheck -= new TreeViewEventHandler(m_tvConfig1_AfterCheck);
            m_controller.vAfterCheckNode(e.Node, true);
            Configuration confCurrent = getSelectedConfiguration();
            if (confCurrent != null)
            {
                // Copies from the display tree into the configuration, the opposite direction of
                // vUpdateConfigurationSettings.
                m_controller.CopyTreeNodes(m_tvConfig1, confCurrent.TreeViews()[(int)EDirection.eIn]);
            }
            m_tvConfig1.AfterCheck += new TreeViewEventHandler(m_tvConfig1_AfterCheck);
        }

        private void m_tvConfig2_AfterCheck(object sender, TreeViewEventArgs e)
        {
            m_tvConfig2.AfterCheck -= new TreeViewEventHandler(m_tvConfig2_AfterCheck);
            m_controller.vAfterCheckNode(e.Node, true);
            Configuration confCurrent = getSelectedConfiguration();
            if (confCurrent != null)
            {
                // The right tree maps to the out-side tree of the configuration, as the left maps
                // to the in-side.
                m_controller.CopyTreeNodes(m_tvConfig2, confCurrent.TreeViews()[(int)EDirection.eOut]);
            }
            m_tvConfig2.AfterCheck += new TreeViewEventHandler(m_tvConfig2_AfterCheck);
        }

        /// <summary>
        /// Returns "" with no selection. The Run handler passes this value on as the initial name,
        /// and setSelectedConfig treats a blank name as no match.
        /// </summary>
        public string sGetSelectedFilterName()
        {
            Configuration conf = getSelectedConfiguration();
            return conf == null ? "" : conf.sFileName();
        }

        /// <summary>
        /// Returns a configuration only when exactly one item is selected; otherwise returns null.
        /// </summary>
        public Configuration getSelectedConfiguration()
        {
            return m_listView.SelectedItems.Count == 1 ?
                (Configuration)m_listView.SelectedItems[0].Tag : null;
        }

        /// <summary>
        /// Compares each item's file name with the given name after lowercasing both, so "Walls"
        /// matches "walls". The first match is selected and scrolled into view. Every item's Tag
        /// must be a Configuration, or the cast throws.
        /// </summary>
        public bool setSelectedConfig(string sFileName)
        {
            if (string.IsNullOrWhiteSpace(sFileName))
            {
                return false;
            }

            foreach (ListViewItem item in m_listView.Items)
            {
                if (((Configuration)(item.Tag)).sFileName().ToLower().Equals(sFileName.ToLower()))
                {
                    item.Selected = true;
                    item.EnsureVisible();
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Leaves the selection unchanged when the list is empty.
        /// </summary>
        private void vSetSelectedConfigToFirstInList()
        {
            if (m_listView.Items.Count > 0)
            {
                m_listView.Items[0].Selected = true;
            }
        }

        /// <summary>
        /// An index outside 0 to Count-1 is ignored.
        /// </summary>
        public void vSetSelectedConfig(int index)
        {
            if (index >= 0 && index < m_listView.Items.Count)
            {
                m_listView.Items[index].Selected = true;
            }
        }

        /// <summary>
        /// Menu texts are localized each time the menu opens. With no selection the menu is
        /// cancelled and does not appear. For a default configuration, Edit, Delete and Rename are
        /// disabled, while New and Duplicate stay enabled.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            newToolStripMenuItem.Text = m_localization.localize("FilterConfig", "FILTER_NEW");
            duplicateToolStripMenuItem.Text = m_localization.localize("FilterConfig", "FILTER_DUPLICATE");
            renameToolStripMenuItem.Text = m_localization.localize("FilterConfig", "FILTER_RENAME");
            deleteToolStripMenuItem.Text = m_localization.localize("FilterConfig", "FILTER_DELETE");
            editToolStripMenuItem.Text = m_localization.localize("FilterConfig", "FILTER_EDIT");

            Configuration config = getSelectedConfiguration();
            if (config == null)
            {
                e.Cancel = true;
                return;
            }

            var boConfigIsNotDefault = !config.boDefaultConfiguration();
            editToolStripMenuItem.Enabled = boConfigIsNotDefault;
            deleteToolStripMenuItem.Enabled = boConfigIsNotDefault;
            renameToolStripMenuItem.Enabled = boConfigIsNotDefault;
        }

        /// <summary>
        /// Only expands the panel, which already shows the selected configuration.
        /// </summary>
        private void editToolStripMenuItem_Click(object sender, EventArgs e)
        {
            toggleConfigurationPanel(true);
        }

        /// <summary>
        /// No source configuration is passed. The panel expands only if the dialog ends with OK.
        /// </summary>
        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var result = m_controller.openNameFilterDialog(m_localization.localize("FilterConfig", "FILTER_NEW"), null, true);
            if (result == DialogResult.OK)
            {
                toggleConfigurationPanel(true);
            }
        }

        /// <summary>
        /// Passes the selected configuration as the source. The menu cannot open without a
        /// selection, and the toolbar button checks for one.
        /// </summary>
        private void duplicateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var result = m_controller.openNameFilterDialog(m_localization.localize("FilterConfig", "FILTER_DUPLICATE"), getSelectedConfiguration(), false);
            if (result == DialogResult.OK)
            {
                toggleConfigurationPanel(true);
            }
        }

        private void renameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_controller.vRenameSelectedConfiguration();
        }

        /// <summary>
        /// Asks for confirmation and names the selected file. The index is taken before removal,
        /// and the controller is called while the item is still selected. Afterwards the previous
        /// item is selected, or index 0 when the first item was deleted: deleting index 2 selects
        /// 1, and deleting index 0 selects the item that moved into 0. If the list becomes empty,
        /// nothing is selected.
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var question = m_localization.localize("FilterConfig", "QUESTION_DELETE") + "\n" + sGetSelectedFilterName();
            string caption = m_localization.localize("FilterConfig", "QUESTION_DELETE_CAPTION");
            DialogResult result = MessageBox.Show(question, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (result == DialogResult.Yes)
            {
                if (m_listView.SelectedItems.Count > 0)
                {
                    int index = m_listView.SelectedItems[0].Index;
                    m_controller.vDeleteCurrentFilter();
                    m_listView.Items.Remove(m_listView.SelectedItems[0]);
                    if (index > 0)
                    {
                        --index;
                    }
                    vSetSelectedConfig(index);
                }
            }
        }

        private void m_listView_SelectedIndexChanged(object sender, EventArgs e)
        {
            vUpdateConfigurationSettings();
        }

        /// <summary>
        /// Default configurations cannot be renamed in place. The default check is the same one
        /// that disables Rename in the context menu.
        /// </summary>
        private void m_listView_BeforeLabelEdit(object sender, LabelEditEventArgs e)
        {
            if (((Configuration)m_listView.Items[e.Item].Tag).boDefaultConfiguration())
            {
                e.CancelEdit = true; //Do not allow user to rename default configuration
            }
        }

        /// <summary>
        /// A null label means the edit ended without a new text. An unchanged name is also a no-op.
        /// An invalid name or a name whose file already exists is rejected with a message, and the
        /// old text stays.
        /// </summary>
        private void m_listView_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            Configuration configOld = (Configuration)m_listView.Items[e.Item].Tag;
            if (e.Label == null || e.Label.Equals(configOld.DisplayName))
            {
                return; // Name does not change
            }


            if (m_controller.boIsValidFileName(e.Label) == false) //Check for correct name
            {
                MessageBox.Show(m_localization.localize("FilterConfig", "ERROR_INVALID_FILENAME") + ":\n\"" + e.Label, m_localization.localize("FilterConfig", "ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.CancelEdit = true;
                return;
            }

            if (m_controller.boFileAlreadyExist(e.Label) == true) //Check whether file exist
            {
                MessageBox.Show(m_localization.localize("FilterConfig", "ERROR_FILE_ALREADY_EXISTS") + ":\n\"" + e.Label, m_localization.localize("FilterConfig", "ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.CancelEdit = true;
                return;
            }

            // The new file sits in the same directory as the old one, with ".xml" appended to the
            // label: old "dir\A.xml" with label "B" becomes "dir\B.xml", and the display name
            // becomes "B".
            string sNewFilePath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(configOld.FilePath), e.Label + ".xml");

            // A new Configuration built from the old one carries the new path and name, so the old
            // object is left as it was for vUpdateConfigurationSettings to compare or replace.
            Configuration configNew = new Configuration(configOld);
            configNew.FilePath = sNewFilePath;
            configNew.DisplayName = Path.GetFileNameWithoutExtension(sNewFilePath);

            // The file on disk is moved only if the old file exists; otherwise only the in-memory
            // configuration is renamed.
            if (File.Exists(configOld.FilePath))
            {
                File.Move(configOld.FilePath, sNewFilePath); //Rename File
            }

            m_controller.vUpdateConfigFilter(configOld, configNew);

            ListViewItem item = new ListViewItem();
            item.Text = configNew.DisplayName;
            item.Tag = configNew;

            FontStyle style = configNew.boDefaultConfiguration() ? FontStyle.Bold : FontStyle.Regular;
            item.Font = new Font("Microsoft Sans Serif", 8.25F, style);

            // The item is replaced instead of edited, so the new Configuration becomes its Tag. It
            // is then reselected and scrolled into view.
            m_listView.Items[e.Item] = item;
            m_listView.Items[e.Item].Selected = true;
            m_listView.Items[e.Item].EnsureVisible();
        }
        
        private void m_listView_Resize(object sender, EventArgs e)
        {
            columnHeader1.Width = m_listView.ClientSize.Width;
        }

        private void m_linkLabelToggleConfigPane_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            toggleConfigurationPanel(!m_filterConfigurationEditPanel.Visible);
        }

        /// <summary>
        /// Enter with a selected item acts like the Run button, which saves, disposes the form and
        /// starts the check.
        /// </summary>
        private void m_listView_KeyDown(object sender, KeyEventArgs e)
        {
            if (m_listView.SelectedItems.Count > 0 && e.KeyCode == Keys.Return)
            {
                m_btnRun.PerformClick();
            }
        }

        /// <summary>
        /// Gray text marks the watermark. Enabling always overwrites the box with the watermark
        /// text. Disabling clears the box only when it is not already black, so entering a box with
        /// real text keeps that text.
        /// </summary>
        private void vEnableWatermarkDescription(bool boEnable)
        {
            if (boEnable)
            {
                m_textBoxDescription.Text = m_localization.localize("FilterConfig", "TEXTBOX_WATERMARK_TEXT");
                m_textBoxDescription.ForeColor = Color.Gray;
            }
            else
            {
                if (m_textBoxDescription.ForeColor == Color.Black)
                {
                    return;
                }
                m_textBoxDescription.Text = "";
                m_textBoxDescription.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// Public, and driven by the current selection; it does nothing when none is selected. It
        /// copies the configuration's trees into the display trees, rewrites the grid through
        /// updateDataGridView, and shows the description split on line feeds, or the watermark when
        /// the description is null or only whitespace.
        /// </summary>
        public void vUpdateConfigurationSettings()
        {
            var selectedConfig = getSelectedConfiguration();
            if (selectedConfig == null)
            {
                return;
            }
            m_labelConfigurationTitle.Text = m_localization.localize("FilterConfig", "CONFIGURATION_TITLE") + selectedConfig.ToString();

            m_controller.CopyTreeNodes(selectedConfig.TreeViews()[(int)EDirection.eIn], m_tvConfig1);
            m_controller.CopyTreeNodes(selectedConfig.TreeViews()[(int)EDirection.eOut], m_tvConfig2);
            updateDataGridView(selectedConfig.Settings);

            var description = selectedConfig.Settings.Description ?? "";
            var boIsDescriptionEmpty = string.IsNullOrEmpty(description.Trim());
            vEnableWatermarkDescription(boIsDescriptionEmpty);
            if (boIsDescriptionEmpty == false)
            {
                m_textBoxDescription.Lines = description.Split('\n');
            }

            var boIsConfigDefault = selectedConfig.boDefaultConfiguration();
            // A default configuration gets a read-only description and grayed, read-only value
            // cells. Other configurations get all of them editable.
            m_textBoxDescription.ReadOnly = boIsConfigDefault;
            // Rows 0 to 2 always exist, because InitializeDataGridView adds exactly three rows.
            enableDataGridViewCell(m_dataGridView.Rows[0].Cells[1], !boIsConfigDefault);
            enableDataGridViewCell(m_dataGridView.Rows[1].Cells[1], !boIsConfigDefault);
            enableDataGridViewCell(m_dataGridView.Rows[2].Cells[1], !boIsConfigDefault);

            // Focus returns to the list, so keys such as Enter go to the list handler.
            m_listView.Focus();
        }

        private void m_textBoxDescription_Enter(object sender, EventArgs e)
        {
            vEnableWatermarkDescription(false);
        }

        /// <summary>
        /// Whitespace-only text brings the watermark back. The controller's save runs on every
        /// Leave, whether or not the text changed.
        /// </summary>
        private void m_textBoxDescription_Leave(object sender, EventArgs e)
        {
            bool boIsEmpty = string.IsNullOrEmpty(m_textBoxDescription.Text.Trim());
            vEnableWatermarkDescription(boIsEmpty);
            m_controller.vSaveCurrentDescription();
        }

        /// <summary>
        /// The toolbar buttons reuse the menu handlers. Duplicate checks for a selection itself,
        /// because it does not pass through the menu's Opening check.
        /// </summary>
        private void m_buttonNew_Click(object sender, EventArgs e)
        {
            newToolStripMenuItem_Click(sender, e);
        }

        private void m_buttonEdit_Click(object sender, EventArgs e)
        {
            editToolStripMenuItem_Click(sender, e);
        }

        private void m_buttonDuplicate_Click(object sender, EventArgs e)
        {
            if (getSelectedConfiguration() != null)
            {
                duplicateToolStripMenuItem_Click(sender, e);
            }
        }

        #region DataGridView
        /// <summary>
        /// Column 0 holds read-only labels and column 1 the editable values. The rows are, in
        /// order, distance, pipe diameter and cable diameter; updateDataGridView and
        /// CellValueChanged both rely on this order. The "0 mm" values stay until a configuration
        /// is shown.
        /// </summary>
        private void InitializeDataGridView()
        {
            m_dataGridView.ColumnCount = 2;
            m_dataGridView.Columns[0].Name = "Description";
            m_dataGridView.Columns[1].Name = "Value";
            m_dataGridView.Columns[0].ReadOnly = true;
            m_dataGridView.Columns[1].ReadOnly = false;
            m_dataGridView.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // Add rows
            string[] row1 = { m_localization.localize("FilterConfig", "IGNORE_DISTANCE"), "0 mm" };
            string[] row2 = { m_localization.localize("FilterConfig", "IGNORE_PIPES"), "0 mm" };
            string[] row3 = { m_localization.localize("FilterConfig", "IGNORE_CABLES"), "0 mm" };

            object[] rows = new object[] { row1, row2, row3 };

            foreach (string[] rowArray in rows)
            {
                m_dataGridView.Rows.Add(rowArray);
            }
        }

        private void updateDataGridView(ConfigurationSettings settings)
        {
            // Converts meters to millimeters for display, e.g. 0.25 m becomes 250.
            double distance = settings.Distance / dScaleMMToMeter;
            double minPipeDiameter = settings.MinPipeDiameter / dScaleMMToMeter;
            double minCableDiameter = settings.MinCableDiameter / dScaleMMToMeter;

            m_boUpdatingDataGridView = true;
            // The number is formatted in the current culture, so a comma decimal can appear;
            // parseNumber turns commas into dots when reading back.
            m_dataGridView.Rows[0].Cells[1].Value = distance.ToString() + " mm";
            m_dataGridView.Rows[1].Cells[1].Value = minPipeDiameter.ToString() + " mm";
            m_dataGridView.Rows[2].Cells[1].Value = minCableDiameter.ToString() + " mm";
            m_boUpdatingDataGridView = false;
        }

        /// <summary>
        /// Writes an edited value into the selected configuration. It does nothing while
        /// updateDataGridView is writing the cells, or when no configuration is selected.
        /// </summary>
        private void m_dataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (m_boUpdatingDataGridView || getSelectedConfiguration() == null)
            {
                return;
            }
            try
            {
                // The absolute value is used, so "-5 mm" is stored as 0.005 m. A value without
                // digits makes parseNumber throw; the catch shows an error and the stored setting
                // stays unchanged.
                var value = Math.Abs(parseNumber((string)m_dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value));
                var settings = getSelectedConfiguration().Settings;
                switch (e.RowIndex)
                {
                    case 0:
                        settings.Distance = value;
                        break;
                    case 1:
                        settings.MinPipeDiameter = value;
                        break;
                    case 2:
                        settings.MinCableDiameter = value;
                        break;
                }
                // After editing the last row, the current cell moves back to the first value cell.
                // The flag is raised while moving: under Mono the move commits the edit again and
                // would re-enter this handler.
                if (m_dataGridView.CurrentCell.RowIndex == m_dataGridView.Rows.Count - 1)
                {
                    m_boUpdatingDataGridView = true;
                    m_dataGridView.CurrentCell = m_dataGridView.Rows[0].Cells[1];
                    m_boUpdatingDataGridView = false;
                }
            }
            catch
            {
                MessageBox.Show(m_localization.localize("FilterConfig", "ERROR_INVALID_INPUT"), m_localization.localize("FilterConfig", "ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Empty or null text gives 0. Commas become dots, and everything after the last digit is
        /// cut off, so a unit suffix is dropped: "12,5 mm" becomes "12.5", which parses to 12.5 and
        /// is returned as 0.0125 m. Text with no digit leaves an empty string, and double.Parse
        /// throws a FormatException that the caller catches.
        /// </summary>
        private double parseNumber(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return 0;
            }
            text = text.Replace(',', '.');
            int end = text.LastIndexOfAny("0123456789".ToCharArray());
            return double.Parse(text.Substring(0, end + 1), CultureInfo.InvariantCulture) * dScaleMMToMeter;
        }

        /// <summary>
        /// Enabling restores the row's default colors. Disabling makes the cell read-only and gray.
        /// </summary>
        private void enableDataGridViewCell(DataGridViewCell cell, bool enabled)
        {
            cell.ReadOnly = !enabled;
            if (enabled)
            {
                cell.Style.BackColor = cell.OwningRow.DefaultCellStyle.BackColor;
                cell.Style.ForeColor = cell.OwningRow.DefaultCellStyle.ForeColor;
            }
            else
            {
                cell.Style.BackColor = Color.LightGray;
                cell.Style.ForeColor = Color.DarkGray;
            }
        }

        /// <summary>
        /// Rewrites all three cells from the stored settings, so a cell always ends in the
        /// "&lt;number&gt; mm" form after an edit. A rejected entry shows the stored value again.
        /// With no configuration selected, the cells are left as they are.
        /// </summary>
        private void m_dataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (m_boUpdatingDataGridView || getSelectedConfiguration() == null)
            {
                return;
            }
            updateDataGridView(getSelectedConfiguration().Settings);
        }

        /// <summary>
        /// Clears the selection on every change, so no grid cell stays highlighted.
        /// </summary>
        private void m_dataGridView_SelectionChanged(object sender, EventArgs e)
        {
            m_dataGridView.ClearSelection();
        }
        #endregion

        /// <summary>
        /// Moving focus to the Run button raises Leave on the description box if it had focus, so
        /// its save handler runs before the form closes.
        /// </summary>
        private void FilterConfigUI_FormClosing(object sender, FormClosingEventArgs e)
        {
            m_btnRun.Focus();
        }

        /// <summary>
        /// KeyPreview lets the form see Escape before any child control. Focus leaves the
        /// description box first, so its Leave handler saves the text; the form is then disposed
        /// without calling SaveAllConfigurations.
        /// </summary>
        private void FilterConfigUI_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                if (m_textBoxDescription.Focused)
                {
                    m_listView.Focus();
                }
                Dispose();
            }
        }
    }
}
