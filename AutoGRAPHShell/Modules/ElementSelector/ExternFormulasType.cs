namespace AutoGRAPHShell.Modules.ElementSelector
{
    /// <summary>
    /// Tags of the element selector's columns that the user neither sizes nor moves: the status
    /// column, whose size and place stay fixed while the columns editor is open or closed.
    /// </summary>
    public static class ExternFormulasType
    {
        public const string ANALOG_OF_MIXED_ANALOG_VALUES = "Status";
    }
}
