namespace AGInterfaces.Classes
{
    /// <summary>
    /// Access level of a user to settings; a higher value grants more.
    /// </summary>
    public enum SecurityLevel
    {
        None,
        Hidden,
        ReadOnly,
        Visible,
        Write,
        ReadWrite,
        Full,
        Default,
        visible_editable,
        FULL,
        NoAccess,
        UserAccess,
        AccessCode2,
        Operating,
        Preview,
        User,
        Other,
        Yes,
        visible,
        Sa,
        Super,
        NA,
        Operator,
        ShowForManual,
        READ,
        Admin,

        // The rights window's designer names its three levels so (level items and the bar items that set
        // a level to every row, lowest first): hidden, read only, read and write.
        NEW_MAIN_MEASUREMENT_VIEW_PDF = Hidden,
        GENERALHTMLFORMAT_EXCEL = ReadOnly,
        GENERALHTMLFORMAT_XML = ReadWrite
    }
}
