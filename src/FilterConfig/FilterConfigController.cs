/*
 * Keeps the list of configurations and connects it to the filter dialog. It builds one class
 * hierarchy from the classification mapping and the clash selection files, gives every
 * configuration its own clone of it, and then lets each configuration apply its file.
 * Configurations come from two folders: read-only defaults under the install directory and
 * editable ones under the first user directory. New, duplicated and deleted entries live in the
 * user folder. It also keeps check marks consistent between parent and child nodes as nodes are
 * checked.
 */
namespace FilterConfig
{
    using System;
    using System.IO;
    using System.Windows.Forms;
    using System.Collections.Generic;
    using System.Xml;
    using System.Xml.Linq;
    using System.Linq;
    using weldavik.bridge.classification;
    using Modules;
   
    public class FilterConfigController
    {
        private FilterConfigUI m_view;
        private weldavik.bridge.IDirectories m_directories;
        private FilterConfigModule m_module;
        private String m_sPathToFilterConfigurations;
        private String m_sPathToDefaultFilterConfigurations;
        private List<Configuration> m_configurations;
        /// <summary>
        /// Master class hierarchy. It is only handed out as clones, so check marks in one
        /// configuration cannot leak into another.
        /// </summary>
        private TreeNode m_defaultTree;
        private Admin m_classificationAdmin;
        private weldavik.bridge.ILocalization m_localization;

        /// <summary>
        /// TreeNode.Clone copies the node with all its children, so each caller gets a separate
        /// hierarchy. This requires the default tree, which exists only when a classification admin
        /// was given.
        /// </summary>
        public TreeNode DefaultTreeCloned
        {
            get
            {
                return (TreeNode) m_defaultTree.Clone();
            }
        }

        /// <summary>
        /// The user folder is the first user directory plus the module's relative path. The default
        /// folder is set only when an install directory is known and stays null otherwise, which
        /// later callers test for.
        /// </summary>
        public FilterConfigController(FilterConfigUI view, weldavik.bridge.classification.Admin classificationAdmin, weldavik.bridge.ILocalization localization, weldavik.bridge.IDirectories directories, FilterConfigModule module)
        {
            m_classificationAdmin = classificationAdmin;
            m_localization = localization;
            m_view = view;
            m_directories = directories;

            m_sPathToFilterConfigurations = Path.Combine(m_directories.userDirectories()[0], module.FilterConfigPath);
         
            String sInstallDirProData = m_directories.installDirectory();
            if (sInstallDirProData != null)
            {
                m_sPathToDefaultFilterConfigurations = Path.Combine(sInstallDirProData, module.FilterConfigPath);               
            }

            m_configurations = new List<Configuration>();
            m_module = module;

            // Runs last because building the tree uses the view, localization and directories
            // assigned above.
            if (classificationAdmin != null)
            {
                m_defaultTree = InitializeDefaultTreeViewStructure();
            }
        }

        public string InitialConfigurationFileName
        {
            get
            {
                return m_module.getFilterName(m_directories, m_localization, false);
            }
            // Stores the chosen name as plain text in a file in the user folder, creating the
            // folder if needed. The getter asks the module for the name instead of reading this
            // file here.
            set
            {
                if (string.IsNullOrWhiteSpace(m_sPathToFilterConfigurations))
                {
                    throw new NullReferenceException("Path to filter configurations was not initialized correctly.");
                }
                if (!Directory.Exists(m_sPathToFilterConfigurations))
                {
                    Directory.CreateDirectory(m_sPathToFilterConfigurations);
                }

                File.WriteAllText(Path.Combine(m_sPathToFilterConfigurations, "DefaultFilter.dat"), value);
            }
        }

        public DialogResult openNameFilterDialog(String sFormTitle, Configuration configuration, bool isNew)
        {
            FilterConfigNameFilterUI input = new FilterConfigNameFilterUI(m_localization, this, m_view, sFormTitle, configuration, isNew);
            input.StartPosition = FormStartPosition.CenterParent;
            return input.ShowDialog();
        }

