/*
 * Builds two parallel XML trees and a matching TreeView hierarchy for the translation editor. The
 * tree under rootStyles holds source values such as attribute titles, descriptions, control text
 * and the default font. The tree under rootBase receives only values found in an existing
 * translation (baseParent or helpParent), and only when they are not blank. Every TreeNode is
 * tagged with a NodeTag pairing its source and translation elements, then passed to
 * ApplyNodeStatus. Each builder returns a count, and a group is attached to both trees and the
 * view only when it yields something. Selecting a node hands it to RefreshNodeDetails.
 */
using AGInterfaces.Extenders;
using AGInterfaces;
using AGInterfaces.Localization;
using AGInterfaces.Reports;
using AutoGRAPHShell.Core;
using AutoGRAPHShell.Modules;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using NLog;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using static AutoGRAPHShell.Core.Encoder;

namespace AutoGRAPHShell.UI
{
	public partial class TranslatorForm : XtraForm
	{
		/// <summary>
		/// Groups the members under one element named classTypeName and returns the member count
		/// plus the parameter count. For example, a property plus a method with three parameters
		/// gives 1 + 1 + 3 = 5.
		/// </summary>
		int BuildMemberNodes(XmlElement rootStyles, XmlElement rootBase, XmlElement baseParent, TreeNode targetNode, IEnumerable<MemberClassInfo> members, string classTypeName)
		{
			int countTranslated = 0;

			if(members.Count() > 0)
			{
				XmlElement parentStyle			= rootStyles.OwnerDocument.CreateElement(classTypeName);

				XmlElement parentTranslate =	rootBase.OwnerDocument.CreateElement(classTypeName);

				// The existing translation for this class, or null when there is no base
				// translation; every later lookup falls back to leaving the translated side empty.
				XmlElement baseTranslateParent = (baseParent != null) ? baseParent.SelectSingleNode(classTypeName) as XmlElement : null;

				TreeNode parentNode = new TreeNode(parentStyle.Name, 0, 0);
				
				foreach(var member in members)
				{
					var isMethod = member.memberType.HasFlag(MemberTypes.Method);

					XmlElement styleItem = parentStyle.OwnerDocument.CreateElement(member.memberType.ToString());

					XmlElement translatedItem = parentTranslate.OwnerDocument.CreateElement(member.memberType.ToString());

					// Methods are resolved through findRightParametersMethod, while other members
					// are matched by element name and Name attribute.
					XmlElement styleElement = (baseTranslateParent != null)
						? (isMethod ? Extenders.LocalizationExtenders.findRightParametersMethod(baseTranslateParent, member) : baseTranslateParent.SelectSingleNode(member.memberType.ToString() + "[@Name='" + member.Name + "']") as XmlElement)
						: null;

					// Image index 2 marks methods and 4 marks other member kinds.
					TreeNode memberNode = new TreeNode(styleItem.Name + " " + member.Name, (isMethod) ? 2 : 4, (isMethod) ? 2 : 4);

					styleItem.SetAttribute(Localizer.Name, member.Name);
					translatedItem.SetAttribute(Localizer.Name, member.Name);

					int addedCount = 0;

					// The source always carries the attribute title, but the translated copy gets
					// a title only when the existing translation has a non-blank one.
					styleItem.SetAttribute(UtilsSys.Title, member.attribute.Title);

					countTranslated++;

					if(styleElement != null)
					{
						string stateTitle = styleElement.GetAttribute(UtilsSys.Title);
						if(stateTitle.NotNullOrWhiteSpace())		{	translatedItem.SetAttribute(UtilsSys.Title, stateTitle);	}
					}

					// A description is written only when the attribute supplies one, so an
					// existing translated description is ignored for members without a source
					// description.
					if(member.attribute.Description.NotNullOrWhiteSpace())
					{
						styleItem.SetAttribute(UtilsSys.Description, member.attribute.Description);

						if(styleElement != null)
						{
							string stateDescription = styleElement.GetAttribute(UtilsSys.Description);
							if(stateDescription.NotNullOrWhiteSpace())	{	translatedItem.SetAttribute(UtilsSys.Description, stateDescription);	}
						}
					}

					if(isMethod)
					{
						// Each parameter gets a Prm element in both trees and a child tree node,
						// with its own NodeTag carrying a count of 0.
						foreach(var prm in member.prms)
						{
							XmlElement state			= styleItem.OwnerDocument.CreateElement(UtilsSys.Prm);
							XmlElement transState		= translatedItem.OwnerDocument.CreateElement(UtilsSys.Prm);

							// The XPath is finished here by appending the parameter name plus the
							// closing quote and bracket to the UtilsSys.Ctm prefix.
							XmlElement styleStateElement = (styleElement != null) ? styleElement.SelectSingleNode(UtilsSys.Ctm + prm.Name + "']") as XmlElement : null;

							TreeNode stateNode = new TreeNode(state.Name + " " + prm.Name, 1, 1);

							state.SetAttribute(Localizer.Name, prm.Name);
							transState.SetAttribute(Localizer.Name, prm.Name);

							state.SetAttribute(UtilsSys.Title, prm.Attribute.Title);

							addedCount++;

							if(styleStateElement != null)
							{
								string styleTitle = styleStateElement.GetAttribute(UtilsSys.Title);
								if(styleTitle.NotNullOrWhiteSpace())		{	transState.SetAttribute(UtilsSys.Title, styleTitle);	}
							}

							styleItem.AppendChild(state);
							translatedItem.AppendChild(transState);

							stateNode.Tag = new NodeTag(state, transState, 0);

							ApplyNodeStatus(stateNode);

							memberNode.Nodes.Add(stateNode);
						}
					}
					parentStyle.AppendChild(styleItem);
					parentTranslate.AppendChild(translatedItem);

					// addedCount is the number of parameters, which is 0 for non-methods.
					memberNode.Tag = new NodeTag(styleItem, translatedItem, addedCount);

					ApplyNodeStatus(memberNode);

					parentNode.Nodes.Add(memberNode);

					countTranslated += addedCount;
				}

				// The class group is attached to both documents and to targetNode only at this
				// point, after every member has been built into it.
				if(countTranslated > 0)
				{
					rootStyles.AppendChild(parentStyle);
					rootBase.AppendChild(parentTranslate);

					parentNode.Tag = new NodeTag(parentStyle, parentTranslate, countTranslated);

					ApplyNodeStatus(parentNode);

					targetNode.Nodes.Add(parentNode);
				}
			}

			return countTranslated;
		}

