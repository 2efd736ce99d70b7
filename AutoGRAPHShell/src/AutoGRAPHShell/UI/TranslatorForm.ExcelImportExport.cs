/*
 * Exports translatable attribute values from the element tree to an Excel sheet and imports edited
 * values back into the tree's target XML elements. Export walks the chosen subtree depth-first and
 * writes one row for each node and attribute name in missingKeys. A single row counter is passed
 * by ref through the recursion. Import reads the sheet into queues of values, one per attribute
 * name and node path, and MergeValues walks the tree in the same depth-first order, taking one
 * value per node. Rows that share a path are therefore applied to matching nodes in sheet order.
 * The Path and Attribute columns that export writes are the keys import matches on.
 */
using AGInterfaces;
using AGInterfaces.Extenders;
using AutoGRAPHShell.Classes;
using ClosedXML.Excel;
using DevExpress.XtraEditors;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Resolver = DryIoc.Resolver;

namespace AutoGRAPHShell.UI
{
    public partial class TranslatorForm : XtraForm
    {

        private void Export(object sender, EventArgs e)
        {
            IXLWorksheet worksheet = null;
            int curRow = 0;
            IList curUco = new List<TreeNode>();
            // Only the selected node's subtree is exported. With no selection, the whole tree is
            // used only when it has exactly one root; otherwise the method returns before any
            // dialog is shown.
            TreeNode temp = elementTree.SelectedNode;
            if (temp != null)
            {
                curUco.Add(elementTree.SelectedNode);
            }
            else if (elementTree.Nodes.Count == 1)
            {
                curUco.Add(elementTree.Nodes[0]);
            }
            else return;
            saveFileDialog.Filter = str_ExcelWorkbooks + @"|*.xlsx";
            if (saveFileDialog.ShowDialog() != DialogResult.OK) return;
            
            try
            {
                XLWorkbook workbook = new XLWorkbook();
                worksheet = workbook.Worksheets.Add(@"Translate");
                curRow = 1;

                // These header positions are fixed, and ExportNode writes to the same column
                // numbers, so the two must change together.
                Dictionary<string, int> columnsMapping = new Dictionary<string, int>
                {
                    {@"Path", 1},
                    {@"Attribute", 2},
                    {@"Hint", 3},
                    {@"Translate", 4}
                };

                foreach (KeyValuePair<string, int> keyValuePair in columnsMapping)
                {
                    worksheet.Cell(curRow, keyValuePair.Value).Value = keyValuePair.Key;
                }

                curRow++;

                // Data rows start at 2, below the header; curRow is passed by ref so each
                // recursive call continues from the last written row.
                ExportNode(worksheet,curUco, ref curRow);

                // Path and Attribute are hidden but still saved, because Import locates them by
                // header text to map rows back to nodes.
                worksheet.Columns(1, 2).Hide();

                var wsl = worksheet.FirstRowUsed().CellsUsed();
                wsl.Style.Fill.BackgroundColor = XLColor.LightGray;
                wsl.Style.Font.Bold = true;
                wsl.Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Center;
                worksheet.SheetView.FreezeRows(1);

                var range = worksheet.RangeUsed();
                range.Style.Alignment.Vertical = XLAlignmentVerticalValues.Top;
                range.Style.Border.BottomBorder = XLBorderStyleValues.Thin;
                range.Style.Border.TopBorder = XLBorderStyleValues.Thin;
                range.Style.Border.BottomBorder = XLBorderStyleValues.Thin;
                range.Style.Border.LeftBorder = XLBorderStyleValues.Thin;
                range.Style.Border.RightBorder = XLBorderStyleValues.Thin;

                workbook.SaveAs(saveFileDialog.FileName);
            }
            catch (Exception exc)
            {
                GlobalSettings.LogError(@"Ошибка при экспорте перевода", exc);
            }
        }

