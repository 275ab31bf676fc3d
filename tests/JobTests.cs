/*
 * One test a job of ../shared/jobs.md, through the dialog that FilterConfigModule.displayUI opens.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using FilterConfig;
using weldavik.bridge.filterConfiguration;
using Xunit;

/// <summary>
/// Each fact builds its own Host, so every scenario gets its own copy of the install folder and an
/// empty user folder. It drives the dialog through reflection and Modal, then checks the dialog's
/// controls and the files on disk. Several facts run a second Host for the case where no set is
/// left or none is chosen.
/// </summary>
public class JobTests
{
    /// <summary>
    /// Returns the texts of the items that the predicate keeps, sorted, so that the asserts do not
    /// depend on the list's own order; for example "Mine" and "All against structure" give { "All
    /// against structure", "Mine" }.
    /// </summary>
    static string[] Texts(ListView list, Func<ListViewItem, bool> which)
    {
        return list.Items.Cast<ListViewItem>().Where(which).Select(item => item.Text).OrderBy(s => s).ToArray();
    }

    /// <summary>
    /// Takes a top-level node whose Name is "All", if there is one, and then every node under the
    /// first root in depth-first order, keeping the checked ones' texts. The first root itself
    /// counts only if it is named "All". Parents therefore come before their children, as in {
    /// "Framing", "Beam", "Column" }.
    /// </summary>
    static string[] CheckedTexts(TreeView tree)
    {
        return tree.Nodes.Find("All", false).Concat(tree.Nodes[0].Nodes.Cast<TreeNode>().SelectMany(Descendants))
            .Where(node => node.Checked).Select(node => node.Text).ToArray();
    }

    /// <summary>
    /// Pre-order walk: the node, then each child's own walk in turn, so a parent always comes
    /// before its subtree.
    /// </summary>
    static TreeNode[] Descendants(TreeNode node)
    {
        return new[] { node }.Concat(node.Nodes.Cast<TreeNode>().SelectMany(Descendants)).ToArray();
    }

    /// <summary>
    /// Matches by local name, so the namespace on the root element does not matter. It reloads the
    /// file on every call, so it always shows what is on disk at that moment.
    /// </summary>
    static XElement[] Elements(string sFile, string sName)
    {
        return XDocument.Load(sFile).Descendants().Where(e => e.Name.LocalName == sName).ToArray();
    }

    /// <summary>
    /// The install folder gets an extra copy of an install set under another file name. The user
    /// folder gets one normal set and one set with an empty root, and DefaultFilter.dat names
    /// "Mine".
    /// </summary>
    [Fact]
    public void J01_OpenListsDefaultAndUserSetsAndSelectsTheLastUsed()
    {
        using (Host host = new Host())
        {
            File.Copy(Path.Combine(Host.FiltersDir(host.Install), "WallsVsOpenings.xml"), Path.Combine(Host.FiltersDir(host.Install), "NoText.xml"));
            host.vAddUserSet("Mine");
            host.vAddEmptyUserSet("Empty");
            host.vSetDefaultFilter("Mine");
            host.Open();

            // The expected list has four entries and none of them comes from the NoText copy,
            // while the empty user set still appears.
            Assert.Equal(new[] { "All against structure", "Empty", "Mine", "Walls against openings" }, Texts(host.List, item => true));
            // Only the install sets are expected in bold; the user sets are plain.
            Assert.Equal(new[] { "All against structure", "Walls against openings" }, Texts(host.List, item => item.Font.Bold));
            // The set named in DefaultFilter.dat is the one that starts out selected.
            Assert.Equal("Mine", host.List.SelectedItems[0].Text);
        }

        using (Host host = new Host())
        {
            // Writes an XML file whose elements are never closed into the install Selections
            // folder, so reading it must fail.
            File.WriteAllText(Path.Combine(host.Install, "Configurations", "Clash", "Selections", "Framing.xml"), "<Selection><Item>IfcBeam");

            // Open runs inside Modal.Answer because the error is reported in a modal box while the
            // dialog is opening; Modal.Ok closes that box. The single returned text is that box's
            // message.
            var texts = Modal.Answer(() => host.Open(), Modal.Ok);

            Assert.StartsWith("System.Xml.XmlException", texts.Single());
            // Opening still ends with the two install sets, and the broken selection's node is
            // left with no children.
            Assert.Equal(2, host.List.Items.Count);
            Assert.Empty(Host.Node(host.Ui.TreeViewLeft(), "Framing").Nodes);
        }
    }

    /// <summary>
    /// An install set is shown read-only, while a user set is editable.
    /// </summary>
    [Fact]
    public void J02_SelectingASetShowsItsTreesTolerancesAndDescription()
    {
        using (Host host = new Host())
        {
            host.vAddUserSet("Mine");
            host.Open();
            host.Select("All against structure");

            // For AllVsStructure every node under the left tree's first root is expected to be
            // checked.
            Assert.All(Descendants(host.Ui.TreeViewLeft().Nodes[0]), node => Assert.True(node.Checked));
            Assert.Equal(new[] { "Framing", "Beam", "Column" }, CheckedTexts(host.Ui.TreeViewRight()));
            // A class that the install set names but the classification mapping lacks gets a child
            // node whose text contains "Not found".
            Assert.Contains("Not found", Host.Node(host.Ui.TreeViewLeft(), "Foundations").Nodes[0].Text);
            // The grid shows millimetres: the values stored as 0.01, 0.05 and 0.02 m (see J14)
            // appear as "10 mm", "50 mm" and "20 mm".
            Assert.Equal(new[] { "10 mm", "50 mm", "20 mm" }, host.Grid.Rows.Cast<DataGridViewRow>().Select(row => row.Cells[1].Value));
            Assert.Equal("Every class against beams and columns", host.Ui.textBoxDescription().Text);
            Assert.False(host.Ui.TreeViewLeft().IsEnabled);
            Assert.True(host.Grid.Rows[0].Cells[1].ReadOnly);
            Assert.True(host.Ui.textBoxDescription().ReadOnly);

            host.Select("Mine");
            Assert.True(host.Ui.TreeViewRight().IsEnabled);
            Assert.False(host.Grid.Rows[0].Cells[1].ReadOnly);
            Assert.False(host.Ui.textBoxDescription().ReadOnly);
            Assert.Equal("Walls against openings and beams", host.Ui.textBoxDescription().Text);
        }
    }

    /// <summary>
    /// Checking a parent checks all its children. Unchecking one child unchecks the parent, and
    /// checking that child again restores the parent.
    /// </summary>
    [Fact]
    public void J03_CheckingClassesFollowsParentsAndChildrenAndIsKeptInTheSet()
    {
        using (Host host = new Host())
        {
            host.vAddUserSet("Mine");
            host.Open();
            host.Select("Mine");
            FilterConfigTreeView right = host.Ui.TreeViewRight();

            Host.Node(right, "Walls").Checked = true;
            Assert.True(Host.Node(right, "IfcWall").Checked && Host.Node(right, "IfcCurtainWall").Checked);
            Host.Node(right, "IfcWall").Checked = false;
            Assert.False(Host.Node(right, "Walls").Checked);
            Host.Node(right, "IfcWall").Checked = true;
            Assert.True(Host.Node(right, "Walls").Checked);
            Host.Node(right, "IfcBeam").Checked = false;

            // The right tree is the eOut tree of the selected Configuration, so the edits must
            // show up in that Configuration's second tree. IfcBeam was unchecked at 686, so Beam
            // is missing from the expected list.
            FilterConfigTreeView kept = host.Ui.getSelectedConfiguration().TreeViews()[(int)EDirection.eOut];
            Assert.Equal(new[] { "Architecture", "Walls", "Wall", "Curtain wall", "Openings", "Door", "Window" }, CheckedTexts(kept));
        }

        // The same check propagation must still work when the list is empty but the trees of the
        // deleted set are still on screen.
        using (Host host = new Host())
        {
            host.vOpenAndDeleteEverySet();

            Host.Node(host.Ui.TreeViewLeft(), "Walls").Checked = true;
            Host.Node(host.Ui.TreeViewLeft(), "Openings").Checked = true;
            Host.Node(host.Ui.TreeViewRight(), "Walls").Checked = true;

            Assert.True(Host.Node(host.Ui.TreeViewLeft(), "IfcDoor").Checked);
            Assert.True(Host.Node(host.Ui.TreeViewRight(), "IfcWall").Checked);
        }
    }

    /// <summary>
    /// "12,5 mm" is read with a comma as the decimal separator: 12.5 mm / 1000 = 0.0125 m, compared
    /// to 12 decimal places.
    /// </summary>
    [Fact]
    public void J04_ATypedToleranceIsStoredInMetresAndTextWithoutANumberIsRefused()
    {
        using (Host host = new Host())
        {
            host.vAddUserSet("Mine");
            host.Open();
            host.Select("Mine");

            host.vTypeInGrid(0, "12,5 mm");
            Assert.Equal(0.0125, host.Ui.getSelectedConfiguration().Settings.Distance, 12);

            // Text with no number in it brings up one message box. That row's cell then shows "0
            // mm", and the Distance stored earlier stays as it was.
            var texts = Modal.Answer(() => host.vTypeInGrid(1, "abc"), Modal.Ok);
            Assert.Equal(new[] { "Invalid input: enter a number" }, texts);
            Assert.Equal("0 mm", host.Grid.Rows[1].Cells[1].Value);
            Assert.Equal(0.0125, host.Ui.getSelectedConfiguration().Settings.Distance, 12);
        }

        using (Host host = new Host())
        {
            host.vOpenAndDeleteEverySet();

            // With no set selected, typing into the grid must open no modal form at all.
            Assert.Empty(Modal.Answer(() => host.vTypeInGrid(0, "7 mm")));
        }
    }

    /// <summary>
    /// The Enter and Leave handlers are called directly through Host.Call instead of by moving the
    /// focus.
    /// </summary>
    [Fact]
    public void J05_TheDescriptionIsSavedWhenTheBoxLosesFocus()
    {
        using (Host host = new Host())
        {
            host.vAddUserSet("Mine");
            host.Open();
            host.Select("Mine");
            TextBox box = host.Ui.textBoxDescription();

            host.Call("m_textBoxDescription_Enter");
            box.Text = "Checked by the site team";
            host.Call("m_textBoxDescription_Leave");
            // After Leave, the text is already in the user file's Description element.
            Assert.Equal("Checked by the site team", Elements(host.UserFile("Mine"), "Description").Single().Value);

            host.Call("m_textBoxDescription_Enter");
            box.Text = "";
            host.Call("m_textBoxDescription_Leave");
            // When the description is cleared, the box shows the prompt text, but the file keeps
            // an empty Description rather than the prompt.
            Assert.Equal("Enter a description", box.Text);
            Assert.Equal("", Elements(host.UserFile("Mine"), "Description").Single().Value);
        }
    }

    [Fact]
    public void J06_NewRefusesInvalidAndExistingNamesThenAddsAnEmptySet()
    {
        using (Host host = new Host())
        {
            host.Open();

            // Answers go in order: name dialog "a/b", error box, name dialog with an existing
            // install file name, error box, then "Fresh". The returned texts have the same order,
            // so indexes 1 and 3 are the two error messages.
            var texts = Modal.Answer(() => host.Get<Button>("m_buttonNew").PerformClick(),
                Modal.Name("a/b"), Modal.Ok, Modal.Name("WallsVsOpenings"), Modal.Ok, Modal.Name("Fresh"));

            Assert.StartsWith("Invalid file name", texts[1]);
            Assert.StartsWith("The file already exists", texts[3]);
            Assert.Equal("Fresh", host.List.SelectedItems[0].Text);
            // The new set starts with nothing checked, and the edit panel is shown.
            Assert.Empty(CheckedTexts(host.Ui.TreeViewLeft()));
            Assert.True(host.Get<Panel>("m_filterConfigurationEditPanel").Visible);
        }
    }

    [Fact]
    public void J07_DuplicateProposesACopyNameAndGivesTheCopyItsOwnTreesAndSettings()
    {
        using (Host host = new Host())
        {
            host.vAddUserSet("Mine");
            host.Open();
            host.Select("Mine");
            Configuration source = host.Ui.getSelectedConfiguration();
            string sProposed = null;

            // The single answer first reads the name that the name dialog proposes, then types
            // "Twin" and presses OK.
            Modal.Answer(() => host.Get<ToolStripMenuItem>("duplicateToolStripMenuItem").PerformClick(),
                form => { sProposed = form.Controls["m_tbFilterName"].Text; Modal.Name("Twin")(form); });

            Configuration copy = host.Ui.getSelectedConfiguration();
            Assert.Equal("Mine - Copy", sProposed);
            Assert.Equal("Twin", copy.DisplayName);
            // The copy starts with the source's checks. The edits on the next lines must leave the
            // source as it was (IfcWall still checked, Distance still 0.005 m, the 5 mm of
            // WallsVsOpenings), which shows the copy has its own trees and settings.
            Assert.True(Host.Node(copy.TreeViews()[0], "IfcWall").Checked);
            Host.Node(copy.TreeViews()[0], "IfcWall").Checked = false;
            copy.Settings.Distance = 1;
            Assert.True(Host.Node(source.TreeViews()[0], "IfcWall").Checked);
            Assert.Equal(0.005, source.Settings.Distance);
        }

        using (Host host = new Host())
        {
            host.vOpenAndDeleteEverySet();

            // With no set selected, Duplicate opens no dialog.
            Assert.Empty(Modal.Answer(() => host.Get<Button>("m_buttonDuplicate").PerformClick()));
        }
    }

    [Fact]
    public void J08_RenameMovesTheFileAndRefusesExistingNamesAndDefaultSets()
    {
        using (Host host = new Host())
        {
            host.vAddUserSet("Mine");
            host.vAddUserSet("Other");
            host.Open();
            host.Select("Mine");
            // The rename menu item is clicked. After that, the label-edit events are raised
            // directly through Host.Raise with the index of "Mine".
            host.Get<ToolStripMenuItem>("renameToolStripMenuItem").PerformClick();
            int iMine = host.List.SelectedIndices[0];

            LabelEditEventArgs existing = new LabelEditEventArgs(iMine, "Other");
            var texts = Modal.Answer(() => Host.Raise(host.List, "OnAfterLabelEdit", existing), Modal.Ok);
            Assert.StartsWith("The file already exists", texts.Single());
            // A name that is already taken is refused with one message box, and the edit is
            // cancelled.
            Assert.True(existing.CancelEdit);

            Host.Raise(host.List, "OnAfterLabelEdit", new LabelEditEventArgs(iMine, "Renamed"));
            // A free name renames the file on disk and keeps the renamed item selected.
            Assert.True(File.Exists(host.UserFile("Renamed")));
            Assert.False(File.Exists(host.UserFile("Mine")));
            Assert.Equal("Renamed", host.List.SelectedItems[0].Text);

            // Raising BeforeLabelEdit on a bold (install) item must cancel the edit.
            LabelEditEventArgs defaultSet = new LabelEditEventArgs(host.List.Items.Cast<ListViewItem>().First(item => item.Font.Bold).Index);
            Host.Raise(host.List, "OnBeforeLabelEdit", defaultSet);
            Assert.True(defaultSet.CancelEdit);
        }
    }

    [Fact]
    public void J09_DeleteAsksRemovesTheFileAndSelectsTheSetAbove()
    {
        using (Host host = new Host())
        {
            host.vAddUserSet("Mine");
            host.Open();
            host.Select("Mine");
            int iMine = host.List.SelectedIndices[0];

            var texts = Modal.Answer(() => host.Get<ToolStripMenuItem>("deleteToolStripMenuItem").PerformClick(), Modal.Yes);

            // The confirmation box's text is the question, a newline, and the set's name;
            // Modal.Yes agrees to it.
            Assert.Equal("Delete this filter set?\nMine", texts.Single());
            Assert.False(File.Exists(host.UserFile("Mine")));
            Assert.DoesNotContain("Mine", Texts(host.List, item => true));
            // After the delete, the selection moves to the item just above the removed one.
            Assert.Equal(iMine - 1, host.List.SelectedIndices[0]);

            // The set now selected can be neither deleted nor renamed, so the menu's Opening
            // handler is expected to disable both items.
            host.Call("contextMenuStrip1_Opening", new CancelEventArgs());
            Assert.False(host.Get<ToolStripMenuItem>("deleteToolStripMenuItem").Enabled);
            Assert.False(host.Get<ToolStripMenuItem>("renameToolStripMenuItem").Enabled);
        }
    }

    [Fact]
    public void J10_TheLinkShowsAndHidesTheEditPanel()
    {
        using (Host host = new Host())
        {
            host.Open();
            Panel panel = host.Get<Panel>("m_filterConfigurationEditPanel");
            LinkLabel link = host.Get<LinkLabel>("m_linkLabelToggleConfigPane");
            // The edit panel starts hidden, and the link text changes to match each time it is
            // toggled.
            Assert.False(panel.Visible);
            Assert.Equal("Show settings >>", link.Text);

            Host.Raise(link, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(null));
            Assert.True(panel.Visible);
            Assert.Equal("<< Hide settings", link.Text);

            Host.Raise(link, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(null));
            Assert.False(panel.Visible);
        }
    }

    [Fact]
    public void J11_SaveAndOkWriteUserSetsButNeverDefaultSets()
    {
        using (Host host = new Host())
        {
            host.vAddUserSet("Mine");
            string sDefault = Path.Combine(Host.FiltersDir(host.Install), "WallsVsOpenings.xml");
            string sDefaultText = File.ReadAllText(sDefault);
            host.Open();
            host.Select("Mine");
            host.vTypeInGrid(0, "7 mm");

            // Save writes both filter sets. The first one holds the leaf ids of the checked
            // classes. The 7 mm typed earlier is stored as 0.007, and there is still exactly one
            // Settings element.
            host.Call("m_btnSave_Click");
            Assert.Equal(2, Elements(host.UserFile("Mine"), "FilterSet").Length);
            Assert.Equal(new[] { "IfcWall", "IfcCurtainWall" }, Elements(host.UserFile("Mine"), "FilterSet")[0].Elements().Select(e => e.Value));
            Assert.Equal("0.007", Elements(host.UserFile("Mine"), "Distance").Single().Value);
            Assert.Single(Elements(host.UserFile("Mine"), "Settings"));

            host.vTypeInGrid(0, "8 mm");
            // OK saves the latest edit (8 mm gives 0.008), closes the dialog, and leaves the
            // install file exactly as it was.
            host.Call("m_btnOK_Click");
            Assert.Equal("0.008", Elements(host.UserFile("Mine"), "Distance").Single().Value);
            Assert.True(host.Ui.IsDisposed);
            Assert.Equal(sDefaultText, File.ReadAllText(sDefault));
        }
    }

    [Fact]
    public void J11_CancelAndEscapeCloseWithoutSaving()
    {
        // Each way of closing is tried on its own fresh Host, and both must keep the file's
        // original 0.005.
        foreach (Action<Host> close in new Action<Host>[] {
            host => host.Call("m_btnCancel_Click"),
            host => Host.Raise(host.Ui, "OnKeyDown", new KeyEventArgs(Keys.Escape)) })
        {
            using (Host host = new Host())
            {
                host.vAddUserSet("Mine");
                host.Open();
                host.Select("Mine");
                host.vTypeInGrid(0, "7 mm");

                close(host);

                Assert.True(host.Ui.IsDisposed);
                Assert.Equal("0.005", Elements(host.UserFile("Mine"), "Distance").Single().Value);
            }
        }
    }

    [Fact]
    public void J12_ReturnInTheListRunsTheCheckWithTheSelectedSet()
    {
        using (Host host = new Host())
        {
            host.vAddUserSet("Mine");
            host.Open();
            host.Select("Mine");
            host.vTypeInGrid(0, "7 mm");
            host.Select("Walls against openings");

            // Return in the list saves the pending user-set edit and writes the selected set's
            // file name to DefaultFilter.dat. It also closes the dialog and calls the run callback
            // once.
            Host.Raise(host.List, "OnKeyDown", new KeyEventArgs(Keys.Return));

            Assert.Equal("WallsVsOpenings", File.ReadAllText(Path.Combine(Host.FiltersDir(host.User), "DefaultFilter.dat")));
            Assert.Equal("0.007", Elements(host.UserFile("Mine"), "Distance").Single().Value);
            Assert.True(host.Ui.IsDisposed);
            Assert.Equal(1, host.Runs);
        }

        using (Host host = new Host())
        {
            host.vOpenAndDeleteEverySet();

            // With no set selected, Run writes an empty DefaultFilter.dat and still closes the
            // dialog and runs the check.
            host.Get<Button>("m_btnRun").PerformClick();

            Assert.Equal("", File.ReadAllText(Path.Combine(Host.FiltersDir(host.User), "DefaultFilter.dat")));
            Assert.True(host.Ui.IsDisposed);
            Assert.Equal(1, host.Runs);
        }
    }

    [Fact]
    public void J13_HelpCallsTheHostsHelp()
    {
        using (Host host = new Host())
        {
            host.Open();
            // The settings pane is opened first; the Help button sits in it.
            Host.Raise(host.Get<LinkLabel>("m_linkLabelToggleConfigPane"), "OnLinkClicked", new LinkLabelLinkClickedEventArgs(null));

            host.Get<Button>("m_btnHelp").PerformClick();

            Assert.Equal(1, host.Helps);
        }
    }

    [Fact]
    public void J14_TheCollisionFilterGetsTheLastUsedSetWithAllClassesExpanded()
    {
        using (Host host = new Host())
        {
            CollisionFilterNet none = new CollisionFilterNet();
            // With no DefaultFilter.dat, the collision filter gets no filter sets.
            host.Module.vCollisionFilterGet(host.Directories, host.Admin, none);
            Assert.Empty(none.filterSetsGet());

            host.vSetDefaultFilter("AllVsStructure");
            CollisionFilterNet filter = new CollisionFilterNet();
            host.Module.vCollisionFilterGet(host.Directories, host.Admin, filter);

            // For AllVsStructure, the first set lists leaf ids in tree order and the second holds
            // the beams and columns. The tolerances arrive in metres.
            Assert.Equal(new[] { "IfcWall", "IfcCurtainWall", "IfcDoor", "IfcWindow", "IfcBeam", "IfcColumn" }, filter.filterSetsGet()[0]);
            Assert.Equal(new[] { "IfcBeam", "IfcColumn" }, filter.filterSetsGet()[1]);
            Assert.Equal(2, filter.filterSetsGet().Count);
            Assert.Equal(new[] { 0.01, 0.05, 0.02 }, new[] { filter.tolerances().Distance, filter.tolerances().MinPipeSize, filter.tolerances().MinCableDiameter });

            host.vAddEmptyUserSet("Empty");
            host.vSetDefaultFilter("Empty");
            CollisionFilterNet empty = new CollisionFilterNet();
            host.Module.vCollisionFilterGet(host.Directories, host.Admin, empty);
            // A user set with an empty root gives no filter sets.
            Assert.Empty(empty.filterSetsGet());
        }
    }

    [Fact]
    public void J15_TheCurrentSetsNameIsLocalizedForAnInstallSet()
    {
        using (Host host = new Host())
        {
            // With no set recorded, the name is "Not Found". An install set gets its localized
            // name, and a user set keeps its file name.
            Assert.Equal("Not Found", host.Module.sCurrentFilterConfigurationDisplayNameGet(host.Directories, host.Localization));
            host.vSetDefaultFilter("AllVsStructure");
            Assert.Equal("All against structure", host.Module.sCurrentFilterConfigurationDisplayNameGet(host.Directories, host.Localization));
            host.vAddUserSet("Mine");
            host.vSetDefaultFilter("Mine");
            Assert.Equal("Mine", host.Module.sCurrentFilterConfigurationDisplayNameGet(host.Directories, host.Localization));
        }
    }

    [Fact]
    public void J16_TheToleranceDialogShowsMillimetresAndStoresMetres()
    {
        using (Host host = new Host())
        {
            host.vAddUserSet("Mine");
            host.Open();
            host.Select("Mine");
            Configuration config = host.Ui.getSelectedConfiguration();
            FilterConfigController controller = host.Get<FilterConfigController>("m_controller");
            string sShown = null;

            // The first answer reads the distance shown ("5" for 0.005 m), types "x" and presses
            // OK. Modal.Ok closes the error box. The tolerance dialog then becomes the top modal
            // form again, and it differs from the last form answered (the box), so it gets the
            // third answer: "12,5", stored as 0.0125 m.
            var texts = Modal.Answer(() => new FilterConfigToleranceUi(config, controller).ShowDialog(),
                form => { sShown = form.Controls["m_textBoxDistance"].Text; form.Controls["m_textBoxPipes"].Text = "x"; ((Button)form.Controls["m_buttonOk"]).PerformClick(); },
                Modal.Ok,
                form => { form.Controls["m_textBoxPipes"].Text = "12,5"; ((Button)form.Controls["m_buttonOk"]).PerformClick(); });
            Assert.Equal("5", sShown);
            Assert.Equal("Invalid input: enter a number", texts[1]);
            Assert.Equal(0.0125, config.Settings.MinPipeDiameter, 12);

            // Cancel must discard the "99" typed in the pipes box.
            Modal.Answer(() => new FilterConfigToleranceUi(config, controller).ShowDialog(),
                form => { form.Controls["m_textBoxPipes"].Text = "99"; ((Button)form.Controls["m_buttonCancel"]).PerformClick(); });
            Assert.Equal(0.0125, config.Settings.MinPipeDiameter, 12);
        }
    }
}