		/// <summary>
		/// Adds one Font entry keyed by key_: the source gets the application's default font
		/// string, and the translation gets the font stored for that key, if any. It always returns
		/// 1.
		/// </summary>
		int BuildNamedElementNode(XmlElement rootStyles, XmlElement rootBase, XmlElement baseParent, TreeNode targetNode, string key_)
		{
			XmlElement state = rootStyles.OwnerDocument.CreateElement(UtilsSys.Font);
			XmlElement transState = rootBase.OwnerDocument.CreateElement(UtilsSys.Font);

			// The key lookup XPath is assembled from UtilsSys.KeyPrefix and UtilsSys.KeySuffix
			// around key_.
			XmlElement styleStateElement = (baseParent != null) ? baseParent.SelectSingleNode(UtilsSys.KeyPrefix + key_ + UtilsSys.KeySuffix) as XmlElement : null;

			TreeNode stateNode = new TreeNode(state.Name + UtilsSys.KeySeparator + key_, 1, 1);

			state.SetAttribute(UtilsSys.Key, key_);
			transState.SetAttribute(UtilsSys.Key, key_);

			state.SetAttribute(UtilsSys.Font, AppState.AppSettings.default_font_str);

			if(styleStateElement != null)
			{
				string styleFont = styleStateElement.GetAttribute(UtilsSys.Font);
				if(styleFont.NotNullOrWhiteSpace())	{	transState.SetAttribute(UtilsSys.Font, styleFont);	}
			}

			rootStyles.AppendChild(state);
			rootBase.AppendChild(transState);

			stateNode.Tag = new NodeTag(state, transState, 0);

			ApplyNodeStatus(stateNode);

			targetNode.Nodes.Add(stateNode);

			return 1;
		}

