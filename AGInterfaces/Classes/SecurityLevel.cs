namespace AGInterfaces.Classes
{
    /// <summary>
    /// Access level of a user to settings; a higher value grants more. There are three levels, 0 to 2 (the rights
    /// window shows and counts them by their values): hidden, read only, read and write. The other names are the
    /// names the parts use for one of them.
    /// </summary>
    public enum SecurityLevel
    {
        Hidden,
        ReadOnly,
        ReadWrite,

        None = Hidden,
        NoAccess = Hidden,
        NA = Hidden,
        Default = Hidden,
        User = Hidden,

        Visible = ReadOnly,
        visible = ReadOnly,
        Preview = ReadOnly,
        READ = ReadOnly,
        Operator = ReadOnly,
        Other = ReadOnly,

        Write = ReadWrite,
        Full = ReadWrite,
        FULL = ReadWrite,
        visible_editable = ReadWrite,
        UserAccess = ReadWrite,
        AccessCode2 = ReadWrite,
        Operating = ReadWrite,
        Admin = ReadWrite,
        Sa = ReadWrite,
        Super = ReadWrite,
        // a sheet the rights were not set for while the scheme is not ready yet is open
        ShowForManual = ReadWrite,
        Yes = ReadWrite,

        // The rights window's designer names its three levels so (level items and the bar items that set
        // a level to every row, lowest first): hidden, read only, read and write.
        NEW_MAIN_MEASUREMENT_VIEW_PDF = Hidden,
        GENERALHTMLFORMAT_EXCEL = ReadOnly,
        GENERALHTMLFORMAT_XML = ReadWrite
    }
}
