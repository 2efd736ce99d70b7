/*
 * Exports the form's elements to files and applies one imported element's parsed parameters to the
 * element tree. ExportItemClick first saves pending settings and shows a save dialog whose filter
 * depends on ElementKind. It then picks an exporter from exporterFactory by the chosen file
 * extension and passes the resulting bytes to WriteExportFile. ApplyElementSettings reads name,
 * colors and scale from a parameter dictionary, creates a tree node on the UI thread and imports
 * settings into that node and its parent. It records update counts and the nodes to select in the
 * shared HandlerThreadPrms.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TKCommon.PdbRegistry;
using TKCommon.PdbCommon;
using System.Drawing;
using System.Drawing.Imaging;
using TKCommon.Localization;
using System.ComponentModel.Design;
using AGInterfaces.UI;
using AGInterfaces;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Extenders;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraCharts;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace AutoGRAPHShell.UI
{
  public partial class ElementsForm : CustomSetupForm
  {
    private void ExportItemClick(object sender, ItemClickEventArgs e)
    {
      // Pending edits must save first; if SaveSettings returns false the export is cancelled.
      if (!SaveSettings(false, false))
        return;

      saveFileDialog.Filter = str_AgeFiles + "|" + str_ExcelWorkbooks + "|" + "*.xlsx";

      ElementType exporterType = ElementKind;

      switch (exporterType)
      {
        case ElementType.Group:
          // Only group exports get the extra KML filter entry.
          saveFileDialog.Filter = saveFileDialog.Filter + "|" + str_KmlFiles;
          break;
      }

      if (saveFileDialog.ShowDialog() != DialogResult.OK )
        return;

      // The chosen file's extension, not the filter index, selects the exporter; an extension that
      // matches no branch writes nothing.
      if (saveFileDialog.FileName.EndsWith(".kmz"))
      {
        byte[] exportedString;

        IObjectExporterUI exporter = exporterFactory.CreateExporterInstanceUI(ElementKind, ExportFormat.kmz, AppStartup.Logger);

        // The hierarchy answer only takes effect when the kmz exporter also implements
        // IObjectExporterXLSX.
        if ( XtraMessageBox.Show(str_ExportWithHierarhy, str_Export, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes )
        {
          IObjectExporterXLSX exporterXLSX = exporter as IObjectExporterXLSX;

          if (exporterXLSX != null)
            exporterXLSX.SetFlagExportWithHierarchy(true);
        }

        // The kmz path exports every node in elementNodes, copied into a new list, while the age
        // path exports only the selection.
        exportedString = exporter.Export(new List<ElementTreeViewNode>(elementNodes), AppStartup.AppSettings, ElementKind);
        WriteExportFile(exportedString, saveFileDialog.FileName);
      }
      else if (saveFileDialog.FileName.EndsWith(".age"))
      {
        byte[] exportedString;
        exportedString = exporterFactory.CreateExporterInstanceUI(ElementKind, ExportFormat.age, AppStartup.Logger).Export(GetSelectedElements(), AppStartup.AppSettings, ElementKind);
        WriteExportFile(exportedString, saveFileDialog.FileName);

      }
      else if ( saveFileDialog.FileName.EndsWith(".xlsx") )
      {
        // An xlsx file is written only for groups; for other element kinds this branch does
        // nothing.
        if ( ElementKind == ElementType.Group )
        {
          byte[] exportedString = exporterFactory.CreateExporterInstanceUI(ElementKind, ExportFormat.xlsx, AppStartup.Logger).Export(GetExportElements(), AppStartup.AppSettings, ElementKind);

          WriteExportFile(exportedString, saveFileDialog.FileName);


        }
      }
    }

    private void WriteExportFile(byte[] exportedString, string fileName)
    {
      try
      {
        // A null exporter result writes no file; write failures are logged and shown to the user,
        // not rethrown.
        if (exportedString != null)
          exportedString.Write(saveFileDialog.FileName, true);
      }
      catch (Exception ex)
      {
        GlobalSettings.LogError("Error file export", ex, null);
        XtraMessageBox.Show(str_ExportToFileError + Environment.NewLine + ex.Message, str_Export, MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }

    /// <summary>
    /// Collects the data records of the selected tree nodes, skipping any node whose immediate
    /// parent is also selected. A node whose grandparent is selected but whose parent is not is
    /// still added.
    /// </summary>
    private List<ElementTreeViewNode> GetSelectedElements()
    {
      List<ElementTreeViewNode> result = new List<ElementTreeViewNode>();

      foreach (TreeListNode selectedNode in elementTree.Selection)
      {
        if (selectedNode.ParentNode != null && elementTree.Selection.OfType<TreeListNode>().FirstOrDefault(x => x == selectedNode.ParentNode) != null)
        {
          continue;
        }

        ElementTreeViewNode desc = (ElementTreeViewNode)elementTree.GetDataRecordByNode(selectedNode);

        result.Add(desc);
      }

      return result;
    }

    /// <summary>
    /// Applies one imported element's parameters: creates its node, imports group settings into the
    /// parent and element settings into the node, updates the counters in param and adds nodes to
    /// param.selectedNodes, then returns the element node's ID.
    /// </summary>
    private Guid ApplyElementSettings(HandlerThreadPrms param, Dictionary<string, string> elementParams, string res, Dictionary<string, string> groupParams, string nameKey, string colorKey, string lineColorKey, string scaleKey, int tagCoordinates, double pixelCenterX, double pixelCenterY, double scale, List<List<KML.KMLSinglePoint>> ring, List<List<KML.KMLSinglePoint>> placemark, int i, Dictionary<string, KML.KMLStyle> s, string fileFormat)
    {
      string name;
      elementParams.TryGetValue(nameKey, out name);

      Color fillColor = Color.FromArgb(253, 240, 191);
      string colorText;
      int colorValue;
      // The fill color keeps the fixed default when the key is absent or the text is not an
      // integer. For kml the value is read as aabbggrr, so 0x7F0000FF gives A=127, R=255, G=0,
      // B=0. Other formats read the low three bytes as R, G, B and stay opaque.
      if (colorKey != null && elementParams.TryGetValue(colorKey, out colorText) && int.TryParse(colorText, out colorValue))
      {
        if (fileFormat == "kml")
          fillColor = Color.FromArgb(colorValue >> 24 & 255, colorValue & 255, colorValue >> 8 & 255, colorValue >> 16 & 255);
        else
          fillColor = Color.FromArgb(colorValue & 255, colorValue >> 8 & 255, colorValue >> 16 & 255);
      }

      Color lineColor = Color.FromArgb(253, 240, 191);
      string lineColorText;
      int lineColorValue;
      if (lineColorKey != null && elementParams.TryGetValue(lineColorKey, out lineColorText) && int.TryParse(lineColorText, out lineColorValue))
      {
        lineColor = Color.FromArgb(lineColorValue);
        // Swaps red and blue and makes a zero alpha opaque. For example, 0x000000FF first gives
        // B=255 and A=0, and ends as A=255, R=255, G=0, B=0.
        lineColor = Color.FromArgb(lineColor.A != 0 ? lineColor.A : 255, lineColor.B, lineColor.G, lineColor.R);
      }

      double lineScale = 1d;
      string scaleText;
      double scaleValue;
      if (scaleKey != null && elementParams.TryGetValue(scaleKey, out scaleText) && double.TryParse(scaleText, out scaleValue))
        lineScale = scaleValue;

      bool hasNewGroup = false;
      string currentElementStyle = null;
      bool hasNewElement = false;
      bool settingsChanged = false;
      bool groupHandled = false;

      // A settings entry takes precedence over KML.KMLStyle. A KML style is moved under the
      // settings key so that later imports of elementParams find it there. For kmz, the settings
      // text is deserialized and converted back to a string.
      if (elementParams.ContainsKey("settings"))
      {
        currentElementStyle = elementParams["settings"];
        if (fileFormat == "kmz")
          currentElementStyle = GlobalSettingsExtenders.DeserializeSettings(currentElementStyle).ToString();
      }
      else if (elementParams.ContainsKey("KML.KMLStyle"))
      {
        currentElementStyle = elementParams["KML.KMLStyle"];
        elementParams.Remove("KML.KMLStyle");
        elementParams["settings"] = currentElementStyle;
      }
      TreeListNode nodeNew = null;
      // Invoke runs node creation on the UI thread and waits, so nodeNew is set before the code
      // below uses it. kmz parameters containing ShowAsMagneticDeclination create a magnetic
      // declination node; all other parameters create an area.
      if (fileFormat == "kmz" && elementParams.ContainsKey("ShowAsMagneticDeclination"))
        base.Invoke((Action)delegate { nodeNew = AddMagneticDeclination(null, false, elementParams); });
      else
        base.Invoke((Action)delegate { nodeNew = AddArea(null, false, elementParams); });
      if (hasNewGroup)
      {
        param.newGroupsCount++;
        groupHandled = true;
      }
      if (hasNewElement)
        param.newElementsCount++;

      bool isModule = false;
      if (groupParams != null)
      {
        // Group parameters go to the new node's parent with tagCoordinates 0. Success counts one
        // settings update and keeps the parent out of the selection.
        if (ImportNodeSettings(GetElementNode(nodeNew.ParentNode), fileFormat, groupParams, 0, true, out isModule))
        {
          param.settingsUpdatesCount++;
          groupHandled = true;
        }
      }
      bool settingsUpdated = false;
      bool selectElement = hasNewElement;
      ElementTreeViewNode parentElementNode = GetElementNode(nodeNew);
      parentElementNode.copySettings();
      if (!hasNewElement)
      {
        // The name changes only when the imported name is non-blank and differs from the current
        // one.
        if (!string.IsNullOrWhiteSpace(name) && parentElementNode.Name != name)
        {
          settingsUpdated = selectElement = true;
          parentElementNode.Name = name;
        }
      }
      // When ImportNodeSettings reports a module, the node's registry values and control state are
      // refreshed.
      if (ImportNodeSettings(parentElementNode, fileFormat, elementParams, tagCoordinates, true, out isModule))
      {
        settingsUpdated = selectElement = true;
        if (isModule)
        {
          ApplyRegistryValue(parentElementNode);
          updateElementControlState(parentElementNode);
        }
      }
      // At most one settings update is counted for the element, however many of its parts changed.
      if (settingsUpdated || settingsChanged)
        param.settingsUpdatesCount++;

      // The parent is selected unless group settings were applied; the element is selected only
      // when it changed.
      if (!groupHandled)
        param.selectedNodes.Add(nodeNew.ParentNode);
      if (selectElement)
        param.selectedNodes.Add(nodeNew);

      return parentElementNode.ID;
    }
  }
}
