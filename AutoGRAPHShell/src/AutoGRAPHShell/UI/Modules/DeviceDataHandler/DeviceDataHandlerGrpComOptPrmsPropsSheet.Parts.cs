using System;
using System.Linq;
using AGInterfaces;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using DevExpress.XtraTreeList.Nodes;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    /// <summary>The lists a parameter found by name is looked for in (the sheet's selected parameter list).</summary>
    internal static class DeviceDataHandlerTab
    {
        public const string Group = "Group";
        public const string Parameter = "Parameter";
        public const string ParameterOption = "ParameterOption";
    }

    /// <summary>An option of a device parameter shown in the parameter tree, found by its description.</summary>
    public class DevicePrmOption
    {
        public string description { get; set; }
    }

    public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet
    {
        private DevExpress.XtraEditors.LabelControl elapseLabel;

        /// <summary>Ticks the "trip" box of each total row from the primary flags (bit N for row N; rows without the box stay as they are).</summary>
        private void ApplyPrimaryTotalFlags()
        {
            int mask = 0x01;
            foreach (PrmTotalAddInfo info in addGridControlArray)
            {
                if (info.Trip.HasValue)
                    info.Trip = (primaryTotal & (AddToTotal)mask) != 0;
                mask <<= 1;
            }
        }

        /// <summary>Rebuilds the final flags from the "final" boxes of the total rows (bit N for row N).</summary>
        private void ComputeSecondaryTotalFlags()
        {
            finalFlags = AddToTotal.None;
            int flag = 1;
            for (int i = 0, N = addGridControlArray.Length; i < N; i++)
            {
                if (addGridControlArray[i].Final ?? false)
                    finalFlags |= (AddToTotal)flag;
                flag <<= 1;
            }
        }

        /// <summary>Shows again in the tree the name and caption each node's group or parameter has now.</summary>
        private void SetNamesNodes()
        {
            foreach (TreeListNode node in ParamTree.Nodes.Concat(ParamTree.Nodes.SelectMany(x => x.Nodes)))
            {
                if (node.Tag is DeviceParametersGroup group)
                {
                    node.SetValue(nameColumn, group.name);
                    node.SetValue(captionColumn, group.caption);
                }
            }
        }

        /// <summary>The title box shows the focused parameter's caption with its unit.</summary>
        private void HandleTitleChanged(object sender, EventArgs e)
        {
            DeviceParameter parameter = GetFocusedParameter();
            if (parameter == null)
                return;
            string unit = parameter._unit;
            TitleTextEdit.EditValue = string.IsNullOrEmpty(unit) ? parameter.caption : parameter.caption + ", " + unit;
        }

        /// <summary>The description box shows the focused parameter's description in the language shown (its caption when it has none).</summary>
        private void HandleDescriptionChanged(object sender, EventArgs e)
        {
            DeviceParameter parameter = GetFocusedParameter();
            if (parameter == null)
                return;
            DescriptionTextEdit.EditValue = parameter.description.get(parameter.caption, System.Globalization.CultureInfo.CurrentUICulture.Name);
        }
    }
}
