/*
 * Represents one filter configuration. It holds a file path, a display name, a default flag that
 * makes it read-only, tolerance and description settings, and two tree views of classes whose
 * check marks form two filter sets. The trees start from a class hierarchy supplied by the caller.
 * LoadConfigIntoTreeViews then checks the classes listed in the file, and Save writes the checked
 * classes of both trees back together with the settings. The position of each FilterSet element in
 * the file decides which tree it belongs to, so writing and reading must keep the same order.
 * Default configurations are shown disabled and Save never rewrites them.
 */
namespace FilterConfig
{
    using System;
    using System.IO;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml.Linq;

    public class Configuration
    {
        private string m_sFilePath;
        private string m_sDisplayName;
        /// <summary>
        /// True for configurations found in the install folder. It disables both trees and stops
        /// Save from writing the file.
        /// </summary>
        private bool m_boDefaultConfiguration;
        /// <summary>
        /// Expected to hold two trees: index 0 for the first filter set and index 1 for the second.
        /// Every method indexes them directly.
        /// </summary>
        private FilterConfigTreeView[] m_treeViews;
        private ConfigurationSettings m_settings;

        /// <summary>
        /// Shallow copy: the new instance shares the tree view array and the settings object with
        /// other, so check marks or settings changed through one are seen through the other.
        /// </summary>
        public Configuration(Configuration other)
        {
            m_sFilePath = other.m_sFilePath;
            m_sDisplayName = other.m_sDisplayName;
            m_boDefaultConfiguration = other.m_boDefaultConfiguration;
            m_treeViews = other.m_treeViews;
            m_settings = other.m_settings;
        }

