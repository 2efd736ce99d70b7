/*
 * Enums and callback signatures for the trip selector's column presets. Callbacks identify presets
 * by Guid, carry captions as StoreMultiCaption, and highlight BandedGridColumn objects.
 * OnNewPresetDelegate returns the PresetItem it creates.
 */
using System;
using AGInterfaces;
using AutoGRAPHShell.Modules.TripsSelector;
using DevExpress.XtraGrid.Views.BandedGrid;

namespace AutoGRAPHShell.UI.Modules.TripsSelector
{
    /// <summary>
    /// OnSaveDelegate receives one of these values. The last member covers the group and
    /// all-parameters cases together.
    /// </summary>
    public enum ApplyPresets
    {
        Apply,
        ApplyToGroup,
        ApplyToAllParams,
        ApplyToGroupAndToAllParams
    }

    /// <summary>
    /// This enum has the same members as the ElementSelector ColumnsPresets, but it is a distinct
    /// type, so values do not convert between the two without a cast.
    /// </summary>
    public enum ColumnsPresets
    {
        FixedColumns,
        AllParametertsColumns,
        Empty
    }

    public enum FormType
    {
        ft_Add,
        ft_Edit
    }

    public delegate void OnChangeColumnDelegate();

    public delegate void OnChangePresetsDelegate(ColumnsPresets preset);

    public delegate void OnDeletePresetDelegate(Guid presetGuid);

    public delegate void OnHighlightDelegate(BandedGridColumn column, bool resetAppearance);

    public delegate void OnLoadPresetDelegate(Guid presetGuid);

    /// <summary>
    /// multiCaption is optional and defaults to null.
    /// </summary>
    public delegate PresetItem OnNewPresetDelegate(Guid presetGuid, StoreMultiCaption multiCaption = null);

    public delegate void OnRenamePresetDelegate(Guid presetGuid, StoreMultiCaption newMultiCaption);

    public delegate void OnSaveDelegate(ApplyPresets applyToGroup);
}
