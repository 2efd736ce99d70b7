/*
 * Exports and imports translations for a tree of XML elements through Excel workbooks using
 * ClosedXML. WriteTreeRows walks the tree depth-first and writes one row for each node and
 * translatable attribute: node path, attribute name, source text and target text. ImportWorkbook
 * reads a workbook back and groups its translations into queues by attribute key and node path.
 * ApplyTranslations then walks the tree and writes the dequeued values into each node's target
 * element. Both walks use the form's translatableKeys and expect every TreeNode's Tag to hold a
 * NodeTag with source and target elements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using DryIoc;
using DevExpress.XtraEditors;
using ClosedXML.Excel;
using AGInterfaces.Extenders;
using AutoGRAPHShell.Classes;
using System.Xml;

namespace AutoGRAPHShell.UI
{
    public partial class TranslatorForm : XtraForm
    {
        /// <summary>
        /// Recursive, and row is passed by reference, so every level advances the caller's next
        /// free row; starting at 2 and writing three rows leaves row at 5.
        /// </summary>
        void WriteTreeRows(IXLWorksheet sheet, System.Collections.IEnumerable nodes, ref int row)
        {
            NodeTag tag;
            foreach (TreeNode node in nodes)
            {
                if (node == null)
                {
                    continue;
                }
                tag = (NodeTag)node.Tag;
                // Only category entries whose language name is also in translatableKeys produce
                // rows, one for each such entry and node.
                foreach (CategoryEntry entry in categoryEntries)
                {
                    if (translatableKeys.Contains(entry.LanguageName))
                    {
                        XmlAttribute sourceAttribute = tag.SourceElement.GetAttributeNode(entry.LanguageName);
                        XmlAttribute targetAttribute = tag.TargetElement.GetAttributeNode(entry.LanguageName);
                        string sourceText = sourceAttribute?.Value;
                        string targetText = targetAttribute?.Value;
                        if (sourceText != null)
                        {
                            // When a translation document is loaded, the source attribute's XPath
                            // is looked up in it; a non-blank value found there replaces the
                            // exported source text, while a missing or blank one keeps the tree's
                            // text.
                            if (translationDocument != null)
                            {
                                XmlAttribute translatedAttribute = translationDocument.SelectSingleNode(sourceAttribute.getAttributeXPath()) as XmlAttribute;
                                if (translatedAttribute != null)
                                {
                                    if (!string.IsNullOrWhiteSpace(translatedAttribute.Value))
                                    {
                                        sourceText = translatedAttribute.Value;
                                    }
                                }
                            }
                        }
                        // The test uses the tree's own attribute values, not the substituted
                        // sourceText, so a row is written when either the source or the target
                        // attribute is non-blank.
                        if (!string.IsNullOrWhiteSpace(sourceAttribute?.Value) || !string.IsNullOrWhiteSpace(targetAttribute?.Value))
                        {
                            sheet.Cell(row, 1).Value = node.FullPath;
                            sheet.Cell(row, 2).Value = entry.LanguageName;
                            sheet.Cell(row, 3).Value = sourceText;
                            sheet.Cell(row, 4).Value = targetText;
                            row++;
                        }
                    }
                }
                // Children are written after their parent's rows, giving a pre-order listing.
                if (node.Nodes.Count > 0)
                {
                    WriteTreeRows(sheet, node.Nodes, ref row);
                }
            }
        }
        void ImportWorkbook(object sender, EventArgs e)
        {
            openFileDialog.Filter = str_ExcelWorkbooks + @"| *.xlsx";
            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // The locale names the header of the column whose translations are imported.
            string locale = GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>().Locale;
            // With an empty tree the method returns silently even after a file was chosen.
            if (elementTree == null || elementTree.Nodes.Count == 0)
            {
                return;
            }
            try
            {
                XLWorkbook workbook = new XLWorkbook(openFileDialog.FileName);
                // Only the first worksheet is read.
                IXLWorksheet sheet = workbook.Worksheets.Any() ? workbook.Worksheet(1) : null;
                if (sheet == null)
                {
                    return;
                }

                // The first used row is the header row; headers are compared case-insensitively
                // and in this order, so a header equal to both a fixed literal and the locale
                // counts as the literal.
                IXLRow headerRow = sheet.FirstRowUsed();
                Dictionary<string, int> columns = new Dictionary<string, int>();
                int elementColumn = 0;
                int pathColumn = 0;
                int translationColumn = 0;
                foreach (IXLCell cell in headerRow.Cells())
                {
                    string header = Convert.ToString(cell.Value);
                    if (string.IsNullOrWhiteSpace(header))
                    {
                        continue;
                    }

                    int columnNumber = cell.WorksheetColumn().ColumnNumber();
                    if (string.Compare(header, @"Элемент", true) == 0)
                    {
                        elementColumn = columnNumber;
                    }
                    else if (string.Compare(header, locale, true) == 0)
                    {
                        translationColumn = columnNumber;
                    }
                    else if (string.Compare(header, @"Путь", true) == 0)
                    {
                        pathColumn = columnNumber;
                    }

                    if (!columns.ContainsKey(header))
                    {
                        columns.Add(header, columnNumber);
                    }
                }
                // Both the element and the translation columns are required; the path column is
                // not checked here.
                if (elementColumn == 0)
                {
                    XtraMessageBox.Show(str_IncorrectStruct, str_ErrorImport, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    GlobalSettings.LogError(@"В файле локализации отсутствует столбец 'Элемент'");
                    return;
                }
                if (translationColumn == 0)
                {
                    XtraMessageBox.Show(str_MissingColumnTranslate, str_ErrorImport, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    GlobalSettings.LogError(@"В файле локализации отсутствует столбец перевода текущей локализации");
                    return;
                }
                // Outer key is a translatable key, inner key is the element cell, later matched
                // against a node's FullPath, and each queue keeps translations in sheet order; two
                // rows for the same path and key give a queue of two.
                Dictionary<string, Dictionary<string, Queue<string>>> translations = new Dictionary<string, Dictionary<string, Queue<string>>>();
                foreach (string key in translatableKeys)
                {
                    translations.Add(key, new Dictionary<string, Queue<string>>());
                }
                // Rows are filtered by FilterCache's IsNotHeaderRow predicate before being read.
                IEnumerable<IXLRow> rows = sheet.RowsUsed(XLCellsUsedOptions.AllContents).Where(FilterCache.Instance.IsNotHeaderRow);
                foreach (IXLRow row in rows)
                {
                    string element = row.Cell(elementColumn).GetString();
                    string translation = row.Cell(translationColumn).GetString();
                    string path = row.Cell(pathColumn).GetString();
                    // Rows with a blank element, translation or path cell, or a path value that is
                    // not a translatable key, are skipped.
                    if (!string.IsNullOrWhiteSpace(element) && !string.IsNullOrWhiteSpace(translation) && !string.IsNullOrWhiteSpace(path) && translations.TryGetValue(path, out var byElement))
                    {
                        if (!byElement.ContainsKey(element))
                        {
                            Queue<string> queue = new Queue<string>();
                            queue.Enqueue(translation);
                            byElement.Add(element, queue);
                        }
                        else
                        {
                            byElement[element].Enqueue(translation);
                        }
                    }
                }
                // Only the children of the first root node are walked; the root itself is not
                // changed.
                TreeNode root = elementTree.Nodes[0];
                ApplyTranslations(root.Nodes, translations);
                // Saving is enabled only after the whole tree has been processed without an
                // exception.
                saveButton.Enabled = true;
            }
            catch (Exception ex)
            {
                // Any failure is logged and swallowed with no message; attributes already set
                // before the failure stay set.
                GlobalSettings.LogError(@"Ошибка при импорте локализации", ex);
            }
        }
        void ApplyTranslations(System.Collections.IEnumerable nodes, Dictionary<string, Dictionary<string, Queue<string>>> translations)
        {
            string value = default;
            foreach (TreeNode node in nodes)
            {
                if (node == null)
                {
                    continue;
                }
                NodeTag tag = (NodeTag)node.Tag;
                foreach (string key in translatableKeys)
                {
                    if (translations.TryGetValue(key, out Dictionary<string, Queue<string>> byElement))
                    {
                        // Dequeue uses each row once: two nodes with the same FullPath and key
                        // receive the first and second queued values, surplus rows are ignored,
                        // and nodes left without a value keep their target text.
                        if (byElement.ContainsKey(node.FullPath) && byElement[node.FullPath].Count > 0)
                        {
                            value = byElement[node.FullPath].Dequeue();
                            tag.TargetElement.SetAttribute(key, value);
                            AggregateNodeCounts(node);
                        }
                    }
                }
                if (node.Nodes.Count > 0)
                {
                    ApplyTranslations(node.Nodes, translations);
                    // AggregateNodeCounts runs again for the parent after all its children have
                    // been processed.
                    AggregateNodeCounts(node);
                }
            }
        }
        protected override void Dispose(bool disposing)
        {
            // Components are disposed only on an explicit Dispose; the base class is always
            // called.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
