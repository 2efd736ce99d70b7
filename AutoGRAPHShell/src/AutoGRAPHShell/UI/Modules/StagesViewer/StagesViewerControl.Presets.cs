using System;
using System.Collections.Generic;
using System.Linq;

using AGInterfaces;

using AutoGRAPHShell.Modules.StagesViewer;
using AutoGRAPHShell.UI.Modules.TripsSelector;

namespace AutoGRAPHShell.UI.Modules.StagesViewer
{
    // Written: the columns editor's handlers for a new (or replaced) preset and for saving the grid's bands, which the pieces
    // hook and neither copy holds (StagesViewerControl.ColumnsEditor hooked the first as OnNewPreset, .BandEditing unhooks it as CreatePreset).
    public partial class StagesViewerControl
    {
        /// <summary>
        /// A preset of the grid's bands as they stand (the stage bands of the left are not kept): a new one under the caption
        /// given, or, for the guid of a preset kept already, that preset with the bands replaced. The presets are saved in the
        /// module's settings.
        /// </summary>
        private PresetItem CreatePreset(Guid presetGuid, StoreMultiCaption multiCaption = null)
        {
            List<AGFixedBandInfo> bands = bandedGridView.Bands.Cast<DevExpress.XtraGrid.Views.BandedGrid.GridBand>()
                .Where(band => band.Fixed != DevExpress.XtraGrid.Columns.FixedStyle.Left).Select(ConvertBand).ToList();
            PresetItem preset = Presets.FirstOrDefault(p => p.PresetId == presetGuid);
            if (preset == null)
            {
                preset = new PresetItem { PresetGuid = presetGuid, Description = multiCaption };
                Presets.Add(preset);
            }
            preset.BandsList = bands;
            SaveModuleSettings(settings => settings.bandsPresetsList = Presets);
            return preset;
        }

        /// <summary>
        /// Keeps the bands for the device and the shown stage tab; for its group instead (its devices' own bands dropped, so
        /// they take the group's), and/or for every stage tab (the tabs' own bands dropped), as the editor's command says.
        /// </summary>
        private void OnSaveCol(Guid deviceId, List<AGFixedBandInfo> fixedBands, ApplyPresets command)
        {
            Guid target = deviceId;
            if (command == ApplyPresets.ApplyToGroup || command == ApplyPresets.ApplyToGroupAndToAllParams)
            {
                GroupOrElementInfo device = Shell.GetElementNodes(ElementType.et_Device, Guid.Empty, true)?.FirstOrDefault(node => node.GUID == deviceId);
                if (device?.Parent != null)
                {
                    target = device.Parent.GUID;
                    RemoveElementsRecursive(device.Parent);
                }
            }
            if (command == ApplyPresets.ApplyToAllParams || command == ApplyPresets.ApplyToGroupAndToAllParams)
            {
                PruneBandEntries(target);
                if (!BandInfoCache.ContainsKey(target))
                    BandInfoCache.Add(target, new Dictionary<string, List<AGFixedBandInfo>>());
                BandInfoCache[target][string.Empty] = fixedBands;
            }
            else
            {
                var node = (SwitchTreeListNode)NodeEditItem.EditValue;
                SetFixedBands(target, node != null ? node.name : string.Empty, fixedBands);
            }
            FixedBands = fixedBands;
            SaveModuleSettings(settings => settings.bandsDictionary = BandInfoCache);
        }

        private void SaveModuleSettings(Action<ModComSettings> change)
        {
            IAutoGRAPHSettings[] settings = Shell.GetMySettings(SettingsType.User, ElementType.Module, Guid.Empty, InheritType.Inherit);
            if (settings != null && settings.Length >= 1 && settings[0] is ModComSettings moduleSettings)
            {
                change(moduleSettings);
                Shell.SetMySettings(settings, SettingsType.User, ElementType.Module, Guid.Empty);
                AppState.RefreshSchemeState();
            }
        }
    }
}
