/*
 * Declares the events raised when settings are applied and when they are saved.
 */
using System;

namespace AGInterfaces.UI
{
    public interface ISettingsEventNotifier
    {
        event EventHandler SettingsApplied;
        event EventHandler SettingsSaved;
    }
}
