/*
 * Fills the property-sheet editors from the node focused in ParamTree and then sets which editors,
 * tree columns, buttons and settings tabs are visible and enabled. The focused node's Tag is read
 * as a DeviceParametersGroup, and as a DeviceParameter when it is one. Change handlers are
 * detached while the editors are filled and attached again afterwards. Read-only and enabled
 * states follow from whether the parameter is required, was made by the designer, and which list
 * type it has. The runtime type of the parameter's settings decides which binding sources get the
 * real object and which settings tabs are shown.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.Classes;
using AGInterfaces.UI;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList.Nodes;
using DryIoc;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet : ModuleControl, IWebLookups
    {
        /// <summary>
        /// Runs every step in one pass and ends with ValidateFocusedNode, so the editors, layout,
        /// tabs and validation always reflect the same node.
        /// </summary>
        private void RefreshEditorsForFocusedNode()
        {
            // The matcher is only consulted further down, to check whether a designer-made
            // parameter is still in Synchronizer.designerParamsList.
            DesignerParamMatcher matcher = new DesignerParamMatcher();
            TreeListNode focusedNode = ParamTree.FocusedNode;
            // A focused node that is hidden counts as no selection, so group is null. The cast
            // throws if a visible node's Tag is not null and is not a DeviceParametersGroup.
            DeviceParametersGroup group = focusedNode != null && ParamTree.FocusedNode.Visible
                ? (DeviceParametersGroup)ParamTree.FocusedNode.Tag
                : null;
            // parameter is non-null only when the group is a DeviceParameter, so hasParameter
            // implies hasGroup. A plain group gives hasGroup true and hasParameter false.
            DeviceParameter parameter = group as DeviceParameter;
            matcher.TargetDesignerParameter = parameter;
            bool hasGroup = group != null;
            bool hasParameter = parameter != null;

            // Handlers are detached so that loading values into the editors below does not run
            // them as if the user had made edits. Removing a handler that is not attached does
            // nothing, so each pair keeps at most one subscription.
            ReturnTypeEdit.EditValueChanged -= HandleReturnTypeChanged;
            UnitCaptionEdit.EditValueChanged -= HandleUnitChanged;
            ImagePreviewComboBox.EditValueChanged -= HandleKindChanged;
            PackageUpdateEdit.EditValueChanged -= HandlePackageUpdateChanged;
            FormatEdit.EditValueChanged -= HandleFormatChanged;
            ColumnWidthEdit.EditValueChanged -= HandleColumnWidthChanged;
            HAlignmentEdit.EditValueChanged -= HandleHAlignmentChanged;
            RowEdit.EditValueChanged -= HandleRowChanged;
            OrdinateCaptionEdit.EditValueChanged -= HandleOrdinateChanged;
            // The group name is hooked through Validating rather than EditValueChanged, so it is
            // detached and re-attached in the same way as the others.
            GroupNameEdit.Validating -= HandleGroupNameValidating;
            GraphColorEdit.EditValueChanged -= HandleGraphColorChanged;
            LineThicknessEdit.EditValueChanged -= HandleLineThicknessChanged;
            TotalValueTypeEdit.EditValueChanged -= HandleTotalValueTypeChanged;

            if (hasGroup)
            {
                GroupNameEdit.EditValue = group.name;
                GraphColorEdit.EditValue = group.graphColor;
            }
            else
            {
                GroupNameEdit.EditValue = null;
                GraphColorEdit.EditValue = null;
            }

            if (hasParameter)
            {
                ReturnTypeEdit.EditValue = parameter.returnType;
                // The unit caption is picked for the locale of the ILocale resolved from the
                // current container scope. IfUnresolved.Throw makes this throw if no ILocale is
                // registered.
                UnitCaptionEdit.EditValue = MultiCaptionExtenders.get(parameter.unit, string.Empty,
                    GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>(IfUnresolved.Throw).Locale);
                ImagePreviewComboBox.EditValue = parameter.kind;
                PackageUpdateEdit.EditValue = parameter.packageUpdate;
                FormatEdit.EditValue = parameter.format;
                ColumnWidthEdit.EditValue = parameter.columnWidth;
                HAlignmentEdit.EditValue = parameter.hAlignment;
                RowEdit.EditValue = parameter.row;
                OrdinateCaptionEdit.EditValue = MultiCaptionExtenders.get(parameter.ordinate, string.Empty,
                    GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>(IfUnresolved.Throw).Locale);
                LineThicknessEdit.EditValue = parameter.lineThickness;
                TotalValueTypeEdit.EditValue = parameter.totalValueType;
                // The format choices depend on the return type, so they are rebuilt here. With no
                // parameter they are cleared instead.
                FillFormatItems(parameter.returnType);
            }
            else
            {
                ReturnTypeEdit.EditValue = null;
                UnitCaptionEdit.EditValue = null;
                ImagePreviewComboBox.EditValue = null;
                PackageUpdateEdit.EditValue = null;
                FormatEdit.EditValue = null;
                ColumnWidthEdit.EditValue = null;
                HAlignmentEdit.EditValue = null;
                RowEdit.EditValue = null;
                OrdinateCaptionEdit.EditValue = null;
                LineThicknessEdit.EditValue = null;
                TotalValueTypeEdit.EditValue = null;
                ClearFormatItems();
            }

            // Handlers are attached again only after every editor holds the new node's values.
            ReturnTypeEdit.EditValueChanged += HandleReturnTypeChanged;
            UnitCaptionEdit.EditValueChanged += HandleUnitChanged;
            ImagePreviewComboBox.EditValueChanged += HandleKindChanged;
            PackageUpdateEdit.EditValueChanged += HandlePackageUpdateChanged;
            FormatEdit.EditValueChanged += HandleFormatChanged;
            ColumnWidthEdit.EditValueChanged += HandleColumnWidthChanged;
            HAlignmentEdit.EditValueChanged += HandleHAlignmentChanged;
            RowEdit.EditValueChanged += HandleRowChanged;
            OrdinateCaptionEdit.EditValueChanged += HandleOrdinateChanged;
            GroupNameEdit.Validating += HandleGroupNameValidating;
            GraphColorEdit.EditValueChanged += HandleGraphColorChanged;
            LineThicknessEdit.EditValueChanged += HandleLineThicknessChanged;
            TotalValueTypeEdit.EditValueChanged += HandleTotalValueTypeChanged;

            // BeginUpdate and EndUpdate batch the visibility changes into a single layout pass.
            rootLayoutGroup.BeginUpdate();
            // The search item appears only for a plain group node. The date item appears for any
            // group, parameters included.
            searchLayoutItem.Visibility = hasGroup && !hasParameter ? LayoutVisibility.Always : LayoutVisibility.Never;
            dateLayoutItem.Visibility = hasGroup ? LayoutVisibility.Always : LayoutVisibility.Never;
            LayoutVisibility parameterVisibility = hasParameter ? LayoutVisibility.Always : LayoutVisibility.Never;
            cardLayoutItem.Visibility = parameterVisibility;
            onOffLayoutItem.Visibility = parameterVisibility;
            countLayoutItem.Visibility = parameterVisibility;
            idLayoutItem.Visibility = parameterVisibility;
            motionLayoutItem.Visibility = parameterVisibility;
            comboLayoutItem.Visibility = parameterVisibility;
            valueEighthLayoutItem.Visibility = parameterVisibility;
            scriptEditorItem.Visibility = parameterVisibility;
            elapseLayoutItem.Visibility = parameterVisibility;
            scriptButtonItem.Visibility = parameterVisibility;
            valueGroupTwo.Visibility = parameterVisibility;
            rootLayoutGroup.EndUpdate();

            // settings stays null when there is no parameter. Every settings-type branch further
            // down then binds a placeholder and hides its tabs.
            TotalSettings settings = hasParameter ? parameter.settings : null;
            bool existsInDesigner = false;
            bool isDoubleList;
            bool isIntList;
            bool isEditable;
            bool isRequired;
            // With no parameter the flags fall back to editable, not required, and no list type.
            if (hasParameter)
            {
                isDoubleList = parameter.list == DevPrmsType.Double;
                isIntList = parameter.list == DevPrmsType.Int32;
                isEditable = !parameter.byDesigner;
                // A parameter is required when its name is in the synchronizer's requiredPrmNames.
                isRequired = DeviceDataHandlerSynchronizer.requiredPrmNames.Contains(((DeviceParametersGroup)parameter).name);
                if (parameter.byDesigner)
                {
                    // existsInDesigner is searched only for designer-made parameters and stays
                    // false for all others.
                    existsInDesigner = Synchronizer.designerParamsList.Exists(matcher.IsDesignerParamMatch);
                }
            }
            else
            {
                isDoubleList = isIntList = false;
                isEditable = true;
                isRequired = false;
            }

            // The tree and every popup button are reset to editable and visible first, so
            // restrictions left by the previously focused node do not carry over.
            ParamTree.OptionsBehavior.Editable = true;
            ParamTree.OptionsBehavior.ReadOnly = false;
            foreach (EditorButton button in popupButtonEdit.Buttons)
            {
                button.Visible = true;
            }
            // isRequired is tested before isEditable, so a required parameter takes this branch
            // even when it is designer-made. Caption, expression and alias stay editable; name,
            // type and list are locked.
            if (isRequired)
            {
                captionColumn.OptionsColumn.ReadOnly = false;
                nameColumn.OptionsColumn.ReadOnly = typeColumn.OptionsColumn.ReadOnly = listColumn.OptionsColumn.ReadOnly = true;
                expressionColumn.OptionsColumn.ReadOnly = aliasColumn.OptionsColumn.ReadOnly = false;
                popupButtonEdit.Buttons[3].Visible = false;
            }
            else if (!isEditable)
            {
                // A designer-made parameter that is not required gets every column locked and
                // every popup button hidden.
                captionColumn.OptionsColumn.ReadOnly = nameColumn.OptionsColumn.ReadOnly = expressionColumn.OptionsColumn.ReadOnly =
                    typeColumn.OptionsColumn.ReadOnly = listColumn.OptionsColumn.ReadOnly = aliasColumn.OptionsColumn.ReadOnly = true;
                foreach (EditorButton button in popupButtonEdit.Buttons)
                {
                    button.Visible = false;
                }
            }
            else
            {
                captionColumn.OptionsColumn.ReadOnly = nameColumn.OptionsColumn.ReadOnly = expressionColumn.OptionsColumn.ReadOnly =
                    typeColumn.OptionsColumn.ReadOnly = listColumn.OptionsColumn.ReadOnly = aliasColumn.OptionsColumn.ReadOnly = false;
                // For a plain group node, button 3 is hidden when any child node satisfies
                // DelegateCache's IsDesignerOrRequired predicate.
                if (hasGroup && !hasParameter)
                {
                    if (ParamTree.FocusedNode.Nodes
                        .Select(DelegateCache.Instance.ToParameterNode)
                        .Any(DelegateCache.Instance.IsDesignerOrRequired))
                    {
                        popupButtonEdit.Buttons[3].Visible = false;
                    }
                }
            }

            // Needs an editable, non-required parameter whose type is not Virtual. With no
            // parameter the result is false.
            bool returnTypeEnabled = isEditable && !isRequired && hasParameter && parameter.type != DeviceParameterType.Virtual;
            ReturnTypeEdit.Enabled = scriptButtonItem.Enabled = returnTypeEnabled;

            // With no parameter this is true, because the defaults are editable and not required.
            bool unitEnabled = isEditable && !isRequired;
            UnitCaptionEdit.Enabled = elapseLayoutItem.Enabled = unitEnabled;

            // When there is no parameter, the check short-circuits before parameter is
            // dereferenced. Otherwise color is disabled for one specific fixed name.
            bool graphColorEnabled = isEditable
                && (!hasParameter || ((DeviceParametersGroup)parameter).name != StringDecoder.DecodeString("। ঘ৖, ਮੑॷ ਁਫ਼஧ਈƲࣥ௒ଽोழୗഷࢣஇඒఞஇกา౬ॹം", 61144));
            GraphColorEdit.Enabled = dateLayoutItem.Enabled = graphColorEnabled;

            // The single & on two bools evaluates both sides but gives the same result as &&. The
            // name check is the same as for graph color.
            bool lineThicknessEnabled = (isIntList & isEditable)
                && (!hasParameter || ((DeviceParametersGroup)parameter).name != StringDecoder.DecodeString("। ঘ৖, ਮੑॷ ਁਫ਼஧ਈƲࣥ௒ଽोழୗഷࢣஇඒఞஇกา౬ॹം", 61144));
            LineThicknessEdit.Enabled = cardLayoutItem.Enabled = OrdinateCaptionEdit.Enabled = onOffLayoutItem.Enabled = lineThicknessEnabled;

            showUnitCheck.Enabled = isEditable;
            // The precision and scale controls follow the unit checkbox. They are enabled only
            // when it is enabled and checked.
            bool unitDetailsEnabled = showUnitCheck.Enabled && showUnitCheck.Checked;
            ValuePopupContainer.Enabled = precisionLabel.Enabled = ReestrPopupContainer.Enabled = scaleLabel.Enabled = unitDetailsEnabled;
            rightPanel.Enabled = isEditable;
            sortPanel.Enabled = isEditable;

            bool ratioEnabled;
            // Example: a designer-made parameter that is found in the designer list gets false.
            // One that is no longer found is treated like an editable parameter. parameter is only
            // dereferenced when isIntList is true, which requires a parameter.
            if (isEditable || !existsInDesigner)
            {
                ratioEnabled = isIntList
                    ? ((DeviceParametersGroup)parameter).name != StringDecoder.DecodeString("ਂङ ਭ੗, ஝୪३໥ୗफ॰ஂനఇోஅཹଯ఺ঘଣఖంජ໮ஐໜව౭ୡଥళզହੈਭ॑ซਖਕ෽فംആച෨படาᦝঅ଻ణ௙ফ௱ൖ଼ম୆౽ത", 62289)
                    : true;
            }
            else
            {
                ratioEnabled = false;
            }
            ratioSpin.Enabled = ratioCaptionLabel.Enabled = ratioEnabled;

            itemsGridControl.Enabled = fourthPanel.Enabled = fourthLookUpEdit.Enabled = fourthLabel.Enabled = isEditable;
            // The second items grid uses the same editable-or-missing-from-designer rule as the
            // ratio spin.
            secondItemsGrid.Enabled = isEditable || !existsInDesigner;

            extraPanelOne.Enabled = isEditable;
            UpdateSecondGroupState();
            UpdateDesignerGroupState();
            centerPanel.Enabled = isEditable;
            UpdateFirstGroupState();
            footerPanel2.Enabled = isEditable;

            valueSecondPanel.Enabled = isEditable;
            valueButtonPanel.Enabled = isEditable;
            valueSecondButton.Enabled = isEditable;
            valueSecondButtonTwoLabel.Enabled = isEditable;
            extraPanelSeven.Enabled = isEditable;
            extraPanelSix.Enabled = isEditable;
            linkSourceEdit.Enabled = isEditable;
            linkSourceLabel.Enabled = isEditable;
            valueSeventhButtonEdit.Enabled = isEditable;
            valueSeventhButtonLabel.Enabled = isEditable;
            secondTabPanel.Enabled = isEditable;
            extraPanelFive.Enabled = isEditable;
            mainPanel.Enabled = isEditable;
            valueEighthButtonEdit.Enabled = isEditable;
            valueEighthButtonLabel.Enabled = isEditable;
            extraPanelFour.Enabled = isEditable;
            filterPanel.Enabled = isEditable;

            // Package update, kind and script editor are enabled only for an editable,
            // non-required parameter with an Int32 list.
            bool kindEnabled = (isIntList & isEditable) && !isRequired;
            PackageUpdateEdit.Enabled = ImagePreviewComboBox.Enabled = scriptEditorItem.Enabled = kindEnabled;
            // Row and the list-specific controls depend only on the list type, not on whether the
            // parameter is editable.
            RowEdit.Enabled = isIntList | isDoubleList;
            showRatioCheck.Enabled = isIntList;
            // The add grid is enabled only when the ratio checkbox is both enabled and checked.
            addGridControl.Enabled = showRatioCheck.Enabled && showRatioCheck.Checked;
            ratioLabel.Enabled = isIntList;
            itemFormatCombo.Enabled = isIntList;
            scriptLabel.Enabled = isDoubleList;
            TotalValueTypeEdit.Enabled = isDoubleList;

            if (settings != null)
            {
                // The three rows of the add grid take the first, last and difference rows from
                // settings. The grid is then refreshed to display them.
                PrimaryTotal = settings.addToTrip;
                SecondaryTotal = settings.addToFinal;
                addGridControlArray[0].Row = settings.firstValRow;
                addGridControlArray[1].Row = settings.lastValRow;
                addGridControlArray[2].Row = settings.diffValRow;
                addGridControl.RefreshDataSource();
            }

            // Pages are collected first and toggled together afterwards, inside a single
            // tab-control update.
            List<XtraTabPage> hiddenPages = new List<XtraTabPage>(SettingsTabControl.TabPages.Count);
            List<XtraTabPage> shownPages = new List<XtraTabPage>(SettingsTabControl.TabPages.Count);

            // Each settings type below follows the same rule. A match binds the real settings and
            // shows its tabs. Otherwise a fresh empty object is bound and the tabs are hidden, so
            // bound controls never have a null data source.
            if (settings != null)
            {
                TotalSettingsBinding.DataSource = settings;
                TotalSettingsBinding.ResetBindings(false);
                shownPages.Add(scriptTabTwo);
            }
            else
            {
                TotalSettingsBinding.DataSource = new TotalSettings();
                hiddenPages.Add(scriptTabTwo);
            }

            DisplaySettings displaySettings = settings as DisplaySettings;
            if (displaySettings != null)
            {
                bindingSource.DataSource = settings;
                bindingSource.ResetBindings(false);
                // A missing Strips list is created on the settings object itself, so the stripe
                // grid always binds to a live list that belongs to the model.
                if (displaySettings.Strips == null)
                {
                    displaySettings.Strips = new List<DisplaySettingsStripe>();
                }
                dataBindingSource.DataSource = displaySettings.Strips;
                dataBindingSource.ResetBindings(false);
                shownPages.Add(scriptTabThree);
            }
            else
            {
                bindingSource.DataSource = new DisplaySettings { Strips = new List<DisplaySettingsStripe>() };
                dataBindingSource.DataSource = (bindingSource.DataSource as DisplaySettings).Strips;
                hiddenPages.Add(scriptTabThree);
            }

            // These values are carried into the placeholder settings objects, so unbound editors
            // show the current flags rather than defaults.
            bool limitation = false;
            bool zeroize = false;
            ModifiableSettings modifiableSettings = settings as ModifiableSettings;
            if (modifiableSettings != null)
            {
                limitation = modifiableSettings.limitation;
                zeroize = modifiableSettings.zeroize;
            }

            // For accumulable settings, the card checkbox and the two format texts are rebound to
            // ExpressionBindingSource with numeric masks. The old bindings are cleared first, so
            // each control keeps a single binding.
            if (settings is AccumulableSettings)
            {
                ExpressionBindingSource.DataSource = settings;
                showCardCheck.DataBindings.Clear();
                showCardCheck.DataBindings.Add(new Binding(StringDecoder.DecodeString("", 58616), ExpressionBindingSource, StringDecoder.DecodeString("", 61301), true));
                timeFormatText.DataBindings.Clear();
                timeFormatText.DataBindings.Add(new Binding(StringDecoder.DecodeString("", 58616), ExpressionBindingSource, StringDecoder.DecodeString("", 62556), true));
                timeFormatText.Properties.Mask.MaskType = MaskType.Numeric;
                dateFormatText.DataBindings.Clear();
                dateFormatText.DataBindings.Add(new Binding(StringDecoder.DecodeString("", 58616), ExpressionBindingSource, StringDecoder.DecodeString("", 62961), true));
                dateFormatText.Properties.Mask.MaskType = MaskType.Numeric;
                ExpressionBindingSource.ResetBindings(false);
                shownPages.AddRange(new XtraTabPage[] { scriptTabFour, scriptTabThirteen });
                // The accumulable limitation value overrides any value taken from
                // ModifiableSettings.
                limitation = ((AccumulableSettings)settings).limitation;
            }
            else
            {
                // The placeholder keeps the limitation value found above.
                ExpressionBindingSource.DataSource = new AccumulableSettings { limitation = limitation };
                hiddenPages.AddRange(new XtraTabPage[] { scriptTabFour, scriptTabThirteen });
            }

            if (settings is DifferentialSettings)
            {
                fourthBindingSource.DataSource = settings;
                fourthBindingSource.ResetBindings(false);
                shownPages.Add(scriptTabFive);
            }
            else
            {
                fourthBindingSource.DataSource = new DifferentialSettings();
                hiddenPages.Add(scriptTabFive);
            }

            if (settings is SpecificSettings)
            {
                GroupBindingSource.DataSource = settings;
                GroupBindingSource.ResetBindings(false);
                shownPages.Add(scriptTabSix);
            }
            else
            {
                GroupBindingSource.DataSource = new SpecificSettings();
                hiddenPages.Add(scriptTabSix);
            }

            // Switch settings also feed two child sources: one for onStatuses and one for
            // offStatus.
            if (settings is SwitchSettings)
            {
                itemBindingSource.DataSource = settings;
                itemBindingSource.ResetBindings(false);
                columnBindingSource.DataSource = ((SwitchSettings)settings).onStatuses;
                columnBindingSource.ResetBindings(false);
                propsBindingSource.DataSource = ((SwitchSettings)settings).offStatus;
                propsBindingSource.ResetBindings(false);
                shownPages.AddRange(new XtraTabPage[] { scriptTabSeven, scriptTabEight });
            }
            else
            {
                itemBindingSource.DataSource = new SwitchSettings();
                columnBindingSource.DataSource = ((SwitchSettings)itemBindingSource.DataSource).onStatuses;
                propsBindingSource.DataSource = ((SwitchSettings)itemBindingSource.DataSource).offStatus;
                hiddenPages.AddRange(new XtraTabPage[] { scriptTabSeven, scriptTabEight });
            }

            // These rebind the same three controls as the accumulable branch, but with no mask.
            // For a settings object that is both types, this later binding is the one that
            // remains.
            if (settings is ModifiableSettings)
            {
                ParameterBindingSource.DataSource = settings;
                showCardCheck.DataBindings.Clear();
                showCardCheck.DataBindings.Add(new Binding(StringDecoder.DecodeString("", 58616), ParameterBindingSource, StringDecoder.DecodeString("", 61301), true));
                timeFormatText.DataBindings.Clear();
                timeFormatText.DataBindings.Add(new Binding(StringDecoder.DecodeString("", 58616), ParameterBindingSource, StringDecoder.DecodeString("", 60713), true));
                timeFormatText.Properties.Mask.MaskType = MaskType.None;
                dateFormatText.DataBindings.Clear();
                dateFormatText.DataBindings.Add(new Binding(StringDecoder.DecodeString("", 58616), ParameterBindingSource, StringDecoder.DecodeString("", 59508), true));
                dateFormatText.Properties.Mask.MaskType = MaskType.None;
                ParameterBindingSource.ResetBindings(false);
                shownPages.AddRange(new XtraTabPage[] { scriptTabNine, scriptTabTen, scriptTabEleven, scriptTabTwelve, scriptTabThirteen, scriptTabFourteen });
            }
            else
            {
                // The placeholder keeps the zeroize and limitation values read earlier.
                ParameterBindingSource.DataSource = new ModifiableSettings { zeroize = zeroize, limitation = limitation };
                hiddenPages.AddRange(new XtraTabPage[] { scriptTabNine, scriptTabTen, scriptTabEleven, scriptTabTwelve, scriptTabThirteen, scriptTabFourteen });
            }

            // OnTabPageChanged is detached while pages are toggled, so hiding the selected page
            // does not run it. Hidden pages are processed before shown ones. A page in both lists
            // therefore ends up visible, as scriptTabThirteen does when only one of its two
            // settings types matches.
            SettingsTabControl.BeginUpdate();
            SettingsTabControl.SelectedPageChanged -= OnTabPageChanged;
            foreach (XtraTabPage page in hiddenPages)
            {
                page.PageVisible = false;
            }
            foreach (XtraTabPage page in shownPages)
            {
                page.PageVisible = true;
            }
            // The stored SelectedTabPage is restored only if it is still visible after the toggle.
            if (SelectedTabPage != null && SelectedTabPage.PageVisible)
            {
                SettingsTabControl.SelectedTabPage = SelectedTabPage;
            }
            SettingsTabControl.SelectedPageChanged += OnTabPageChanged;
            SettingsTabControl.EndUpdate();

            // Validation runs last, after the editors, enabled states and bindings all reflect the
            // new node.
            ValidateFocusedNode();
        }
    }
}
