/*
 * Loads the translator window's element tree for the chosen language in the background.
 * OnLoadStarted starts or restarts a 300 ms poll timer, and its tick disables the editing controls
 * and runs the background worker. The worker's build method fills SampleDocument and
 * LanguageDocument, and OnTreeLoaded then fills the tree view, restores a selection and re-enables
 * the controls. isInitialized is true only while a load is running. The file also handles the
 * export buttons, Ctrl+S, the save prompt on a language change, image picking and button widths.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using AGInterfaces;
using AGInterfaces.UI;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace AutoGRAPHShell.UI
{
	public partial class TranslatorForm : XtraForm
	{
		/// <summary>
		/// Export stays enabled unless the third find mode is checked; then it also needs find text
		/// and at least one look-at box. For example, mode checked with text "abc" but no boxes
		/// checked disables both buttons.
		/// </summary>
		private void UpdateButtonsEnabled(object sender, EventArgs e)
		{
			bool enabled;
			if (!this.FindModeThirdCheck.Checked)
			{
				enabled = true;
			}
			else if (string.IsNullOrEmpty(this.FindTextBox.Text))
			{
				enabled = false;
			}
			else
			{
				enabled = this.LookAtClassesCheck.Checked || this.LookAtElementsCheck.Checked || this.LookAtOriginalCheck.Checked || this.LookAtTranslationsCheck.Checked;
			}
			this.exportButton2.Enabled = enabled;
			this.exportButton.Enabled = enabled;
		}

		private void OnSaveShortcut(object sender, KeyEventArgs e)
		{
			// Only the exact Ctrl+S chord matches, so Ctrl+Shift+S does not; marking it handled
			// stops further key processing.
			if (e.KeyData == (Keys.Control | Keys.S))
			{
				this.SaveButton.PerformClick();
				e.Handled = true;
			}
		}

		/// <summary>
		/// The first call creates and starts the timer. Later calls before the tick stop and
		/// restart it, so the 300 ms wait starts again and a burst of calls gives a single tick.
		/// </summary>
		private void EnsurePollTimer()
		{
			if (this.pollTimer == null)
			{
				this.pollTimer = new System.Windows.Forms.Timer
				{
					Interval = 300
				};
				this.pollTimer.Tick += this.OnPollTick;
				this.pollTimer.Start();
				return;
			}
			this.pollTimer.Stop();
			this.pollTimer.Start();
		}

		/// <summary>
		/// Clearing the field lets the next EnsurePollTimer call create a new timer.
		/// </summary>
		internal void DisposePollTimer()
		{
			if (this.pollTimer == null)
			{
				return;
			}
			this.pollTimer.Stop();
			this.pollTimer.Tick -= this.OnPollTick;
			this.pollTimer = null;
		}

		private void OnPollTick(object sender, EventArgs e)
		{
			// The timer fires once per load request. If the worker is still busy, this tick is
			// dropped and nothing retries it.
			this.DisposePollTimer();
			if (this.backgroundWorker.IsBusy)
			{
				return;
			}
			LangItem langItem = this.LanguageLookUp.GetSelectedDataRow() as LangItem;
			if (langItem == null)
			{
				this.DisableMainSplitter();
				return;
			}
			this.EnableMainSplitter();
			this.currentLanguage = langItem;
			this.Cursor = Cursors.AppStarting;
			// Kept so OnTreeLoaded can give focus back once the controls are enabled again.
			this.focusedControl = base.ActiveControl;
			this.LanguageLookUp.Enabled = false;
			this.SaveButton.Enabled = this.DeleteButton.Enabled = this.languageGroup.Enabled = this.editGroup.Enabled = false;
			this.isInitialized = true;
			this.backgroundWorker.RunWorkerAsync();
		}

		private void DisableMainSplitter()
		{
			this.SplitContainer.Enabled = false;
		}

		private void EnableMainSplitter()
		{
			this.SplitContainer.Enabled = true;
		}

		private void OnLoadStarted(object sender, EventArgs e)
		{
			this.EnsurePollTimer();
			this.progressPanel.Visible = true;
		}

		private void LoadTreeInBackground(object sender, DoWorkEventArgs e)
		{
			TreeNode treeNode = null;
			TreeNode item;
			// The builder runs on the worker thread and assigns both document fields. Only the
			// DataPanel builder can also supply a node to preselect, returned as the tuple's
			// second item.
			if (this.currentLanguage.IsReport)
			{
				item = this.GenerateReferenceNodeReports(out this.SampleDocument, out this.LanguageDocument);
			}
			else
			{
				item = this.currentLanguage.ModuleName == CommonDataStrings.DataPanel ? this.BuildTranslationTree(out this.SampleDocument, out this.LanguageDocument, ref treeNode) : this.GenerateReferenceNodeSchemeObject(out this.SampleDocument, out this.LanguageDocument);
			}
			e.Result = new Tuple<TreeNode, TreeNode>(item, treeNode);
		}

		private void OnTreeLoaded(object sender, RunWorkerCompletedEventArgs e)
		{
			// If the form is closing or has no handle, this returns early and the controls stay
			// disabled.
			if (base.Disposing || !base.IsHandleCreated)
			{
				return;
			}
			// a tree that failed to build is reported and left empty; the window is then made usable again as after a load
			if (e.Error != null)
			{
				XtraMessageBox.Show(e.Error.Message, base.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			Tuple<TreeNode, TreeNode> tuple = e.Error == null ? (Tuple<TreeNode, TreeNode>)e.Result : new Tuple<TreeNode, TreeNode>(null, null);
			TreeNode item = tuple.Item1;
			TreeNode selected = tuple.Item2;
			this.elementTree.BeginUpdate();
			this.elementTree.Nodes.Clear();
			if (item != null)
			{
				this.elementTree.Nodes.Add(item);
			}
			// With no preselected node, the saved XPath is resolved in SampleDocument. The matcher
			// then walks down the tree with Index from 1 to count minus one, searching each
			// level's nodes and moving into the match's children. It stops at the first miss,
			// leaving the deepest match selected. Without a saved node, the first root node is
			// selected.
			if (selected == null)
			{
				XmlNode selectedNode = null;
				if (this.TranslatorSettings.SelectedNodeXPath != null)
				{
					selectedNode = this.SampleDocument.SelectSingleNode(this.TranslatorSettings.SelectedNodeXPath);
				}
				TreeNodeCollection treeNodeCollection = this.elementTree.Nodes;
				if (selectedNode != null)
				{
					NodeMatcher matcher = new NodeMatcher();
					matcher.Nodes = selectedNode.SelectNodes(global::StringDecoder.DecodeString("", 57991));
					if (matcher.Nodes != null)
					{
						int count = matcher.Nodes.Count;
						for (matcher.Index = 1; matcher.Index < count; matcher.Index++)
						{
							if (matcher.NodeFilter == null)
							{
								matcher.NodeFilter = matcher.MatchesNodeElement;
							}
							TreeNode match = treeNodeCollection.Cast<TreeNode>().FirstOrDefault(matcher.NodeFilter);
							if (match == null)
							{
								break;
							}
							selected = match;
							treeNodeCollection = selected.Nodes;
						}
					}
				}
				else if (treeNodeCollection.Count > 0)
				{
					selected = treeNodeCollection[0];
				}
			}
			if (selected != null)
			{
				// AfterSelect is detached while setting the selection so its handler does not run.
				// The language document and node details are then loaded directly.
				this.elementTree.AfterSelect -= new TreeViewEventHandler(this.OnTreeViewAfterSelect);
				this.elementTree.SelectedNode = selected;
				this.elementTree.SelectedNode.EnsureVisible();
				this.elementTree.AfterSelect += new TreeViewEventHandler(this.OnTreeViewAfterSelect);
				this.LoadLanguageDocument();
				this.RefreshNodeDetails(this.elementTree.SelectedNode);
			}
			this.elementTree.EndUpdate();
			this.Cursor = Cursors.Default;
			this.progressPanel.Visible = false;
			this.LanguageLookUp.Enabled = true;
			this.editGroup.Enabled = this.languageGroup.Enabled = true;
			// Save is enabled only for a language that does not exist yet, and Delete only for one
			// that does.
			this.SaveButton.Enabled = !this.currentLanguage.Exists;
			this.DeleteButton.Enabled = this.currentLanguage.Exists;
			Control control = this.focusedControl;
			if (control != null)
			{
				control.Focus();
			}
			this.isInitialized = false;
		}

		private void OnLanguageChanging(object sender, ChangingEventArgs e)
		{
			// The prompt appears only when Save is enabled and there is something to keep. Cancel
			// vetoes the change and clears Modified; Yes saves and lets the change go on; No drops
			// the edits.
			if (!this.SaveButton.Enabled)
			{
				return;
			}
			if (this.IsRootUnmodified() && (this.currentLanguage == null || !this.currentLanguage.Exists))
			{
				return;
			}
			DialogResult dialogResult = XtraMessageBox.Show(this.str_SaveCurrentLanguageFileQuestion, base.Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
			if (dialogResult == DialogResult.Cancel)
			{
				this.currentLanguage.Modified = false;
				this.LanguageLookUp.Refresh();
				e.Cancel = true;
				return;
			}
			if (dialogResult == DialogResult.Yes)
			{
				this.SaveLanguageFile();
				return;
			}
			if (dialogResult == DialogResult.No)
			{
				this.currentLanguage.Modified = false;
				this.LanguageLookUp.Refresh();
			}
		}

		private static System.Collections.Generic.IEnumerable<LangItem> EnumerateLanguages(string moduleSignature)
		{
			return new LangItemEnumerator(-2)
			{
				Language = moduleSignature
			};
		}

		/// <summary>
		/// This reads forward to the first Culture element and returns its Name attribute, or null
		/// if either is missing. With default settings the reader does not close the stream.
		/// </summary>
		private static string ReadFirstAttributeValue(Stream stream)
		{
			using (XmlReader xmlReader = XmlReader.Create(stream))
			{
				if (!xmlReader.ReadToFollowing(CommonDataStrings.Culture))
				{
					return null;
				}
				return xmlReader.MoveToAttribute(CommonDataStrings.Name) ? xmlReader.Value : null;
			}
		}

		private void BrowseForImage(object sender, EventArgs e)
		{
			this.imageOpenDialog2.Filter = this.str_ImageFiles + CommonDataStrings.ImageFilter + this.str_AllFiles + CommonDataStrings.AllFilesFilter;
			if (this.imageOpenDialog2.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}
			// The file bytes are read once and used both for the preview bitmap and, as Base64, in
			// the Tag before the node is saved. Any exception is swallowed, so steps done before a
			// failure stay applied.
			try
			{
				byte[] array = File.ReadAllBytes(this.imageOpenDialog2.FileName);
				Bitmap bitmap = new Bitmap(new MemoryStream(array));
				this.logoPreview.Image = bitmap;
				this.logoPreview.Tag = Convert.ToBase64String(array);
				this.SaveNodeToDocument(this.elementTree.SelectedNode);
			}
			catch
			{
			}
		}

		private void ResizeButtonPanelChildren(object sender, EventArgs e)
		{
			Size clientSize = this.buttonPanel.ClientSize;
			// Each child takes the client width minus 6, so a 200-pixel panel gives 194-pixel
			// children.
			int num = clientSize.Width - 6;
			foreach (Control current in this.buttonPanel.Controls.Cast<Control>())
			{
				current.Width = num;
			}
		}
	}
}
