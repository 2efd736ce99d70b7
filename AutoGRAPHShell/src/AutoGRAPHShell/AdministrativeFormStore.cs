namespace AutoGRAPHShell
{
    /// <summary>The administration window: as OptionsFormStore, plus the role last selected.</summary>
    public class AdministrativeFormStore : OptionsFormStore
    {
        public string roleName { get; set; }
    }
}
