namespace AutoGRAPHShell.UI.Classes
{
    /// <summary>
    /// Names of the editors a RegistryValuePersistentRepository holds: each editor's Name is the
    /// member's name, so an editor is found with Items[name.ToString()].
    /// </summary>
    public enum RepositoryItemName
    {
        ImageCombo_Implement,
        ImageCombo_Task,
        PropertyType,
        TreeListLookUp_DefaultRepos,
        TreeListLookUp_Driver,
        TreeListLookUp_devices,
        propertyValue,
        riiButtonEditRegistryBin,
        riiButtonEditRegistryEntry,
        riiButtonEditScript,
        riiCboBoxEditDayOfWeek,
        riiColorEdit,
        riiDateEditDefaultDate,
        riiDefaultBool,
        riiDefaultColor,
        riiDefaultString,
        riiMulitLineUnicode,
        riiNull,
        riiSpinEditDefaultInt,
        riiTimeEdit,
        riiTreeListLookUpDevice,
        riiTreeListLookUpDevicePrm,
        riiTreeListLookUpDeviceTask,
        riiTreeListLookUpFirmware,
        riiTreeListLookUpProjects
    }
}
