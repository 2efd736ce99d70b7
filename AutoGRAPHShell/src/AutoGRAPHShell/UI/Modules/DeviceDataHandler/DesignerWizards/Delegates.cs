/*
 * Single-argument and parameterless delegate types used as event callbacks in the designer
 * wizards.
 */
using System;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards
{
    public delegate void OnChangeUnitsDelegate(string units);

    public delegate void OnDeleteAllChildsDelegate(Guid guid);

    public delegate void OnSelectBaseParamDelegate();
}
