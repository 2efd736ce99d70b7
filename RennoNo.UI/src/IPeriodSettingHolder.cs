/*
 * Holds an enable flag and a period setting, and can reset them.
 */
using RennoNo.Module.Settings;

internal interface IPeriodSettingHolder
{
    bool IsEnabled { get; set; }

    IPeriodSetting PeriodSetting { get; set; }

    void Reset();
}
