/*
 * Test helpers: Host does what the example host does (the stand-ins on a copy of stubs/install and
 * a new user folder, a main window, FilterConfigModule.displayUI) and reaches the dialog's parts;
 * Modal answers the modal dialogs and message boxes that an action opens.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FilterConfig;
using FilterConfig.Modules;
using weldavik.bridge;
using weldavik.bridge.classification;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

sealed class Host : IDisposable
{
    public readonly string Install, User;
    public readonly Directories Directories;
    public readonly Localization Localization;
    public readonly Admin Admin;
    public readonly FilterConfigModule Module = new FilterConfigModule();
    public FilterConfigUI Ui;
    public int Runs, Helps;
    private Form m_window;

    public Host()
    {
        string sRoot = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Install = Path.Combine(sRoot, "install");
        User = Path.Combine(sRoot, "user");
        string sSample = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "install");
        foreach (string sFile in Directory.GetFiles(sSample, "*", SearchOption.AllDirectories))
        {
            string sCopy = Install + sFile.Substring(sSample.Length);
            Directory.CreateDirectory(Path.GetDirectoryName(sCopy));
            File.Copy(sFile, sCopy);
        }
        Directory.CreateDirectory(FiltersDir(User));
        Directories = new Directories(Install, User);
        Localization = new Localization(Path.Combine(Install, "Strings.txt"));
        Admin = new Admin(Path.Combine(Install, "Classification"));
    }

    public static string FiltersDir(string sRoot)
    {
        return Path.Combine(sRoot, "Configurations", "Clash", "Filters");
    }

    public string UserFile(string sName)
    {
        return Path.Combine(FiltersDir(User), sName + ".xml");
    }

    /// <summary>A user set: a copy of the install set WallsVsOpenings under another name.</summary>
    public void vAddUserSet(string sName)
    {
        File.Copy(Path.Combine(FiltersDir(Install), "WallsVsOpenings.xml"), UserFile(sName));
    }

    /// <summary>A user set whose root element has no children.</summary>
    public void vAddEmptyUserSet(string sName)
    {
        File.WriteAllText(UserFile(sName), "<FilterConfiguration xmlns='http://www.weldavik-cad.com/schemas/filterconfiguration/1'/>");
    }

    public void vSetDefaultFilter(string sName)
    {
        File.WriteAllText(Path.Combine(FiltersDir(User), "DefaultFilter.dat"), sName);
    }

    public FilterConfigUI Open()
    {
        m_window = new Form();
        m_window.Show();
        Module.displayUI(Admin, Localization, Directories, null, null, () => Runs++, () => Helps++);
        Ui = Application.OpenForms.OfType<FilterConfigUI>().Last();
        return Ui;
    }

    /// <summary>
    /// Opens the dialog on an install folder without default sets, adds a set with New and deletes
    /// it: the list is left empty while the deleted set's trees and grid are still shown.
    /// </summary>
    public void vOpenAndDeleteEverySet()
    {
        foreach (string sFile in Directory.GetFiles(FiltersDir(Install)))
        {
            File.Delete(sFile);
        }
        Open();
        Modal.Answer(() => Get<Button>("m_buttonNew").PerformClick(), Modal.Name("Fresh"));
        Modal.Answer(() => Get<ToolStripMenuItem>("deleteToolStripMenuItem").PerformClick(), Modal.Yes);
        Assert.Empty(List.Items);
    }

    public T Get<T>(string sField)
    {
        return (T)Ui.GetType().GetField(sField, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Ui);
    }

    public ListView List { get { return Ui.lvGetFilterListView(); } }
    public DataGridView Grid { get { return Get<DataGridView>("m_dataGridView"); } }

    /// <summary>Runs one of the form's own event handlers, as the event would.</summary>
    public void Call(string sHandler, EventArgs e = null)
    {
        Ui.GetType().GetMethod(sHandler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Ui, new object[] { null, e ?? EventArgs.Empty });
    }

    /// <summary>Raises an event of a control through its protected On... method.</summary>
    public static void Raise(Control control, string sMethod, EventArgs e)
    {
        control.GetType().GetMethod(sMethod, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
    }

    public void Select(string sDisplayName)
    {
        List.Items.Cast<ListViewItem>().First(item => item.Text == sDisplayName).Selected = true;
    }

    public static TreeNode Node(TreeView tree, string sName)
    {
        return tree.Nodes.Find(sName, true).First();
    }

    /// <summary>Types into a value cell of the grid and ends the edit.</summary>
    public void vTypeInGrid(int iRow, string sText)
    {
        Grid.CurrentCell = Grid.Rows[iRow].Cells[1];
        Grid.BeginEdit(true);
        Grid.EditingControl.Text = sText;
        Grid.EndEdit();
    }

    public void Dispose()
    {
        if (Ui != null)
        {
            Ui.Dispose();
        }
        if (m_window != null)
        {
            m_window.Dispose();
        }
        Directory.Delete(Path.GetDirectoryName(Install), true);
    }
}

static class Modal
{
    /// <summary>
    /// Runs vAction and hands each modal form it opens to the next answer; a form with no answer
    /// left is cancelled, so no test waits on a person. Returns the texts of the forms answered (a
    /// message box's message).
    /// </summary>
    public static List<string> Answer(Action vAction, params Action<Form>[] answers)
    {
        Queue<Action<Form>> queue = new Queue<Action<Form>>(answers);
        List<string> texts = new List<string>();
        Form last = null;
        using (Timer timer = new Timer { Interval = 20 })
        {
            timer.Tick += (sender, e) =>
            {
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault(form => form.Modal && form.Visible);
                if (top == null || top == last)
                {
                    return;
                }
                last = top;
                FieldInfo message = top.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                texts.Add(message != null ? (string)message.GetValue(top) : top.Text);
                // Answered from a posted message: Mono does not tick a timer again while its tick
                // runs, and an answer may open the next modal form.
                Action<Form> answer = queue.Count > 0 ? queue.Dequeue() : form => form.DialogResult = DialogResult.Cancel;
                top.BeginInvoke(new MethodInvoker(() => answer(top)));
            };
            timer.Start();
            vAction();
        }
        Assert.Empty(queue);
        return texts;
    }

    public static void Yes(Form form)
    {
        form.DialogResult = DialogResult.Yes;
    }

    public static void Ok(Form form)
    {
        form.DialogResult = DialogResult.OK;
    }

    /// <summary>Types a name into the name dialog and presses its OK button.</summary>
    public static Action<Form> Name(string sName)
    {
        return form =>
        {
            form.Controls["m_tbFilterName"].Text = sName;
            ((Button)form.Controls["m_btnOK"]).PerformClick();
        };
    }
}
