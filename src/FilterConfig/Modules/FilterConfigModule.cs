/*
 * Reads the filter configuration the user last chose and passes its class filter sets and
 * tolerances to a bridge collision filter; it also opens the configuration window. The chosen
 * configuration name is read from DefaultFilter.dat in the first user directory. The XML file of
 * that name is looked for first under the user directory and then under the install directory.
 * vCollisionFilterGet deserializes that file, and it expands a set whose first element is
 * AllClasses through the "ClashSetProfessionMapping" classification mapping and selection XML
 * files. getFilterName and sCurrentFilterConfigurationDisplayNameGet reuse the same lookup to
 * produce a name for display.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using weldavik.bridge;
using weldavik.bridge.classification;
using weldavik.bridge.filterConfiguration;
using System.Drawing;
using ClrLib;
using System.Xml.Linq;
 using System.Diagnostics;

namespace FilterConfig.Modules
{
    public class FilterConfigModule
    {
        /// <summary>
        /// The module passes itself to the form so the form can call back into it, and the form is
        /// shown modeless, owned by the main window of the current process.
        /// </summary>
        public void displayUI(Admin classificationAdmin, ILocalization localization, Directories directories, Func<string, Bitmap> getIconFrom, Func<Tuple<int, int>> iconSize, Action runCollisionCheck, Action showHelpMenu)
        {
            FilterConfigUI mainForm = new FilterConfigUI(classificationAdmin, localization, directories, getIconFrom, iconSize, runCollisionCheck, showHelpMenu, this);
            mainForm.Show(new WindowsWrapper(Process.GetCurrentProcess().MainWindowHandle));

        }

        /// <summary>
        /// The path is relative and is always combined with either the first user directory or the
        /// install directory.
        /// </summary>
        internal string FilterConfigPath { get { return Path.Combine("Configurations", "Clash", "Filters"); } }

        public void vCollisionFilterGet(Directories directories, Admin classificationAdmin, weldavik.bridge.filterConfiguration.CollisionFilterNet collisionFilter)
        {

            //Get filter configuration//
            FilterConfiguration filterConfiguration = getFilterConfiguration(directories);
            //Filter sets//
            List<List<string>> filterSets = new List<List<string>>();
            //Filter set//
            List<string> filterSet = new List<string>();

            // When Items is null, nothing is collected and no tolerance is changed, so
            // vFilterSetsSet receives an empty list.
            foreach (object tmpObjectInstance in filterConfiguration.Items ?? new object[0])
            {
                //Filter set//
                FilterConfigurationFilterSet filterConfigSet = tmpObjectInstance as FilterConfigurationFilterSet;
                // Each filter set entry adds exactly one list to filterSets, even when its Items
                // are null. The shared filterSet buffer is cleared here and copied with AddRange,
                // so clearing it never alters lists already stored.
                if (filterConfigSet != null)
                {
                    //Clear filter set for future usage//
                    filterSet.Clear();
                    //Add filter sets//
                    filterSets.Add(new List<string>());
                    //All classes//
                    if (filterConfigSet.ItemsElementName != null && filterConfigSet.ItemsElementName[0] == ItemsChoiceType.AllClasses)
                    {
                        // Only the first element name is checked; when it is AllClasses, the set's
                        // own Items are ignored.
                        vGetAllIfcClassNames(filterSet, directories, classificationAdmin);

                        //Add collected filter set to all filter sets//
                        filterSets[filterSets.Count - 1].AddRange(filterSet);
                        //Next tolerances//
                        continue;
                    }

                    //Get class//
                    if (filterConfigSet.Items == null) { continue; }
                    // A set with one class named A and one named B adds a single list ["A", "B"]
                    // to filterSets.
                    foreach (string tmpFilterClass in filterConfigSet.Items)
                    {
                        //Get checked items/filtered class//
                        filterSet.Add(tmpFilterClass);
                    }

                    //Add collected filter set to all filter sets//
                    filterSets[filterSets.Count - 1].AddRange(filterSet);
                }

                //Tolerances//
                FilterConfigurationTolerance filterConfigTolerance = tmpObjectInstance as FilterConfigurationTolerance;
                // Each tolerance entry overwrites the values set by an earlier one, so the last
                // entry in Items wins.
                if (filterConfigTolerance != null)
                {
                    collisionFilter.tolerances().vDistanceSet(filterConfigTolerance.Distance);
                    collisionFilter.tolerances().vMinPipeSizeSet(filterConfigTolerance.MinPipeDiameter);
                    collisionFilter.tolerances().vMinCableDiameterSet(filterConfigTolerance.MinCableDiameter);
                }
            }

            //Set filter sets in bridge//
            collisionFilter.vFilterSetsSet(filterSets);
        }
        /// <summary>
        /// Appends to filterSet rather than replacing it. Each source id of each classified id
        /// names a selection file &lt;id&gt;.xml under the install directory, and ids without a
        /// file are skipped without notice.
        /// </summary>
        private void vGetAllIfcClassNames(List<string> filterSet, Directories directories, Admin classificationAdmin)
        {
            //Selection set (classification cache)+//
            Cache selectionSetSourceClasses = classificationAdmin.classificationMappingGet("ClashSetProfessionMapping");
            //Selection set instances//
            foreach (string classifiedId in selectionSetSourceClasses.allClassifiedIdsGet())
            {
                //Get IFC class//
                List<string> sourceIds = selectionSetSourceClasses.pSourceIdsGet(classifiedId);
                if (sourceIds != null)
                {
                    //filter classes//
                    foreach (string tmpFilterClass in sourceIds)
                    {
                        //Selection set file//
                        string tmpInstallDirectory = directories.installDirectory();
                        string tmpFileFullPath = Path.Combine(tmpInstallDirectory, Path.Combine("Configurations", "Clash", "Selections"), tmpFilterClass + ".xml");
                        if (System.IO.File.Exists(tmpFileFullPath))
                        {
                            XDocument tmpXmlDocument;
                            try
                            {
                                tmpXmlDocument = XDocument.Load(tmpFileFullPath);
                            }
                            catch (System.Xml.XmlException tmpException)
                            {
                                MessageBox.Show(tmpException.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                // A malformed selection file only shows its error and is skipped,
                                // so classes from the remaining files are still collected.
                                continue;
                            }
                            foreach (XElement tmpElement in tmpXmlDocument.Descendants())
                            {
                                // Matching is by local name at any depth, so Item elements count
                                // whatever their namespace.
                                if (tmpElement.Name.LocalName == "Item")
                                {
                                    filterSet.Add(tmpElement.Value);
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns null when neither directory holds the file. If DefaultFilter.dat is missing,
        /// fileName is null and the concatenation looks for a file named ".xml".
        /// </summary>
        internal string getFilterName(IDirectories directories, ILocalization localization, bool translateFilesNamesFromSys) {
            //Previous filter configuration (depends on selected filter configuration)//
            string fileName = getPreviouslyExecutedFilterConfigFileName(directories);

            bool exists = false;
            bool installFile = false;

            exists = File.Exists(Path.Combine(directories.userDirectories()[0], FilterConfigPath, fileName + ".xml"));

            if (!exists) {
                // installFile becomes true only when the user copy is absent and the install copy
                // exists.
                exists = installFile = File.Exists(Path.Combine(directories.installDirectory(), FilterConfigPath, fileName + ".xml"));
            }

            if (!exists) {
                return null;
            }

            //Check the file originates from weldavik//
            if (translateFilesNamesFromSys && installFile) {
                // Only names of files found in the install directory are localized; user files
                // keep their own name.
                return localization.localize("FilterConfig", fileName);
            }

            return fileName;
        }

        public string sCurrentFilterConfigurationDisplayNameGet(Directories directories, ILocalization localization)
        {
            string filterName = getFilterName(directories, localization, true);
            // A null name from getFilterName is shown as the literal "Not Found".
            return filterName == null ? "Not Found" : filterName;
        }

        //Get and deserialize filter configuration//
        internal FilterConfiguration getFilterConfiguration(IDirectories directories) {
            //Configuration name//
            string tmpConfigName = getPreviouslyExecutedFilterConfigFileName(directories);

            //User//
            string filterFilePath = Path.Combine(directories.userDirectories()[0], FilterConfigPath, tmpConfigName + ".xml");
            //Install//
            if (!File.Exists(filterFilePath)) {
                // The user copy takes precedence; the install path is used only when no user file
                // exists.
                filterFilePath = Path.Combine(directories.installDirectory(), FilterConfigPath, tmpConfigName + ".xml");
            }

            //Return default empty Filter configuration (no classes to filter)//
            if (!File.Exists(filterFilePath)) {
                FilterConfiguration tmpEmptyFilterCfg = new FilterConfiguration();
                // An empty array rather than null, so callers iterating Items find no filter sets
                // and no tolerances.
                tmpEmptyFilterCfg.Items = new FilterConfigurationFilterSet[] { };
                
                return tmpEmptyFilterCfg;  
            }

            return new XmlHelper().Deserialize<FilterConfiguration>(filterFilePath, true);
        }

        //Get previously executed filter configuration file name//
        private string getPreviouslyExecutedFilterConfigFileName(IDirectories directories)
        {
            string lastConfigFile = Path.Combine(directories.userDirectories()[0], FilterConfigPath, "DefaultFilter.dat");
            if (File.Exists(lastConfigFile))
            {
                // The whole file content is used unchanged as the configuration name, without
                // trimming.
                return File.ReadAllText(lastConfigFile);
            }
            return null;
        }
    }
}
