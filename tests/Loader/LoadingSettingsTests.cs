using System;
using DevExpress.XtraEditors;
using RennoNo.UI.Module.Form.Settings;
using Xunit;
using static Tests.Hosting.ModuleJobsHostingTests;

namespace Tests.Loader
{
    /// <summary>The device data loader's loading settings page in the options window (DeviceDataLoaderTests' scheme).</summary>
    public class LoadingSettingsTests : IDisposable
    {
        readonly DeviceDataLoaderTests scheme = new DeviceDataLoaderTests();

        public void Dispose() => scheme.Dispose();

        /// <summary>The page, shown, makes its controls; an age changed on it and applied is on it when the window is opened again.</summary>
        [Fact]
        public void LoadingSettingsPageShowsItsControlsAndKeepsTheAgeAfterOkAndAReopen()
        {
            var added = scheme.Opened("operator", "pw");
            ((AutoGRAPHShell.UI.Classes.GlobalSettings)added.Settings).progressBar = Hosting.ModuleHostingTests.MainWindow();
            using (var form = OptionsWindowOn(added, out LoadingSettingsForm sheet, show: true))
            {
                Assert.True(Field<CheckEdit>(sheet, "onDisallowOldData").IsHandleCreated);
                var age = Field<SpinEdit>(sheet, "ageOfOldData");
                Assert.True(age.IsHandleCreated);
                age.Value = 2; // below the default 4: no offer to download the older data
                Invoke(form, "btnOK_Click", Field<object>(form, "btnOK"), EventArgs.Empty);
            }
            using (OptionsWindowOn(added, out LoadingSettingsForm again))
            {
                Assert.True(Field<CheckEdit>(again, "onDisallowOldData").Checked);
                Assert.Equal(2, again.AgeOfOldData);
            }
        }
    }
}
