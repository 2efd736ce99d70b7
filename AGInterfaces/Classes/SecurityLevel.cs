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
        Admin
    }
}