        /// <summary>
        /// Builds both trees from nodes: the first takes the given node itself and the second takes
        /// a clone, so the two filter sets can be checked independently. nodes must not be null,
        /// because the first root is made visible right after. Settings start at zero with an empty
        /// description and are replaced from the file if it already exists.
        /// </summary>
        public Configuration(string sFilePath, string sDisplayName, bool boDefaultConfiguration, TreeNode nodes, weldavik.bridge.ILocalization localization = null)
        {
            m_sFilePath = sFilePath;
            m_sDisplayName = sDisplayName;
            m_boDefaultConfiguration = boDefaultConfiguration;
            m_settings = new ConfigurationSettings(0,0,0);
            m_treeViews = new FilterConfigTreeView[] {new FilterConfigTreeView(), new FilterConfigTreeView()};
            m_treeViews[0].Nodes.Add(nodes);
            m_treeViews[1].Nodes.Add((TreeNode) nodes.Clone());
            m_treeViews[0].ExpandAll();
            m_treeViews[1].ExpandAll();
            m_treeViews[0].Nodes[0].EnsureVisible();
            m_treeViews[1].Nodes[0].EnsureVisible();
            m_treeViews[0].EnableTreeView(!m_boDefaultConfiguration);
            m_treeViews[1].EnableTreeView(!m_boDefaultConfiguration);
            // Creates the folder up front so a later Save or SaveDescription on this path finds
            // it.
            if (!Directory.Exists(Path.GetDirectoryName(m_sFilePath)))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(m_sFilePath));
            }
            if (File.Exists(sFilePath))
            {
                m_settings.readFromXml(sFilePath);
            }
            // Default configurations take their description from localization rather than from the
            // file. The key is the file name plus a suffix, e.g. Standard.xml gives
            // Standard_DESCRIPTION.
            if (localization != null && boDefaultConfiguration)
            {
                m_settings.Description =
                    localization.localize("FilterConfig",
                        Path.GetFileNameWithoutExtension(sFilePath) + "_DESCRIPTION");
            }
        }

        /// <summary>
        /// Takes ready-made settings and trees as they are. Only the enabled state is reset to
        /// match the default flag, which overrides whatever state the given trees carried.
        /// </summary>
        public Configuration(string sFilePath, string sDisplayName, bool boDefaultConfiguration, ConfigurationSettings settings, FilterConfigTreeView[] treeViews)
        {
            m_sFilePath = sFilePath;
            m_sDisplayName = sDisplayName;
            m_boDefaultConfiguration = boDefaultConfiguration;
            m_settings = settings;
            m_treeViews = treeViews;
            m_treeViews[0].EnableTreeView(!m_boDefaultConfiguration);
            m_treeViews[1].EnableTreeView(!m_boDefaultConfiguration);
        }

        public String FilePath
        {
            get
            {
                return m_sFilePath;
            }
            set
            {
                m_sFilePath = value;
            }
        }

        public String DisplayName
        {
            get
            {
                return m_sDisplayName;
            }
            set
            {
                m_sDisplayName = value;
            }
        }

        public ConfigurationSettings Settings
        {
            get
            {
                return m_settings;
            }
            set
            {
                m_settings = value;
            }
        }

        /// <summary>
        /// Returns the live array, not a copy, so callers read and change check marks directly on
        /// these trees.
        /// </summary>
        public FilterConfigTreeView[] TreeViews()
        {
            return m_treeViews;
        }

        public override string ToString()
        {
            return DisplayName;
        }

        /// <summary>
        /// File name without folder or extension. The controller uses it as the identity of a
        /// configuration when replacing or deleting.
        /// </summary>
        public String sFileName()
        {
            return Path.GetFileNameWithoutExtension(m_sFilePath);
        }

        public Boolean boDefaultConfiguration()
        {
            return m_boDefaultConfiguration;
        }

        /// <summary>
        /// Rewrites only the text of existing Description elements in the existing file, leaving
        /// filter sets and tolerances as they are on disk. If the folder or the file is missing,
        /// nothing is written and the description stays only in memory. Every Description element
        /// in the namespace gets the same value.
        /// </summary>
        public void SaveDescription()
        {
            if (Directory.Exists(Path.GetDirectoryName(m_sFilePath)))
            {
                if (File.Exists(m_sFilePath))
                {
                    XNamespace ns = "http://www.weldavik-cad.com/schemas/filterconfiguration/1";
                    XDocument doc = XDocument.Load(m_sFilePath);
                    foreach (var el in doc.Descendants(ns + "Description"))
                    {
                        el.SetValue(m_settings.Description);
                    }
            
                    doc.Save(m_sFilePath);
                }
            }
        }

        /// <summary>
        /// Writes the whole file anew from the current trees and settings, replacing any earlier
        /// content. Default configurations are skipped, so their files are not changed here.
        /// </summary>
        public void Save()
        {
            if (!Directory.Exists(Path.GetDirectoryName(m_sFilePath)))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(m_sFilePath));
            }

            if (!m_boDefaultConfiguration)
            {                
                XDocument doc = generateXmlDocument(findTagsInCheckedNodes(m_treeViews[0]), findTagsInCheckedNodes(m_treeViews[1]));
                doc.Save(m_sFilePath);
            }     
        }

        /// <summary>
        /// Collects the names of checked class nodes in tree order, starting at every root of the
        /// tree.
        /// </summary>
        List<String> findTagsInCheckedNodes(FilterConfigTreeView tvStructure)
        {
            List<String> filterSet = new List<String>();
            foreach (TreeNode node in tvStructure.Nodes)
            {
                findNodeNamesRecursive(node, filterSet);
            }

            return filterSet;
        }

        /// <summary>
        /// Only nodes whose Tag is true, the leaf classes, are collected. A checked group node such
        /// as the root or a discipline adds nothing itself; its checked classes are listed instead,
        /// so a fully checked tree is written as the name of every class.
        /// </summary>
        private void findNodeNamesRecursive(TreeNode node, List<string> nodeNames)
        {
            if (node.Checked && (bool) node.Tag)
            {
                nodeNames.Add(node.Name);
            }

            foreach (TreeNode child in node.Nodes)
            {
                findNodeNamesRecursive(child, nodeNames);
            }

        }

        /// <summary>
        /// Produces the shape that LoadConfigIntoTreeViews and the deserializer read: a root with
        /// two FilterSet elements, then Tolerance with three numbers, then Settings with the
        /// description. Both FilterSet elements are always written, even when empty, because the
        /// reader assigns classes to trees by counting FilterSet elements in order. A null list
        /// simply leaves its set empty.
        /// </summary>
        private XDocument generateXmlDocument(List<string> filterSets1, List<string> filterSets2)
        {
            XDocument doc = new XDocument();
            doc.Declaration = new XDeclaration("1.0", "utf-8", null);
            XNamespace ns = "http://www.weldavik-cad.com/schemas/filterconfiguration/1";

            XElement mainRoot = new XElement(ns + "FilterConfiguration",
                new XAttribute(XNamespace.Xmlns + "xsi", "http://www.w3.org/2001/XMLSchema-instance"),
                new XAttribute(XNamespace.Xmlns + "xsd", "http://www.w3.org/2001/XMLSchema"));
            doc.Add(mainRoot);
            
            XElement tree1Root = new XElement(ns + "FilterSet");
            mainRoot.Add(tree1Root);
            XElement tree2Root = new XElement(ns + "FilterSet");
            mainRoot.Add(tree2Root);

            //Create and add XML elements from first treeview
            if (filterSets1 != null)
            {
                foreach (String tag in filterSets1)
                {
                    XElement node = new XElement(ns + "Class", tag);
                    tree1Root.Add(node);
                }
            }

            //Create and add XML elements from second treeview
            if (filterSets2 != null)
            {
                foreach (String tag in filterSets2)
                {
                    XElement node = new XElement(ns + "Class", tag);
                    tree2Root.Add(node);
                }
            }

            // XElement writes the doubles in invariant XML format, so the decimal separator does
            // not depend on the current culture.
            XElement toleranceRoot = new XElement(ns + "Tolerance");
            mainRoot.Add(toleranceRoot);
            XElement distance = new XElement(ns + "Distance", m_settings.Distance);
            XElement pipeDiameter = new XElement(ns + "MinPipeDiameter", m_settings.MinPipeDiameter);
            XElement cableDiameter = new XElement(ns + "MinCableDiameter", m_settings.MinCableDiameter);
            toleranceRoot.Add(distance);
            toleranceRoot.Add(pipeDiameter);
            toleranceRoot.Add(cableDiameter);

            XElement settingsRoot = new XElement(ns + "Settings");
            mainRoot.Add(settingsRoot);
            XElement description = new XElement(ns + "Description", m_settings.Description);
            settingsRoot.Add(description);

            return doc;
        }

        /// <summary>
        /// Applies the file's Class and AllClasses entries as check marks on the trees built at
        /// construction; existing checks are not cleared first. A missing file, malformed XML, or
        /// an entry outside the first two filter sets is reported in a message box instead of
        /// thrown. Such an error stops the walk, so entries already applied stay checked and the
        /// final enable step is skipped. Other exception types propagate.
        /// </summary>
        public void LoadConfigIntoTreeViews(FilterConfigController controller)
        {
            try
            {
                if (!File.Exists(m_sFilePath))
                {
                    throw new FileNotFoundException(null, m_sFilePath);
                }

                XDocument doc = XDocument.Load(m_sFilePath);
                int iTreeView = 0;             //checks which FilterSetNode tree view is currently accessed
                // Descendants walks in document order, so each Class belongs to the most recent
                // FilterSet seen: entries after the first FilterSet go to tree 0 and entries after
                // the second go to tree 1. A Class before any FilterSet, or after a third one,
                // reaches the throwing branch.
                foreach (var el in doc.Descendants())
                {
                    if (el.Name.LocalName == "FilterSet")
                    {
                        iTreeView += 1;
                    }
                    else if (el.Name.LocalName == "Class")
                    {
                        if (iTreeView == 1)
                        {
                            checkNodeInStructure(el.Value, m_treeViews[0]);
                        }
                        else if (iTreeView == 2)
                        {
                            checkNodeInStructure(el.Value, m_treeViews[1]);
                        }
                        else
                        {
                            throw new IndexOutOfRangeException();
                        }
                    }
                    else if (el.Name.LocalName == "AllClasses")
                    {
                        // AllClasses checks the root and lets the controller push that state down
                        // to every node, as a user's own check would.
                        if (iTreeView == 1)
                        {
                            m_treeViews[0].Nodes[0].Checked = true;
                            controller.vAfterCheckNode(m_treeViews[0].Nodes[0], true);
                        }
                        else if (iTreeView == 2)
                        {
                            m_treeViews[1].Nodes[0].Checked = true;
                            controller.vAfterCheckNode(m_treeViews[1].Nodes[0], true);
                        }
                        else
                        {
                            throw new IndexOutOfRangeException();
                        }
                            
                    }
                }

                m_treeViews[0].EnableTreeView(!m_boDefaultConfiguration);
                m_treeViews[1].EnableTreeView(!m_boDefaultConfiguration);
            }
            catch (FileNotFoundException ex)
            {
                MessageBox.Show(controller.Localization().localize("FilterConfig", "ERROR_COULD_NOT_FIND") + " " + ex.FileName, controller.Localization().localize("FilterConfig", "ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (IndexOutOfRangeException)
            {
                MessageBox.Show(controller.Localization().localize("FilterConfig", "ERROR_TOO_MANY_FILTERSETS"),
                    controller.Localization().localize("FilterConfig", "ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (System.Xml.XmlException ex)
            {
                MessageBox.Show(ex.ToString(), controller.Localization().localize("FilterConfig", "ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //Search the node by name in the tree view, check it and every parent whose children are all checked
        private void checkNodeInStructure(String sNodeName, FilterConfigTreeView tvStructure)
        {
            TreeNode nodeByName = findNodeByName(sNodeName, tvStructure);
            if (nodeByName != null)
            {
                nodeByName.Checked = true;
                // The walk goes up to the root and does not stop at an unchecked parent. E.g. with
                // classes A and B under one discipline, loading A checks only A; loading B then
                // checks B, the discipline, and any higher ancestor whose children are now all
                // checked.
                while (nodeByName.Parent != null)
                {
                    if (allChildrenAreChecked(nodeByName.Parent.Nodes))
                    {
                        nodeByName.Parent.Checked = true;
                    }
                    nodeByName = nodeByName.Parent;
                }
            }
        }

        private TreeNode findNodeByName(String sName, FilterConfigTreeView tvStructure)
        {
            return findNodeRecursive(tvStructure.Nodes, sName);
        }

        /// <summary>
        /// Depth-first search in tree order that returns the first node whose Name matches exactly,
        /// case-sensitive, or null if none does. If a class appears under several disciplines, only
        /// the first copy is found and checked.
        /// </summary>
        private TreeNode findNodeRecursive(TreeNodeCollection nodes, String sName)
        {
            TreeNode foundNode = null;
            foreach (TreeNode node in nodes)
            {
                if (sName == node.Name)
                {
                    return node;
                }

                foundNode = findNodeRecursive(node.Nodes, sName);
                if (foundNode != null)
                {
                    break;
                }
            }
            
            return foundNode;
        }

        /// <summary>
        /// An empty collection counts as all checked.
        /// </summary>
        private Boolean allChildrenAreChecked(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                if (!node.Checked)
                {
                    return false;
                }
            }
            return true;
            
        }
    }
}