        /// <summary>
        /// Writes a node's own rows before those of its children, which is the same pre-order in
        /// which MergeValues later consumes queued values.
        /// </summary>
        private void ExportNode(IXLWorksheet ws, IEnumerable nodes, ref int curRow)
        {
            foreach (TreeNode node in nodes)
            {
                if (node == null) continue;
                var tag = (NodeTag)node.Tag;
                foreach (AttributeBinding localize in translatableAttributes)
                {
                    // Only attribute names listed in missingKeys are exported.
                    if (missingKeys.Contains(localize.ElementName))
                    {
                        XmlAttribute transAttrib = tag.SourceElement.GetAttributeNode(localize.ElementName);
                        XmlAttribute transHintAttrib = tag.TargetElement.GetAttributeNode(localize.ElementName);
                        
                        // Column 3 (headed Hint) receives the source element's value and column 4
                        // (headed Translate) the target element's value.
                        string translate = transAttrib != null ? transAttrib.Value : null;
                        string translateHint = transHintAttrib != null ? transHintAttrib.Value : null;
                        
                        if (translate != null)
                        {
                            // If languageDocument has a non-blank attribute at the same XPath as
                            // the source attribute, that value replaces the source value in column
                            // 3; a blank or missing one keeps the source value.
                            if (languageDocument != null)
                            {
                                XmlAttribute attrNode =
                                    languageDocument.SelectSingleNode(XmlExtenders.getAttributeXPath(transAttrib)) as
                                        XmlAttribute;
                                if (attrNode != null)
                                {
                                    if (!string.IsNullOrWhiteSpace(attrNode.Value)) translate = attrNode.Value;
                                }
                            }
                        }

                        // The test uses the raw source and target values, not the languageDocument
                        // substitute. A node whose source and target attributes are both blank or
                        // absent gets no row, even when languageDocument holds a value.
                        if (!string.IsNullOrWhiteSpace(transAttrib != null ? transAttrib.Value : null) || !string.IsNullOrWhiteSpace(transHintAttrib != null ? transHintAttrib.Value : null))
                        {
                            ws.Cell(curRow, 1).Value = node.FullPath;
                            
                            ws.Cell(curRow, 2).Value = localize.ElementName;
                            ws.Cell(curRow, 3).Value = translate;
                            ws.Cell(curRow, 4).Value = translateHint;

                            curRow++;
                        }
                    }
                }
                if (node.Nodes.Count > 0) ExportNode(ws,node.Nodes, ref curRow);
            }
        }

        private void Import(object sender, EventArgs e)
        {
            exportFileDialog.Filter = str_ExcelWorkbooks + @"|*.xlsx";
            if (exportFileDialog.ShowDialog() != DialogResult.OK) return;
            // The current scope's locale name selects which column supplies values: its header
            // must equal this name, ignoring case.
            string curLang = Resolver.Resolve<ILocale>(GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope)).Locale;

