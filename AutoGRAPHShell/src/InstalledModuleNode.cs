/*
 * Pairs one installed module with the options tree nodes that belong to it.
 */
using System.Collections.Generic;
using AutoGRAPHShell;
using DevExpress.XtraTreeList.Nodes;
using AutoGRAPHShell.UI.Classes;
using InstalledModule = AutoGRAPHShell.UI.Classes.InstalledModule;

class InstalledModuleNode
{
    public InstalledModule InstalledModule;

    public List<OptionsTreeViewNode> OptionsNodes;

    public InstalledModuleNode(InstalledModule e)
    {
        InstalledModule = e;
        // Starts empty and never null, so callers can add nodes right away.
        OptionsNodes = new List<OptionsTreeViewNode>();
    }
}
