/*
 * Event handlers behind the editable grids on this option sheet, covering reordering, deleting and
 * initializing rows of SwitchStatusProps lists, editing a row's caption in a dialog, and handling
 * the stripe grid's rows. The reorder handler rewrites the List<SwitchStatusProps> behind a
 * BindingSource in place and refreshes the grid. It then calls UpdateButtonStates to recompute
 * which row buttons are enabled, and the same method is passed as the callback to the shared
 * delete helper. New rows get a color that is unique across both the column list and the property
 * list, and the panels shown on each tab follow the selected change detection type. The remaining
 * handlers enable spin editors from their check boxes and move an expression between the parameter
 * tree and the script editor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using AGInterfaces;
using AGInterfaces.Classes;
using AGInterfaces.UI;

using AutoGRAPHShell.Modules.DeviceDataHandler;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.UI.Extenders;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
	public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet : ModuleControl, IWebLookups
	{
		/// <summary>
		/// Buttons in the row button editor are told apart by these Kind values, which
		/// HandleButtonPressed and EditCaption compare against.
		/// </summary>
		private const ButtonPredefines CaptionButtonKind = (ButtonPredefines)1;
		private const ButtonPredefines DeleteButtonKind = (ButtonPredefines)2;
		private const ButtonPredefines MoveUpButtonKind = (ButtonPredefines)(-2);
		private const ButtonPredefines MoveDownButtonKind = (ButtonPredefines)(-1);

		/// <summary>
		/// Does nothing unless the view is bound through a BindingSource to a
		/// List&lt;SwitchStatusProps&gt;, because it edits that list directly instead of going
		/// through the grid.
		/// </summary>
		private void MoveRow(ColumnView view, ButtonPredefines kind)
		{
			BindingSource bindingSource = view.DataSource as BindingSource;
			if (bindingSource == null)
			{
				return;
			}
			List<SwitchStatusProps> list = bindingSource.DataSource as List<SwitchStatusProps>;
			if (list == null)
			{
				return;
			}
			int index = view.FocusedRowHandle;
			// The focus-change handler is detached while the row is removed, reinserted and
			// refocused, so the intermediate focus changes do not reach it. It is reattached once
			// the move is complete.
			view.FocusedRowChanged -= OnFocusedRowChanged;
			SwitchStatusProps item = list[index];
			list.RemoveAt(index);
			// Any kind other than move-up moves down. For example, with focus on index 2, moving
			// up reinserts the item at 1 and moving down reinserts it at 3, which places it after
			// its former successor.
			if (kind != MoveUpButtonKind)
			{
				index++;
			}
			else
			{
				index--;
			}
			list.Insert(index, item);
			view.GridControl.RefreshDataSource();
			view.FocusedRowHandle = index;
			view.ClearSelection();
			view.SelectRow(view.FocusedRowHandle);
			view.FocusedRowChanged += OnFocusedRowChanged;
			UpdateButtonStates(view);
		}

		/// <summary>
		/// Runs only when the editor has exactly four buttons. Button 1 is enabled unless the
		/// focused row is the first, and button 2 is enabled unless it is the last. With three rows
		/// and focus on row 0, button 1 is off and button 2 is on. With no focused data row, both
		/// are off.
		/// </summary>
		private static void UpdateButtonStates(ColumnView view)
		{
			EditorButtonCollection buttons = ((RepositoryItemButtonEdit)view.Columns.ColumnByFieldName(StringDecoder.DecodeString("", 61369)).ColumnEdit).Buttons;
			if (buttons.Count != 4)
			{
				return;
			}
			int focusedRowHandle = view.FocusedRowHandle;
			if (focusedRowHandle >= 0)
			{
				buttons[1].Enabled = focusedRowHandle > 0;
				buttons[2].Enabled = focusedRowHandle < view.DataRowCount - 1;
			}
			else
			{
				buttons[1].Enabled = false;
				buttons[2].Enabled = false;
			}
		}

		private void HandleButtonPressed(object sender, ButtonPressedEventArgs e)
		{
			GridControl gridControl = (GridControl)((ButtonEdit)sender).Parent;
			GridView gridView = (GridView)gridControl.FocusedView;
			ButtonPredefines kind = e.Button.Kind;
			if (kind == MoveUpButtonKind || kind == MoveDownButtonKind)
			{
				MoveRow(gridView, e.Button.Kind);
				return;
			}
			if (kind == DeleteButtonKind)
			{
				GridViewExtenders.processDeleteButton((GridView)gridControl.FocusedView, e.Button.Kind, UpdateButtonStates);
			}
		}

		/// <summary>
		/// The caption button commits and closes the active cell editor before the modal dialog
		/// opens. The row's description is rewritten only when the dialog reports a modification,
		/// and it is left untouched otherwise.
		/// </summary>
		private void EditCaption(object sender, ButtonPressedEventArgs e)
		{
			if (e.Button.Kind != CaptionButtonKind)
			{
				return;
			}
			GridView gridView = (GridView)((GridControl)((ButtonEdit)sender).Parent).FocusedView;
			SwitchStatusProps switchStatusProps = (SwitchStatusProps)gridView.GetFocusedRow();
			if (switchStatusProps == null)
			{
				return;
			}
			gridView.PostEditor();
			gridView.HideEditor();
			DeviceMultiCaption multiCaption = new DeviceMultiCaption(string.Empty);
			multiCaption.LoadMultiCaption(switchStatusProps.description);
			using (ConstructorEditCaptionForm constructorEditCaptionForm = new ConstructorEditCaptionForm())
			{
				constructorEditCaptionForm.RightToLeft = RightToLeft;
				TranslateExtendersUi.TranslateForm(constructorEditCaptionForm);
				constructorEditCaptionForm.multiCaption = multiCaption;
				constructorEditCaptionForm.ShowDialog(this);
				if (!constructorEditCaptionForm.modified)
				{
					return;
				}
			}
			switchStatusProps.description = multiCaption.CreateStore();
		}

		private void HandleGridKeyDown(object sender, KeyEventArgs e)
		{
			GridView gridView = (GridView)sender;
			BindingSource bindingSource = gridView.GridControl.DataSource as BindingSource;
			if (bindingSource == null)
			{
				return;
			}
			GridViewExtenders.HandleDeleteKey<SwitchStatusProps>(gridView, bindingSource.DataSource as List<SwitchStatusProps>, e, null);
		}

		/// <summary>
		/// Shows the new-item row at the bottom only while the bound list is empty, and a missing
		/// list counts as empty. The setting always goes to propsGridView, whichever view raised
		/// the event.
		/// </summary>
		private void UpdateNewItemRowPosition(object sender, EventArgs e)
		{
			BindingSource bindingSource = ((GridView)sender).GridControl.DataSource as BindingSource;
			if (bindingSource == null)
			{
				return;
			}
			List<SwitchStatusProps> list = bindingSource.DataSource as List<SwitchStatusProps>;
			int count = list != null ? list.Count : 0;
			propsGridView.OptionsView.NewItemRowPosition = count == 0 ? NewItemRowPosition.Bottom : NewItemRowPosition.None;
		}

		private void InitNewPropsRow(object sender, InitNewRowEventArgs e)
		{
			List<SwitchStatusProps> columns = columnBindingSource.DataSource as List<SwitchStatusProps>;
			List<SwitchStatusProps> props = propsBindingSource.DataSource as List<SwitchStatusProps>;
			// The color is chosen as unique against the column rows and the property rows
			// together, so that the two grids do not share colors.
			List<SwitchStatusProps> all = new List<SwitchStatusProps>();
			if (columns != null)
			{
				all.AddRange(columns);
			}
			if (props != null)
			{
				all.AddRange(props);
			}
			SwitchStatusProps switchStatusProps = (SwitchStatusProps)((GridView)sender).GetRow(e.RowHandle);
			switchStatusProps.color = ColorProps.getUniqueColor<SwitchStatusProps>(all, ColorProps.lightColorArray);
			if (sender == ParamsGridView)
			{
				switchStatusProps.bit = -1;
				BitSearchState state = new BitSearchState();
				state.TargetBit = 0;
				while (state.TargetBit < 64)
				{
					if (columns.All(state.IsBitDifferent))
					{
						switchStatusProps.bit = state.TargetBit;
						return;
					}
					state.TargetBit++;
				}
				return;
			}
			if (sender == propsGridView)
			{
				switchStatusProps.oper = Operator.Operator_OR;
			}
		}

		private void OnTabPageChanged2(object sender, TabPageChangedEventArgs e)
		{
			UpdateTabPanels();
		}

		private void UpdateTabPanels()
		{
			XtraTabPage selectedTabPage = optionsTabControl.SelectedTabPage;
			// Each tab reads its detection type from its own editor. If the value is not a
			// ChangesDetectionType, the panels are left as they are.
			object detectionType = selectedTabPage == firstTab ? detectionTypeLookUp.EditValue : detectionTypeEdit.EditValue;
			if (!(detectionType is ChangesDetectionType))
			{
				return;
			}
			PanelControl left;
			PanelControl right;
			if (selectedTabPage == firstTab)
			{
				left = mainPanel;
				right = firstTabPanel;
			}
			else
			{
				left = secondTabPanel;
				right = footerPanel;
			}
			// DI hides both panels, FastSwitch shows only the left panel, and AI shows only the
			// right panel. Any other value changes nothing.
			switch ((ChangesDetectionType)detectionType)
			{
			case ChangesDetectionType.ChangesDetectionType_DI:
				left.Hide();
				right.Hide();
				break;
			case ChangesDetectionType.ChangesDetectionType_FastSwitch:
				left.Show();
				right.Hide();
				break;
			case ChangesDetectionType.ChangesDetectionType_AI:
				right.Show();
				left.Hide();
				break;
			}
		}

		private void OnIntervalCheckChanged(object sender, EventArgs e)
		{
			intervalSpin.Enabled = intervalCheck.Checked;
		}

		private void OnThresholdCheckChanged(object sender, EventArgs e)
		{
			thresholdSpin.Enabled = thresholdCheck.Checked;
		}

		private void HandleStripeDeleteButton(object sender, ButtonPressedEventArgs e)
		{
			// Only the button at index 1 deletes the focused stripe row.
			bool flag = e.Button.Index == 1;
			if (flag)
			{
				reestrGridView.DeleteRow(reestrGridView.FocusedRowHandle);
			}
		}

		private void HandleStripeKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode != Keys.Delete)
			{
				return;
			}
			if (!e.Control)
			{
				return;
			}
			// A negative handle is not a data row, so nothing is deleted for it.
			if (reestrGridView.FocusedRowHandle >= 0)
			{
				reestrGridView.DeleteRow(reestrGridView.FocusedRowHandle);
			}
		}

		private void InitNewStripeRow(object sender, InitNewRowEventArgs e)
		{
			DisplaySettingsStripe displaySettingsStripe = reestrGridView.GetRow(e.RowHandle) as DisplaySettingsStripe;
			if (displaySettingsStripe == null)
			{
				return;
			}
			// Gives each new stripe its default look: a red fill at opacity 40, no lines and hatch
			// style -1.
			displaySettingsStripe.FillColor = Color.Red.ToArgb();
			displaySettingsStripe.Opacity = 40;
			displaySettingsStripe.ShowLines = false;
			displaySettingsStripe.HatchStyle = -1;
		}

		private void OnExpressionValidating(object sender, CancelEventArgs e)
		{
			// Refreshes the autocomplete members and commits the tree's pending edit before
			// reading the focused parameter, so the script editor shows its current expression. A
			// missing parameter or expression shows as empty text.
			LoadAutocompleteMembers();
			ParamTree.PostEditor();
			DeviceParameter value = GetFocusedParameter();
			string text;
			if (value == null || value.expression == null)
			{
				text = string.Empty;
			}
			else
			{
				text = value.expression;
			}
			scriptEditor.Text = text;
		}

		private void OnExpressionQueryValue(object sender, QueryResultValueEventArgs e)
		{
			// Empty editor text is reported as null rather than as an empty string.
			e.Value = string.IsNullOrEmpty(scriptEditor.Text) ? null : scriptEditor.Text;
		}
	}
}
