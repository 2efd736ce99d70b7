/*
 * Plugs the Skywave UI into the shell as a viewer module. It gives the shell a SkywavePanel for
 * real-time reports and a GrpComSheet for group-collection real settings. It also keeps the panel
 * in step with the group selected in the viewer. Settings changes and group source changes both
 * lead to PushGroupSettings, which finds the selected group, its serial number and its
 * GrpComSettings, then hands them to the panel's ApplyGroup. The remaining IViewer members do
 * nothing or return Guid.Empty.
 */
using System;
using System.Linq;

using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHSkywave;
using AutoGRAPHSkywave.UI;

internal sealed class SkywaveViewerModule : PropertyCard, AGInterfaces.UI.IViewer
{
  void AGInterfaces.UI.IAutoGRAPHModule.ServerLog(AGInterfaces.UI.IAutoGRAPHShell @as, AGInterfaces.UI.ServerLog log, HostSetting setting, Guid data)
  {
  }

  /// <summary>
  /// provide module controls contained in this module
  /// </summary>
  public ModuleControl[] GetModuleControls(AGInterfaces.UI.IAutoGRAPHShell @as, SettingsType type, ElementType etype, ModuleControlsFlags flags, object data, object data1, object data2, object data3)
  {
    // Any other settings type falls through to null, and so does Real when the element is not a
    // group collection, so the shell gets no controls in those cases.
    switch (type)
    {
      case SettingsType.RealTimeReport:
        return new SkywavePanel[] { new SkywavePanel() };

      case SettingsType.Real:
        if (etype != ElementType.GroupCollection)
          return null;
        return new GrpComSheet[] { new GrpComSheet() };
    }
    return null;
  }

  /// <summary>
  /// called when settings are modified
  /// </summary>
  public override void FireChanges(AGInterfaces.IAutoGRAPHShell @as, SettingsType type, ElementType etype, PrevSettingsDelegates previousSettings, Guid mod)
  {
    base.FireChanges(@as, type, etype, previousSettings, mod);

    if (etype != ElementType.GroupCollection)
      return;

    // HasFlag also matches a combined settings type that holds Real or RealTime along with other
    // flags.
    if (type.HasFlag(SettingsType.Real) || type.HasFlag(SettingsType.RealTime))
      PushGroupSettings(@as);
  }

  /// <summary>
  /// called when a source change may be detected
  /// </summary>
  public override void InvalidSources(AGInterfaces.IAutoGRAPHShell @as, SourceChangeType type, Guid mod)
  {
    base.InvalidSources(@as, type, mod);

    if (type == SourceChangeType.Group)
      PushGroupSettings(@as);
  }

  internal void PushGroupSettings(AGInterfaces.IAutoGRAPHShell @as)
  {
    GroupOrElementInfo piGrp = null;
    ModuleControl[] panels = ((AGInterfaces.UI.IAutoGRAPHShell)@as).GetMyPanels();
    // Only the first panel the shell returns is checked; if there are no panels or the first is
    // not a SkywavePanel, nothing is pushed.
    if (panels == null || panels.Length == 0 || !(panels[0] is SkywavePanel))
      return;
    SkywavePanel panel = panels[0] as SkywavePanel;
    Guid grp = ((AGInterfaces.UI.ModuleProviders.IViewerProvider)@as.Viewer).GetCurrentDSGroupOrDevice();

    piGrp = @as.GetElementNodes(ElementType.GroupCollection, System.Guid.Empty, true).FirstOrDefault(a => a.GUID == grp);
    // Each failure path clears the panel with ApplyGroup(null, 0, null) so it does not keep
    // showing the previous group: an unknown group, a group that is not an AGGroup, a missing
    // serial number, or settings with no messages.
    if (piGrp == null || piGrp.Type != GroupNodeType.AGGroup)
    {
      panel.ApplyGroup(@as, null, 0, null);
      return;
    }

    int? iGrpSN = @as.GetSerialNumber(piGrp.GUID);
    if (!iGrpSN.HasValue)
    {
      panel.ApplyGroup(@as, null, 0, null);
      return;
    }

    IAutoGRAPHSettings[] settings = @as.GetMySettings(SettingsType.Real, ElementType.GroupCollection, grp, InheritType.Server);
    // Only the first settings entry is used; an entry that is not a GrpComSettings counts as
    // having no settings.
    GrpComSettings gcs = settings != null && settings.Length >= 1 ? settings[0] as GrpComSettings : null;
    if (gcs == null || gcs.Messages == null || !gcs.Messages.Any())
    {
      panel.ApplyGroup(@as, null, 0, null);
      return;
    }
    panel.ApplyGroup(@as, piGrp, iGrpSN.Value, gcs);
  }

  Guid AGInterfaces.UI.IViewer.GetCurrentGroupOrDevice(AGInterfaces.UI.IAutoGRAPHShell @as)
  {
    return Guid.Empty;
  }

  void AGInterfaces.UI.IViewer.SetZeroEntry(AGInterfaces.UI.IAutoGRAPHShell @as, int idx, DateTime dt, PositionType pos, bool bFollow, bool bBegin, ReportTimeSpanAndType rts)
  {
  }

  void AGInterfaces.UI.IViewer.SetCurrentEntry(AGInterfaces.UI.IAutoGRAPHShell @as, int idx, DateTime dt, PositionType pos, bool bFollow, bool bBegin, ReportTimeSpanAndType rts)
  {
  }

  Guid AGInterfaces.UI.IViewer.GetCurrentGroupOrGeoFence(AGInterfaces.UI.IAutoGRAPHShell @as)
  {
    return Guid.Empty;
  }
}
