/*
 * Tests of the rules, branches and error paths that the jobs rest on, grouped by part.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FilterConfig;
using weldavik.bridge.filterConfiguration;
using Xunit;

public class ConfigurationRuleTests
{
    /// <summary>
    /// XML namespace given to the hand-written file in the loading test, so that its elements are
    /// read as filter-configuration elements.
    /// </summary>
    const string sNamespace = "http://www.weldavik-cad.com/schemas/filterconfiguration/1";

    [Fact]
    public void SaveThenLoadGivesBackTheCheckedClassesOfBothTrees()
    {
        // The random folder name gives each run its own path, so a file left by an earlier run
        // cannot be loaded in place of the one saved here.
        string sPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "Set.xml");
        TreeNode root = new TreeNode("All") { Name = "All", Tag = false };
        root.Nodes.Add(new TreeNode("Wall") { Name = "IfcWall", Tag = true });
        root.Nodes.Add(new TreeNode("Beam") { Name = "IfcBeam", Tag = true });
        // One root is passed in, yet the asserts read two trees from TreeViews(), one per filter
        // set, both built from that root.
        Configuration saved = new Configuration(sPath, "Set", false, root);
        // A different class is checked in each tree (Wall in the first, Beam in the second), so
        // swapping the two sets on save or load would fail the asserts.
        saved.TreeViews()[0].Nodes[0].Nodes[0].Checked = true;
        saved.TreeViews()[1].Nodes[0].Nodes[1].Checked = true;
        saved.Save();

        // TreeNode.Clone copies the node and its subtree, so the loaded configuration cannot share
        // nodes with the saved one.
        Configuration loaded = new Configuration(sPath, "Set", false, (TreeNode)root.Clone());
        // All checks are cleared first, so every check seen afterwards was set by loading.
        foreach (FilterConfigTreeView tree in loaded.TreeViews())
        {
            foreach (TreeNode node in tree.Nodes[0].Nodes)
            {
                node.Checked = false;
            }
        }
        // No controller is passed here; the test needs only the restored checks and expects no
        // message.
        loaded.LoadConfigIntoTreeViews(null);

        // Expected order follows the children: tree 0 gives Wall checked and Beam unchecked, and
        // tree 1 gives the reverse.
        Assert.Equal(new[] { true, false }, loaded.TreeViews()[0].Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Checked));
        Assert.Equal(new[] { false, true }, loaded.TreeViews()[1].Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Checked));
    }

    [Fact]
    public void LoadingChecksAncestorsUpToTheRootAndReportsAThirdFilterSetAndAMissingFile()
    {
        // Host is disposable, and the using block ends whatever it set up, even when an assert
        // fails.
        using (Host host = new Host())
        {
            host.Open();
            FilterConfigController controller = host.Get<FilterConfigController>("m_controller");
            string sPath = host.UserFile("Three");
            // Three sets are written: four wall and opening classes, then AllClasses, then IfcBeam
            // alone. The second set already checks IfcBeam, so the last assert holds whether or
            // not the third set is read.
            File.WriteAllText(sPath, "<FilterConfiguration xmlns='" + sNamespace + "'><FilterSet><Class>IfcWall</Class><Class>IfcCurtainWall</Class>"
                + "<Class>IfcDoor</Class><Class>IfcWindow</Class></FilterSet><FilterSet><AllClasses/></FilterSet>"
                + "<FilterSet><Class>IfcBeam</Class></FilterSet></FilterConfiguration>");
            Configuration config = new Configuration(sPath, "Three", false, controller.DefaultTreeCloned);
            Configuration missing = new Configuration(host.UserFile("Missing"), "Missing", false, controller.DefaultTreeCloned);

            // Modal.Answer runs both loads and answers the two message boxes with OK. The returned
            // texts keep the order of the dialogs, so the first is from the three-set file and the
            // second from the missing one.
            var texts = Modal.Answer(() => { config.LoadConfigIntoTreeViews(controller); missing.LoadConfigIntoTreeViews(controller); }, Modal.Ok, Modal.Ok);

            Assert.Equal("The file holds more than two filter sets.", texts[0]);
            Assert.StartsWith("Could not find", texts[1]);
            // The four classes of the first set are expected to check the group above Walls, while
            // the top node of that tree stays unchecked.
            Assert.True(Host.Node(config.TreeViews()[0], "Walls").Parent.Checked);
            Assert.False(config.TreeViews()[0].Nodes[0].Checked);
            Assert.True(Host.Node(config.TreeViews()[1], "IfcBeam").Checked);
        }
    }
}

public class ControllerRuleTests
{
    [Fact]
    public void AnUncheckedChildUnchecksItsAncestorsButNotItsSiblings()
    {
        using (Host host = new Host())
        {
            host.Open();
            FilterConfigController controller = host.Get<FilterConfigController>("m_controller");
            TreeView tree = new TreeView();
            tree.Nodes.Add(controller.DefaultTreeCloned);
            TreeNode framing = Host.Node(tree, "Framing");
            TreeNode beam = Host.Node(tree, "IfcBeam");
            TreeNode foundations = Host.Node(tree, "Foundations");

            // Each check is followed by vAfterCheckNode, because setting Checked alone does not
            // spread the change through the tree.
            foreach (TreeNode node in new[] { foundations, beam, Host.Node(tree, "IfcColumn") })
            {
                node.Checked = true;
                controller.vAfterCheckNode(node, true);
            }
            // Checking a group checks its children, seen here through its first child.
            Assert.True(foundations.Nodes[0].Checked);
            // Checking IfcBeam and IfcColumn is expected to fill Framing, so the check reaches the
            // group above it.
            Assert.True(framing.Parent.Checked);

            // Unchecking one leaf must clear Framing and its parent, but must leave the sibling
            // IfcColumn and the unrelated Foundations group checked.
            beam.Checked = false;
            controller.vAfterCheckNode(beam, true);
            Assert.False(framing.Checked);
            Assert.False(framing.Parent.Checked);
            Assert.True(Host.Node(tree, "IfcColumn").Checked);
            Assert.True(foundations.Checked);
        }
    }

    [Fact]
    public void ReservedCharactersMakeANameInvalidAndUserOrDefaultFilesMakeItExist()
    {
        using (Host host = new Host())
        {
            host.vAddUserSet("Mine");
            host.Open();
            FilterConfigController controller = host.Get<FilterConfigController>("m_controller");

            Assert.False(controller.boIsValidFileName(""));
            // Each reserved character is placed between two letters, so the character alone makes
            // the name invalid.
            Assert.All("\\/<>:*?\"|", c => Assert.False(controller.boIsValidFileName("a" + c + "b")));
            Assert.True(controller.boIsValidFileName("My set 2"));
            Assert.True(controller.boFileAlreadyExist("Mine"));
            // No user set named AllVsStructure was added, so this name counts as existing only
            // through the install's default file.
            Assert.True(controller.boFileAlreadyExist("AllVsStructure"));
            Assert.False(controller.boFileAlreadyExist("Other"));
        }
    }

    [Fact]
    public void DeletingLeavesADefaultSetAndItsFile()
    {
        using (Host host = new Host())
        {
            host.Open();
            host.Select("Walls against openings");
            FilterConfigController controller = host.Get<FilterConfigController>("m_controller");

            // The selected set is a default one, so after deleting and refreshing, both its
            // install file and its list entry must remain.
            controller.vDeleteCurrentFilter();
            controller.vRefreshListView();

            Assert.True(File.Exists(Path.Combine(Host.FiltersDir(host.Install), "WallsVsOpenings.xml")));
            Assert.Contains("Walls against openings", host.List.Items.Cast<ListViewItem>().Select(item => item.Text));
        }
    }
}

public class DialogRuleTests
{
    [Fact]
    public void WithNoLastUsedSetTheFirstIsSelectedAndASelectionIsNeverLeftEmpty()
    {
        using (Host host = new Host())
        {
            host.Open();
            // No last-used set was stored, so opening selects index 0.
            Assert.Equal(0, host.List.SelectedIndices[0]);

            host.List.Items[1].Selected = true;
            host.List.SelectedItems.Clear();
            // DoEvents lets the selection-change events run before the check; the cleared
            // selection is then restored to item 1.
            Application.DoEvents();

            Assert.Equal(new[] { 1 }, host.List.SelectedIndices.Cast<int>());
        }
    }

    [Fact]
    public void BothParsersStoreANegativeValueAsPositiveAndOnlyTheGridTakesAnEmptyValueAsZero()
    {
        using (Host host = new Host())
        {
            host.vAddUserSet("Mine");
            host.Open();
            host.Select("Mine");
            Configuration config = host.Ui.getSelectedConfiguration();

            // The grid takes the sign off and converts millimetres to metres, so "-3 mm" becomes
            // 0.003. No message box appears.
            Assert.Empty(Modal.Answer(() => host.vTypeInGrid(2, "-3 mm")));
            Assert.Equal(0.003, config.Settings.MinCableDiameter, 12);
            // An empty grid value is stored as 0 without a message.
            Assert.Empty(Modal.Answer(() => host.vTypeInGrid(2, "")));
            Assert.Equal(0, config.Settings.MinCableDiameter);

            // The first form answer submits an empty box, which the dialog rejects. OK closes that
            // message, and the last answer submits "-20", which is stored as 20 mm.
            var texts = Modal.Answer(() => new FilterConfigToleranceUi(config, host.Get<FilterConfigController>("m_controller")).ShowDialog(),
                form => { form.Controls["m_textBoxCable"].Text = ""; ((Button)form.Controls["m_buttonOk"]).PerformClick(); },
                Modal.Ok,
                form => { form.Controls["m_textBoxCable"].Text = "-20"; ((Button)form.Controls["m_buttonOk"]).PerformClick(); });
            Assert.Equal("Invalid input: enter a number", texts[1]);
            // The value without a unit is read as millimetres and its sign is dropped: -20 becomes
            // 0.02 m.
            Assert.Equal(0.02, config.Settings.MinCableDiameter, 12);
        }
    }
}

public class ModuleRuleTests
{
    [Fact]
    public void AUserCopyOfTheLastUsedSetComesBeforeTheInstallCopy()
    {
        using (Host host = new Host())
        {
            // A user copy with the same name as an install set is made the last-used set, so both
            // copies could be found under that name.
            host.vAddUserSet("AllVsStructure");
            host.vSetDefaultFilter("AllVsStructure");
            CollisionFilterNet filter = new CollisionFilterNet();

            host.Module.vCollisionFilterGet(host.Directories, host.Admin, filter);

            Assert.Equal("AllVsStructure", host.Module.sCurrentFilterConfigurationDisplayNameGet(host.Directories, host.Localization));
            // The test expects the classes and the distance tolerance to come from the user copy
            // rather than the install copy.
            Assert.Equal(new[] { "IfcWall", "IfcCurtainWall" }, filter.filterSetsGet()[0]);
            Assert.Equal(0.005, filter.tolerances().Distance);
        }
    }
}