		/// <summary>
		/// Mirrors a named container under an element named after its runtime type, collecting
		/// child controls and fields, and the container's own Text. It returns children plus one
		/// for non-blank Text, and returns 0 for unnamed containers, which are skipped entirely.
		/// </summary>
		int BuildControlNode(XmlElement rootStyles, XmlElement rootBase, XmlElement baseParent, TreeNode targetNode, ContainerControl container, XmlElement helpParent)
		{
			int tag = 0;
			if(string.IsNullOrWhiteSpace(container.Name)) {	return 0;	}

			XmlElement state = rootStyles.OwnerDocument.CreateElement(container.GetType().Name);
			XmlElement transState = rootBase.OwnerDocument.CreateElement(container.GetType().Name);

			XmlElement styleStateElement = (baseParent != null) ? baseParent.SelectSingleNode(container.GetType().Name) as XmlElement : null;

			// When the base translation has no entry for this type, helpParent is used as a second
			// source for existing values.
			if(styleStateElement == null)	{	styleStateElement = (helpParent != null) ? helpParent.SelectSingleNode(container.GetType().Name) as XmlElement : null;	}

			TreeNode stateNode = new TreeNode(state.Name, 3, 3);

			// The children are built into state and transState before it is known whether this
			// container will be attached at all.
			int childCount = AddControlNodes(state, transState, styleStateElement, stateNode, container);
			childCount += BuildFieldNodes(state, transState, styleStateElement, stateNode, container, UtilsSys.Root, UtilsSys.Root, 0);

			// tag starts from the child count, and only tag is bumped for Text, so the NodeTag
			// below records childCount without the Text entry.
			tag = childCount;

			if(!string.IsNullOrWhiteSpace(container.Text))
			{
				state.SetAttribute(UtilsSys.Text, container.Text);
				tag++;

				if(styleStateElement != null)
				{
					string styleText = styleStateElement.GetAttribute(UtilsSys.Text);
					if(styleText.NotNullOrWhiteSpace())			{	transState.SetAttribute(UtilsSys.Text, styleText);	}
				}
			}
			// A container with no children and no Text adds nothing to either tree or the view.
			if(tag > 0)
			{
				rootStyles.AppendChild(state);
				rootBase.AppendChild(transState);

				stateNode.Tag = new NodeTag(state, transState, childCount);

				ApplyNodeStatus(stateNode);

				targetNode.Nodes.Add(stateNode);
			}

			return tag;
		}

