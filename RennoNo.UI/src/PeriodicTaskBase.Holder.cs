/// <summary>
/// The holder's names for the task's switch and schedule (Enabled, PeriodSetting2).
/// </summary>
internal abstract partial class PeriodicTaskBase
{
    public bool IsEnabled
    {
        get => Enabled;
        set => Enabled = value;
    }

    public RennoNo.Module.Settings.IPeriodSetting PeriodSetting
    {
        get => PeriodSetting2;
        set => PeriodSetting2 = value;
    }
}
