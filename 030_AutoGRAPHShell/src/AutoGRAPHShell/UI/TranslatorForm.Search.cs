/*
 * Holds the search and layout handlers of the translator form. NodeMatchesFilter decides, for the
 * current findMode, whether a tree node's source and target XML elements count as a match.
 * SelectPreviousMatch and SelectNextMatch step through the tree from the selected node until the
 * walk returns to where it started, and select the first match. The other handlers switch the
 * layout between two view modes, turn keys into button clicks, enable buttons from the
 * advanced-search options, and restart a 300 ms timer.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces.UI.Extenders;
using DevExpress.XtraEditors;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.Classes;
using System.Xml;
using AGInterfaces.UI;
using DevExpress.XtraWaitForm;

namespace AutoGRAPHShell.UI
{
	public partial class TranslatorForm : XtraForm
	{
		/// <summary>
		/// Expects node.Tag to be a NodeTag whose SourceElement and TargetElement are both set; the
		/// result stays false unless a case sets it.
		/// </summary>
		private Boolean NodeMatchesFilter(TreeNode node)
		{
			Boolean Result = false;
			
			var tData = (NodeTag)node.Tag;
			switch (findMode)
			{
				case TranslatorFindMode.Tags:
					
					// Tags mode matches when the source has more attributes than the target, for
					// example 3 against 2.
					if (tData.SourceElement.Attributes.Count > tData.TargetElement.Attributes.Count)
						Result = true;

					break;
					
				case TranslatorFindMode.Attributes:

					var count = tData.SourceElement.Attributes.Count;
					// Attributes mode never matches when the source has more attributes than the
					// target. Otherwise two or more source attributes match, and a single one
					// matches only if it is not the name attribute.
					if (count > tData.TargetElement.Attributes.Count)
						break;

					if (count > 1)
						Result = true;
					else if (count == 1)
						Result = !tData.SourceElement.HasAttribute(AutoGRAPHShell.Classes.Properties.Resources.NameAttribute);

					break;
					
				case TranslatorFindMode.Text:

					// Text mode tries each enabled place in turn, passing the format checks as
					// FindText options; the first hit leaves the switch.
					if (lookAtClassNamesCheck.Checked && tData.TargetElement.Name.FindText(findTextEdit.Text, boldCheck.Checked, enabledCheck.Checked, ignoreAmpersandPrefixCheck.Checked))
					{
						Result = true;
						break;
					}

					if (lookAtElementNamesCheck.Checked)
					{
						var xAtribute = tData.TargetElement.GetAttributeNode(AutoGRAPHShell.Classes.Properties.Resources.NameAttribute);
						if (xAtribute != null && xAtribute.Value.FindText(findTextEdit.Text, boldCheck.Checked, enabledCheck.Checked, ignoreAmpersandPrefixCheck.Checked))
						{
							Result = true;
							break;
						}
					}

					if (lookAtOriginalPropertiesCheck.Checked)
					{
						foreach (XmlAttribute gAtribute in tData.SourceElement.Attributes)
						{
							if (gAtribute.Name == AutoGRAPHShell.Classes.Properties.Resources.NameAttribute)
								continue;
							
							if (ResolveAttributeValue(gAtribute).FindText(findTextEdit.Text, boldCheck.Checked, enabledCheck.Checked, ignoreAmpersandPrefixCheck.Checked))
							{
								Result = true;
								break;
							}
						}
					}

					// The break inside the foreach only leaves the loop, so Result is checked here
					// to skip the target attributes.
					if (Result)
						break;
					
					// italicCheck gates searching the target's attribute values, skipping the name
					// attribute.
					if (italicCheck.Checked)
					{
						foreach (XmlAttribute gAtribute in tData.TargetElement.Attributes)
						{
							if (gAtribute.Name == AutoGRAPHShell.Classes.Properties.Resources.NameAttribute)
							{
								continue;
							}
							
							if (gAtribute.Value.FindText(findTextEdit.Text, boldCheck.Checked, enabledCheck.Checked, ignoreAmpersandPrefixCheck.Checked))
							{
								Result = true;
								break;
							}
						}
					}

					break;
					
				case TranslatorFindMode.All:

					// All mode looks at each source attribute except the name that the target also
					// has. It matches when any of the four delimiter characters occurs a different
					// number of times, e.g. two Delimiter characters in the source value against
					// one in the target.
					foreach (XmlAttribute gAtribute in tData.SourceElement.Attributes)
					{
						if (gAtribute.Name == AutoGRAPHShell.Classes.Properties.Resources.NameAttribute)
							continue;

						var xAtribute = tData.TargetElement.GetAttributeNode(gAtribute.Name);
						if (xAtribute == null)
							continue;
						
						// The source value goes through ResolveAttributeValue, while the target
						// value is compared raw.
						string gValue = ResolveAttributeValue(gAtribute);
						string xValue = xAtribute.Value;
					
						if ((gValue.Count(t => t == Properties.Resources.Delimiter)) != (xValue.Count(t => t == Properties.Resources.Delimiter)))
						{
							Result = true;
							break;
						}
						if ((gValue.Count(t => t == Properties.Resources.Delimiter2)) != (xValue.Count(t => t == Properties.Resources.Delimiter2)))
						{
							Result = true;
							break;
						}
						if ((gValue.Count(t => t == Properties.Resources.Delimiter3)) != (xValue.Count(t => t == Properties.Resources.Delimiter3)))
						{
							Result = true;
							break;
						}
						if ((gValue.Count(t => t == Properties.Resources.Delimiter4)) != (xValue.Count(t => t == Properties.Resources.Delimiter4)))
						{
							Result = true;
							break;
						}
					}

					break;
			}

			return Result;
		}

		private void SelectPreviousMatch(object sender, EventArgs e)
		{
			var node = elementTree.SelectedNode;
			if (node == null)
			{
				if (elementTree.Nodes.Count <= 0)
					return;

				// With nothing selected, the walk starts from the node before the first root.
				node = elementTree.Nodes[0].getPrevTreeNode();
			}
			
			var bResult = false;
			
			elementTree.BeginUpdate();
			var mThreeNode = node;
			// The node is stepped before it is tested, so the start node is tested last. With no
			// match the loop ends on the start node, and that node is selected.
			do
			{
				if (NodeMatchesFilter(mThreeNode = mThreeNode.getPrevTreeNode()))
				{
					bResult = true;
					break;
				}
				
			} while (mThreeNode != node);
			
			// OnNodeSelected is detached so that setting SelectedNode does not fire it;
			// UpdateModuleDetails is then called once directly instead.
			elementTree.AfterSelect -= OnNodeSelected;
			
			elementTree.SelectedNode = mThreeNode;
			
			elementTree.SelectedNode.EnsureVisible();
				
			elementTree.AfterSelect += OnNodeSelected;
			UpdateModuleDetails(elementTree.SelectedNode);
			elementTree.EndUpdate();
			
			if (!bResult)
			{
				XtraMessageBox.Show(str_ElementsNotFoundWarning, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void SelectNextMatch(object sender, EventArgs e)
		{
			var node = elementTree.SelectedNode;
			if (node == null)
			{
				if (elementTree.Nodes.Count <= 0)
					return;

				// Starting from the first root means that root is tested only at the end of the
				// walk.
				node = elementTree.Nodes[0];
			}
				
			var bResult = false;

			elementTree.BeginUpdate();
			var mThreeNode = node;
			do
			{
				if (NodeMatchesFilter(mThreeNode = mThreeNode.getNextTreeNode()))
				{
					bResult = true;
					break;
				}

			} while (mThreeNode != node);

			elementTree.AfterSelect -= OnNodeSelected;

			elementTree.SelectedNode = mThreeNode;

			elementTree.SelectedNode.EnsureVisible();
				
			elementTree.AfterSelect += OnNodeSelected;
			UpdateModuleDetails(elementTree.SelectedNode);
			elementTree.EndUpdate();

			if (!bResult)
			{
				XtraMessageBox.Show(str_ElementsNotFoundWarning, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void ApplyViewMode(FormViewMode viewMode)
		{
			switch (viewMode)
			{
				case AutoGRAPHShell.Classes.FormViewMode.Normal:
				{
					createButton.Text = str_ShowParametersButtonText;

					// Normal mode fixes the list group at 54 px, 5 px above the filter group's
					// bottom, and gives the tree the rest. With filterGroup.Height 500 and
					// elementTree.Top 30, the tree is 406 and listGroup.Top is 441. loadingPanel
					// is centred on the tree.
					elementTree.Height = filterGroup.Height - elementTree.Top - 54 - 10;
					listGroup.Height = 54;
					listGroup.Top = filterGroup.Height - 54 - 5;
					loadingPanel.Top = elementTree.Location.Y + (elementTree.Height) / 2 - loadingPanel.Height / 2;

					break;
				}

				case AutoGRAPHShell.Classes.FormViewMode.Enlarged:
				{
					createButton.Text = str_HideParametersButtonText;

					// Enlarged mode sizes the list group from groupHeight and shrinks the tree to
					// fit above it.
					listGroup.Height = groupHeight;
					listGroup.Top = filterGroup.Height - listGroup.Height - 5;
					elementTree.Height = filterGroup.Height - listGroup.Height - 35;
					loadingPanel.Top = elementTree.Location.Y + (elementTree.Height) / 2 - loadingPanel.Height / 2;
					break;
				}
			}

			// ToggleViewMode reads the stored mode to choose the opposite one.
			TranslatorSettings.FindViewMode = viewMode;
		}

		private void ToggleViewMode(object sender, EventArgs e)
		{
			ApplyViewMode(TranslatorSettings.FindViewMode == FormViewMode.Normal ? FormViewMode.Enlarged : FormViewMode.Normal);
		}

		private void OnFindKeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == (char)Keys.Enter)
			{
				importButton.PerformClick();
				e.Handled = true;
			}
		}

		private void OnApplyKeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == (char)Keys.LineFeed)
			{
				// The button's Enabled state is checked before clicking, and the key is marked
				// handled either way.
				if (importButton.Enabled)
				{
					importButton.PerformClick();
				}
				e.Handled = true;
			}
		}

		private void OnFindModeChanged(object sender, EventArgs e)
		{
			var check = sender as CheckEdit;

			// The mode number is parsed from the check's Tag, and only a check becoming checked
			// sets it, so unchecking leaves findMode as it was.
			if (check.Checked)
				findMode = (TranslatorFindMode) int.Parse(check.Tag.ToString());

			// The advanced-search check also enables or disables the text box and the option
			// groups.
			if (check == advancedSearchCheck)
			{
				findTextEdit.Enabled = advancedSearchCheck.Checked;
				formatGroup.Enabled = advancedSearchCheck.Checked;
				advancedGroup.Enabled = advancedSearchCheck.Checked;
			}
		}

		private void UpdateControlStates(object sender, EventArgs e)
		{
			// && binds tighter than ||, so the buttons are enabled when advanced search is off, or
			// when there is text and at least one place to look.
			var enabled = !advancedSearchCheck.Checked ||
			              !string.IsNullOrEmpty(findTextEdit.Text) &&
			              (lookAtClassNamesCheck.Checked || lookAtElementNamesCheck.Checked ||
			               lookAtOriginalPropertiesCheck.Checked || italicCheck.Checked);

			clearButton.Enabled = enabled;
			importButton.Enabled = enabled;
		}

		private void OnFindKeyDown(object sender, KeyEventArgs e)
		{
			// Ctrl+S triggers the save button.
			if (e.KeyData == (Keys.S | Keys.Control))
			{
				saveButton.PerformClick();
				e.Handled = true;
			}
		}

		private void ResetSearchTimer()
		{
			// The timer is created once, with its Tick handler attached only at creation. Each
			// later call stops and restarts it, so Tick fires only 300 ms after the last call.
			var timer = pollTimer;
			if (timer == null)
			{
				this.pollTimer = new Timer
				{
					Interval = 300
				};
				this.pollTimer.Tick += OnTimerTick;
			}
			else
			{
				timer.Stop();
			}
			this.pollTimer.Start();
		}
	}
}