		/// <summary>
		/// Recursively copies an existing style XML subtree, keeping only Dev and Fld entries that
		/// have a Url attribute. A group survives only if it or any descendant yields an entry, and
		/// the return value totals all of them.
		/// </summary>
		int BuildXmlNodeTree(XmlNode rootStyles, XmlNode rootBase, TreeNode targetNode, XmlNode styleParent)
		{
			int addedCount = 0;

			// Text, comments and childless elements end the recursion with 0.
			if( !(styleParent is XmlElement) || !styleParent.HasChildNodes)	{	return addedCount;	}

			XmlElement styleRoot = rootStyles.OwnerDocument.CreateElement(styleParent.Name);
			XmlElement transRoot = rootBase.OwnerDocument.CreateElement(styleParent.Name);

			TreeNode memberNode = new TreeNode(styleRoot.Name, 0, 0);

			foreach(XmlNode state in styleParent.ChildNodes)
			{
				// Children are recursed before this level's own entry is handled, so nested groups
				// are appended ahead of sibling Dev/Fld items.
				addedCount += BuildXmlNodeTree(styleRoot, transRoot, memberNode, state);

				if( state.Name == UtilsSys.Dev ||
						state.Name == UtilsSys.Fld	)
				{
					if(state is XmlElement stateElement)
					{
						if(stateElement.HasAttribute(UtilsSys.Url))
						{
							string sourceKey = stateElement.GetAttribute(UtilsSys.Url);

							XmlElement styleStateElement = null;
							XmlElement transStateElement = null;
							TreeNode stateNode = null;

							switch(state.Name)
							{
								case UtilsSys.Dev:
									{
										// A Dev entry without a Default attribute is skipped;
										// continue moves to the next child and bypasses the
										// counting below.
										if(!stateElement.HasAttribute(UtilsSys.Default))	{	continue;	}

										var @default = stateElement.GetAttribute(UtilsSys.Default);

										styleStateElement = styleRoot.OwnerDocument.CreateElement(UtilsSys.Dev);
										transStateElement = transRoot.OwnerDocument.CreateElement(UtilsSys.Dev);
										stateNode = new TreeNode(UtilsSys.DevKey + sourceKey, 6, 6);

										styleStateElement.SetAttribute(UtilsSys.Url, sourceKey);
										// The source side keeps Default empty, while the
										// translated side copies the existing value only when it
										// is not blank.
										styleStateElement.SetAttribute(UtilsSys.Default, string.Empty);
										transStateElement.SetAttribute(UtilsSys.Url, sourceKey);

										if(@default.NotNullOrWhiteSpace())	{	transStateElement.SetAttribute(UtilsSys.Default, @default);	}
									}
									break;
								case UtilsSys.Fld:
									{
										// Fld entries follow the same pattern as Dev entries,
										// using the Data attribute in place of Default.
										if(!stateElement.HasAttribute(UtilsSys.Data))	{	continue;	}

										var data = stateElement.GetAttribute(UtilsSys.Data);

										styleStateElement = styleRoot.OwnerDocument.CreateElement(UtilsSys.Fld);
										transStateElement = transRoot.OwnerDocument.CreateElement(UtilsSys.Fld);
										stateNode = new TreeNode(UtilsSys.FldKey + sourceKey, 6, 6);

										styleStateElement.SetAttribute(UtilsSys.Url, sourceKey);
										styleStateElement.SetAttribute(UtilsSys.Data, string.Empty);
										transStateElement.SetAttribute(UtilsSys.Url, sourceKey);

										if(data.NotNullOrWhiteSpace())		{	transStateElement.SetAttribute(UtilsSys.Data, data);	}
									}
									break;
							}

							// Only Dev and Fld elements that passed their attribute checks reach
							// this point, so stateNode and both elements are always set here.
							addedCount++;

							styleRoot.AppendChild(styleStateElement);
							transRoot.AppendChild(transStateElement);

							stateNode.Tag = new NodeTag(styleStateElement, transStateElement, 0);

							ApplyNodeStatus(stateNode);

							memberNode.Nodes.Add(stateNode);
						}
					}
				}
			}
			// Empty groups are dropped, so the caller's tree gains nothing for them.
			if(addedCount == 0)	{	return addedCount;	}

			rootStyles.AppendChild(styleRoot);
			rootBase.AppendChild(transRoot);

			memberNode.Tag = new NodeTag(styleRoot, transRoot, addedCount);

			ApplyNodeStatus(memberNode);

			targetNode.Nodes.Add(memberNode);

			return addedCount;
		}

		/// <summary>
		/// The details pane follows the TreeView selection.
		/// </summary>
		private void OnTreeViewAfterSelect(object sender, TreeViewEventArgs e) {	RefreshNodeDetails(e.Node);	}
	}
}
