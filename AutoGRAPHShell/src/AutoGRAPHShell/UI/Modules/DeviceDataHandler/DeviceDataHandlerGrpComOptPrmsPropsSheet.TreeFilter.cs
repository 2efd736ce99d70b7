/*
 * Builds and filters the parameter tree of the groups-and-parameters editor, and switches
 * dependent editor controls on or off. PopulateParameterTree fills ParamTree from
 * Synchronizer.grpsAndPrms and nests a parameter under a root node whose tag is a
 * DeviceParameterUInt32 with a matching id. ApplyTreeFilter hides parameter nodes by list-type
 * check boxes and by search words. When the search box triggers it, ApplyTreeFilter also focuses
 * the first match. The remaining handlers each copy one check box state, or whether one text is
 * blank, onto a fixed set of controls.
 */
using AGInterfaces;
using AGInterfaces.Extenders;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Linq;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
	/// <summary>
	/// Редактор групп и параметров.
	/// </summary>
	public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet : ModuleControl, IWebLookups
	{
		#region Методы

		private void PopulateParameterTree()
		{
			this.ParamTree.ClearNodes();
			foreach (var item in this.Synchronizer.grpsAndPrms)
			{
				if (item is DeviceParameter prm)
				{
					TreeListNode node;
					// Only root nodes already added are searched, so a parent must come before its
					// children in grpsAndPrms; a parameter whose parent is not found, or whose
					// parent is not a DeviceParameterUInt32, is added at the root.
					TreeListNode parentNode = this.ParamTree.Nodes.FirstOrDefault(x => x.Tag is DeviceParameterUInt32 parent && parent.id == prm.parentId);
					if (parentNode != null)
					{
						node = parentNode.Nodes.Add(prm);
					}
					else
					{
						node = this.ParamTree.Nodes.Add(prm);
					}
					node.Tag = prm;
					node.SetValue(this.captionColumn, prm.caption);
					node.SetValue(this.nameColumn, prm.name);
					node.SetValue(this.expressionColumn, prm.expression);
					node.SetValue(this.typeColumn, prm.type);
					node.SetValue(this.listColumn, prm.list);
					node.SetValue(this.aliasColumn, prm.alias);
				}
				else
				{
					// Non-parameter items are always added at the root and fill only the caption
					// and name columns; the filter skips them, so their visibility is never
					// changed there.
					TreeListNode node = this.ParamTree.Nodes.Add(item);
					node.Tag = item;
					node.SetValue(this.captionColumn, item.caption);
					node.SetValue(this.nameColumn, item.name);
				}
			}
		}

		private void OnFilterInputChanged(object sender, EventArgs e)
		{
			// Only edits in SearchEdit move the focus to the first match; check box toggles just
			// refilter.
			this.ApplyTreeFilter(sender == this.SearchEdit);
		}

		private void ApplyTreeFilter(bool selectFirstElement = false)
		{
			TreeListNode firstMatchNode = null;
			this.ParamTree.BeginUpdate();
			// Ё and ё are folded to Е and е before splitting, and empty entries are dropped, so
			// blank search text yields an empty word array.
			string[] words = this.SearchEdit.Text.Trim().Replace('Ё', 'Е').Replace('ё', 'е').Split(separators, StringSplitOptions.RemoveEmptyEntries);
			// Only root nodes and their direct children are visited, which matches the two levels
			// PopulateParameterTree creates; all root nodes come before any child in this order.
			foreach (TreeListNode node in this.ParamTree.Nodes.Concat(this.ParamTree.Nodes.SelectMany(e => e.Nodes)).Where(e => e.Tag is DeviceParameter))
			{
				DeviceParameter prm = (DeviceParameter)node.Tag;
				DevPrmsType type = prm.list;
				switch (type)
				{
					case DevPrmsType.Data:
						node.Visible = this.parameterCheck.Checked;
						break;
					case DevPrmsType.Setting:
						node.Visible = this.listTypeCheck.Checked;
						break;
					case DevPrmsType.General:
						node.Visible = this.complexTypeCheck.Checked;
						break;
					// List types without a check box stay visible here and are still subject to
					// the text search below.
					default:
						node.Visible = true;
						break;
				}
				if (node.Visible)
				{
					// A node must pass both its type check box and the caption-or-name word match;
					// firstMatchNode keeps the first such node in traversal order.
					node.Visible = prm.caption.ComplexTextSearching(words) || prm.name.ComplexTextSearching(words);
					if (node.Visible && firstMatchNode == null)
					{
						firstMatchNode = node;
					}
				}
			}
			this.ParamTree.EndUpdate();
			// The focus moves only for a search-box change that has at least one word and at least
			// one match.
			if (selectFirstElement && firstMatchNode != null && words.Any())
			{
				this.ParamTree.Selection.Clear();
				this.ParamTree.Selection.Add(firstMatchNode);
				// The handler is detached while focusing so that OnFocusedNodeChanged does not
				// run; editors are then refreshed explicitly by RefreshEditorsForFocusedNode.
				this.ParamTree.FocusedNodeChanged -= this.OnFocusedNodeChanged;
				this.ParamTree.FocusedNode = firstMatchNode;
				this.ParamTree.FocusedNodeChanged += this.OnFocusedNodeChanged;
				this.RefreshEditorsForFocusedNode();
			}
			// This runs on every filter pass, so the current focused node is scrolled into view
			// even when no match was selected.
			this.ParamTree.MakeNodeVisible(this.ParamTree.FocusedNode);
		}

		private void UpdateGridEnabledState(object sender, EventArgs e)
		{
			// The grid is enabled only when showRatioCheck is both enabled and checked.
			this.addGridControl.Enabled = this.showRatioCheck.Enabled && this.showRatioCheck.Checked;
		}

		private void OnFocusedNodeChanged(object sender, EventArgs e)
		{
			// A missing or filtered-out focused node leaves the controls unchanged.
			if (this.ParamTree.FocusedNode == null || !this.ParamTree.FocusedNode.Visible)
			{
				return;
			}
			// The tag is cast to DeviceParametersGroup and then narrowed, so plain groups and
			// parameters with byDesigner set leave the unit controls unchanged.
			DeviceParameter parameter = ((DeviceParametersGroup)this.ParamTree.FocusedNode.Tag) as DeviceParameter;
			if (parameter == null || parameter.byDesigner)
			{
				return;
			}
			// The scale, value, precision and registry controls all follow showUnitCheck.
			this.scaleLabel.Enabled = this.showUnitCheck.Checked;
			this.ValuePopupContainer.Enabled = this.showUnitCheck.Checked;
			this.precisionLabel.Enabled = this.showUnitCheck.Checked;
			this.ReestrPopupContainer.Enabled = this.showUnitCheck.Checked;
		}

		private void OnOlcCheckedChanged(object sender, EventArgs e)
		{
			this.motionPanel.Enabled = this.showMotionCheck.Checked;
		}

		private void OnOktCheckedChanged(object sender, EventArgs e)
		{
			this.generalPanel.Enabled = this.showCountCheck.Checked;
		}

		private void HandlePbwAction(object sender, EventArgs e)
		{
			this.UpdateSecondGroupState();
		}

		private void HandlePbxAction(object sender, EventArgs e)
		{
			this.UpdateDesignerGroupState();
		}

		private void OnOkvCheckedChanged(object sender, EventArgs e)
		{
			this.elapsePanel.Enabled = this.showElapseCheck.Checked;
		}

		private void HandlePbyAction(object sender, EventArgs e)
		{
			this.UpdateFirstGroupState();
		}

		private void OnOkzCheckedChanged(object sender, EventArgs e)
		{
			this.cardPanel.Enabled = this.showCardCheck.Checked;
		}

		private void OnOzcCheckedChanged(object sender, EventArgs e)
		{
			this.bandedPanel.Enabled = this.showBandedCheck.Checked;
		}

		private void OnOprCheckedChanged(object sender, EventArgs e)
		{
			this.optionsTabControl.Enabled = this.showTotalCheck.Checked;
		}

		private void ApplyOodCheckToControls(object sender, EventArgs e)
		{
			bool enabled = this.showItemTotalCheck.Checked;
			this.proportionLookUp.Enabled = enabled;
			this.nameText.Enabled = enabled;
			this.linkTargetEdit.Enabled = enabled;
			this.fifthButtonLabel.Enabled = enabled;
			this.seventhButtonLabel.Enabled = enabled;
			this.fifthButtonEdit.Enabled = enabled;
			this.nameLabel.Enabled = enabled;
			this.linkTargetLabel.Enabled = enabled;
		}

		private void OnOocCheckedChanged(object sender, EventArgs e)
		{
			this.showItemVisibleCheck.Enabled = this.showItemCheck.Checked;
		}

		private void ApplyOmrCheckToControls(object sender, EventArgs e)
		{
			bool enabled = this.showScaleCheck.Checked;
			this.stickingLookUp.Enabled = enabled;
			this.elapseSpin.Enabled = enabled;
			this.reestrLabel.Enabled = enabled;
			this.reestrCaptionLabel.Enabled = enabled;
			this.elapseLabel.Enabled = enabled;
			this.motionCaptionLabel.Enabled = enabled;
			this.ratioUnitLabel.Enabled = enabled;
			this.stickingAfterSwitchLookUp.Enabled = enabled;
		}

		private void ApplyOmaTextToControls(object sender, EventArgs e)
		{
			// showOnOffCheck is usable only with a non-blank target path, and the day and hour
			// spins need both a path and that box checked.
			bool hasPath = !string.IsNullOrWhiteSpace(this.targetPathEdit.Text);
			this.showOnOffCheck.Enabled = hasPath;
			bool enabled = hasPath && this.showOnOffCheck.Checked;
			this.dayCountSpin.Enabled = enabled;
			this.dayCountLabel.Enabled = enabled;
			this.hourCountLabel.Enabled = enabled;
			this.hourCountSpin.Enabled = enabled;
		}

		private void UpdatePageEnabledFromOnfText(object sender, EventArgs e)
		{
			// The second tab is enabled only while linkSourceEdit has non-whitespace text.
			this.secondTab.PageEnabled = !string.IsNullOrWhiteSpace(this.linkSourceEdit.Text);
		}

		private void ApplyOojTextToControls(object sender, EventArgs e)
		{
			bool enabled = !string.IsNullOrWhiteSpace(this.itemSortCombo.Text);
			this.houseLabel.Enabled = enabled;
			this.streetText.Enabled = enabled;
			this.streetLabel.Enabled = enabled;
			this.addressEdit.Enabled = enabled;
		}

		private void ApplyOokTextToControls(object sender, EventArgs e)
		{
			bool enabled = !string.IsNullOrWhiteSpace(this.itemDisplayCombo.Text);
			this.postCodeText.Enabled = enabled;
			this.cityEdit.Enabled = enabled;
			this.postCodeLabel.Enabled = enabled;
			this.cityLabel.Enabled = enabled;
		}

		private void UpdatePageEnabledFromOwoText(object sender, EventArgs e)
		{
			// The value second tab is enabled only while valueSecondButton has non-whitespace
			// text.
			this.valueSecondTab.PageEnabled = !string.IsNullOrWhiteSpace(this.valueSecondButton.Text);
		}

		private void ApplyOweTextToControls(object sender, EventArgs e)
		{
			bool enabled = !string.IsNullOrWhiteSpace(this.valueComboEdit.Text);
			this.valueButtonEdit.Enabled = enabled;
			this.valueTextEdit.Enabled = enabled;
			this.valueButtonLabel.Enabled = enabled;
			this.valueTextLabel.Enabled = enabled;
		}
		#endregion
	}
}
