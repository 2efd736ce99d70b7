namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>What preparing the parameters for computing gave: how many parameters were linked to their groups.</summary>
    public class CreateResult
    {
        public int linkedParameters { get; set; }
    }
}