        /// <summary>
        /// Loads defaults first and user files second, so they appear in that order; both folders
        /// are searched recursively. A default file is kept only if its name has a non-blank
        /// localized text, which becomes its display name, while user files show their bare file
        /// name. Nothing is cleared beforehand, so each call appends a full set again. Check marks
        /// are applied only after all configurations exist.
        /// </summary>
        public void vInitAllConfigFiles()
        {
            if (m_sPathToDefaultFilterConfigurations != null)
            {
                String[] sFileNames = Directory.GetFiles(m_sPathToDefaultFilterConfigurations, "*.xml", SearchOption.AllDirectories);
                foreach (String sFilePath in sFileNames)
                {
                    String rawName = Path.GetFileNameWithoutExtension(sFilePath);
                    String sLocalizedName = m_localization.localize("FilterConfig", rawName);
                    if (!string.IsNullOrWhiteSpace(sLocalizedName))
                    {
                        m_configurations.Add(new Configuration(sFilePath, sLocalizedName, true, DefaultTreeCloned, m_localization));
                    }                
                }
            }

            if (Directory.Exists(m_sPathToFilterConfigurations))
            {
                String[] sFileNames = Directory.GetFiles(m_sPathToFilterConfigurations, "*.xml", SearchOption.AllDirectories);
                foreach (String sFilePath in sFileNames)
                {
                    String sDisplayName = Path.GetFileNameWithoutExtension(sFilePath);
                    m_configurations.Add(new Configuration(sFilePath, sDisplayName, false, DefaultTreeCloned));
                }
            }

            foreach (Configuration config in m_configurations)
            {
                config.LoadConfigIntoTreeViews(this);
            }
        }    

        public void vRefreshListView()
        {
            m_view.lvGetFilterListView().Items.Clear();
            foreach (Configuration config in m_configurations)
            {
                m_view.vAddConfigurationFilterToListView(config);
            }
        }

        /// <summary>
        /// Blank names are ignored. The file is not written here; it appears on disk only when Save
        /// runs.
        /// </summary>
        public void vAddNewConfigFilter(String sFileName)
        {
            if (string.IsNullOrWhiteSpace(sFileName))
            {
                return;
            }

            Configuration newConfig = new Configuration(Path.Combine(m_sPathToFilterConfigurations, sFileName + ".xml"), sFileName, false, DefaultTreeCloned);
            m_configurations.Add(newConfig);
            m_view.vAddConfigurationFilterToListView(newConfig);
        }

        /// <summary>
        /// Copies the source trees node by node, keeping check and expanded states, and copies the
        /// settings into a new object so edits to the duplicate leave the source unchanged. The
        /// duplicate is never a default configuration, so its trees end up enabled even when the
        /// source was a disabled default.
        /// </summary>
        public void vDuplicateConfigFilter(String sFileName, Configuration configuration)
        {
            if (configuration == null)
            {
                throw new ArgumentNullException("configuration");
            }

            if (string.IsNullOrWhiteSpace(sFileName))
            {
                return;
            }

            FilterConfigTreeView[] newTreeViews = new [] {new FilterConfigTreeView(), new FilterConfigTreeView()};
            CopyTreeNodes(configuration.TreeViews()[0], newTreeViews[0]);
            CopyTreeNodes(configuration.TreeViews()[1], newTreeViews[1]);

            Configuration newConfig = new Configuration(Path.Combine(m_sPathToFilterConfigurations, sFileName + ".xml"), sFileName, false, new ConfigurationSettings(configuration.Settings), newTreeViews);
            m_configurations.Add(newConfig);
            m_view.vAddConfigurationFilterToListView(newConfig);
        }

        /// <summary>
        /// Replaces the first entry whose file name matches currentConfig's, ignoring case, e.g.
        /// Pipes and pipes match. With no match the list is unchanged and newConfig is not added.
        /// </summary>
        public void vUpdateConfigFilter(Configuration currentConfig, Configuration newConfig)
        {
            for (int i = 0; i < m_configurations.Count; i++)
            {
                if (m_configurations[i].sFileName().ToLower().Equals(currentConfig.sFileName().ToLower()))
                {
                    m_configurations[i] = newConfig;
                    break;
                }
            }  
        }

        /// <summary>
        /// Default configurations are never deleted. The file removed is the user folder plus the
        /// file name, and only after the entry was found in the list. The list view is not
        /// refreshed here.
        /// </summary>
        public void vDeleteCurrentFilter()
        {
            Configuration removableConfig = m_view.getSelectedConfiguration();

            //Removing the selected config filter in the settings summary
            if (removableConfig == null)
            {
                return;
            }
            if (!removableConfig.boDefaultConfiguration())
            {
                if (m_configurations.Remove(removableConfig))
                {
                    if (!string.IsNullOrWhiteSpace(removableConfig.sFileName()))
                    {
                        File.Delete(Path.Combine(m_sPathToFilterConfigurations, removableConfig.sFileName() + ".xml"));
                    }          
                }
            }
        }

        public void SaveAllConfigurations()
        {
            foreach (var configuration in m_configurations)
            {
                configuration.Save();
            }
        }

