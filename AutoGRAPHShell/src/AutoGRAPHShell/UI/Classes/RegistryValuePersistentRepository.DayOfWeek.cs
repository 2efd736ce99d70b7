using System;
using System.Collections.Generic;
using AGInterfaces;
using DevExpress.XtraEditors.Controls;

namespace AutoGRAPHShell.UI.Classes
{
    // The text the days-of-week editor shows, which the first commit hooks up but does not hold.
    public partial class RegistryValuePersistentRepository
    {
        /// <summary>Shows the checked days (FDayOfWeek flags) by their local names, the week starting on the local first day.</summary>
        private void DisplayDayOfWeek(object sender, CustomDisplayTextEventArgs e)
        {
            if (!(e.Value is FDayOfWeek) && !(e.Value is int))
                return;
            int days = Convert.ToInt32(e.Value);
            var names = new List<string>();
            for (int f = 0; f < 7; f++)
            {
                int day = (f + _firstDayOfWeek) % 7;
                if ((days & (1 << day)) != 0)
                    names.Add(_dayOfWeekLocale[day]);
            }
            e.DisplayText = string.Join(", ", names);
        }
    }
}