            // With an empty tree the method returns after the file has already been chosen, and
            // nothing is read.
            if (elementTree == null || elementTree.Nodes.Count == 0) return;
            try
            {
                XLWorkbook workbook = new XLWorkbook(exportFileDialog.FileName);
                if (workbook == null) return;

                // Only the first worksheet is read.
                var workSheet = workbook.Worksheets.Any() ? workbook.Worksheet(1) : null;

                if (workSheet == null) return;

                var firstRow = workSheet.FirstRowUsed();
                Dictionary<string, int> columnMapping = new Dictionary<string, int>();
                int pathCol = 0, translatableCol = 0, translateCol = 0;
                // Headers are matched case-insensitively and in if-else order, so a header equal
                // to "path" is never taken as the locale column. A later matching header
                // overwrites an earlier index.
                foreach (var cell in firstRow.Cells())
                {
                    var value = Convert.ToString(cell.Value);
                    if (!string.IsNullOrWhiteSpace(value))
                    {
                        var columnIndex = cell.WorksheetColumn().ColumnNumber();
                        if (string.Compare(value, @"path", true) == 0) pathCol = columnIndex;
                        else if (string.Compare(value, curLang, true) == 0) translateCol = columnIndex;
                        else if (string.Compare(value, @"attribute", true) == 0) translatableCol = columnIndex;
                        if (!columnMapping.ContainsKey(value)) columnMapping.Add(value, columnIndex);
                    }
                    
                }

                // Without a Path column, rows cannot be tied to nodes, so the import stops with a
                // warning.
                if (pathCol == 0)
                {
                    XtraMessageBox.Show(str_IncorrectStruct, str_ErrorImport, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    GlobalSettings.LogError(@"Ошибка при импорте перевода:некорректная структура файла");
                    return;
                }

                // A column headed with the locale name is required.
                if (translateCol == 0)
                {
                    XtraMessageBox.Show(str_MissingColumnTranslate, str_ErrorImport, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    GlobalSettings.LogError(@"Ошибка при импорте перевода:отсутствует колонка 'Translatable'");
                    return;
                }

                // Maps attribute name to node path to values in sheet order. It is seeded from
                // missingKeys, so TryGetValue below drops rows for any other attribute name; a
                // repeated name in missingKeys would make Add throw, and the catch would log it.
                Dictionary<string, Dictionary<string, Queue<string>>> translations = new Dictionary<string, Dictionary<string, Queue<string>>>();

                foreach (string langDir in missingKeys)
                {
                    translations.Add(langDir, new Dictionary<string, Queue<string>>());
                }

                var rows = workSheet.RowsUsed();
                // Sheet row 1 is treated as the header and excluded.
                var dataRows = from IXLRow row in rows where row.RowNumber() != 1 select row;

                foreach (IXLRow row in dataRows)
                {
                    var path = row.Cell(pathCol).GetString();
                    var translatable = row.Cell(translateCol).GetString();
                    var lang = row.Cell(translatableCol).GetString();

                    // Rows with a blank path, value or attribute are skipped, so a blank cell
                    // never clears an existing value.
                    if (!string.IsNullOrWhiteSpace(path) && !string.IsNullOrWhiteSpace(translatable) &&
                        !string.IsNullOrWhiteSpace(lang))
                    {
                        Dictionary<string, Queue<string>> pathDic;
                        if (translations.TryGetValue(lang, out pathDic))
                        {
                            // Example: rows (Root\A, en, Hello) then (Root\A, en, Hi) give
                            // translations["en"]["Root\A"] = [Hello, Hi]. The first node visited
                            // with that path gets Hello and the second gets Hi.
                            if (!pathDic.ContainsKey(path))
                            {
                                var translateValues = new Queue<string>();
                                pathDic.Add(path, translateValues);
                                translateValues.Enqueue(translatable);
                            }
                            else pathDic[path].Enqueue(translatable);
                        }
                    }
                }

                // Merging starts at the first root's children, so the root node itself is never
                // updated.
                TreeNode root = elementTree.Nodes[0];
                // Save is enabled before merging, so it stays enabled even if MergeValues throws
                // into the catch below.
                SaveButton.Enabled = true;
                MergeValues(root.Nodes, translations);

            }
            catch (Exception e1)
            {
                GlobalSettings.LogError(@"Ошибка при значения элементов", e1);
            }
        }
        
        /// <summary>
        /// Each node takes at most one value per attribute name, dequeued from the queue for its
        /// FullPath. Values left in a queue after the walk are not used.
        /// </summary>
        private void MergeValues(IEnumerable nodes, Dictionary<string, Dictionary<string, Queue<string>>> translations)
        {
            string transValue;

            foreach (TreeNode node in nodes)
             {
                if (node == null) continue;
                var tag = (NodeTag)node.Tag;
                foreach (string lang in missingKeys)
                {
                    Dictionary<string, Queue<string>> files;
                    if (!translations.TryGetValue(lang, out files)) continue;
                    if (!files.ContainsKey(node.FullPath) || files[node.FullPath].Count <= 0) continue;
                    transValue = files[node.FullPath].Dequeue();
                    // The attribute named after the language key is created or overwritten on the
                    // target element.
                    tag.TargetElement.SetAttribute(lang, transValue);
                    ApplyNodeStatus(node);
                }
                if (node.Nodes.Count > 0)
                {
                    MergeValues(node.Nodes, translations);
                    // Status is applied again after the recursion, so it runs once all descendants
                    // have been changed.
                    ApplyNodeStatus(node);
                }
           }

        }

        /// <summary>
        /// The components container is released only on explicit disposal; when disposing is false,
        /// only the base class is called.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


    }
}
