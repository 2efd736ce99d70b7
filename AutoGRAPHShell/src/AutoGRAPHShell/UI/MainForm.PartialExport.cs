using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AutoGRAPHShell.SchemeStorage;
using AutoGRAPHShell.UI.PartialExportScheme;
using AutoGRAPHShell.UI.SchemeRecovery;
using DevExpress.XtraEditors;
using DryIoc;

namespace AutoGRAPHShell.UI
{
    public partial class MainForm
    {
        /// <summary>
        /// Exports the current scheme with only the elements chosen in the partial export window (and the groups they
        /// stand in) to the file the user picks, as the scheme export does for the whole scheme.
        /// </summary>
        private void PartialExportScheme(object sender, PartialExportEventArgs e)
        {
            IWin32Window owner = sender as IWin32Window ?? this;
            saveSchemeFileDialog.Filter = Translator.Translation.Export;
            saveSchemeFileDialog.FileName = AppState.AppSettings.CurrentScheme.Name;
            if (saveSchemeFileDialog.ShowDialog(owner) != DialogResult.OK)
                return;
            if (!SavePartialSchemeToFile(AppState.AppSettings.CurrentScheme.GUID, e, saveSchemeFileDialog.FileName))
                XtraMessageBox.Show(owner, str_ExportError, str_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        internal bool SavePartialSchemeToFile(Guid guid, PartialExportEventArgs chosen, string fileName)
        {
            var storageForSchemes = AutoGRAPHShell.UI.Classes.GlobalSettings.Container.Resolve<ISchemeStorage>();
            try
            {
                SchemeOpeningResult scheme = TakeChosenElements(storageForSchemes.Load(guid), chosen);
                var memoryStream = SchemeBackup.CreateSchemeArchive(scheme);
                using (var streamForExport = File.Create(fileName))
                {
                    memoryStream.CopyTo(streamForExport);
                }
            }
            catch (Exception ex)
            {
                AutoGRAPHShell.UI.Classes.GlobalSettings.LogError(Translator.Translation.ExportError_NoErrorDescription, ex);
                return false;
            }
            return true;
        }

        /// <summary>A copy of the scheme that holds of each kind of elements only the chosen ones.</summary>
        public static SchemeOpeningResult TakeChosenElements(SchemeOpeningResult scheme, PartialExportEventArgs chosen)
        {
            if (scheme == null)
                return null;
            return new SchemeOpeningResult
            {
                SchemeStore = scheme.SchemeStore,
                DesktopStore = scheme.DesktopStore,
                DesktopViewStore = scheme.DesktopViewStore,
                SecurityStore = scheme.SecurityStore,
                DevicesStore = TakeChosenElements(scheme.DevicesStore, chosen.Devices),
                GeoFencesStore = TakeChosenElements(scheme.GeoFencesStore, chosen.Geofences),
                DriversStore = TakeChosenElements(scheme.DriversStore, chosen.Drivers),
                ImplementsStore = TakeChosenElements(scheme.ImplementsStore, chosen.Implements),
                TasksStore = TakeChosenElements(scheme.TasksStore, chosen.Tasks)
            };
        }

        /// <summary>The chosen elements and groups of the store, with every group above them.</summary>
        public static ElementsStore TakeChosenElements(ElementsStore store, Guid[] chosen)
        {
            if (store == null)
                return null;
            HashSet<Guid> chosenIds = new HashSet<Guid>(chosen ?? new Guid[0]);
            GroupStore[] groups = store.Groups ?? new GroupStore[0];
            Dictionary<Guid, GroupStore> groupsById = new Dictionary<Guid, GroupStore>();
            foreach (GroupStore group in groups)
                groupsById[group.GUID] = group;

            ElementStore[] elements = (store.Elements ?? new ElementStore[0]).Where(element => chosenIds.Contains(element.GUID)).ToArray();
            HashSet<Guid> keptGroups = new HashSet<Guid>();
            IEnumerable<Guid> starts = elements.Select(element => element.ParentGUID).Concat(chosenIds.Where(groupsById.ContainsKey));
            foreach (Guid start in starts)
            {
                for (Guid id = start; groupsById.TryGetValue(id, out GroupStore group) && keptGroups.Add(id); id = group.ParentGUID)
                {
                }
            }
            return new ElementsStore
            {
                Groups = groups.Where(group => keptGroups.Contains(group.GUID)).ToArray(),
                Elements = elements
            };
        }
    }
}
