using System;
using System.Linq;
using DevExpress.XtraBars;

namespace AutoGRAPHShell.UI.Modules.TripsSelector
{
    // Written for the columns editor where neither copy holds them: renaming and deleting a preset of its presets menu,
    // and the form's load (its presets listed).
    public partial class ColumnsEditForm
    {
        private void ColumnsEditForm_Load(object sender, EventArgs e)
        {
            ReloadPresetsToForm();
        }

        /// <summary>The preset of the item (its guid is the item's tag) takes the caption the user gives it.</summary>
        private void OnRenameItem(object sender, ItemClickEventArgs e)
        {
            if (!(e.Item?.Tag is Guid guid))
                return;
            PresetItem preset = presets.FirstOrDefault(p => p.PresetGuid == guid);
            if (preset == null)
                return;
            AddPresetForm form = new AddPresetForm(preset.Description);
            ((AGInterfaces.UI.IAutoGRAPHShell)baseShellProvider).TranslateForm(form);
            form.ShowDialog();
            if (!form.IsOK)
                return;
            RemovePresetItemFromBarMenu(preset);
            preset.Description = form.PresetMultiCaption;
            AddNewPresetItem(preset, presets.IndexOf(preset));
            OnRenamePreset?.Invoke(guid, form.PresetMultiCaption);
        }

        /// <summary>The preset of the item (its guid is the item's tag) is removed from the menu and the presets.</summary>
        private void OnDeleteItem(object sender, ItemClickEventArgs e)
        {
            if (!(e.Item?.Tag is Guid guid))
                return;
            PresetItem preset = presets.FirstOrDefault(p => p.PresetGuid == guid);
            if (preset == null)
                return;
            RemovePresetItemFromBarMenu(preset);
            presets.Remove(preset);
            OnDeletePreset?.Invoke(guid);
        }
    }
}
