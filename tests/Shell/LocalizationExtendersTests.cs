using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using AGInterfaces;
using Xunit;

namespace Tests.Shell
{
    public class LocalizationExtendersTests
    {
        private static void TranslateMembers(XmlElement element, List<MemberClassInfo> members, string group)
        {
            typeof(AutoGRAPHShell.Classes.GlobalSettings).Assembly
                .GetType("AutoGRAPHShell.UI.Extenders.LocalizationExtenders")
                .GetMethod("translateMembers", BindingFlags.Static | BindingFlags.NonPublic)
                .Invoke(null, new object[] { element, members, group });
        }

        [Fact]
        public void TranslatesTitlesAndPicksTheOverloadByItsParameters()
        {
            var doc = new XmlDocument();
            doc.LoadXml("<expressionValues><glob>" +
                        "<Field Name='Speed' Title='Vitesse' Description='Vitesse actuelle'/>" +
                        "<Method Name='Sum' Title='Somme de a'><Prm Name='a' Title='A'/></Method>" +
                        "<Method Name='Sum' Title='Somme de a et b'><Prm Name='a' Title='A1'/><Prm Name='b' Title='B1'/></Method>" +
                        "</glob></expressionValues>");
            var speed = new MemberClassInfo("Speed", MemberTypes.Field,
                new AGInfoAttribute("Speed", "Current speed", DeviceParameterKind.Value, AGInfoGroupType.Default));
            var sum = new MemberClassInfo("Sum", MemberTypes.Method,
                new AGInfoAttribute("Sum", null, DeviceParameterKind.Computed, AGInfoGroupType.Formula),
                new[] { new MemberClassPrmInfo("a", new AGPrmInfoAttribute("a")), new MemberClassPrmInfo("b", new AGPrmInfoAttribute("b")) });
            var untranslated = new MemberClassInfo("Odometer", MemberTypes.Property,
                new AGInfoAttribute("Odometer", null, DeviceParameterKind.Value, AGInfoGroupType.Default));

            TranslateMembers(doc.DocumentElement, new List<MemberClassInfo> { speed, sum, untranslated }, "glob");

            Assert.Equal("Vitesse", speed.attribute.Title);
            Assert.Equal("Vitesse actuelle", speed.attribute.Description);
            Assert.Equal("Somme de a et b", sum.attribute.Title);
            Assert.Equal("B1", sum.prms[1].Attribute.Title);
            Assert.Equal("Odometer", untranslated.attribute.Title);
        }
    }
}
