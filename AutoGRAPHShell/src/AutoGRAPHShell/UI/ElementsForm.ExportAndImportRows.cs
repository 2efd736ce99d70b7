/*
 * Drives the form's export and import of element rows. OnExportItemClick asks for a file, picks
 * the exporter by file extension and element type, and passes the bytes to WriteExportFile.
 * GetSelectedElements turns the tree selection into the records to export. AddOrUpdateElementNode
 * handles one imported row: it collects the row's values, colors, width and coordinates into an
 * ImportSaveContext, and creates or finds the tree node on the UI thread through Invoke. It then
 * applies settings to that node and its parent, and updates the counters and selection list in the
 * shared HandlerThreadPrms.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraBars;
using AutoGRAPHShell.UI;
using DevExpress.XtraTreeList.Nodes;
using System.Linq;
using DevExpress.XtraEditors;
using AGInterfaces;
using AutoGRAPHShell.Classes;
using AGInterfaces.UI;
using System.Drawing;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.UI.Classes;
using GlobalSettings = AutoGRAPHShell.UI.Classes.GlobalSettings;
using KML;
using Color = System.Drawing.Color;

namespace AutoGRAPHShell.UI
{
    public partial class ElementsForm
    {
        private void OnExportItemClick(object sender, ItemClickEventArgs e)
        {
            // Export does not start if applying the form's pending settings fails.
            if (!ApplySettings(false, false)) return;

            saveDialog.Filter = str_AgeFiles + "|*.age" + "|" + str_ExcelWorkbooks + "|*.xlsx";
            // Если выбран тип: консульта, добавляем в фильтры kml
            switch (SelectedElementType)
            {
                case ElementType.AgConsumption:
                    // Only consumption elements get a KML option, so other element types can
                    // choose only .age or .xlsx.
                    saveDialog.Filter += "|" + str_KmlFiles + "|*.kml";
                    break;
            }

            // Если выбор файла прерван, выходим
            if (saveDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;

            byte[] resultFile = null;

            // Если выбран Age формат
            switch (saveDialog.FileName.EndsWith(".age"))
            {
                // The AGE branch exports every node in elementNodes, copied into a new list, and
                // not just the tree selection.
                case true:
                    // Создать экспортер
                    IObjectExporterUI objectExporter = ExporterFactory
                        .CreateExporterInstanceUI(SelectedElementType, ExportFormat.AGEFormat, AppState.Logger);

                    // Спрашиваем про вариант экспорта

                    switch (XtraMessageBox.Show(str_ExportWithHierarhy, str_Export, 
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        case true:
                            // The hierarchy answer matters only when the exporter also implements
                            // IObjectExporterXLSX. Otherwise the Yes answer is ignored and export
                            // runs with the exporter's default behaviour.
                            IObjectExporterXLSX test = objectExporter as IObjectExporterXLSX;
                            switch (test != null)
                            {
                                case true:
                                    test.SetFlagExportWithHierarchy(true);
                                    break;
                            }
                            break;
                    }

                    // The AGE path writes the result even when the user answered No to the
                    // hierarchy question.
                    resultFile = objectExporter.Export(new List<ElementTreeViewNode>(elementNodes),
                        AppState.AppSettings, SelectedElementType);

                    WriteExportFile(resultFile, saveDialog.FileName);
                    break;

                case false:
                    switch (saveDialog.FileName.EndsWith(".kml"))
                    {
                        case true:
                            // KML export uses only the selected nodes, with nested selections
                            // reduced by GetSelectedElements.
                            resultFile = ExporterFactory
                                .CreateExporterInstanceUI(SelectedElementType, ExportFormat.KMLFormat, AppState.Logger)
                                .Export(GetSelectedElements(), AppState.AppSettings, SelectedElementType);
                            WriteExportFile(resultFile, saveDialog.FileName);
                            break;

                        // Если это Excel
                        case false:
                            // An .xlsx file is produced only for consumption elements. For any
                            // other type no exporter is created and nothing is written.
                            switch (saveDialog.FileName.EndsWith(".xlsx"))
                            {
                                case true:
                                    switch (SelectedElementType)
                                    {
                                        // А и если это консульта
                                        case ElementType.AgConsumption:
                                            // Excel export gets its rows from CreateResultForXLSX
                                            // rather than from the tree nodes.
                                            resultFile = ExporterFactory
                                                .CreateExporterInstanceUI(SelectedElementType, ExportFormat.ExcelFile, AppState.Logger)
                                                .Export(CreateResultForXLSX(),
                                                AppState.AppSettings,
                                                SelectedElementType);

                                            WriteExportFile(resultFile, saveDialog.FileName);
                                            break;
                                    }
                                    break;
                            }
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// A null result writes nothing. Write errors are logged and shown in a message box, and
        /// are not rethrown to the click handler.
        /// </summary>
        void WriteExportFile(byte[] file, string path)
        {
            try
            {
                if (file != null) FileExtenders.Write(file, saveDialog.FileName, true);
            }
            catch (Exception ex)
            {
                GlobalSettings.LogError("ElementsForm.WriteFile", ex);
                DevExpress.XtraEditors.XtraMessageBox.Show(str_ExportToFileError + Environment.NewLine + ex.Message, str_Export, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        List<ElementTreeViewNode> GetSelectedElements()
        {
            List<ElementTreeViewNode> result = new List<ElementTreeViewNode>();
            foreach (var node in elementTree.Selection)
            {
                var resultnode = (ElementTreeViewNode)elementTree.GetDataRecordByNode(node);
                // A selected node is kept only if it is top-level or its direct parent is not also
                // selected. Only the immediate parent is checked, so a selected grandchild under
                // an unselected parent is still returned.
                if (node.ParentNode == null || elementTree.Selection.OfType<TreeListNode>().FirstOrDefault(x => x.Id == node.ParentNode.Id) == null)
                {
                    result.Add(resultnode);
                }
            }
            return result;
        }

        private Guid AddOrUpdateElementNode(HandlerThreadPrms prms, Dictionary<string, string> row, string kmlText, Dictionary<string, string> Xmlrow, string Index_str,
                                        string color_active_str, string color_fluid_str, string line_width_str, int order, double valueTwo, double valueThree, double valueFour,
                                        List<List<KMLSinglePoint>> listPoints, List<List<KMLSinglePoint>> listPointsLines, int polyCount, Dictionary<string, KMLStyle> colorsSTYLE, string TypeImport)
        {
            // context.attributes holds the same dictionary as row, so changes made to row below
            // are also seen through the context.
            ImportSaveContext context = new ImportSaveContext();
            context.Owner = this;
            context.HandlerParams = prms;
            context.attributes = row;
            context.order = order;
            context.kmlText = kmlText;
            context.valueTwo = valueTwo;
            context.valueThree = valueThree;
            context.valueFour = valueFour;
            context.pointGroups = listPoints;
            context.outlineGroups = listPointsLines;
            context.count = polyCount;
            context.styles = colorsSTYLE;
            context.styleName = TypeImport;
            // If the row has no value under Index_str, context.name is left null, and the rename
            // step further down is skipped.
            context.attributes.TryGetValue(Index_str, out context.name);

            // This fixed fill color is used whenever the row has no parsable fill color.
            context.fillColor = Color.FromArgb(253, 240, 191);
            if (color_active_str != null && row.TryGetValue(color_active_str, out string color_active))
            {
                if (int.TryParse(color_active, out int a_good))
                {
                    if (TypeImport == "KMLFormat")
                    {
                        // KML values are stored as AABBGGRR. For example, 0x7F0000FF gives alpha
                        // 127, red 255, green 0 and blue 0. Negative ints from high alpha bytes
                        // still work, because each shift is masked to one byte.
                        context.fillColor = Color.FromArgb(a_good >> 24 & 255, a_good & 255, a_good >> 8 & 255, a_good >> 16 & 255);
                    }
                    else
                    {
                        // Outside KML, the low three bytes are read as red, green and blue, the
                        // high byte is ignored, and the color is always opaque.
                        context.fillColor = Color.FromArgb(a_good & 255, a_good >> 8 & 255, a_good >> 16 & 255);
                    }
                }
            }
            context.lineColor = Color.FromArgb(253, 240, 191);
            if (color_fluid_str != null && row.TryGetValue(color_fluid_str, out string color_fluid) && int.TryParse(color_fluid, out int b_good))
            {
                context.lineColor = Color.FromArgb(b_good);
                // FromArgb(int) reads the value as ARGB, so red and blue are swapped back to get
                // BGR order. A zero alpha is raised to 255. For example, 0x000000FF becomes opaque
                // red.
                context.lineColor = Color.FromArgb(context.lineColor.A != 0 ? context.lineColor.A : 255, context.lineColor.B, context.lineColor.G, context.lineColor.R);
            }
            // A line width of 1 is used unless the row holds a width that parses.
            context.valueOne = 1;
            if (line_width_str != null && row.TryGetValue(line_width_str, out string line_width_good))
            {
                if (double.TryParse(line_width_good, out double line_width_good2))
                {
                    context.valueOne = line_width_good2;
                }
            }
            context.IsFirstFlag = false;
            context.IsSecondFlag = false;
            bool isPolyLin = false;
            context.IsThirdFlag = false;
            context.description = null;
            // LatitudeLongitude wins over PolygonLatitudeLongitude. Only the plain key is
            // deserialized and re-serialized for KML rows.
            if (row.ContainsKey("LatitudeLongitude"))
            {
                context.description = row["LatitudeLongitude"];
                if (TypeImport == "KMLFormat")
                {
                    context.description = GlobalSettingsExtenders.DeserializeSettings(context.description).ToString();
                }
            }
            else if (row.ContainsKey("PolygonLatitudeLongitude"))
            {
                context.description = row["PolygonLatitudeLongitude"];
                // The polygon key is renamed to LatitudeLongitude in the row, so the later
                // ImportElementSettings call sees coordinates under one common key.
                row.Remove("PolygonLatitudeLongitude");
                row["LatitudeLongitude"] = context.description;
            }

            context.createdNode = null;
            // Rows from a KML file that carry an empty-string key are built by AssignNodeFromFile,
            // and all other rows by AssignNodeFromElement. Invoke runs the chosen method on the
            // form's thread and waits for it, so context.createdNode and the flags are set before
            // the next line runs.
            if (TypeImport == "KMLFormat" && row.ContainsKey(""))
            {
                Invoke(new Action(context.AssignNodeFromFile));
            }
            else
            {
                Invoke(new Action(context.AssignNodeFromElement));
            }

            if (context.IsFirstFlag)
            {
                // IsFirstFlag counts a new group and marks the created node's parent for
                // selection.
                prms.newGroupsCount++;
                isPolyLin = true;
            }
            if (context.IsSecondFlag)
            {
                prms.newElementsCount++;
            }
            bool hadDeterminedSettings = false;
            // Xmlrow settings go to the parent of the created node, with order 0. Each success
            // adds one settings update and marks the parent for selection.
            if (Xmlrow != null && ImportElementSettings(GetElementNode(context.createdNode.ParentNode), TypeImport, Xmlrow, 0, true, out hadDeterminedSettings))
            {
                ++prms.settingsUpdatesCount;
                isPolyLin = true;
            }
            bool settingsChanged = false;
            bool isPoly = context.IsSecondFlag;
            ElementTreeViewNode newNode = GetElementNode(context.createdNode);
            // copySettings is called on the node before any rename or settings import changes it.
            newNode.copySettings();
            // Only a node that was not newly created is renamed from the row, and only when the
            // name is not blank and differs from the current one.
            if (!context.IsSecondFlag && !string.IsNullOrWhiteSpace(context.name))
            {
                if (newNode.Name != context.name)
                {
                    settingsChanged = isPoly = true;
                    newNode.Name = context.name;
                }
            }

            // This call overwrites hadDeterminedSettings from the Xmlrow call. Only the row's
            // result decides whether the node number and identifier are read again.
            if (ImportElementSettings(newNode, TypeImport, row, order, true, out hadDeterminedSettings))
            {
                settingsChanged = isPoly = true;
                if (hadDeterminedSettings)
                {
                    ReadNodeNumber(newNode);
                    ReadNodeIdentifier(newNode);
                }
            }
            if (settingsChanged || context.IsThirdFlag)
            {
                // Each call adds at most one update for the node itself, even when both the rename
                // and the settings import changed it.
                ++prms.settingsUpdatesCount;
            }
            if (isPolyLin)
            {
                prms.selectedNodes.Add(context.createdNode.ParentNode);
            }
            if (isPoly)
            {
                prms.selectedNodes.Add(context.createdNode);
            }
            // The caller gets the ID of the new or updated node, whichever path produced it.
            return newNode.ID;
        }
    }
}
