/*
 * Example host. It does the part of the CAD program that loads this module, and no more: it
 * creates the stand-ins of stubs/ on an install folder and a user folder, shows a main window whose
 * button opens the filter-configuration dialog, and writes to standard output what the collision
 * check receives and when help is asked for.
 * Usage: ExampleHost.exe [installFolder [userFolder]]; the defaults are stubs/install (from the
 * current folder) and FilterConfigUser in the temporary folder.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using FilterConfig.Modules;
using weldavik.bridge;
using weldavik.bridge.classification;
using weldavik.bridge.filterConfiguration;

namespace ExampleHost
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            string sInstallDirectory = Path.GetFullPath(args.Length > 0 ? args[0] : Path.Combine("stubs", "install"));
            string sUserDirectory = Path.GetFullPath(args.Length > 1 ? args[1] : Path.Combine(Path.GetTempPath(), "FilterConfigUser"));
            Directories directories = new Directories(sInstallDirectory, sUserDirectory);
            ILocalization localization = new Localization(Path.Combine(sInstallDirectory, "Strings.txt"));
            Admin admin = new Admin(Path.Combine(sInstallDirectory, "Classification"));
            FilterConfigModule module = new FilterConfigModule();

            Form mainWindow = new Form();
            mainWindow.Text = "Example host";
            mainWindow.ClientSize = new Size(420, 90);
            Label labelCurrent = new Label();
            labelCurrent.Location = new Point(12, 50);
            labelCurrent.AutoSize = true;
            Button buttonOpen = new Button();
            buttonOpen.Text = "Filter configuration...";
            buttonOpen.Location = new Point(12, 12);
            buttonOpen.AutoSize = true;
            mainWindow.Controls.Add(buttonOpen);
            mainWindow.Controls.Add(labelCurrent);

            Action vShowCurrentFilter = () =>
            {
                labelCurrent.Text = "Current filter set: " + module.sCurrentFilterConfigurationDisplayNameGet(directories, localization);
            };
            Action runCollisionCheck = () =>
            {
                CollisionFilterNet collisionFilter = new CollisionFilterNet();
                module.vCollisionFilterGet(directories, admin, collisionFilter);
                Console.WriteLine("Collision check with " + collisionFilter.filterSetsGet().Count + " filter set(s):");
                for (int i = 0; i < collisionFilter.filterSetsGet().Count; i++)
                {
                    Console.WriteLine("  Filter set " + (i + 1) + ": " + string.Join(", ", collisionFilter.filterSetsGet()[i]));
                }
                Tolerances tolerances = collisionFilter.tolerances();
                Console.WriteLine("  Distance: " + tolerances.Distance + " m, min pipe size: " + tolerances.MinPipeSize
                    + " m, min cable diameter: " + tolerances.MinCableDiameter + " m");
            };
            Action showHelpMenu = () => Console.WriteLine("Help was asked for.");

            buttonOpen.Click += (sender, e) =>
            {
                module.displayUI(admin, localization, directories, null, null, runCollisionCheck, showHelpMenu);
                Application.OpenForms[Application.OpenForms.Count - 1].Disposed += (s, ev) => vShowCurrentFilter();
            };

            vShowCurrentFilter();
            Application.ThreadException += (sender, e) => Console.WriteLine(e.Exception);
            Application.Run(mainWindow);
        }
    }
}
