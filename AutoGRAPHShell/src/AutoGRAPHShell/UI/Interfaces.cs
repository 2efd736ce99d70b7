/*
 * Small UI contracts: a layout string source, an exporter factory keyed by element type and export
 * format, an exporter that turns tree nodes into bytes, and a settings event raiser.
 */
using System.Collections.Generic;
using AGInterfaces;
using AutoGRAPHShell.Classes;
using NLog;

namespace AutoGRAPHShell.UI
{
    public interface ILayoutProvider
    {
        string GetLayoutString();
    }

    public interface IObjectExporterFactoryUI
    {
        IObjectExporterUI CreateExporterInstanceUI(ElementType elementType, ExportFormat exportFormat, ILogger logger);
    }

    public interface IObjectExporterUI
    {
        /// <summary>
        /// When setupMode is omitted it is default(ElementType), which is the enum's zero value.
        /// </summary>
        byte[] Export(List<ElementTreeViewNode> exportListUI, GlobalSettings settings, ElementType setupMode = default(ElementType));
    }

    public interface ISettingsEventRaiser
    {
        void RaiseSettingsApplied();
        void RaiseSettingsSaved();
    }
}
