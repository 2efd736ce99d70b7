using System;
using System.Collections.Generic;
using System.Linq;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>
    /// Keeps a device's parameter settings in step between the handler's settings sheets (the
    /// parameter designer and the parameters sheet): the groups and parameters as one list, each
    /// group followed by its parameters, and the parameters the designer made, for the handler the
    /// sheets were made by.
    /// </summary>
    public class DeviceDataHandlerSynchronizer
    {
        protected readonly DeviceDataHandler handler;

        /// <summary>Names of the parameters the handler itself needs; the user may not remove or rename them.</summary>
        public static readonly HashSet<string> requiredPrmNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The groups and parameters, each group followed by the parameters it holds.</summary>
        public List<DeviceParametersGroup> grpsAndPrms = new List<DeviceParametersGroup>();

        /// <summary>The parameters the parameter designer made.</summary>
        public List<DesignerParam> designerParamsList = new List<DesignerParam>();

        /// <summary>Whether the lists were read from the device's settings yet.</summary>
        public bool initialized;

        public DeviceDataHandlerSynchronizer(DeviceDataHandler handler)
        {
            this.handler = handler;
        }

        /// <summary>Reads the lists from the device's parameter settings.</summary>
        public void fromSettingsObjectToSynchronizer(CalcPrmsSettings settings)
        {
            grpsAndPrms = settings?.parameters != null ? new List<DeviceParametersGroup>(settings.parameters) : new List<DeviceParametersGroup>();
            designerParamsList = settings?.designerParamsList != null ? new List<DesignerParam>(settings.designerParamsList) : new List<DesignerParam>();
            AddMissingGroups(designerParamsList);
        }

        /// <summary>
        /// Gives the designer's list the groups it lacks (one of each kind, in the kinds' order, as the designer sorts them)
        /// and the common group the parts it lacks (speed, processed area, working time control, ...), each named after its kind
        /// (name and field).
        /// </summary>
        private static void AddMissingGroups(List<DesignerParam> list)
        {
            foreach (ParamGroupType type in Enum.GetValues(typeof(ParamGroupType)))
                if (!list.Any(p => !(p is DesignerParamExpression) && p.ParamGroupType == type))
                    list.Insert(Math.Min((int)type, list.Count), new DesignerParam { ParamGroupType = type, ParamName = type.ToString(), ParamField = type.ToString(), ParamDescription = type.ToString(), paramType = ParamType.Manual });
            Guid common = list.First(p => !(p is DesignerParamExpression) && p.ParamGroupType == ParamGroupType.Common).ParamGuid;
            foreach (CommonChildType child in Enum.GetValues(typeof(CommonChildType)))
                if (child != CommonChildType.None && list.GetCommonExpressionByChildType(child) == null)
                    list.Add(new DesignerParamExpression { ParentGuid = common, ParamGroupType = ParamGroupType.Common, CommonChildType = child, paramType = ParamType.Expression, ParamName = child.ToString(), ParamField = child.ToString(), ParamDescription = child.ToString() });
        }

        /// <summary>
        /// Brings the parameter list in line with the designer's parameters: each designer expression
        /// missing from the list is added as a parameter made by the designer; parameters made by the
        /// designer whose expression is gone are removed.
        /// </summary>
        public static void mergeLists(List<DesignerParam> designerParams, List<DeviceParametersGroup> groupsAndParams, AGInterfaces.IAutoGRAPHShell shell)
        {
            if (designerParams == null || groupsAndParams == null)
                return;
            List<DesignerParamExpression> expressions = designerParams.OfType<DesignerParamExpression>().Where(p => !string.IsNullOrEmpty(p.ParamField)).ToList();
            groupsAndParams.RemoveAll(p => p is DeviceParameter dp && dp.byDesigner && !expressions.Any(x => x.ParamField == dp.name));
            foreach (DesignerParamExpression expression in expressions)
            {
                if (groupsAndParams.Any(p => p is DeviceParameter && p.name == expression.ParamField))
                    continue;
                groupsAndParams.Add(new DeviceParameter { name = expression.ParamField, caption = expression.ParamDescription, byDesigner = true });
            }
        }

        /// <summary>An error text when the name holds other than ASCII characters; null when it is fine.</summary>
        public string nameHasOnlyASCIIChars(string name)
        {
            return HasOnlyAscii(name) ? null : "The name may hold only Latin letters, digits and ASCII signs";
        }

        /// <summary>An error text when the alias holds other than ASCII characters; null when it is fine.</summary>
        public string aliasHasOnlyASCIIChars(string alias)
        {
            return HasOnlyAscii(alias) ? null : "The alias may hold only Latin letters, digits and ASCII signs";
        }

        private static bool HasOnlyAscii(string text)
        {
            return string.IsNullOrEmpty(text) || text.All(c => c < 128);
        }

        /// <summary>
        /// Writes the lists back into the device's parameter settings: the groups and parameters (each parameter
        /// linked to its group) and the designer's parameters. The correction settings are those the sheets were
        /// opened with (the parameters they name stay as they are).
        /// </summary>
        public void setSettings(CalcPrmsSettings settings, CorrByPrmsSettings corrSettings)
        {
            if (settings == null)
                return;
            settings.parameters = grpsAndPrms.ToArray();
            settings.designerParamsList = new List<DesignerParam>(designerParamsList);
            settings.createValuators(null, corrSettings, false, null, true, false, false);
        }

        /// <summary>
        /// An error text when the parameter (or group) may not be renamed from oldName to newName: the name is not a
        /// valid name, the old one is a name the handler needs, or another parameter of the list already has it;
        /// null when the name is fine. The kind of designer parameter and the list don't change the rules.
        /// </summary>
        public string checkParameterName(string oldName, string newName, ParamGroupType groupType, AGInterfaces.DevPrmsType list)
        {
            if (!DeviceParametersGroup.checkParameterName(newName))
                return "The name may hold only letters, digits and '_' and may not start with a digit";
            if (string.Equals(oldName, newName, StringComparison.Ordinal))
                return null;
            if (oldName != null && requiredPrmNames.Contains(oldName))
                return "The parameter is needed by the handler and may not be renamed";
            string asciiError = nameHasOnlyASCIIChars(newName);
            if (asciiError != null)
                return asciiError;
            if (grpsAndPrms.Any(p => string.Equals(p.name, newName, StringComparison.OrdinalIgnoreCase)))
                return "A parameter with this name already exists";
            return null;
        }

        /// <summary>An error text when no other parameter may get the alias (another parameter has it); null when it is fine.</summary>
        public string checkParameterAlias(string name, string newAlias, AGInterfaces.DevPrmsType list)
        {
            if (string.IsNullOrEmpty(newAlias))
                return null;
            string asciiError = aliasHasOnlyASCIIChars(newAlias);
            if (asciiError != null)
                return asciiError;
            if (grpsAndPrms.OfType<DeviceParameter>().Any(p => p.name != name && string.Equals(p.alias, newAlias, StringComparison.OrdinalIgnoreCase)))
                return "A parameter with this alias already exists";
            return null;
        }

        /// <summary>
        /// A designer parameter was renamed: the parameter the designer made for it takes the new name, and the
        /// expressions that named it name the new one.
        /// </summary>
        public static void RenameParameters(string oldName, string newName, List<DeviceParametersGroup> groupsAndParams, ParamGroupType groupType)
        {
            if (string.IsNullOrEmpty(oldName) || groupsAndParams == null || oldName == newName)
                return;
            var pattern = new System.Text.RegularExpressions.Regex(@"\b" + System.Text.RegularExpressions.Regex.Escape(oldName) + @"\b");
            foreach (DeviceParametersGroup item in groupsAndParams)
            {
                if (item is DeviceParameter parameter)
                {
                    if (parameter.byDesigner && parameter.name == oldName)
                        parameter.name = newName;
                    parameter.replaceExpressions(pattern, newName);
                }
            }
        }
    }
}
