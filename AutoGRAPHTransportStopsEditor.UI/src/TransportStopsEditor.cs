/*
 * Extends the transport stops editor so it also acts as a viewer that shows the service geofence
 * zones of the group chosen in the shell. When a geofence or geofence group is checked,
 * InvalidSources asks TestRepetitionInformationGF whether the inherited folder kmlFileGeoFence
 * must be reloaded. It then calls LoadInfoGeoFenceForMapView, which rebuilds the folder if needed
 * and hands it, with the selected zone selectGeoFence, to the first panel if that panel is a
 * ucMainForm. Both methods read and write these two inherited fields.
 */
using AGInterfaces;
using AGInterfaces.UI;
using DevExpress.XtraEditors;
using KML;
using System;
using System.Drawing;
using System.Linq;
using AGInterfaces.UI.ModuleProviders;

namespace AutoGRAPHTransportStopsEditor.UI
{
  public class TransportStopsEditor : AutoGRAPHTransportStopsEditor.TransportStopsEditor, AGInterfaces.UI.IViewer
  {
    /// <summary>
    /// Only module-level settings get a control, a new ucMainForm bound to the shell; any other
    /// settings type yields null, not an empty array.
    /// </summary>
    public ModuleControl[] GetModuleControls(AGInterfaces.UI.IAutoGRAPHShell baseShellProvider, SettingsType type, ElementType element,
                                             ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject,
                                             object grpComSettingsObject, object elmComSettingsObject)
    {
      ucMainForm u = null;
      if (type == SettingsType.Module)
      { u = new ucMainForm { Shell = baseShellProvider }; return new ModuleControl[] { u }; }
      else { return null; }
    }

    /// <summary>
    /// A zone or group chosen in the linked geofence selector: the zones of its group are loaded again where they are not
    /// the ones loaded, and the panel shows them with the chosen one marked.
    /// </summary>
    public override void InvalidSources(AGInterfaces.IAutoGRAPHShell shellProvider, SourceChangeType changeType, Guid senderGuid)
    {
      // The base handler runs for every change type before the geofence check.
      base.InvalidSources(shellProvider, changeType, senderGuid);
      if (changeType == SourceChangeType.CheckedGeofence || changeType == SourceChangeType.CheckedGeofenceGroup)
        LoadInfoGeoFenceForMapView(shellProvider, TestRepetitionInformationGF(shellProvider));
    }

    void AGInterfaces.UI.IAutoGRAPHModule.ServerLog(AGInterfaces.UI.IAutoGRAPHShell baseShellProvider, ServerLog type, HostSetting host, Guid GUID)
    {
    }

     /// <summary>
     /// Returns true, meaning reload, when the folder is empty, the current node is unknown, or the
     /// folder ID differs from the node's service group. Otherwise it clears selectGeoFence and
     /// returns false for a group, or for a zone found in the folder, which it selects. A zone
     /// missing from the folder returns true. Example: the folder holds group G and the user picks
     /// zone Z under G; Z is found, so the result is false and selectGeoFence is Z.
     /// </summary>
     public bool TestRepetitionInformationGF(AGInterfaces.IAutoGRAPHShell shellprovider)
    {
      Guid currentGroup = new Guid();
      GroupOrElementInfo element = null;

     if (kmlFileGeoFence.Items.Count > 0)
      {
        currentGroup = ((IViewerProvider)shellprovider.Viewer).GetCurrentGSGroupOrGeoFence();
        element = shellprovider.GetElementNodeInfo(ElementType.ServiceGeoFence, currentGroup);

        if (element == null) { return true; }

        Guid serviceGroup = Guid.Empty;

        // A zone (Item) maps to its parent group; any other node type is treated as the group
        // itself.
        if (element.Type == GroupNodeType.Item) { serviceGroup = element.Parent.GUID; }
        else { serviceGroup = currentGroup; }

        if (kmlFileGeoFence.ID != serviceGroup) { return true; }
        if (selectGeoFence != null) { selectGeoFence = null; }

        bool result = true;

        if (element.Type == GroupNodeType.Item)
        {
          for (int i = 0; i < kmlFileGeoFence.Items.Count; i++)
          {
            if (kmlFileGeoFence.Items[i].ID != currentGroup) { continue; }
            result = false;
            selectGeoFence = kmlFileGeoFence.Items[i]; break;
          }
        }
        else { result = false; }

        return result;
      }

     return true;
    }

