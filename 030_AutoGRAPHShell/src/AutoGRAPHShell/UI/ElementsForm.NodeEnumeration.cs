/*
 * Turns an exchange item tree into a flat, lazily produced sequence of tree view nodes, parent
 * before children. Each node is filled from registry settings, and Contact kind elements that
 * IsNodeAllowed rejects are dropped. The IDs of the yielded nodes are gathered into a set that the
 * whole recursion shares.
 */
using AGInterfaces;
using AGInterfaces.Classes;
using AGInterfaces.UI;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.UI.Controls;
using AutoGRAPHShell.UI.Extenders;
using AutoGRAPHShell.UI.Modules.ContactsModule;
using AutoGRAPHShell.UI.Modules.Devices;
using AutoGRAPHShell.UI.Modules.Devices.Converters;
using AutoGRAPHShell.UI.Modules.Slip;
using DataLoader;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Customization;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Resources.Localization;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Keys = System.Windows.Forms.Keys;
using MessageBox = AutoGRAPHShell.UI.Controls.AGMessageBox;

namespace AutoGRAPHShell.UI
{
    public partial class ElementsForm : CustomSetupForm
    {
        /// <summary>
        /// This is an iterator, so nothing runs until the caller enumerates it. Each recursive call
        /// adds the yielded node's ID to the same ids set.
        /// </summary>
        private IEnumerable<ElementTreeViewNode> EnumerateElementNodes(
            Guid parentId,
            ElementExchangeItem ie,
            ISet<Guid> ids)
        {
            // A set created here is seen only by this call and the calls it makes, so the caller
            // cannot read it.
            if (ids == null)
                ids = new HashSet<Guid>();
            // An ID already in elementNodesById is replaced by a new Guid. Children then take this
            // new key as their ParentID, so they stay attached to the copy and not to the existing
            // node.
            Guid key = ie.ID;
            if (elementNodesById.ContainsKey(ie.ID))
                key = Guid.NewGuid();
            ElementTreeViewNode node = new ElementTreeViewNode()
            {
                Name = ie.Name,
                ID = key,
                ParentID = parentId,
                Type = ie.Type,
                ImageIndex = ie.ImageIndex,
                hue = System.Drawing.Color.FromArgb(ie.hue),
                Number = ie.Number
            };
            // Items of any other type yield nothing, and their children are not visited.
            if (ie.Type != GroupNodeType.Element && ie.Type != GroupNodeType.Group)
                yield break;
            CustomTreeListNode(ie, node);
            RegistryProperty serialNo = new RegistryProperty("SerialNo");
            RegistryProperty identifier = new RegistryProperty("Identifier");
            // The registry is read by node.ID, so a node that was given a new key reads the
            // settings stored under that new Guid.
            AppStartup.AppSettings.GetProps(
                ElementKind,
                node.ID,
                ElementKind,
                false,
                new RegistryProperty[2] { serialNo, identifier },
                default(DateTime));
            // A Number that is already set is kept, and SerialNo is used only when it is null or
            // empty.
            if (string.IsNullOrEmpty(node.Number))
                node.Number = serialNo.value as string;
            node.Identifier = identifier.value as string;
            bool skip = false;
            if (ElementKind == ElementType.ContactUS)
            {
                node.SerialNo = GetSerialNumber(node);
                // Only elements can be rejected here. A group is always yielded, even if every
                // child it holds is later skipped.
                if (ie.Type == GroupNodeType.Element)
                    if (!this.IsNodeAllowed(node))
                        skip = true;
            }
            if (ElementKind == ElementType.Federated)
                node.setCachedInformation();
            // A skipped node is neither added to ids nor yielded.
            if (skip)
                yield break;
            ids.Add(node.ID);
            yield return node;
            // Children come after their parent and in ie.Childs order, giving a depth-first,
            // pre-order walk.
            if (ie.Type == GroupNodeType.Group)
            {
                foreach (ElementExchangeItem child in ie.Childs)
                {
                    foreach (ElementTreeViewNode childNode in this.EnumerateElementNodes(key, child, ids))
                        yield return childNode;
                }
            }
        }
    }
}
