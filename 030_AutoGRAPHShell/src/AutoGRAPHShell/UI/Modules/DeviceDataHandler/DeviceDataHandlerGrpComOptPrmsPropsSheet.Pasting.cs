/*
 * Pastes device parameter groups from the clipboard into the parameter tree and into the matching
 * calculation settings of the other selected device elements. PasteParameters reads the
 * ParamExchangeItem array, builds tree nodes through BuildNodes and selects them, then clears the
 * search and refreshes the property sheet. If the current form is an ElementsForm, it repeats the
 * merge for each other selected device with AddGroupWithChildren and saves that device's settings.
 * AddGroupWithChildren keeps a flat list of groups and parameters, where parameters point to their
 * group through groupName, and it recurses once into a group's children.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using NLog;
using AGInterfaces.UI;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using AutoGRAPHShell.Modules.Server;
using AutoGRAPHShell.UI.Controls;
using AutoGRAPHShell.UI.Extenders;
using DevExpress.XtraCharts;
using DevExpress.XtraCharts.Designer;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
	public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet : ModuleControl, IWebLookups
	{
		private void PasteParameters(bool WithDescendants)
		{
			this.ParamTree.Selection.Clear();
			// A null result and an empty array both lead to the error box at the end.
			ParamExchangeItem[] array = CopyPaste<ParamExchangeItem[]>.Paste(DeviceDataHandlerGrpComOptPrmsPropsSheet.CopySource);
			if (array != null && array.Any<ParamExchangeItem>())
			{
				try
				{
					List<TreeListNode> list = new List<TreeListNode>();
					// The handler is detached until the tree rebuild ends, so that the focus
					// change below does not fire OnFocusedNodeChanged midway;
					// RefreshPropertiesSheet then runs once afterwards.
					this.ParamTree.FocusedNodeChanged -= new FocusedNodeChangedEventHandler(this.OnFocusedNodeChanged);
					this.ParamTree.BeginUpdate();
					foreach (ParamExchangeItem paramExchangeItem in array)
					{
						DeviceParametersGroup device_parameters_group = GlobalSettingsExtenders.CloneObject<DeviceParametersGroup>(paramExchangeItem.Parameter);
						List<DeviceParameter> list2 = (from x in paramExchangeItem.Childs
						select x as DeviceParameter).ToList<DeviceParameter>();
						// BuildNodes gets no parent, so each pasted item is placed at the top
						// level; the nodes it returns are collected for focus and selection.
						list.AddRange(this.BuildNodes(null, device_parameters_group, list2, paramExchangeItem.NeedCopy, WithDescendants));
					}
					if (list.Count > 0)
					{
						this.ParamTree.FocusedNode = list[0];
						foreach (TreeListNode item in list)
						{
							this.ParamTree.Selection.Add(item);
						}
					}
					// The handler is detached so that clearing the text does not run it; the
					// filter is applied explicitly two lines later.
					this.SearchEdit.EditValueChanged -= new EventHandler(this.OnSearchEditValueChanged);
					this.SearchEdit.Text = string.Empty;
					this.SearchEdit.EditValueChanged += new EventHandler(this.OnSearchEditValueChanged);
					this.ParamTree.FocusedColumn = this.captionColumn;
					this.ApplySearchFilter(false);
					this.ParamTree.EndUpdate();
					this.ParamTree.FocusedNodeChanged += new FocusedNodeChangedEventHandler(this.OnFocusedNodeChanged);
					this.RefreshPropertiesSheet();
					if (global::AppStartup.CurrentForm is ElementsForm)
					{
						List<Guid> selectedGuids = (global::AppStartup.CurrentForm as ElementsForm).GetSelectedGuids();
						// The current element has already been updated through the tree, so only
						// the other selected elements are processed.
						selectedGuids.Remove(this.ElementId);
						foreach (Guid g in selectedGuids)
						{
							// Only the device's own settings, without inheritance, are edited and
							// saved back. They are cloned before they are changed.
							IAutoGRAPHSettings[] mySettings = this.Shell.GetMySettings(SettingsType.DeviceDataHandler, ElementType.Device, g, InheritType.NoInheritance);
							if (mySettings != null)
							{
								mySettings = GlobalSettingsExtenders.CloneObject<IAutoGRAPHSettings[]>(mySettings);
								CalcPrmsSettings calcPrmsSettings = mySettings.OfType<CalcPrmsSettings>().FirstOrDefault<CalcPrmsSettings>();
								if (calcPrmsSettings != null)
								{
									// The correction settings are read with inheritance, so they
									// can come from a parent level; the device is skipped if none
									// exist.
									CorrByPrmsSettings corrByPrmsSettings = (from x in this.Shell.GetMySettings(SettingsType.DeviceDataHandler, ElementType.Device, g, InheritType.Inherited).OfType<CorrByPrmsSettings>()
									select x).FirstOrDefault<CorrByPrmsSettings>();
									if (corrByPrmsSettings != null)
									{
										List<DeviceParametersGroup> list3 = calcPrmsSettings.parameters.ToList<DeviceParametersGroup>();
										foreach (ParamExchangeItem paramExchangeItem2 in array)
										{
											// Each pasted item is cloned again for every target
											// device rather than reusing the objects placed in the
											// tree.
											DeviceParametersGroup level = GlobalSettingsExtenders.CloneObject<DeviceParametersGroup>(paramExchangeItem2.Parameter);
											List<DeviceParameter> childs = (from x in paramExchangeItem2.Childs
											select x as DeviceParameter).ToList<DeviceParameter>();
											DeviceDataHandlerGrpComOptPrmsPropsSheet.AddGroupWithChildren(null, list3, level, childs, paramExchangeItem2.NeedCopy, WithDescendants);
										}
										DeviceDataHandlerSynchronizer.mergeLists(calcPrmsSettings.designerParamsList, list3, this.Shell);
										calcPrmsSettings.parameters = list3.ToArray();
										// Once parameters has been replaced by the merged list,
										// the valuators are rebuilt from it before the settings
										// are saved.
										calcPrmsSettings.createValuators(null, corrByPrmsSettings, false, null, true, false, false);
										this.Shell.SetMySettings(mySettings, SettingsType.DeviceDataHandler, ElementType.Device, g);
									}
								}
							}
						}
					}
				}
				catch (Exception ex)
				{
					// The error is logged and reported, but parts of the tree or of other devices'
					// settings may already have been changed.
					GlobalSettings.LogError(DeviceDataHandlerGrpComOptPrmsPropsSheet.str_CantPaste, ex, null, new object[0]);
					XtraMessageBox.Show(DeviceDataHandlerGrpComOptPrmsPropsSheet.str_CantPaste, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				return;
			}
			XtraMessageBox.Show(DeviceDataHandlerGrpComOptPrmsPropsSheet.str_CantPaste, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}

		/// <summary>
		/// Merges one group or parameter into a flat list. When withDescendants is true, an
		/// existing entry with the same name is replaced at its index, so it keeps its position.
		/// Otherwise a clashing name is changed to a unique one and the item is appended. For
		/// example, if a group named A already sits at index 2, a paste with descendants overwrites
		/// index 2, while a copy without descendants adds a renamed A at the end.
		/// </summary>
		private static void AddGroupWithChildren(DeviceParametersGroup parent_level, List<DeviceParametersGroup> designer_group_level, DeviceParametersGroup group_level, List<DeviceParameter> childs, bool needCopy, bool withDescendants)
		{
			DeviceParameter parameter = group_level as DeviceParameter;
			if (parameter != null)
			{
				DevPrmsType types = DevPrmsType.None;
				DevPrmsType list = parameter.list;
				if (list == DevPrmsType.Analog || list == DevPrmsType.Discrete)
				{
					types = DevPrmsType.Analog | DevPrmsType.Discrete | DevPrmsType.Counter | DevPrmsType.Frequency | DevPrmsType.Calculated;
				}
				else if (list == DevPrmsType.Counter)
				{
					types = DevPrmsType.Analog | DevPrmsType.Discrete | DevPrmsType.Counter | DevPrmsType.Calculated;
				}
				else if (list == DevPrmsType.Frequency)
				{
					types = DevPrmsType.Analog | DevPrmsType.Discrete | DevPrmsType.Frequency | DevPrmsType.Calculated;
				}
				DeviceParametersGroup device_parameters_group = designer_group_level.FirstOrDefault((DeviceParametersGroup x) => DeviceParameter.NamesEqual(x.name, parameter.name));
				if (withDescendants)
				{
					if (device_parameters_group == null)
					{
						// A parameter that is new to the list gets its parent's name as groupName;
						// a parameter that replaces an existing one keeps the groupName it was
						// pasted with.
						parameter.byDesigner = false;
						if (parent_level != null)
						{
							parameter.groupName = parent_level.name;
						}
						designer_group_level.Add(parameter);
					}
					else
					{
						int index = designer_group_level.IndexOf(device_parameters_group);
						designer_group_level[index] = parameter;
					}
				}
				else
				{
					DeviceParametersGroup device_parameters_group2 = designer_group_level.FirstOrDefault((DeviceParametersGroup x) => DeviceParametersGroup.NamesEqual(x.name, parameter.name));
					// In this branch groupName is left as pasted, even when a parent is given.
					parameter.byDesigner = false;
					if (device_parameters_group2 != null)
					{
						parameter.name = DeviceDataHandlerGrpComOptPrmsPropsSheet.CreateUniqueParameterName(designer_group_level);
					}
					designer_group_level.Add(parameter);
				}
				return;
			}
			DeviceParametersGroup device_parameters_group3 = designer_group_level.FirstOrDefault((DeviceParametersGroup x) => DeviceParametersGroup.NamesEqual(x.name, group_level.name));
			// Renaming happens only when the item is a copy pasted without descendants. In every
			// other case a group with the same name is overwritten.
			if (needCopy && !withDescendants)
			{
				if (device_parameters_group3 != null)
				{
					group_level.name = DeviceDataHandlerGrpComOptPrmsPropsSheet.CreateUniqueGroupName(designer_group_level);
				}
				designer_group_level.Add(group_level);
			}
			else if (device_parameters_group3 == null)
			{
				designer_group_level.Add(group_level);
			}
			else
			{
				int index2 = designer_group_level.IndexOf(device_parameters_group3);
				designer_group_level[index2] = group_level;
			}
			foreach (DeviceParameter level in childs)
			{
				// Each child is passed the group as its parent with null children. Children always
				// take the parameter branch above, which returns before this loop is reached.
				DeviceDataHandlerGrpComOptPrmsPropsSheet.AddGroupWithChildren(group_level, designer_group_level, level, null, true, withDescendants);
			}
		}
	}
}
