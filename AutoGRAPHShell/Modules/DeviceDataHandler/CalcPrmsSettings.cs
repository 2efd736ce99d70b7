using System;
using System.Collections.Generic;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>
    /// Settings of a device group for computing parameters: its groups of parameters and the
    /// parameters, each group followed by the parameters it holds.
    /// </summary>
    [Serializable]
    public class CalcPrmsSettings : IAutoGRAPHSettings, IInspectedObjectsSettings
    {
        public DeviceParametersGroup[] parameters { get; set; } = new DeviceParametersGroup[0];

        /// <summary>The parameters made by the parameter designer (wizards), with their kinds.</summary>
        public List<DesignerParam> designerParamsList { get; set; } = new List<DesignerParam>();

        /// <summary>Where the parameters sheet was left: its tab page, tab title, selected parameter and list, tree height.</summary>
        public string settingsTabPage { get; set; }

        public string activeTabTitle { get; set; }

        public string selParameterName { get; set; }

        public string selParameterList { get; set; }

        public int prmsTreeHeight { get; set; }

        public string[] Descriptions => null;

        /// <summary>The objects inspected on the device: those its tech control part (a designer's common part) names.</summary>
        InspectedObject[] IInspectedObjectsSettings.InspectedObjects =>
            (designerParamsList?.GetCommonExpressionByChildType(CommonChildType.TechControl)?.Settings as TechControlSettings)?.InspectedObjects;

        /// <summary>The designer parameter focused when the designer was left.</summary>
        public Guid SelectedGuid { get; set; }

        /// <summary>The expression selected when the settings were left (the designer focuses the parameter it starts with).</summary>
        public string SelectedExpr { get; set; }

        /// <summary>
        /// A pattern matching a reference to a group in an expression: the class name, the separator and the
        /// group's name, as a whole word.
        /// </summary>
        public static System.Text.RegularExpressions.Regex createMatchRegex(string className, string groupName)
        {
            return new System.Text.RegularExpressions.Regex(@"\b" + System.Text.RegularExpressions.Regex.Escape(className + DeviceDataHandler.seperator + groupName) + @"\b");
        }

        /// <summary>
        /// Prepares the parameters for computing: each parameter is linked to the group it lies in (by the group's
        /// name; a parameter without a group lies at the top). The other arguments (the correction settings and the
        /// computing switches) don't change the links.
        /// </summary>
        public CreateResult createValuators(object shell, CorrByPrmsSettings corrSettings, bool forPreview, object arrays, bool checkOnly, bool disableMultithread, bool onlyFinal)
        {
            var result = new CreateResult();
            if (parameters == null)
                return result;
            Dictionary<string, DeviceParametersGroup> groups = new Dictionary<string, DeviceParametersGroup>();
            foreach (DeviceParametersGroup item in parameters)
                if (!(item is DeviceParameter) && item.name != null && !groups.ContainsKey(item.name))
                    groups.Add(item.name, item);
            foreach (DeviceParameter parameter in System.Linq.Enumerable.OfType<DeviceParameter>(parameters))
            {
                DeviceParametersGroup group;
                parameter.grp = parameter.groupName != null && groups.TryGetValue(parameter.groupName, out group) ? group : null;
                if (parameter.grp != null)
                    result.linkedParameters++;
            }
            return result;
        }

        /// <summary>
        /// The parameters sorted by where their values come from: made by the designer (an algorithm), computed by an
        /// expression, sent by the device, or read from the database; the counts of each kind come out. With
        /// withGroups the parameters inside groups are sorted too, else only those at the top.
        /// </summary>
        public IEnumerable<DeviceParameterPresort> separateParameters(out int fromNodeCount, out int fromBDCount, out int virtsCount, out int sessionBDCount, out int alghsCount, bool withGroups)
        {
            fromNodeCount = fromBDCount = virtsCount = sessionBDCount = alghsCount = 0;
            var result = new List<DeviceParameterPresort>();
            if (parameters == null)
                return result;
            foreach (DeviceParameter parameter in System.Linq.Enumerable.OfType<DeviceParameter>(parameters))
            {
                if (!withGroups && parameter.groupName != null)
                    continue;
                var presort = new DeviceParameterPresort(parameter) { exceptions = string.Empty };
                if (parameter.byDesigner)
                {
                    presort.orderedType = DevPrmsOrderedType.alghs;
                    alghsCount++;
                }
                else if (!string.IsNullOrEmpty(parameter.expression))
                {
                    presort.orderedType = DevPrmsOrderedType.virts;
                    virtsCount++;
                }
                else if (parameter.list == DevPrmsType.DvcPrm)
                {
                    presort.orderedType = DevPrmsOrderedType.fromNode;
                    fromNodeCount++;
                }
                else
                {
                    presort.orderedType = DevPrmsOrderedType.fromBD;
                    fromBDCount++;
                }
                result.Add(presort);
            }
            return result;
        }
    }
}
