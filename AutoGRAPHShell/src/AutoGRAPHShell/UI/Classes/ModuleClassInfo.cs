using System;
using System.Reflection;
using System.Xml;
using AGInterfaces;
using AutoGRAPHShell.Classes;

namespace AutoGRAPHShell.UI.Classes
{
    /// <summary>
    /// A module class found in a module assembly: its [ModuleInfo] attribute, its type and the
    /// assembly it comes from. The constructor form lists these; a scheme creates modules from them.
    /// </summary>
    public partial class ModuleClassInfo
    {
        private readonly Assembly shellAssembly;

        public ModuleClassInfo(ModuleInfoAttribute attribute, ModuleType moduleType, Type type, Assembly assembly, Assembly shellAssembly)
        {
            Attribute = attribute ?? throw new ArgumentNullException(nameof(attribute));
            Type = type ?? throw new ArgumentNullException(nameof(type));
            Assembly = assembly ?? type.Assembly;
            this.moduleType = moduleType;
            this.shellAssembly = shellAssembly;
        }

        public ModuleInfoAttribute Attribute { get; }

        public ModuleType moduleType;

        public Type Type { get; }

        public Assembly Assembly { get; }

        /// <summary>File name of the assembly the class comes from.</summary>
        public string FileName => System.IO.Path.GetFileName(Assembly.Location);

        /// <summary>The security levels the scheme sets for the class, by settings sheet; null when none.</summary>
        public System.Collections.Generic.SortedDictionary<SettingsSheetInfo, AGInterfaces.Classes.SecurityLevel> SecurityLevels;

        public string ModuleName => Attribute.ModuleName;

        public string GroupName => Attribute.GroupName;

        public string Description => Attribute.Description;

        /// <summary>Caption a new module of this class gets.</summary>
        public string Caption => string.IsNullOrEmpty(Attribute.DefaultCaption) ? Attribute.ModuleName : Attribute.DefaultCaption;

        public string Name => Type.Name;

        public string TypeName => Type.Name;

        public string TypeFullName => Type.FullName;

        /// <summary>True for the modules the shell itself holds.</summary>
        public bool IsShellModule => Assembly == shellAssembly;

        /// <summary>Full name of the file the module class is loaded from.</summary>
        public string LibFileFullNameOrSetupCmd => Assembly.IsDynamic ? string.Empty : Assembly.Location;

        /// <summary>The module's part of the loaded translation, or null.</summary>
        public XmlElement xmlElement;

        /// <summary>The node that shows this class in the constructor form's class tree, or null.</summary>
        public DevExpress.XtraTreeList.Nodes.TreeListNode node;

        /// <summary>Takes the module's element of a loaded dictionary (null when the dictionary has none).</summary>
        public void translate(XmlElement element)
        {
            xmlElement = element;
        }

        public override string ToString()
        {
            return ModuleName;
        }
    }
}
