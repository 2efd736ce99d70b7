/*
 * Scans an assembly for container-control or form types, creates an instance of each and lets
 * BuildControlNode record its controls into a pair of new XML elements and a tree node, using the
 * matching entries of the default map and the translation map when given. Both methods take the
 * same path: filter and sort the types, create and dispose each instance, gather per-type failures
 * into one log entry and dialog, and attach the new elements and node to their parents only when
 * something was counted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using System.Xml;
using AutoGRAPHShell.Classes;
using System.Reflection;
using AGInterfaces;
using System.Text;


namespace AutoGRAPHShell.UI
{
    /// <summary>
    /// Unified translator for all applications forms
    /// </summary>
    public partial class TranslatorForm : DevExpress.XtraEditors.XtraForm
    {

        private int AddFormNodes(XmlElement xmlEntries, XmlElement xmlFormElements, XmlElement defaultMapOfFormControls, TreeNode treeSourceControls, Assembly assembly, Func<Type, bool> IsControlTypInteresting, XmlElement translationMapOfFormControls)
        {
            int counter = 0;
            // The two elements are created by the documents that own the target parents, so they
            // can be appended there later.
            XmlElement typeEntry = xmlEntries.OwnerDocument.CreateElement(FormEntryNodeName);
            XmlElement typeElementsEntry = xmlFormElements.OwnerDocument.CreateElement(FormEntryNodeName);
            // SelectSingleNode looks for a child element named like the entry; a missing map or
            // missing child yields null, which is passed on to BuildControlNode.
            XmlElement defaultMapFormEntry = (defaultMapOfFormControls != null) ? defaultMapOfFormControls.SelectSingleNode(FormEntryNodeName) as XmlElement : null;
            XmlElement translationMapFormEntry = (translationMapOfFormControls != null) ? translationMapOfFormControls.SelectSingleNode(FormEntryNodeName) as XmlElement : null;
            TreeNode typeNode = new TreeNode(typeEntry.Name, 0, 0);
            StringBuilder errorInfo = new StringBuilder();
            // Every ContainerControl descendant is kept, including forms and user controls;
            // abstract types or ones without a public parameterless constructor stay in the list
            // and fail at CreateInstance, ending up in the error report.
            var types = new List<Type>(assembly.GetTypes().Where(t => typeof(ContainerControl).IsAssignableFrom(t))); // all controls
            if (IsControlTypInteresting != null) types = types.Where(IsControlTypInteresting).ToList();
            // The order of entries in the XML and the tree follows TypeComparer rather than
            // assembly order.
            types.Sort(TypeComparer);
            foreach (Type type in types)
            {
                try
                {
                    // An instance is needed so the controls its constructor builds can be walked;
                    // a constructor exception is caught below, so one failing type does not stop
                    // the rest.
                    ContainerControl form = (ContainerControl)Activator.CreateInstance(type); // Any form
                    // Disposal runs even when BuildControlNode throws, so the instance is released
                    // before the exception reaches the outer catch.
                    try
                    {
                        counter += BuildControlNode(typeEntry, typeElementsEntry, defaultMapFormEntry, typeNode, form, translationMapFormEntry);
                    }
                    finally
                    {
                        (form as IDisposable)?.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    errorInfo.AppendLine(type.FullName + ": " + ex.Message);
                }
            }
            // Failures are reported once after the loop, with one line per type, both to the log
            // and in a single dialog.
            if (errorInfo.Length > 0) {
                GlobalSettings.LogError(str_ErrorCreateForms + Environment.NewLine + errorInfo.ToString());
                XtraMessageBox.Show(UserLookAndFeel.Default, str_ErrorCreateForms + Environment.NewLine + errorInfo.ToString(), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // With a zero count the new elements and node stay unattached and are dropped; e.g.
            // types contributing 4, 0 and a constructor error give 4, so the node is added and one
            // error line is shown.
            if (counter > 0) {
                xmlEntries.AppendChild(typeEntry);
                // The tag ties the tree node to both XML elements and its count before
                // ApplyNodeStatus is applied.
                typeNode.Tag = new NodeTag(typeEntry, typeElementsEntry, counter);
                xmlFormElements.AppendChild(typeElementsEntry);
                ApplyNodeStatus(typeNode);
                treeSourceControls.Nodes.Add(typeNode);
            }

            return counter;
        }

        /// <summary>
        /// Same path as AddFormNodes but limited to Form types, and the entry elements are only
        /// created when a type passes the filters; otherwise it returns 0 without building
        /// anything.
        /// </summary>
        private int AddControlNodes(XmlElement xmlEntries, XmlElement xmlFormElements, XmlElement defaultMapOfFormControls, TreeNode treeSourceControls, Assembly assembly, Func<Type, bool> IsControlTypInteresting, XmlElement translationMapOfFormControls)
        {
            int counter = 0;
            List<Type> types = new List<Type>(assembly.GetTypes().Where(t => typeof(Form).IsAssignableFrom(t))).ToList(); //All forms from assembly
            if (IsControlTypInteresting != null) types = types.Where(IsControlTypInteresting).ToList();
            types.Sort(TypeComparer);
            if (types.Count > 0) {
                XmlElement formEntry = xmlEntries.OwnerDocument.CreateElement(FormEntryNodeName);
                XmlElement formElementsEntry = xmlFormElements.OwnerDocument.CreateElement(FormEntryNodeName);
                XmlElement defaultMapFormEntry = (defaultMapOfFormControls != null) ? defaultMapOfFormControls.SelectSingleNode(FormEntryNodeName) as XmlElement : null;
                XmlElement translationMapFormEntry = (translationMapOfFormControls != null) ? translationMapOfFormControls.SelectSingleNode(FormEntryNodeName) as XmlElement : null;
                TreeNode formNode = new TreeNode(formEntry.Name, 0, 0);

                StringBuilder errorInfo = new StringBuilder();
                foreach (Type formType in types)
                {
                    try
                    {
                        // The cast to ContainerControl holds for every Form type.
                        ContainerControl form = (ContainerControl)Activator.CreateInstance(formType); // Any form
                        try
                        {
                            counter += BuildControlNode(formEntry, formElementsEntry, defaultMapFormEntry, formNode, form, translationMapFormEntry);
                        }
                        finally
                        {
                            form?.Dispose();
                        }
                    }
                    catch (Exception ex)
                    {
                        errorInfo.AppendLine(formType.FullName + ": " + ex.Message);
                    }
                }
                if (errorInfo.Length > 0) {
                    GlobalSettings.LogError(str_ErrorCreateControls + Environment.NewLine + errorInfo.ToString());
                    XtraMessageBox.Show(UserLookAndFeel.Default, str_ErrorCreateControls + Environment.NewLine + errorInfo.ToString(), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                if (counter > 0) {
                    xmlEntries.AppendChild(formEntry);
                    formNode.Tag = new NodeTag(formEntry, formElementsEntry, counter);
                    xmlFormElements.AppendChild(formElementsEntry);
                    ApplyNodeStatus(formNode);
                    treeSourceControls.Nodes.Add(formNode);
                }
            }
            return counter;
        }

    }
}