    public void LoadInfoGeoFenceForMapView(AGInterfaces.IAutoGRAPHShell shellprovider, bool reloaddataGeoFence)
    {
      // This loop runs at most once and serves as a block left by break; here it only drops the
      // old selection when a reload is requested.
      do
      {
        if (reloaddataGeoFence == false) { break; }

        selectGeoFence = null;
        break;
      }
      while (true);

      do
      {
        // A reload clears items and styles before the current node is looked up, so any early
        // break leaves the folder empty.
        if (reloaddataGeoFence == false) { break; }

        ((KMLFolder)kmlFileGeoFence).Items.Clear();
        kmlFileGeoFence.Styles.Clear();

        Guid currentGroup = Guid.Empty;
        GroupOrElementInfo element = null;
        currentGroup = ((IViewerProvider)shellprovider.Viewer).GetCurrentGSGroupOrGeoFence();
        element = shellprovider.GetElementNodeInfo(ElementType.ServiceGeoFence, currentGroup);

        if (element == null) { break; }

        Guid serviceGroup = Guid.Empty;

        if (element.Type == GroupNodeType.Item) { serviceGroup = element.Parent.GUID; }
        else { if (element.Type == GroupNodeType.Group) { serviceGroup = currentGroup; } currentGroup = Guid.Empty; }

        if (serviceGroup == Guid.Empty) { break; }
        // The ID records which group the folder holds; TestRepetitionInformationGF compares
        // against it.
        kmlFileGeoFence.ID = serviceGroup;

        GroupOrElementInfo[] items = shellprovider.GetElementNodeInfo(ElementType.ServiceGeoFence, serviceGroup).Children;
        if (items == null) { break; }

        var props = ((IViewerProvider)shellprovider.Viewer).GetGroupChildrenProps(ElementType.ServiceGeoFence, serviceGroup, null);

        for (int index = 0; index < items.Length; index++)
        {
          var item = items[index];
          if (item.Type != GroupNodeType.Item) { continue; }
          if (props != null) { var prop = props[item.GUID]; }

          var obj = ((AGInterfaces.UI.IAutoGRAPHShell)shellprovider).GetKMLObjectWithStyle(item, default(ElementType));
          KMLStyle s = ((AGInterfaces.UI.IAutoGRAPHShell)shellprovider).GetKMLStyle(item, default(ElementType));
          // Without a shell style, a default is built with a semi-transparent red fill (alpha 128)
          // and a green line of width 1. It takes the object's style ID when the object is a
          // KMLGeoObject. A shell style missing its fill or line gets the same default for that
          // part.
          if (s == null)
          {
            s = new KMLStyle(Color.FromArgb(128, 255, 0, 0), Color.Green, 1);
            if (obj is KMLGeoObject) { s.ID = ((KMLGeoObject)obj).StyleID; }
          }
          else
          {
            if (s.Fill == null) { s.Fill = new KMLStylePolygon(); ((KMLStyleLabel)s.Fill).Color = Color.FromArgb(128, 255, 0, 0); }
            if (s.Line == null) { s.Line = new KMLStyleLine(); ((KMLStyleLabel)s.Line).Color = Color.Green; s.Line.Width = 1; }
          }
          // Styles are keyed by ID, so zones that share a style add it once.
          if (!kmlFileGeoFence.Styles.ContainsKey(s.ID)) { kmlFileGeoFence.Styles.Add(s.ID, s); }
          ((KMLFolder)kmlFileGeoFence).Items.Add(obj);
          // Last() is the item just added, so the selection is the folder entry of the chosen
          // zone.
          if (currentGroup == item.GUID) { selectGeoFence = ((KMLFolder)kmlFileGeoFence).Items.Last(); }
        }
        break;
      }
      while (true);

      // The panel is updated whether or not a reload happened, and the reload flag is passed
      // along. Only the first panel is used, and only if it is a ucMainForm.
      var p =((AGInterfaces.UI.IAutoGRAPHShell)shellprovider).GetMyPanels();
      ucMainForm form=null;
      if (p != null) { form = p[0] as ucMainForm; }
      if (form != null) { form.LoadSelection(kmlFileGeoFence, selectGeoFence, reloaddataGeoFence); }
    }

    /// <summary>
    /// These IViewer members report no current group and ignore entry changes.
    /// </summary>
    Guid AGInterfaces.UI.IViewer.GetCurrentGroupOrDevice(AGInterfaces.UI.IAutoGRAPHShell baseShellProvider)
    { return Guid.Empty; }

    Guid AGInterfaces.UI.IViewer.GetCurrentGroupOrGeoFence(AGInterfaces.UI.IAutoGRAPHShell baseShellProvider)
    { return Guid.Empty; }

    void AGInterfaces.UI.IViewer.SetZeroEntry(AGInterfaces.UI.IAutoGRAPHShell baseShellProvider, int address, DateTime dateTime, PositionType position, bool loadText, bool extendedInfo, ReportTimeSpanAndType timeSpanAndType) { return; }

    void AGInterfaces.UI.IViewer.SetCurrentEntry (AGInterfaces.UI.IAutoGRAPHShell baseShellProvider, int address, DateTime dateTime, PositionType position, bool loadText, bool extendedInfo, ReportTimeSpanAndType timeSpanAndType) { return; }
  }
}
