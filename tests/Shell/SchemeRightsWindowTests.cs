using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Helpers;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.UI.SchemeUserRightsManager;
using DryIoc;
using ServerProtocol.Structure;
using ServerProtocol.Structure.Version5;
using ServerProtocol.Universal;
using ServerProtocol.Universal.DataLoaders;
using Xunit;
using GlobalSettings = AutoGRAPHShell.Classes.GlobalSettings;

namespace Tests.Shell
{
    /// <summary>The rights window (scheme menu) shown to a signed-in user: what they may change in it.</summary>
    public class SchemeRightsWindowTests : IDisposable
    {
        private readonly Container previousContainer = GlobalSettings.Container;

        public SchemeRightsWindowTests()
        {
            var container = new Container();
            container.RegisterInstance<ILocale>(new LocaleImpl("EN", null, new List<ModuleClassInfo>()));
            container.RegisterInstance<NLog.ILogger>(NLog.LogManager.GetLogger("test"));
            GlobalSettings.Container = container;
        }

        public void Dispose()
        {
            GlobalSettings.Container = previousContainer;
        }

        private static IDataLoader SignIn(string login)
        {
            var session = new DataLoaderCreator(new AccessTokenRepository())
                .Create(new ServerV5 { Address = new NetServerAddress("127.0.0.1", 2225) }, UserCredentialsCreator.CreateUserCredentials(false, login, "pw", false), 5000);
            Assert.Equal(ServerErrorCode.Authorized, session.Authorization());
            return session;
        }

        private static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        /// <summary>
        /// Opens the rights window's element for the user and returns, once loaded, how far the panel lets them change
        /// rights on schemes (Allow: every scheme's right cells get rules; otherwise the cells stay empty).
        /// </summary>
        private static RightStateAdvanced SchemeRightsState(IDataLoader loader)
        {
            using (var form = new Form())
            using (var element = new SchemeUserRightsManagerElement(loader))
            {
                form.Controls.Add(element);
                form.Show();
                var panel = Field(element, "_usersSchemesPanel");
                var clock = Stopwatch.StartNew();
                var status = (Control)Field(element, "_loaderStatusLabel");
                // loaded, and the loading task has ended (its last step shows "ready" again)
                while ((Field(panel, "SelectedUgoObjects") == null || status.Text != element.str_StatusReady) && clock.Elapsed < TimeSpan.FromSeconds(10))
                    Application.DoEvents();
                Assert.NotNull(Field(panel, "SelectedUgoObjects"));
                return (RightStateAdvanced)Field(panel, "RightState");
            }
        }

        [Fact]
        public void UserWithoutTheRightToManageSchemeRightsGetsNoRightToChange()
        {
            var operatorLoader = SignIn("operator");
            string driver = "driver-" + Guid.NewGuid().ToString("N");
            operatorLoader.GetUserManager().SetRights(new UgoObjectAdv { Name = driver, Type = ObjectType.User },
                new[] { new UserRight { RightType = RightType.UserManagement, RightState = RightState.Deny },
                        new UserRight { RightType = RightType.ManageRightsSchemes, RightState = RightState.Deny } });

            Assert.Equal(RightStateAdvanced.Allow, SchemeRightsState(operatorLoader));
            Assert.False(SchemeRightsState(SignIn(driver)).HasFlag(RightStateAdvanced.Allow));
        }
    }
}
