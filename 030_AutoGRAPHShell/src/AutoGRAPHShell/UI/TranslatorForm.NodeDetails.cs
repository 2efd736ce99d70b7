/*
 * Shows and edits the translation of the tree node selected in elementTree. Each node's tag pairs
 * a source element with a target element, and each category entry supplies a bind handler that
 * fills the editors and a save handler that writes them back. UpdateModuleDetails fills the
 * editors and shows only the groups whose language attribute exists on the source element; any
 * editor change calls WriteNodeAttributes, which rebuilds the target element, refreshes counts up
 * to the root and marks the item modified. LoadTranslationDocument can load an override document
 * whose non-blank values, found by XPath, replace the source values shown as reference text.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Xml;
using AutoGRAPHShell.Classes;
using System.IO;
using AGInterfaces.Extenders;
using DevExpress.XtraEditors;
using AGInterfaces.UI;

namespace AutoGRAPHShell.UI
{
    public partial class TranslatorForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Fills the detail panel for node, or clears the label and hides every language group when
        /// node is null; the label is formatted from the tag's sort order, str_of and depth.
        /// </summary>
        private void UpdateModuleDetails(TreeNode node)
        {
            if (node != null)
            {
                NodeTag tag = (NodeTag)node.Tag;
                sampleLabel.Text = string.Format(StringResolver.Decode("", 60576), tag.SortOrder, str_of, tag.Depth);

                // The source attribute alone decides whether a group is visible; the target
                // attribute may be null and is passed as null to the bind handler, which then
                // shows an empty editor.
                foreach (CategoryEntry entry in categoryEntries)
                {
                    XmlAttribute masterTranslationAttribute = tag.SourceElement.GetAttributeNode(entry.LanguageName);
                    if (masterTranslationAttribute != null)
                    {
                        XmlAttribute localTranslationAttribute = tag.TargetElement.GetAttributeNode(entry.LanguageName);
                        entry.attributeHandler.Invoke(masterTranslationAttribute, localTranslationAttribute);
                        entry.LanguageGroup.Visible = true;
                    }
                    else
                    {
                        entry.LanguageGroup.Visible = false;
                    }
                }
            }
            else
            {
                sampleLabel.Text = string.Empty;

                foreach (CategoryEntry entry in categoryEntries)
                {
                    entry.LanguageGroup.Visible = false;
                }
            }
        }

        /// <summary>
        /// Shared change handler: every edit rewrites the selected node's target element, so the
        /// bind methods detach it while loading values to avoid writing during display.
        /// </summary>
        private void OnEditorChanged(object sender, EventArgs e)
        {
            WriteNodeAttributes(elementTree.SelectedNode);
        }

        private void OnBrowseImageClick(object sender, EventArgs e)
        {
            imageDialog.Filter = str_ImageFiles + "|*.png" + "|" + str_AllFiles + "|*.*";

            if (imageDialog.ShowDialog(this) != DialogResult.OK)
                return;

            // Failures reading or decoding the file are ignored; in that case the preview and the
            // node are left unchanged.
            try
            {
                // The raw bytes are kept so an image already within the limit is stored exactly as
                // read, without re-encoding.
                var buf = System.IO.File.ReadAllBytes(imageDialog.FileName);

                Bitmap img = new Bitmap(new System.IO.MemoryStream(buf));

                var maxWidth = 16;
                var maxHeight = 16;

                if ((img.Width <= maxWidth) && (img.Height <= maxHeight))
                {
                    imagePreview.Tag = Convert.ToBase64String(buf);
                    imagePreview.Image = img;
                    WriteNodeAttributes(elementTree.SelectedNode);
                }
                else
                {
                    int ew;
                    int eh;

                    // Compares aspect ratios by cross-multiplication: a relatively wider image
                    // gets width 16 and a scaled height. For 64x32, 64*16=1024 >= 16*32=512, so
                    // ew=16 and eh=round(16*32/64)=8; for 20x40 the else branch gives
                    // ew=round(16*20/40)=8 and eh=16.
                    if (img.Width * maxHeight >= maxWidth * img.Height)
                    {
                        eh = (int)Math.Round((double)(maxWidth * img.Height) / (double)img.Width, MidpointRounding.AwayFromZero);
                        ew = maxWidth;
                    }
                    else
                    {
                        ew = (int)Math.Round((double)(maxHeight * img.Width) / (double)img.Height, MidpointRounding.AwayFromZero);
                        eh = maxHeight;
                    }

                    var modif = new Bitmap(ew, eh);
                    var g = System.Drawing.Graphics.FromImage(modif);
                    // Half-pixel offset with bicubic interpolation gives a smoother result when
                    // shrinking.
                    g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;
                    g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                    g.DrawImage(img, 0, 0, ew, eh);

                    // The scaled bitmap is re-encoded as PNG, so Tag holds PNG bytes whatever
                    // format the file had.
                    using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
                    {
                        modif.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                        imagePreview.Image = modif;
                        imagePreview.Tag = Convert.ToBase64String(ms.ToArray());
                    }
                    WriteNodeAttributes(elementTree.SelectedNode);
                    DevExpress.XtraEditors.XtraMessageBox.Show(str_ImageSizeReducedWarning + " (" + ew.ToString() + ", " + eh.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch { }
        }

        /// <summary>
        /// Rebuilds the target element from scratch: all attributes are removed, the attribute
        /// named by the decoded key is copied from the source if present, then each category whose
        /// language attribute exists on the source writes its editor value. Save handlers skip
        /// blank or unselected editors, so clearing an editor drops that translation.
        /// </summary>
        private void WriteNodeAttributes(TreeNode node)
        {
            // Precondition: node must be non-null and carry a NodeTag.
            XmlElement member = ((NodeTag)node.Tag).SourceElement;
            XmlElement selectNode = ((NodeTag)node.Tag).TargetElement;

            selectNode.Attributes.RemoveAll();

            XmlAttribute attr = member.GetAttributeNode(StringResolver.Decode("", 62474));

            if (attr != null)
            {
                selectNode.SetAttribute(attr.Name, attr.Value);
            }

            foreach (CategoryEntry entry in categoryEntries)
            {
                if (member.HasAttribute(entry.LanguageName))
                {
                    entry.elementHandler.Invoke(entry.LanguageName, selectNode);
                }
            }

            // Walks from the edited node up to the root so every ancestor's aggregated counts
            // reflect the change.
            while (node != null)
            {
                AggregateNodeCounts(node);
                node = node.Parent;
            }

            // Marks the current item modified and enables saving in one chained assignment.
            this.saveButton.Enabled = currentItem.Modified = true;

            this.moduleLookUp.Refresh();
        }

        /// <summary>
        /// Reloads the override document before binding so reference values come from the newly
        /// chosen module and language.
        /// </summary>
        private void OnModuleSelected(object sender, EventArgs e)
        {
            LoadTranslationDocument();
            UpdateModuleDetails(elementTree.SelectedNode);
        }

        /// <summary>
        /// Sets translationDocument, the override source read by ResolveAttributeValue and
        /// BindDirectionAttribute. An unchecked override clears it; a language index of zero or
        /// less returns early and leaves any earlier document in place.
        /// </summary>
        private void LoadTranslationDocument()
        {
            if (!overrideCheck.Checked)
            {
                translationDocument = null;
                return;
            }

            if (languageCombo.SelectedIndex <= 0)
            {
                return;
            }

            // Any exception while locating or loading the file sets translationDocument to null.
            try
            {
                var module = AppStartup.ImageResources.GetLanguageCode(languageCombo.SelectedIndex);
                string fileName = null;

                // Reports look for ModuleName plus "_root.xml" in a per-language folder under
                // DeviceDocuments; other modules use ModuleName_code.xml with the code lowercased
                // (module X, code DE gives X_de.xml), placed directly in intLanguagesFolder for
                // EMMModuleReport and otherwise in the folder named by appending the module name
                // to it.
                if (currentItem.IsReport)
                {
                    var di = new DirectoryInfo(Path.Combine(GlobalSettings.modulesFolder, "DeviceDocuments", StringResolver.Decode("", 59994), module));
                    if (!di.Exists)
                        translationDocument = null;

                    var rootFile = di.GetFiles(currentItem.ModuleName + "_root.xml").FirstOrDefault();

                    if (rootFile != null)
                        fileName = rootFile.FullName;
                }
                else
                {
                    var realName = string.Format("{0}_{1}.xml", currentItem.ModuleName, module.ToLower());
                    fileName = currentItem.ModuleName == "EMMModuleReport" ? Path.Combine(GlobalSettings.intLanguagesFolder, realName) : Path.Combine(GlobalSettings.intLanguagesFolder + currentItem.ModuleName, realName);
                }

                // When no report file is found the document stays empty rather than null, so XPath
                // lookups find nothing and the source values are shown.
                translationDocument = new XmlDocument();

                if (fileName != null)
                    translationDocument.Load(fileName);
            }
            catch
            {
                translationDocument = null;
            }
        }

        /// <summary>
        /// Returns the override document's attribute at the same XPath when it exists and is not
        /// blank, otherwise the source attribute's own value.
        /// </summary>
        private string ResolveAttributeValue(XmlAttribute attr)
        {
            var ret = attr.Value;
            if (translationDocument != null)
            {
                var a = translationDocument.SelectSingleNode(attr.getAttributeXPath()) as XmlAttribute;
                if (a != null && !string.IsNullOrWhiteSpace(a.Value))
                    ret = a.Value;
            }
            return ret;
        }

        /// <summary>
        /// Maps a missing target attribute to an empty string for the editors.
        /// </summary>
        private string GetValueOrEmpty(XmlAttribute attr)
        {
            if (attr == null)
                return string.Empty;
            else
            {
                return attr.Value;
            }
        }

        /// <summary>
        /// Puts the resolved reference value in valueEdit and the existing translation in nameEdit;
        /// the change handler is detached around the assignment so loading does not trigger
        /// WriteNodeAttributes.
        /// </summary>
        private void BindNameAttribute(XmlAttribute masterAttr, XmlAttribute localAttr)
        {
            valueEdit.Text = ResolveAttributeValue(masterAttr);
            nameEdit.TextChanged -= OnEditorChanged;
            nameEdit.Text = GetValueOrEmpty(localAttr);
            nameEdit.TextChanged += OnEditorChanged;
        }

        /// <summary>
        /// Writes nothing for blank text, so the attribute stays absent after WriteNodeAttributes
        /// cleared it.
        /// </summary>
        private void SaveNameAttribute(string name, XmlElement element)
        {
            if (!string.IsNullOrWhiteSpace(nameEdit.Text))
                element.SetAttribute(name, nameEdit.Text);
        }

        private void BindLabelAttribute(XmlAttribute masterAttr, XmlAttribute localAttr)
        {
            labelEdit.Text = ResolveAttributeValue(masterAttr);
            hintEdit.TextChanged -= OnEditorChanged;
            hintEdit.Text = GetValueOrEmpty(localAttr);
            hintEdit.TextChanged += OnEditorChanged;
        }

        private void SaveHintAttribute(string name, XmlElement element)
        {
            if (!string.IsNullOrWhiteSpace(hintEdit.Text))
                element.SetAttribute(name, hintEdit.Text);
        }

        /// <summary>
        /// Parses direction names case-insensitively into RightToLeft values used as combo indexes;
        /// a missing or unparsable value leaves -1, and an override value that parses wins over the
        /// source value.
        /// </summary>
        private void BindDirectionAttribute(XmlAttribute masterAttr, XmlAttribute localAttr)
        {
            int rtl = -1;

            try
            {
                rtl = (int)Enum.Parse(typeof(RightToLeft), masterAttr.Value, true);
            }
            catch { }

            if (translationDocument != null)
            {
                var attr = translationDocument.SelectSingleNode(masterAttr.getAttributeXPath()) as XmlAttribute;

                if (attr != null)
                {
                    try
                    {
                        rtl = (int)Enum.Parse(typeof(RightToLeft), attr.Value, true);
                    }
                    catch { }
                }
            }

            // The reference direction is shown as the combo item at that index, so the combo items
            // must follow RightToLeft's order: No 0, Yes 1, Inherit 2.
            descriptionBox.Text = rtl >= 0 ? directionCombo.Items[rtl].ToString() : string.Empty;
            // Reset so a missing or unparsable local value gives -1, which clears the combo
            // selection.
            rtl = -1;

            if (localAttr != null)
            {
                try
                {
                    rtl = (int)Enum.Parse(typeof(RightToLeft), localAttr.Value, true);
                }
                catch { }
            }
            directionCombo.SelectedIndexChanged -= OnEditorChanged;
            directionCombo.SelectedIndex = rtl;
            directionCombo.SelectedIndexChanged += OnEditorChanged;
        }

        /// <summary>
        /// Converts the index back to the enum name, so the stored text is "No", "Yes" or
        /// "Inherit"; no selection writes nothing.
        /// </summary>
        private void SaveDirectionAttribute(string name, XmlElement element)
        {
            if (directionCombo.SelectedIndex >= 0)
                element.SetAttribute(name, ((RightToLeft)directionCombo.SelectedIndex).ToString());
        }
    }
}
