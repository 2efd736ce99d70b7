/*
 * Loads the parameter or group focused in ParamTree into the property sheet and sets which editors
 * are shown, enabled or read-only. Editor change handlers are detached while values are written
 * and reattached afterwards, so filling the form does not write back into the model. Flags derived
 * from the selection (group, common list, designer-made, required name) drive the read-only state
 * of tree columns, the enabled state of panels and which settings tabs are visible. Each settings
 * binding source is pointed either at the parameter's own settings object, when its runtime type
 * matches, or at a fresh placeholder while its tab pages are hidden.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraTab;
using DryIoc;
using AGInterfaces;
using AGInterfaces.Classes;
using AGInterfaces.UI;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Modules.DeviceDataHandler;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
	public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet : ModuleControl, IWebLookups
	{
		private void RefreshPropertiesSheet()
		{
			// A hidden focused node counts as no selection. Any node's Tag is cast to
			// DeviceParametersGroup; only when that object is also a DeviceParameter is
			// hasParameter true, so a plain group gives hasGroup true and hasParameter false.
			var state = new ParameterState();
			var xsel = ParamTree.FocusedNode;
			var prm = xsel != null && ParamTree.FocusedNode.Visible ? (DeviceParametersGroup)ParamTree.FocusedNode.Tag : null;
			state.Parameter = prm as DeviceParameter;
			bool hasGroup = prm != null;
			bool hasParameter = state.Parameter != null;

			// Every handler is removed before the EditValue assignments below, because those
			// assignments raise EditValueChanged and would otherwise push the displayed values
			// back into the parameter; nameTextEdit is guarded on Validating instead.
			typeCmbBox.EditValueChanged -= typeCmbBox_EditValueChanged;
			buttonEditCaption.EditValueChanged -= buttonEditCaption_EditValueChanged;
			kindEditor.EditValueChanged -= kindEditor_EditValueChanged;
			packageUpdateLkpEdit.EditValueChanged -= packageUpdateLkpEdit_EditValueChanged;
			formatTextEdit.EditValueChanged -= formatTextEdit_EditValueChanged;
			columnWidthTextEdit.EditValueChanged -= columnWidthTextEdit_EditValueChanged;
			hAlignmentLkpEdit.EditValueChanged -= hAlignmentLkpEdit_EditValueChanged;
			rowTextEdit.EditValueChanged -= rowTextEdit_EditValueChanged;
			buttonEditOrdinateCaption.EditValueChanged -= buttonEditOrdinateCaption_EditValueChanged;
			nameTextEdit.Validating -= nameTextEdit_Validating;
			edColor.EditValueChanged -= edColor_EditValueChanged;
			lineThicknessTE.EditValueChanged -= lineThicknessTE_EditValueChanged;
			totalValueTypeTextEdit.EditValueChanged -= totalValueTypeTextEdit_EditValueChanged;

			if (hasGroup)
			{
				nameTextEdit.EditValue = prm.name;
				edColor.EditValue = prm.graphColor;
			}
			else
			{
				nameTextEdit.EditValue = null;
				edColor.EditValue = null;
			}

			if (hasParameter)
			{
				var par = state.Parameter;
				typeCmbBox.EditValue = par.returnType;
				// The locale is resolved from the container's current scope with
				// IfUnresolved.Throw, so this line throws if no ILocale is registered; it is
				// resolved again the same way for the ordinate caption.
				buttonEditCaption.EditValue = MultiCaptionExtenders.get(par.unit, string.Empty, ((IResolverContext)GlobalSettings.Container).WithCurrentScope(((IResolverContext)GlobalSettings.Container).CurrentScope).Resolve<ILocale>(IfUnresolved.Throw).Locale);
				kindEditor.EditValue = par.kind;
				packageUpdateLkpEdit.EditValue = par.packageUpdate;
				formatTextEdit.EditValue = par.format;
				columnWidthTextEdit.EditValue = par.columnWidth;
				hAlignmentLkpEdit.EditValue = par.hAlignment;
				rowTextEdit.EditValue = par.row;
				buttonEditOrdinateCaption.EditValue = MultiCaptionExtenders.get(par.ordinate, string.Empty, ((IResolverContext)GlobalSettings.Container).WithCurrentScope(((IResolverContext)GlobalSettings.Container).CurrentScope).Resolve<ILocale>(IfUnresolved.Throw).Locale);
				lineThicknessTE.EditValue = par.lineThickness;
				totalValueTypeTextEdit.EditValue = par.totalValueType;

				// typeChanged receives the return type only after the editors hold the new values,
				// while handlers are still detached.
				typeChanged(par.returnType);
			}
			else
			{
				typeCmbBox.EditValue = null;
				buttonEditCaption.EditValue = null;
				kindEditor.EditValue = null;
				packageUpdateLkpEdit.EditValue = null;
				formatTextEdit.EditValue = null;
				columnWidthTextEdit.EditValue = null;
				hAlignmentLkpEdit.EditValue = null;
				rowTextEdit.EditValue = null;
				buttonEditOrdinateCaption.EditValue = null;
				lineThicknessTE.EditValue = null;
				totalValueTypeTextEdit.EditValue = null;
				// With no parameter selected the type-dependent editors are reset instead of being
				// fed a null type.
				resetTypeEditors();
			}

			typeCmbBox.EditValueChanged += typeCmbBox_EditValueChanged;
			buttonEditCaption.EditValueChanged += buttonEditCaption_EditValueChanged;
			kindEditor.EditValueChanged += kindEditor_EditValueChanged;
			packageUpdateLkpEdit.EditValueChanged += packageUpdateLkpEdit_EditValueChanged;
			formatTextEdit.EditValueChanged += formatTextEdit_EditValueChanged;
			columnWidthTextEdit.EditValueChanged += columnWidthTextEdit_EditValueChanged;
			hAlignmentLkpEdit.EditValueChanged += hAlignmentLkpEdit_EditValueChanged;
			rowTextEdit.EditValueChanged += rowTextEdit_EditValueChanged;
			buttonEditOrdinateCaption.EditValueChanged += buttonEditOrdinateCaption_EditValueChanged;
			nameTextEdit.Validating += nameTextEdit_Validating;
			edColor.EditValueChanged += edColor_EditValueChanged;
			lineThicknessTE.EditValueChanged += lineThicknessTE_EditValueChanged;
			totalValueTypeTextEdit.EditValueChanged += totalValueTypeTextEdit_EditValueChanged;

			// BeginUpdate and EndUpdate batch the visibility changes into one layout pass. The
			// group-only item shows just for a plain group, while color shows for both groups and
			// parameters.
			paramsLayoutGroup.BeginUpdate();
			groupLayoutItem.Visibility = hasGroup && hasParameter == false ? LayoutVisibility.Always : LayoutVisibility.Never;
			colorLayoutItem.Visibility = hasGroup ? LayoutVisibility.Always : LayoutVisibility.Never;

			paramSettingsLayoutGroup.Visibility = typeLayoutItem.Visibility = captionLayoutItem.Visibility =
				kindLayoutItem.Visibility = formatLayoutItem.Visibility = columnWidthLayoutItem.Visibility =
				hAlignmentLayoutItem.Visibility = rowLayoutItem.Visibility = packageUpdateLayoutItem.Visibility =
				ordinateCaptionLayoutItem.Visibility = thicknessLayoutItem.Visibility = hasParameter ? LayoutVisibility.Always : LayoutVisibility.Never;
			paramsLayoutGroup.EndUpdate();

			var settings = hasParameter ? state.Parameter.settings : null;

			// With no parameter the defaults are not group, not common, changeable and not
			// protected, which leaves the sheet editable for a group or an empty selection.
			bool isGroup, isComParam, isChangeable, isProtected;
			bool isScaleDesignerParam = false;
			if (hasParameter)
			{
				isGroup = state.Parameter.list == DevPrmsType.GROUP;
				isComParam = state.Parameter.list == DevPrmsType.COMMON;
				isChangeable = state.Parameter.byDesigner == false;
				// A parameter is protected when its name appears in the synchronizer's
				// required-name list; this check takes precedence over the designer check below.
				isProtected = DeviceDataHandlerSynchronizer.requiredPrmNames.Contains(((DeviceParametersGroup)state.Parameter).name);
				if (state.Parameter.byDesigner)
				{
					// isScaleDesignerParam stays false for parameters that are not designer-made,
					// so scalePanel and the device parameter editor remain enabled for them.
					isScaleDesignerParam = Synchronizer.designerParamsList.Exists(state.IsDesignerParam);
				}
			}
			else
			{
				isGroup = isComParam = false;
				isChangeable = true;
				isProtected = false;
			}

			// Tree editing and all button-edit buttons are first reset to the permissive state,
			// then narrowed by one of the three branches, so nothing left from the previous
			// selection carries over.
			ParamTree.OptionsBehavior.Editable = true;
			ParamTree.OptionsBehavior.ReadOnly = false;
			foreach (EditorButton btn in repositoryButtonEdit.Buttons)
			{
				btn.Visible = true;
			}
			// For a protected parameter, caption, expression and alias stay editable, name, type
			// and list are locked, and button 3 is hidden.
			if (isProtected)
			{
				captionColumn.OptionsColumn.ReadOnly = false;
				nameColumn.OptionsColumn.ReadOnly =
					typeColumn.OptionsColumn.ReadOnly =
						listColumn.OptionsColumn.ReadOnly = true;
				expressionColumn.OptionsColumn.ReadOnly =
					aliasColumn.OptionsColumn.ReadOnly = false;
				repositoryButtonEdit.Buttons[3].Visible = false;
			}
			else if (isChangeable == false)
			{
				captionColumn.OptionsColumn.ReadOnly =
					nameColumn.OptionsColumn.ReadOnly =
						expressionColumn.OptionsColumn.ReadOnly =
							typeColumn.OptionsColumn.ReadOnly =
								listColumn.OptionsColumn.ReadOnly =
									aliasColumn.OptionsColumn.ReadOnly = true;
				foreach (EditorButton btn in repositoryButtonEdit.Buttons)
				{
					btn.Visible = false;
				}
			}
			else
			{
				captionColumn.OptionsColumn.ReadOnly =
					nameColumn.OptionsColumn.ReadOnly =
						expressionColumn.OptionsColumn.ReadOnly =
							typeColumn.OptionsColumn.ReadOnly =
								listColumn.OptionsColumn.ReadOnly =
									aliasColumn.OptionsColumn.ReadOnly = false;
				if (hasGroup && hasParameter == false)
				{
					// For a plain group, button 3 is hidden when any child node maps to a
					// parameter that IsEditable accepts.
					if (ParamTree.FocusedNode.Nodes.Select(DelegateCache.DelegateTargets.NodeToParameter)
						.Any(DelegateCache.DelegateTargets.IsEditable))
					{
						repositoryButtonEdit.Buttons[3].Visible = false;
					}
				}
			}

			// The type editor needs all four conditions: for example, a changeable, unprotected
			// parameter whose type is VariableParameter still gets a disabled type box.
			typeLayoutItem.Enabled = typeCmbBox.Enabled = isChangeable && isProtected == false && hasParameter && state.Parameter.type != DeviceParameterType.VariableParameter;
			captionLayoutItem.Enabled = buttonEditCaption.Enabled = isChangeable && isProtected == false;
			// The hasParameter check comes first, so with only a group selected the name
			// comparison and its cast are never evaluated.
			colorLayoutItem.Enabled = edColor.Enabled = isChangeable && (hasParameter == false || ((DeviceParametersGroup)state.Parameter).name != StringResolver.Decode("", 62086));
			ordinateCaptionLayoutItem.Enabled = buttonEditOrdinateCaption.Enabled =
				thicknessLayoutItem.Enabled = lineThicknessTE.Enabled =
					isComParam && isChangeable && (hasParameter == false || ((DeviceParametersGroup)state.Parameter).name != StringResolver.Decode("", 62086));
			filterCheck.Enabled = isChangeable;
			// The filter sub-controls depend on the already assigned filterCheck.Enabled, so they
			// are active only when the check box is both enabled and checked.
			filterHintLabel.Enabled = reestrPopup.Enabled = filterLabel.Enabled = valuePopup.Enabled = filterCheck.Enabled && filterCheck.Checked;
			valueOptionsPanel.Enabled = isChangeable;
			valueListPanel.Enabled = isChangeable;
			// When isComParam is false the name comparison short-circuits, so this cast is
			// evaluated only when a parameter is selected.
			deviceParamLabel.Enabled = deviceParamSpinEdit.Enabled = (isChangeable || isScaleDesignerParam == false) &&
				(isComParam == false || ((DeviceParametersGroup)state.Parameter).name != StringResolver.Decode("", 59341));
			colorsLabel.Enabled = colorsLookUpEdit.Enabled = colorsPanel.Enabled = colorsActivateCB.Enabled = isChangeable;
			scalePanel.Enabled = isChangeable || isScaleDesignerParam == false;

			parameterPanel.Enabled = isChangeable;
			// The parameter, totals and limits panels are refreshed as part of the same pass, each
			// next to its Enabled assignment from isChangeable.
			RefreshParameterPanel();
			RefreshTotalsPanel();
			totalsPanel.Enabled = isChangeable;
			RefreshLimitsPanel();
			limitsPanel.Enabled = isChangeable;
			topPanel.Enabled = captionPanel.Enabled = secondCaptionLabel.Enabled = secondCaptionEdit.Enabled =
				LeftPanel.Enabled = leftInnerPanel.Enabled = SecondaryPanel.Enabled = firstCaptionLabel.Enabled =
				firstCaptionEdit.Enabled = nameLabel.Enabled = nameEdit.Enabled = namePanel.Enabled =
				pagePanel.Enabled = pageEnableLabel.Enabled = pageEnableEdit.Enabled = bottomPanel.Enabled =
				optionsPanel.Enabled = isChangeable;

			kindLayoutItem.Enabled = kindEditor.Enabled = packageUpdateLkpEdit.Enabled = isComParam && isChangeable && isProtected == false;
			// Row editing needs a parameter on the common or group list; the grid options depend
			// on the common list, and the total value type on the group list.
			rowTextEdit.Enabled = isComParam | isGroup;
			gridCheck.Enabled = isComParam;
			dataGrid.Enabled = gridCheck.Enabled && gridCheck.Checked;
			gridHintLabel.Enabled = isComParam;
			gridOptionsPanel.Enabled = isComParam;
			totalValueTypeLabel.Enabled = isGroup;
			totalValueTypeTextEdit.Enabled = isGroup;
			// Trip and final flags and the three grid rows are copied from the settings, then the
			// grid rebinds; with no settings the previous values remain.
			if (settings != null)
			{
				addToTrip = settings.addToTrip;
				addToFinal = settings.addToFinal;
				addGridControlArray[0].Row = settings.firstValRow;
				addGridControlArray[1].Row = settings.lastValRow;
				addGridControlArray[2].Row = settings.diffValRow;
				dataGrid.RefreshDataSource();
			}

			// Pages are collected into two lists and their visibility is applied at once later;
			// the capacity is the tab count, which is enough since each page goes into at most one
			// list per block.
			var hiddenPages = new List<XtraTabPage>(settingsTabControl.TabPages.Count);
			var shownPages = new List<XtraTabPage>(settingsTabControl.TabPages.Count);
			if (settings != null)
			{
				totalsBindingSource.DataSource = settings;
				totalsBindingSource.ResetBindings(false);
				shownPages.Add(totalsTabPage);
			}
			else
			{
				// Placeholder objects keep every binding source attached to a valid instance of
				// the right type while its pages are hidden, so bound editors have something to
				// read.
				totalsBindingSource.DataSource = new TotalSettings();
				hiddenPages.Add(totalsTabPage);
			}

			var displaySettings = settings as DisplaySettings;
			if (displaySettings != null)
			{
				bindingSource.DataSource = settings;
				bindingSource.ResetBindings(false);
				if (displaySettings.Strips == null)
				{
					// A missing Strips list is created on the settings object itself, so the
					// stripe grid has a list to bind to and rows added through it stay on the
					// parameter.
					displaySettings.Strips = new List<DisplaySettingsStripe>();
				}
				stripesBindingSource.DataSource = displaySettings.Strips;
				stripesBindingSource.ResetBindings(false);
				shownPages.Add(displayTabPage);
			}
			else
			{
				bindingSource.DataSource = new DisplaySettings { Strips = new List<DisplaySettingsStripe>() };
				stripesBindingSource.DataSource = (bindingSource.DataSource as DisplaySettings).Strips;
				hiddenPages.Add(displayTabPage);
			}

			// limitation and zeroize default to false and are copied from modifiable settings only
			// to seed the placeholders below.
			bool limitation = false;
			bool zeroize = false;
			var modifiable = settings as ModifiableSettings;
			if (modifiable != null)
			{
				limitation = modifiable.limitation;
				zeroize = modifiable.zeroize;
			}

			if (settings is AccumulableSettings)
			{
				accumulableBindingSource.DataSource = settings;
				panelWCheck.DataBindings.Clear();
				// The shared panelWCheck, lowerValueEdit and upperValueEdit are bound here to the
				// accumulable source with numeric masks; when settings is also ModifiableSettings,
				// the block further down clears and rebinds them, so the modifiable binding and
				// unmasked input win.
				panelWCheck.DataBindings.Add(new Binding(StringResolver.Decode("", 61424), accumulableBindingSource, StringResolver.Decode("", 61032), true));
				lowerValueEdit.DataBindings.Clear();
				lowerValueEdit.DataBindings.Add(new Binding(StringResolver.Decode("", 61424), accumulableBindingSource, StringResolver.Decode("", 59924), true));
				lowerValueEdit.Properties.Mask.MaskType = MaskType.Numeric;
				upperValueEdit.DataBindings.Clear();
				upperValueEdit.DataBindings.Add(new Binding(StringResolver.Decode("", 61424), accumulableBindingSource, StringResolver.Decode("", 58318), true));
				upperValueEdit.Properties.Mask.MaskType = MaskType.Numeric;
				accumulableBindingSource.ResetBindings(false);
				shownPages.AddRange(new[] { accumulableTabPage, limitsTabPage });
				// Taking limitation from the accumulable settings changes only the value seeded
				// into the modifiable placeholder at the later else branch.
				limitation = ((AccumulableSettings)settings).limitation;
			}
			else
			{
				accumulableBindingSource.DataSource = new AccumulableSettings { limitation = limitation };
				hiddenPages.AddRange(new[] { accumulableTabPage, limitsTabPage });
			}

			if (settings is DifferentialSettings)
			{
				differentialBindingSource.DataSource = settings;
				differentialBindingSource.ResetBindings(false);
				shownPages.Add(differentialTabPage);
			}
			else
			{
				differentialBindingSource.DataSource = new DifferentialSettings();
				hiddenPages.Add(differentialTabPage);
			}

			if (settings is SpecificSettings)
			{
				specificBindingSource.DataSource = settings;
				specificBindingSource.ResetBindings(false);
				shownPages.Add(specificTabPage);
			}
			else
			{
				specificBindingSource.DataSource = new SpecificSettings();
				hiddenPages.Add(specificTabPage);
			}

			if (settings is SwitchSettings)
			{
				switchBindingSource.DataSource = settings;
				switchBindingSource.ResetBindings(false);
				// The on and off status sources are bound to the lists inside the switch settings,
				// so edits in those grids go straight into the parameter.
				onStatusesBindingSource.DataSource = ((SwitchSettings)settings).onStatuses;
				onStatusesBindingSource.ResetBindings(false);
				offStatusBindingSource.DataSource = ((SwitchSettings)settings).offStatus;
				offStatusBindingSource.ResetBindings(false);
				shownPages.AddRange(new[] { onStatusesTabPage, offStatusTabPage });
			}
			else
			{
				switchBindingSource.DataSource = new SwitchSettings();
				onStatusesBindingSource.DataSource = ((SwitchSettings)switchBindingSource.DataSource).onStatuses;
				offStatusBindingSource.DataSource = ((SwitchSettings)switchBindingSource.DataSource).offStatus;
				hiddenPages.AddRange(new[] { onStatusesTabPage, offStatusTabPage });
			}

			if (settings is ModifiableSettings)
			{
				modifiableBindingSource.DataSource = settings;
				panelWCheck.DataBindings.Clear();
				panelWCheck.DataBindings.Add(new Binding(StringResolver.Decode("", 61424), modifiableBindingSource, StringResolver.Decode("", 61032), true));
				lowerValueEdit.DataBindings.Clear();
				lowerValueEdit.DataBindings.Add(new Binding(StringResolver.Decode("", 61424), modifiableBindingSource, StringResolver.Decode("", 59126), true));
				lowerValueEdit.Properties.Mask.MaskType = MaskType.None;
				upperValueEdit.DataBindings.Clear();
				upperValueEdit.DataBindings.Add(new Binding(StringResolver.Decode("", 61424), modifiableBindingSource, StringResolver.Decode("", 58458), true));
				upperValueEdit.Properties.Mask.MaskType = MaskType.None;
				modifiableBindingSource.ResetBindings(false);
				// limitsTabPage appears in both the accumulable and modifiable groups; since
				// hidden pages are processed before shown ones, a page listed in both ends
				// visible.
				shownPages.AddRange(new[] { modifiableTabPage, correctionTabPage, scaleTabPage, roundingTabPage, limitsTabPage, extraTabPage });
			}
			else
			{
				modifiableBindingSource.DataSource = new ModifiableSettings { zeroize = zeroize, limitation = limitation };
				hiddenPages.AddRange(new[] { modifiableTabPage, correctionTabPage, scaleTabPage, roundingTabPage, limitsTabPage, extraTabPage });
			}

			settingsTabControl.BeginUpdate();
			// The selection handler is detached so hiding pages or restoring the selection does
			// not fire it during the refresh.
			settingsTabControl.SelectedPageChanged -= settingsTabControl_SelectedPageChanged;
			foreach (var page in hiddenPages)
			{
				page.PageVisible = false;
			}
			foreach (var page in shownPages)
			{
				page.PageVisible = true;
			}
			// The remembered page is reselected only if it is still visible for the new settings
			// type; otherwise the tab control keeps its own choice.
			if (settingsTabPage != null && settingsTabPage.PageVisible)
			{
				settingsTabControl.SelectedTabPage = settingsTabPage;
			}
			settingsTabControl.SelectedPageChanged += settingsTabControl_SelectedPageChanged;
			settingsTabControl.EndUpdate();
			// settingTypeChanged runs last, after handlers, bindings and tab visibility all
			// reflect the new selection.
			settingTypeChanged();
		}
	}
}
