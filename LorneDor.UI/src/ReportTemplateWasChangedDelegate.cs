using System;
using AGInterfaces.UI;

namespace LorneDor.UI
{
    /// <summary>A panel changed the template of the report (its ID), so the other panels reload it.</summary>
    public delegate void ReportTemplateWasChangedDelegate(ModuleControl control, String reloadFileName);
}
