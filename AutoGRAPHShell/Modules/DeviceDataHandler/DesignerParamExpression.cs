using System;
using System.Collections.Generic;
using System.Linq;
using AutoGRAPHShell.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>A parameter of the parameters designer computed by an expression.</summary>
    [Serializable]
    public class DesignerParamExpression : DesignerParam
    {
        /// <summary>The additional values the expression gives, as checked in the designer.</summary>
        public System.Collections.Generic.List<AdditionalParamType> AdditionalParamTypeList { get; set; } = new System.Collections.Generic.List<AdditionalParamType>();

        /// <summary>The designer parameter (group) the expression sits under.</summary>
        public Guid ParentGuid { get; set; }

        /// <summary>For an expression of the common group: the part it stands for.</summary>
        public CommonChildType CommonChildType { get; set; }

        /// <summary>What the wizard page of the expression's kind set up (its tree of parts).</summary>
        public BasicSettings Settings { get; set; }

        /// <summary>The main settings (caption, colour, ...) the page's head set up.</summary>
        public BasicMainSettings MainSettings { get; set; }

        /// <summary>The thickness of the chart line.</summary>
        public int Thickness { get; set; } = 1;

        /// <summary>The units in each language, and the caption shown for them.</summary>
        public AGInterfaces.StoreMultiCaption Units { get; set; }

        public string UnitsCaption { get; set; }

        /// <summary>The ordinate (chart axis) caption in each language, and the caption shown for it.</summary>
        public AGInterfaces.StoreMultiCaption Ordinate { get; set; }

        public string OrdinateCaption { get; set; }

        /// <summary>The title the wizards show the expression under: its caption.</summary>
        public string ExpressionTitle => ParamDescription;

        /// <summary>The tip the wizards show for the expression: its caption.</summary>
        public string ExpressionDescription => ParamDescription;

        /// <summary>The values the expression takes, each with its bounds (null: none to enter).</summary>
        public ExpressionPrm[] prms { get; set; }

        /// <summary>The groups of the device's parameter the expression stands for (sensors, flags, a tank truck's, ...).</summary>
        public AGInterfaces.AGInfoGroupType GroupType { get; set; }

        /// <summary>Whether a sensor built on the expression compares its value with a set one.</summary>
        public bool ParamForComparsion { get; set; }

        /// <summary>What a drop-down list of expressions shows for this one: its description.</summary>
        public string DisplayMember => ParamDescription;

        /// <summary>The same, under the name the level page's filter list shows.</summary>
        public string ParamLabel => ParamDescription;

        public DesignerParamExpression()
        {
        }

        /// <summary>
        /// A new expression under the given group: its caption in the given language (the individual caption over the
        /// default one), units and ordinate captions, the device parameter it stands for (its own field when it stands for
        /// none: the name the wizards' look-ups show it by), and its field name.
        /// </summary>
        public DesignerParamExpression(Guid parentGuid, ParamGroupType groupType, string locale, string individualCaption, string defaultCaption,
            string unitsCaption, string ordinateCaption, string paramName, string paramField)
        {
            ParentGuid = parentGuid;
            ParamGroupType = groupType;
            paramType = ParamType.Expression;
            ParamDescription = string.IsNullOrEmpty(individualCaption) ? defaultCaption : individualCaption;
            Description = new MultiCaption(locale, defaultCaption, individualCaption).CreateStore();
            UnitsCaption = unitsCaption;
            OrdinateCaption = ordinateCaption;
            ParamName = paramName ?? paramField;
            ParamField = paramField;
        }

        /// <summary>
        /// The kinds of the parts the expression's settings are made of (each kind once; the settings already in
        /// visited are not gone into again).
        /// </summary>
        public List<string> GetParameterKind(List<DesignerParam> designerParams, AGInterfaces.IAutoGRAPHShell shell, List<BasicSettings> visited)
        {
            var kinds = new List<string>();
            CollectKinds(Settings, visited ?? new List<BasicSettings>(), kinds);
            return kinds;
        }

        private static void CollectKinds(BasicSettings settings, List<BasicSettings> visited, List<string> kinds)
        {
            if (settings == null || visited.Contains(settings))
                return;
            visited.Add(settings);
            string kind = settings.GetType().Name;
            if (!kinds.Contains(kind))
                kinds.Add(kind);
            if (settings.childList != null)
                foreach (BasicSettings child in settings.childList)
                    CollectKinds(child, visited, kinds);
        }

        /// <summary>
        /// After a paste: the parent the expression had among the copied expressions is replaced by the
        /// expression of the same field among those it was pasted to (the parent stays when there is none).
        /// </summary>
        public void UpdateGuidsAfterPaste(List<DesignerParamExpression> sourceParams, List<DesignerParamExpression> targetParams)
        {
            DesignerParamExpression sourceParent = sourceParams?.FirstOrDefault(p => p.ParamGuid == ParentGuid);
            if (sourceParent == null || targetParams == null)
                return;
            DesignerParamExpression targetParent = targetParams.FirstOrDefault(p => p != this && p.ParamField == sourceParent.ParamField && p.ParamGroupType == sourceParent.ParamGroupType);
            if (targetParent != null)
                ParentGuid = targetParent.ParamGuid;
        }

        /// <summary>The name the expression is known by: its field under the caption of the group it sits in.</summary>
        public string GetAlias(List<DesignerParam> designerParams)
        {
            DesignerParam parent = designerParams?.FirstOrDefault(p => p.ParamGuid == ParentGuid);
            return parent == null ? ParamField : parent.ParamDescription + "." + ParamField;
        }
    }
}
