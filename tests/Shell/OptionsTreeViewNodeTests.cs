using System;
using System.Collections.Generic;
using System.Linq;
using AGInterfaces;
using AutoGRAPHShell;
using AutoGRAPHShell.UI;
using AutoGRAPHShell.UI.Classes;
using Moq;
using ModuleType = AutoGRAPHShell.Classes.ModuleType;
using Xunit;

namespace Tests.Shell
{
    /// <summary>An option of the element window takes the settings the focused element holds or inherits from its groups.</summary>
    public class OptionsTreeViewNodeTests
    {
        private sealed class Settings : IAutoGRAPHSettings
        {
            public Settings() { }
            public Settings(params string[] descriptions) { Descriptions = descriptions; }
            public string[] Descriptions { get; set; }
        }

        private static AutoGRAPHShell.InstalledModule Module()
        {
            var module = new Mock<AGInterfaces.UI.IAutoGRAPHModule>();
            var info = new ModuleClassInfo(new ModuleInfoAttribute("Options", "Tests", "Options", "Options", false), ModuleType.Normal, module.Object.GetType(), null, null);
            return new AutoGRAPHShell.InstalledModule("Options", Guid.NewGuid(), module.Object, info, null, null, null);
        }

        private static ElementTreeViewNode Node(GroupNodeType type, ElementTreeViewNode parent)
        {
            return new ElementTreeViewNode { ID = Guid.NewGuid(), ParentID = parent?.ID ?? Guid.Empty, Type = type };
        }

        [Fact]
        public void ElementTakesTheSettingsOfTheClosestGroupThatHoldsThemAndItsOwn()
        {
            var module = Module();
            var root = Node(GroupNodeType.Group, null);
            var fleet = Node(GroupNodeType.Group, root);
            var truck = Node(GroupNodeType.Element, fleet);
            var nodes = new[] { root, fleet, truck }.ToDictionary(n => n.ID);
            IAutoGRAPHSettings[] rootSettings = { new Settings("|Colours", "|Lines"), new Settings("|Labels") };
            IAutoGRAPHSettings[] truckSettings = { new Settings() };
            root.GrpComSettings.Settings[module.ModuleInfo] = rootSettings;
            truck.ElmComSettings.Settings[module.ModuleInfo] = truckSettings;
            var labels = new OptionsTreeViewNode("Labels", null, 1, null, 0, 1, module, SettingsType.ElementType, 2, null);

            labels.setSettings(nodes, truck, false);

            Assert.NotSame(rootSettings, labels.Settings); // a copy, which the window compares with the group's
            Assert.Equal(rootSettings.Select(s => s.Descriptions), labels.Settings.Select(s => s.Descriptions));
            Assert.Same(root, labels.SettingsOwnerNode);
            Assert.Equal(false, labels.Applied);
            Assert.IsType<Settings>(Assert.Single(labels.ElementSettings));
            Assert.Equal(1, labels.SettingsArrayIndex);

            IAutoGRAPHSettings[] fleetSettings = { new Settings("|Colours", "|Lines"), new Settings("|Labels") };
            fleet.GrpComSettings.Settings[module.ModuleInfo] = fleetSettings;
            labels.setSettings(nodes, fleet, false);

            Assert.Same(fleet, labels.SettingsOwnerNode);
            Assert.Equal(true, labels.Applied);
            Assert.Null(labels.ElementSettings);
        }

        [Fact]
        public void OptionWithOnlyTheElementsOwnSettingsSaysSo()
        {
            var module = Module();
            var root = Node(GroupNodeType.Group, null);
            var truck = Node(GroupNodeType.Element, root);
            var nodes = new[] { root, truck }.ToDictionary(n => n.ID);
            truck.ElmIndSettings.Settings[module.ModuleInfo] = new IAutoGRAPHSettings[] { new Settings() };
            var option = new OptionsTreeViewNode("Own", null, 1, null, 0, 1, module, SettingsType.ModuleType, 0, null);

            option.setSettings(nodes, truck, false);

            Assert.Null(option.Settings);
            Assert.True(option.hasElementSettingsOnly);
            Assert.Null(option.Applied);
            Assert.Same(truck, option.SettingsOwnerNode);
        }
    }
}
