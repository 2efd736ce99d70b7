/*
 * Loads a language file into the element tree and handles several related form actions. A poll
 * timer tick stops itself, locks the module lookup and buttons, and starts a background worker.
 * The worker builds a report document tree, a full localization tree when the module name is "*",
 * or a single-module tree, and returns the root plus an optional node to select. The completion
 * handler then installs the tree on the UI thread, restores the selection from the saved XPath,
 * re-enables the controls and restores focus. Other handlers prompt to save before a language
 * switch, load banner images, resize image panel children and export rows to an Excel workbook
 * with ClosedXML.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using AGInterfaces;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AutoGRAPHShell.Classes;
using DevExpress.XtraEditors;
using System.Xml;
using AGInterfaces.UI;

namespace AutoGRAPHShell.UI {
	public partial class TranslatorForm : XtraForm {

		/// <summary>
		/// Stopping the timer, unhooking Tick and clearing the field makes repeated calls harmless,
		/// and it means a single arming of the timer fires at most one load.
		/// </summary>
		internal void StopTimer() {
			if (pollTimer != null) {
				pollTimer.Stop();
				pollTimer.Tick -= OnTimerTick;
				pollTimer = null;
			}
		}

		/// <summary>
		/// Starts loading a new language file
		/// </summary>
		private void OnTimerTick(object sender, EventArgs e) {
			// The timer is stopped first, so each tick is used once; if a load is still running,
			// the tick is dropped rather than queued.
			StopTimer();
			if (loadWorker.IsBusy)
				return;

			LangItem langItem = moduleLookUp.GetSelectedDataRow() as LangItem;
			if (langItem == null) {
				DisableSplitContainer();
				return;
			}
			EnableSplitContainer();

			currentItem = langItem;
			this.Cursor = Cursors.AppStarting;
			// The focused control is remembered so that OnTreeBuildCompleted can focus it again
			// once the controls are re-enabled.
			activeControl = ActiveControl;
			moduleLookUp.Enabled = false;
			saveButton.Enabled = deleteButton.Enabled = languageGroup.Enabled = filterGroup.Enabled = false;
			isFirstLoad = true;
			loadWorker.RunWorkerAsync();
		}

		private void DisableSplitContainer() {
			splitContainer.Enabled = false;
		}

		private void EnableSplitContainer() {
			splitContainer.Enabled = true;
		}

		#region Background Worker Methods

		private void OnWorkerStarted(object sender, EventArgs e) {
			ResetSearchTimer();
			loadingPanel.Visible = true;
		}

		/// <summary>
		/// This runs on the worker thread and assigns the sampleDocument and languageDocument
		/// fields, which the completion handler reads afterwards. Only the localization builder
		/// receives selected by ref; the other branches leave it null.
		/// </summary>
		private void OnBuildTreeWork(object sender, DoWorkEventArgs e) {
			TreeNode selected = null;
			TreeNode root;
			if (currentItem.IsReport)
				root = BuildDocumentTree(out sampleDocument, out languageDocument);
			else
				root = currentItem.ModuleName == "*"
					? BuildLocalizationTree(out sampleDocument, out languageDocument, ref selected)
					: BuildModuleTree(out sampleDocument, out languageDocument);
			e.Result = new Tuple<TreeNode, TreeNode>(root, selected);
		}

		private void OnTreeBuildCompleted(object sender, RunWorkerCompletedEventArgs e) {
			// If the form is closing or has no handle, it returns before touching any control, so
			// the controls disabled by OnTimerTick stay disabled.
			if (Disposing || !IsHandleCreated)
				return;

			// a tree that failed to build is reported and left empty; the window is then made usable again as after a load
			if (e.Error != null)
				XtraMessageBox.Show(e.Error.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			var result = e.Error == null ? (Tuple<TreeNode, TreeNode>)e.Result : new Tuple<TreeNode, TreeNode>(null, null);
			TreeNode root = result.Item1;
			TreeNode selected = result.Item2;

			elementTree.BeginUpdate();
			elementTree.Nodes.Clear();
			if (root != null)
				elementTree.Nodes.Add(root);

			// When the builder chose no node, the saved XPath is resolved. ancestor-or-self lists
			// the elements from the document element down to the node. From index 1, each step
			// looks for a match among the current tree level and then descends into it. For a path
			// a/b/c, b is matched among the top-level nodes and then c among b's children. If a
			// step fails, the deepest match found so far is kept.
			if (selected == null) {
				XmlNode node = null;
				if (TranslatorSettings.SelectedNodeXPath != null)
					node = sampleDocument.SelectSingleNode(TranslatorSettings.SelectedNodeXPath);

				TreeNodeCollection nodes = elementTree.Nodes;
				if (node != null) {
					var matcher = new NodeMatcher();
					matcher.ChildNodes = node.SelectNodes("ancestor-or-self::*");
					if (matcher.ChildNodes != null) {
						int count = matcher.ChildNodes.Count;
						for (matcher.NodeIndex = 1; matcher.NodeIndex < count; matcher.NodeIndex++) {
							TreeNode found = nodes.Cast<TreeNode>().FirstOrDefault(matcher.IsCurrentNode);
							if (found == null)
								break;
							selected = found;
							nodes = selected.Nodes;
						}
					}
				}
				else if (nodes.Count > 0) {
					selected = nodes[0];
				}
			}

			if (selected != null) {
				// AfterSelect is unhooked during the programmatic selection so OnNodeSelected does
				// not run; the translation document and module details are loaded explicitly
				// instead.
				elementTree.AfterSelect -= OnNodeSelected;
				elementTree.SelectedNode = selected;
				elementTree.SelectedNode.EnsureVisible();
				elementTree.AfterSelect += OnNodeSelected;
				LoadTranslationDocument();
				UpdateModuleDetails(elementTree.SelectedNode);
			}
			elementTree.EndUpdate();

			this.Cursor = Cursors.Default;
			loadingPanel.Visible = false;
			moduleLookUp.Enabled = true;
			languageGroup.Enabled = filterGroup.Enabled = true;
			// Save is enabled only for items that do not exist yet, and Delete only for existing
			// ones.
			saveButton.Enabled = !currentItem.Exists;
			deleteButton.Enabled = currentItem.Exists;
			if (activeControl != null)
				activeControl.Focus();
			isFirstLoad = false;
		}

		/// <summary>
		/// If current language was modified by the user, prompt to save it before switching language
		/// </summary>
		private void OnLanguageChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e) {
			if (!saveButton.Enabled)
				return;
			// No prompt is shown when the tree is unchanged and the item is null or not yet saved.
			if (IsTreeUnchanged() && (currentItem == null || !currentItem.Exists))
				return;

			DialogResult r = XtraMessageBox.Show(str_SaveCurrentLanguageFileQuestion, this.Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
			switch (r) {
				case DialogResult.Yes:
					// Save and load
					SaveLanguageFile();
					break;
				case DialogResult.No:
					// Don't save, just load
					currentItem.Modified = false;
					moduleLookUp.Refresh();
					break;
				case DialogResult.Cancel:
					// Don't load and cancel
					currentItem.Modified = false;
					moduleLookUp.Refresh();
					e.Cancel = true;
					break;
			}
		}

		/// <summary>
		/// Returns the Name attribute of the first Page element in the stream, or null if there is
		/// no Page element or it has no Name attribute.
		/// </summary>
		private static string ReadFirstAttributeValue(System.IO.Stream stream) {
			using (var reader = System.Xml.XmlReader.Create(stream)) {
				if (!reader.ReadToFollowing("Page"))
					return null;
				if (!reader.MoveToAttribute("Name"))
					return null;
				return reader.Value;
			}
		}

		#endregion

		private void OnLoadImageClick(object sender, EventArgs e) {
			openImageDialog.Filter = str_ImageFiles + "|*.png;*.jpeg;*.jpg;*.gif;*.tif|" + str_AllFiles + "|*.*";
			if (openImageDialog.ShowDialog(this) != DialogResult.OK)
				return;
			try {
				// The file is read once; the same bytes feed the preview bitmap and are stored as
				// Base64 in the preview's Tag before the selected node's attributes are written.
				// Any failure is silently ignored.
				var imageBytes = File.ReadAllBytes(openImageDialog.FileName);
				var img = new Bitmap(new MemoryStream(imageBytes));
				bannerPreview.Image = img;
				bannerPreview.Tag = Convert.ToBase64String(imageBytes);
				WriteNodeAttributes(elementTree.SelectedNode);
			}
			catch { }
		}

		private void OnPanelResize(object sender, EventArgs e) {
			Size mySize = imagePanel.ClientSize;
			// Every child control is stretched to the panel's client width minus 6 pixels.
			int w = mySize.Width - 6;
			foreach (Control c in imagePanel.Controls.Cast<Control>())
				c.Width = w;
		}

		private void OnExportClick(object sender, EventArgs e) {
			// Create the list of selected nodes: if nothing is selected, add all nodes in the tree
			IList nodes = new List<TreeNode>();
			// The selected node is exported, or the single top-level node when nothing is
			// selected; with no selection and any other number of top-level nodes, nothing is
			// exported.
			if (elementTree.SelectedNode != null)
				nodes.Add(elementTree.SelectedNode);
			else if (elementTree.Nodes.Count == 1)
				nodes.Add(elementTree.Nodes[0]);
			else
				return;

			saveExcelDialog.Filter = str_ExcelWorkbooks + "|*.xlsx";
			if (saveExcelDialog.ShowDialog() != DialogResult.OK)
				return;

			try {
				var workbook = new ClosedXML.Excel.XLWorkbook();
				var worksheet = workbook.Worksheets.Add("Translations");

				int row = 1;
				// The header labels go in row 1; later the ID and Translation columns (1 and 2)
				// are hidden, leaving Description and Translations visible.
				foreach (var item in new Dictionary<string, int> { { "ID", 1 }, { "Translation", 2 }, { "Description", 3 }, { "Translations", 4 } })
					worksheet.Cell(row, item.Value).Value = item.Key;
				row++;

				// The ref parameter lets WriteTreeRows advance row past each row it writes.
				WriteTreeRows(worksheet, nodes, ref row);

				worksheet.Columns(1, 2).Hide();
				var headerRow = worksheet.FirstRowUsed().CellsUsed();
				headerRow.Style.Fill.BackgroundColor = ClosedXML.Excel.XLColor.LightGray;
				headerRow.Style.Font.Bold = true;
				headerRow.Style.Alignment.Horizontal = ClosedXML.Excel.XLAlignmentHorizontalValues.Center;
				worksheet.SheetView.FreezeRows(1);

				var usedRange = worksheet.RangeUsed();
				usedRange.Style.Alignment.Vertical = ClosedXML.Excel.XLAlignmentVerticalValues.Top;
				usedRange.Style.Border.BottomBorder = ClosedXML.Excel.XLBorderStyleValues.Thin;
				usedRange.Style.Border.TopBorder = ClosedXML.Excel.XLBorderStyleValues.Thin;
				usedRange.Style.Border.BottomBorder = ClosedXML.Excel.XLBorderStyleValues.Thin;
				usedRange.Style.Border.LeftBorder = ClosedXML.Excel.XLBorderStyleValues.Thin;
				usedRange.Style.Border.RightBorder = ClosedXML.Excel.XLBorderStyleValues.Thin;

				workbook.SaveAs(saveExcelDialog.FileName);
			}
			catch (Exception ex) {
				// Export errors are only logged; the user sees no message.
				GlobalSettings.LogError("Tool.Translate.Export", ex);
			}
		}
	}
}
