using System.Collections.Generic;
using System.Linq;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.DeviceDataHandler;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    public partial class DesignerPanel
    {
        /// <summary>The tests a pasted expression is matched by against those already there.</summary>
        private sealed class ParamClosure
        {
            public DesignerParamExpression Param;

            /// <summary>The expression has the pasted one's field name.</summary>
            public bool MatchesParamField(DesignerParamExpression other)
            {
                return other.ParamField == Param.ParamField;
            }

            /// <summary>A group or parameter of the device has the pasted expression's field name.</summary>
            public bool MatchesGroupName(DeviceParametersGroup group)
            {
                return group.name == Param.ParamField;
            }

            /// <summary>The expression has the pasted one's id.</summary>
            public bool MatchesGuid(DesignerParamExpression other)
            {
                return other.ParamGuid == Param.ParamGuid;
            }
        }

        /// <summary>A device parameter pasted with an expression, matched against the device's parameters.</summary>
        private class DeviceParamClosure
        {
            public DeviceParameter Param;

            /// <summary>The parameter has the pasted one's name in the same group.</summary>
            public bool IsSiblingInGroup(DeviceParameter other)
            {
                return other.name == Param.name && other.groupName == Param.groupName;
            }
        }

        /// <summary>The same, for the parameters renamed after the pasted expression's new field.</summary>
        private sealed class GroupClosure : DeviceParamClosure
        {
        }

        /// <summary>
        /// The device parameters the designer made for the expression: those whose names start with the
        /// expression's field name (the field, then what the kind of parameter adds).
        /// </summary>
        public static List<DeviceParameter> GetDeviceParametersByDesignerParam(DesignerParamExpression param, DeviceDataHandlerSynchronizer synchronizer)
        {
            if (param == null || string.IsNullOrEmpty(param.ParamField) || synchronizer?.grpsAndPrms == null)
                return new List<DeviceParameter>();
            return synchronizer.grpsAndPrms.OfType<DeviceParameter>().Where(p => p.name != null && p.name.StartsWith(param.ParamField)).ToList();
        }
    }
}
