namespace AutoGRAPHShell
{
    /// <summary>A module panel shown on the classic desktop's top menu: the module and the panel's place.</summary>
    public class ClassicPanelStore
    {
        public string moduleName { get; set; }

        public int index { get; set; }
    }
}
