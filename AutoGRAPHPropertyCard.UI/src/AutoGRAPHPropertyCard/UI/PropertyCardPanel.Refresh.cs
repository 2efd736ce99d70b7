using AGInterfaces;
using System;

namespace AutoGRAPHPropertyCard.UI
{
    public partial class PropertyCardPanel
    {
        /// <summary>
        /// Shows the card again for the shell's current element. With setAutoShow the card is also
        /// rebuilt from the stored card settings, which may now apply to another list; without it
        /// only the values are read again.
        /// </summary>
        internal void RefreshPanel(AGInterfaces.IAutoGRAPHShell shell, bool setAutoShow)
        {
            AppShell = (AGInterfaces.UI.IAutoGRAPHShell)shell;

            if (setAutoShow)
            {
                var settings = AGInterfaces.Extenders.Helpers.To<PropertyControls>(shell.GetMySettings(SettingsType.ModuleSpecific, ElementType.DSGroup, Guid.Empty, InheritType.PropertyCardPanel));
                if (settings != null)
                {
                    TargetType = settings.ApplyTo;
                }
            }

            CompleteInitialization(shell, setAutoShow);
        }
    }
}