        /// <summary>
        /// Updates only the description of the selected user configuration and writes just that
        /// element to its existing file. Text equal to the localized watermark string is stored as
        /// empty.
        /// </summary>
        public void vSaveCurrentDescription()
        {
            Configuration currentConfig = m_view.getSelectedConfiguration();
            if (currentConfig == null)
            {
                return;
            }

            if (!currentConfig.boDefaultConfiguration())
            {
                m_view.textBoxDescription().Refresh();
                string description = m_view.textBoxDescription().Text;
                if (description.Equals(m_localization.localize("FilterConfig", "TEXTBOX_WATERMARK_TEXT")))
                {
                    description = "";
                }
                currentConfig.Settings.Description = description;
                currentConfig.SaveDescription();
            }

        }


        /// <summary>
        /// Builds root "All", then profession and discipline nodes (Tag false), then leaf classes
        /// (Tag true) read from each discipline's selection file. A malformed selection file is
        /// reported and its discipline gets no classes.
        /// </summary>
        private TreeNode InitializeDefaultTreeViewStructure()
        {
            Cache classCache = GetClashSetClass();
            int index = m_view.iAddBlankIconToImageList();
            // Tag true marks a selectable class whose Name is written to files. Every grouping
            // node gets false, which keeps it out of saved filter sets.
            bool isUserCheck = true;

            TreeNode rootNode = new TreeNode(m_localization.localize("FilterConfig", "ROOT_NODE_TEXT"), index, index);
            // The root's Name is its lookup key; profession nodes get no Name.
            rootNode.Name = "All";
            rootNode.Tag = !isUserCheck;
            List<string> professions = classCache.allClassifiedIdsGet();

            //Create ClashSet XML config path
            string pathToClashSetConfigFolder = Path.Combine(m_directories.installDirectory(), Path.Combine("Configurations", "Clash", "Selections"));

            foreach (String profession in professions)
            {
                //Professions (Structure, ARK, etc.)
                TreeNode professionNode = new TreeNode(m_localization.localize("ClashProfessions", profession), index, index);
                professionNode.Tag = !isUserCheck;
                List<string> sources = classCache.pSourceIdsGet(profession);
                foreach (String source in sources)
                {
                    //Add disciplines
                    String displayName = m_localization.localize("ClashDisciplines", source);
                    TreeNode disciplineNode = new TreeNode(displayName);
                    disciplineNode.Name = source;
                    disciplineNode.Text = displayName;
                    disciplineNode.ImageIndex = index;
                    disciplineNode.SelectedImageIndex = index;
                    disciplineNode.Tag = !isUserCheck;
                    professionNode.Nodes.Add(disciplineNode);

                    string pathToClashSetConfigFile = null;
                    if (pathToClashSetConfigFolder != null)
                    {
                        pathToClashSetConfigFile = Path.Combine(pathToClashSetConfigFolder, source + ".xml");
                    }
                    if (!File.Exists(pathToClashSetConfigFile))
                    {
                        //Add "missing" note
                        TreeNode child = new TreeNode(source + " (Not found in Clash\\Selections\\)", index, index);
                        child.Tag = !isUserCheck;       //set to false, so that it is not disabled when selection in Configurations occurs.
                        disciplineNode.Nodes.Add(child);

                        continue;
                    }

                    //Parse contents of selection-file
                    XDocument doc;
                    try
                    {
                        doc = XDocument.Load(pathToClashSetConfigFile);
                    }
                    catch (XmlException ex)
                    {
                        MessageBox.Show(ex.ToString(), m_localization.localize("FilterConfig", "ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        continue;
                    }

                    //Add classes (not ruleClasses and structureElements) according to selection-file
                    foreach (var el in doc.Descendants())
                    {
                        // Every element named Item at any depth becomes a class node, and its text
                        // serves as both the lookup name and the localization key. A selection
                        // file without Item elements leaves the discipline without classes.
                        if (el.Name.LocalName == "Item")
                        {
                            int idx = m_view.iAddIfcClassIconToImageList(el.Value);
                            TreeNode child = new TreeNode(m_localization.localize("IfcClassNames", el.Value), idx, idx);
                            child.Name = el.Value;
                            child.Tag = isUserCheck;
                            disciplineNode.Nodes.Add(child);
                        }
                    }
                }
                rootNode.Nodes.Add(professionNode);
            }

            return rootNode;
        }


        /// <summary>
        /// Rebuilds the nodes field by field instead of cloning, copying text, images, Name, Tag,
        /// check state and expanded state, and finally the enabled state. The target's existing
        /// nodes are cleared first.
        /// </summary>
        public void CopyTreeNodes(FilterConfigTreeView fromTree, FilterConfigTreeView toTree)
        {
            toTree.Nodes.Clear();
            foreach (TreeNode tvn in fromTree.Nodes)
            {
                TreeNode tmpNode = new TreeNode(tvn.Text, tvn.ImageIndex, tvn.SelectedImageIndex);
                tmpNode.Name = tvn.Name;
                tmpNode.Tag = tvn.Tag;
                tmpNode.Checked = tvn.Checked;

                if (tvn.IsExpanded)
                {
                    tmpNode.Expand();
                }

                CopyChildren(tmpNode, tvn);
                toTree.Nodes.Add(tmpNode);
            }
            toTree.EnableTreeView(fromTree.IsEnabled);
        }

        private void CopyChildren(TreeNode parent, TreeNode original)
        {
            foreach (TreeNode tvn in original.Nodes)
            {
                TreeNode tmpNode = new TreeNode(tvn.Text, tvn.ImageIndex, tvn.SelectedImageIndex);
                tmpNode.Name = tvn.Name;
                tmpNode.Tag = tvn.Tag;
                tmpNode.Checked = tvn.Checked;
                if (tvn.IsExpanded)
                {
                    tmpNode.Expand();
                }
                parent.Nodes.Add(tmpNode);

                //Recursive call
                CopyChildren(tmpNode, tvn);

            }
        }

        //Handles selection of child and parent tree nodes
        public void vAfterCheckNode(TreeNode node, bool isUserCheck)
        {
            // Upward pass: compares the parent's checked direct children with its child count and
            // flips the parent only when its state disagrees, then repeats from the parent with
            // isUserCheck false. E.g. with 2 of 3 classes checked, checking the third gives 3 of
            // 3, so the discipline is checked and its profession is tested next. Unchecking one
            // gives 2 of 3 and unchecks the discipline.
            if (node.Parent != null)
            {
                int iNodesSelected = iCountChildNodesSelected(node.Parent);

                if (iNodesSelected == node.Parent.GetNodeCount(false) && !node.Parent.Checked)
                {
                    node.Parent.Checked = true;
                    vAfterCheckNode(node.Parent, false);        //recursive loop
                }
                else if (iNodesSelected < node.Parent.GetNodeCount(false) && node.Parent.Checked)
                {
                    node.Parent.Checked = false;
                    vAfterCheckNode(node.Parent, false);        //recursive loop
                }
            }

            // Only a user's own check is pushed down. The recursive calls pass false, so a parent
            // changed by propagation does not overwrite its other children.
            if (isUserCheck)
            {
                vSelectOrDeselectChildNodes(node);
            }
        }

        /// <summary>
        /// Counts direct children only, not grandchildren.
        /// </summary>
        private int iCountChildNodesSelected(TreeNode node)
        {
            int iNrNodesSelected = 0;
            foreach (TreeNode child in node.Nodes)
            {
                if (child.Checked)
                {
                    iNrNodesSelected++;
                }
            }
            return iNrNodesSelected;
        }

        /// <summary>
        /// Sets every descendant, at any depth, to this node's state.
        /// </summary>
        private void vSelectOrDeselectChildNodes(TreeNode node)
        {
            bool isChecked = node.Checked;

            foreach (TreeNode child in node.Nodes)
            {
                child.Checked = isChecked;
                vSelectOrDeselectChildNodes(child); //recursive call
            }
        }

        /// <summary>
        /// Expects at least one selected item and starts label editing on the first.
        /// </summary>
        public void vRenameSelectedConfiguration()
        {
            m_view.lvGetFilterListView().SelectedItems[0].BeginEdit();
        }

        /// <summary>
        /// Takes the name without extension and checks the user folder and, when it is known, the
        /// default folder, so a name already used by a default configuration also counts as taken.
        /// </summary>
        public bool boFileAlreadyExist(String sFileName)
        {
            if (File.Exists(Path.Combine(m_sPathToFilterConfigurations, sFileName + ".xml")))
            {
                return true;
            }

            return !String.IsNullOrEmpty(m_sPathToDefaultFilterConfigurations) && File.Exists(Path.Combine(m_sPathToDefaultFilterConfigurations, sFileName + ".xml"));
        }

        private Cache GetClashSetClass()
        {
            return this.m_classificationAdmin.classificationMappingGet("ClashSetProfessionMapping");
        }

        /// <summary>
        /// Empty names and names containing any of the listed path or wildcard characters are
        /// rejected. Whitespace-only names pass here, and vAddNewConfigFilter ignores them.
        /// </summary>
        public bool boIsValidFileName(String fileName)
        {
            // Contains the illegal characters
            if (fileName == "")
            {
                return false;
            }

            if(fileName.Contains("\\") || fileName.Contains("/") ||
               fileName.Contains("<") || fileName.Contains(">") ||
               fileName.Contains(":") ||
               fileName.Contains("*") || fileName.Contains("?") ||
               fileName.Contains("\"") || fileName.Contains("|")
               )
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Exposed so Configuration can localize its error messages.
        /// </summary>
        public weldavik.bridge.ILocalization Localization()
        {
            return m_localization;
        }
    }
}
