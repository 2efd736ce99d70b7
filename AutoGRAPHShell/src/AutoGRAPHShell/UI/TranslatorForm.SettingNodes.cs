/*
 * Adds one settings entry to the translator tree from an object that is either one settings
 * instance or an array of them. Their descriptions are joined into a Description attribute on a
 * new element of the full scheme. A matching element goes into the slave scheme, and a tree node
 * tagged with both elements is added under the parent.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

using DevExpress.XtraEditors;
using AGInterfaces;

using Maler;

namespace AutoGRAPHShell.UI
{
  public partial class TranslatorForm : XtraForm
  {
    /// <summary>
    /// Returns 1 when a node is added, and 0 when the object yields no descriptions.
    /// </summary>
    private int AddSettingNode(object obj, string nameSource, XmlElement schemeFull, XmlElement schemeSlave, XmlElement schemeMaster, TreeNode parent)
    {
      XmlElement schemeFullDest;
      XmlElement schemeMasterSource;
      XmlElement schemeSlaveDest;
      TreeNode nodeSource;

      List<string> descriptions = new List<string>();
      {
        var s = obj as IAutoGRAPHSettings;
        if (s != null)
        {
          if (s.Descriptions != null)
            descriptions.AddRange(s.Descriptions);
        }
        else
        {
          var sArr = obj as IAutoGRAPHSettings[];
          if (sArr != null)
          {
            foreach (var subItem in sArr)
            {
              if (subItem.Descriptions != null)
                descriptions.AddRange(subItem.Descriptions);
            }
          }
        }

        // Objects of neither type, or with no descriptions, stop here before any XML or tree
        // change.
        if (!descriptions.Any())
          return 0;
      }

      // Aggregate without a seed throws on an empty list, which the check above excludes;
      // ["A","B"] gives "A" + ODN.END + "B".
      string description = descriptions.Aggregate((x, y) => x + ODN.END + y);

      schemeFullDest = schemeFull.OwnerDocument.CreateElement(nameSource);
      schemeSlaveDest = schemeSlave.OwnerDocument.CreateElement(nameSource);
      // If there is no master scheme or it has no child with this name, the slave element keeps no
      // Description.
      schemeMasterSource = schemeMaster != null ? schemeMaster.SelectSingleNode(nameSource) as XmlElement : null;

      {
        nodeSource = new TreeNode(schemeFullDest.Name, 2, 2);
        schemeFullDest.SetAttribute("Description", description);
        if (schemeMasterSource != null)
        {
          string dummyRef = schemeMasterSource.GetAttribute("Description");
          if (!string.IsNullOrWhiteSpace(dummyRef))
            schemeSlaveDest.SetAttribute("Description", dummyRef);
        }
      }

      schemeFull.AppendChild(schemeFullDest);
      schemeSlave.AppendChild(schemeSlaveDest);
      nodeSource.Tag = new NodeTag(schemeFullDest, schemeSlaveDest, 1);
      ApplyNodeStatus(nodeSource);
      parent.Nodes.Add(nodeSource);
      return 1;
    }
  }
}
