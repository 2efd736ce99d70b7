/*
 * Groups a module class with its top-level option nodes and a list of installed-module entries,
 * each holding its own option nodes.
 */
using System.Collections.Generic;
using AutoGRAPHShell;
using DevExpress.XtraTreeList.Nodes;
using AutoGRAPHShell.UI.Classes;

class ModuleTreeModel
{
    public ModuleClassInfo ModuleInfo;

    public List<OptionsTreeViewNode> RootOptionsNodes;
    public List<InstalledModuleNode> ModuleNodes;

    public ModuleTreeModel(ModuleClassInfo e)
    {
        // Both lists start empty and the constructor fills neither.
        ModuleNodes = new List<InstalledModuleNode>();
        ModuleInfo = e;
        RootOptionsNodes = new List<OptionsTreeViewNode>();
    }
}
