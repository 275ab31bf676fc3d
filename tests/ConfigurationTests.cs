using System.IO;
using System.Linq;
using System.Windows.Forms;
using FilterConfig;
using Xunit;

public class ConfigurationTests
{
    [Fact]
    public void SaveThenLoadGivesBackTheCheckedClassesOfBothTrees()
    {
        string sPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "Set.xml");
        TreeNode root = new TreeNode("All") { Name = "All", Tag = false };
        root.Nodes.Add(new TreeNode("Wall") { Name = "IfcWall", Tag = true });
        root.Nodes.Add(new TreeNode("Beam") { Name = "IfcBeam", Tag = true });
        Configuration saved = new Configuration(sPath, "Set", false, root);
        saved.TreeViews()[0].Nodes[0].Nodes[0].Checked = true;
        saved.TreeViews()[1].Nodes[0].Nodes[1].Checked = true;
        saved.Save();

        Configuration loaded = new Configuration(sPath, "Set", false, (TreeNode)root.Clone());
        foreach (FilterConfigTreeView tree in loaded.TreeViews())
        {
            foreach (TreeNode node in tree.Nodes[0].Nodes)
            {
                node.Checked = false;
            }
        }
        loaded.LoadConfigIntoTreeViews(null);

        Assert.Equal(new[] { true, false }, loaded.TreeViews()[0].Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Checked));
        Assert.Equal(new[] { false, true }, loaded.TreeViews()[1].Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Checked));
    }
}
