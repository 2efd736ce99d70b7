using System;
using System.Collections.Generic;
using System.Linq;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>
    /// A parameter made by the parameters designer (DesignerParamExpression derives from it for those
    /// computed by an expression).
    /// </summary>
    [Serializable]
    public class DesignerParam
    {
        /// <summary>The kind of parameter the designer made (speed, geofence, tank, ...).</summary>
        public ParamGroupType ParamGroupType { get; set; }

        /// <summary>The name of the field (parameter) the designer made, as expressions refer to it.</summary>
        public string ParamField { get; set; }

        /// <summary>The parameter's caption.</summary>
        public string ParamDescription { get; set; }

        /// <summary>The parameter's own id (the key of its node in the designer's tree).</summary>
        public Guid ParamGuid { get; set; } = Guid.NewGuid();

        /// <summary>The name of the device parameter the designer's parameter stands for.</summary>
        public string ParamName { get; set; }

        /// <summary>Where the parameter's value comes from.</summary>
        public ParamType paramType { get; set; }

        /// <summary>Whether the parameter's node was left expanded in the designer's tree.</summary>
        public bool NodeExpanded { get; set; }

        /// <summary>The colour (ARGB) the parameter is drawn with in charts.</summary>
        public int GraphColor { get; set; }

        /// <summary>The parameter's caption in each language.</summary>
        public AGInterfaces.StoreMultiCaption Description { get; set; }

        /// <summary>
        /// The first number (from 1) free for a new parameter of the kind: no parameter of the kind has that number
        /// in its field or caption, and no device parameter has the field name it would get.
        /// </summary>
        public static int FindNewIndex(List<DesignerParam> designerParams, DeviceDataHandlerSynchronizer synchronizer, ParamGroupType groupType, string namePrefix)
        {
            return FindNewIndex(designerParams, synchronizer?.grpsAndPrms, groupType, namePrefix);
        }

        /// <summary>The same, against the given list of groups and parameters.</summary>
        public static int FindNewIndex(List<DesignerParam> designerParams, List<DeviceParametersGroup> groupsAndParams, ParamGroupType groupType, string namePrefix)
        {
            List<DesignerParam> sameType = designerParams == null ? new List<DesignerParam>() : designerParams.Where(p => p.ParamGroupType == groupType).ToList();
            for (int index = 1; ; index++)
            {
                string field = groupType.ToString() + index.ToString();
                string caption = namePrefix + " " + index.ToString();
                if (sameType.Any(p => p.ParamField == field || p.ParamDescription == caption))
                    continue;
                if (groupsAndParams != null && groupsAndParams.Any(p => p.name == field))
                    continue;
                return index;
            }
        }
    }
}
