// Stand-in for DevExpress.Skins.SkinManager (DevExpress WinForms suite): keeps the skin assemblies registered
// with it and whether forms are drawn with skins; the forms of this stand-in draw as plain Windows Forms.
using System.Collections.Generic;
using System.Reflection;

namespace DevExpress.Skins
{
    public class SkinManager
    {
        private readonly List<Assembly> assemblies = new List<Assembly>();

        public static SkinManager Default { get; } = new SkinManager();

        /// <summary>Whether forms (and MDI child forms) are drawn with skins.</summary>
        public static bool AllowFormSkins { get; private set; }

        public static bool AllowMdiFormSkins { get; private set; }

        /// <summary>The skin assemblies registered so far.</summary>
        public IReadOnlyList<Assembly> Assemblies => assemblies;

        public void RegisterAssembly(Assembly assembly)
        {
            if (!assemblies.Contains(assembly))
                assemblies.Add(assembly);
        }

        public static void EnableFormSkins()
        {
            AllowFormSkins = true;
        }

        public static void EnableMdiFormSkins()
        {
            AllowMdiFormSkins = true;
        }
    }
}
