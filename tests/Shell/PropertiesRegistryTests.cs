using System;
using System.Windows.Forms;
using AutoGRAPHShell.UI.Modules.PropertiesRegistry.Controls;
using Xunit;

namespace Tests.Shell
{
    public class PropertiesRegistryTests
    {
        [Fact]
        public void PresetSetsTheIntervalOfThePreviousMonth()
        {
            using (var form = new Form())
            {
                var selector = new DateTimeIntervalSelector { TimeZone = TimeZoneInfo.Utc };
                selector.AddPreset("any", new UserDefinedDateTimeIntervalPreset());
                selector.AddPreset("previous month", new PrevMonthDateTimeIntervalPreset());
                form.Controls.Add(selector);
                form.Show();
                int changes = 0;
                selector.IntervalChanged += delegate { changes++; };

                DateTime now = DateTime.UtcNow;
                selector.CurrentPresetIndex = 1;

                var monthStart = new DateTime(now.Year, now.Month, 1);
                Assert.Equal(monthStart.AddMonths(-1), selector.DateTimeFrom);
                Assert.Equal(monthStart.AddMilliseconds(-1), selector.DateTimeTo);
                Assert.Equal(1, selector.CurrentPresetIndex);
                Assert.Equal(1, changes);
            }
        }

        [Fact]
        public void EditedIntervalKeepsItsOrderAndMaximumLengthAndDropsThePreset()
        {
            using (var form = new Form())
            {
                var selector = new DateTimeIntervalSelector { TimeZone = TimeZoneInfo.Utc };
                selector.AddPreset("any", new UserDefinedDateTimeIntervalPreset());
                selector.AddPreset("previous day", new PrevDayDateTimeIntervalPreset());
                form.Controls.Add(selector);
                form.Show();
                selector.CurrentPresetIndex = 1;

                selector.DateTimeFrom = new DateTime(2030, 1, 10, 8, 0, 0);
                Assert.Equal(new DateTime(2030, 1, 10, 8, 0, 0), selector.DateTimeTo);
                Assert.Equal(0, selector.CurrentPresetIndex);

                selector.MaxIntervalLength = TimeSpan.FromDays(1);
                selector.DateTimeTo = new DateTime(2030, 1, 13, 8, 0, 0);
                Assert.Equal(new DateTime(2030, 1, 12, 8, 0, 0).AddMilliseconds(1), selector.DateTimeFrom);
            }
        }
    }
}
