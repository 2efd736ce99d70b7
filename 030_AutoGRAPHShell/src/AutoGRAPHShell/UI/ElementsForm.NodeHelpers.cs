/*
 * Helpers for the elements form: they read the main-image setting through the main image selector
 * module, map tree nodes to visible indexes, focus state and element IDs, and build settings tab
 * pages for module controls. The tab pages come from an iterator, so each control's translation,
 * security check and Enabled flag are applied only as the caller enumerates the result.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.UI.Extenders;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.Modules.MainImageSelector;
using AGInterfaces;
using AGInterfaces.UI;
using AGInterfaces.Classes;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTab;

namespace AutoGRAPHShell.UI
{
	public partial class ElementsForm : CustomSetupForm
	{
		private static readonly char[] nodeNameSeparators = { ' ', '\t' };

		#region Settings

		#region Settings Migration Helpers

		private MainImageProps FindMainImage(AGInterfaces.ElementType eType, Guid elementID)
		{
			InstalledModule mainImageSelectorModule = AppStartup.ModuleRegistry.mainImageSelectorModule;

			if (mainImageSelectorModule != null)
			{
				bool isInherited = false;

				IAutoGRAPHSettings[] commonSettings;

				GrpElmComSettings tempSettings;

				// The closest inherited settings are requested, and only the first entry is used;
				// if it is not GrpElmComSettings, or nothing is found, null is returned.
				if ((commonSettings = mainImageSelectorModule.getGroupableCommonSettings(elementID, InheritType.Closest, null, elementNodesById, true, out isInherited)) != null &&
					commonSettings.Length > 0 &&
					(tempSettings = commonSettings[0] as GrpElmComSettings) != null)
				{
					return tempSettings.mainImage;
				}
			}

			return null;
		}

		#endregion

		private int GetVisibleIndex(TreeListNode node)
		{
			return elementTree.GetVisibleIndexByNode(node);
		}

		private bool IsNotFocusedNode(TreeListNode node)
		{
			return node != elementTree.FocusedNode;
		}

		private Guid GetNodeElementId(TreeListNode node)
		{
			return ((ElementTreeViewNode)elementTree.GetDataRecordByNode(node)).ID;
		}

		#endregion

		#region Settings Migration

		private IEnumerable<XtraTabPage> getSettingsTabPages(IEnumerable<ModuleControl> settingsForms, InstalledModule tempIM, SettingsType currentType, int groupIndex, int elementIndex, SortedDictionary<string, ServerSecurityInfo> securityInfos)
		{
			// With no forms or no module, an empty sequence is returned.
			if (settingsForms == null || tempIM == null)
				yield break;

			XmlElement currentTabElement = tempIM.ModuleInfo.xmlElement;

			foreach (ModuleControl mc in settingsForms)
			{
				bool isTemplate = currentType == SettingsType.TemplatePreferences || currentType == SettingsType.TemplateLayout;

				// Template types keep only controls in the requested settings group; for other
				// types every control is skipped when elementIndex is negative.
				if (isTemplate ? mc.SettingsGroupIndex != groupIndex : elementIndex < 0)
					continue;

				if (currentTabElement != null)
				{
					XmlElement tabElement = currentTabElement.SelectSingleNode(mc.GetType().Name) as XmlElement;

					TranslateExtendersUi.ApplyFormTranslation(mc, tabElement, true);
				}

				// Full access grants ReadWrite outright; otherwise the minimum level across all
				// security info keys applies.
				SecurityLevel sl = adminAccess.IsFullAccess(securityInfos) ? SecurityLevel.ReadWrite : tempIM.GetMinimumSecurityLevel(securityInfos.Keys.ToArray(), ElementKind, currentType, mc.GetType());

				mc.Enabled = sl == SecurityLevel.ReadWrite;

				// A ReadOnly level gives a visible page with a disabled control; below ReadOnly
				// the page is hidden.
				yield return new XtraTabPage()
				{
					Text = mc.Text,
					Tag = new ModuleSettingsPair(mc, currentType),
					Padding = new Padding(8),
					PageVisible = sl >= SecurityLevel.ReadOnly,
					ImageIndex = isTemplate ? -1 : 0
				};
			}
		}

		#endregion
	}
}
